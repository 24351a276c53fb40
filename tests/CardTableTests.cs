/*
 * Plays the card table through Scene: each test starts a fresh game, may lay named cards over the
 * deal, and feeds it clicks and waits. It then checks the printed output, the logic's piles and
 * the static hint and undo counters. Tests set those counters after Scene.Start when they need a
 * known value.
 */
using System.Linq;
using CardGameFramework;
using UnityEngine;
using Xunit;

public class CardTableTests
{
	[Fact]
	public void HintButtonSpendsAHintAndTriggersTheCardsOfALegalMove ()
	{
		Assert.DoesNotContain ("sound hint", Scene.Start ("click HintButton", "wait 1"));
		// Drawn 8S, then a face-down 5C under 9D, then KH: the only legal move is black 8S onto
		// red 9D.
		ClassicSolitaireLogic logic = Scene.Lay ("8S", "-5C 9D", "KH");
		GameObject hud = GameObject.Find ("HUD");
		hud.SetActive (false);
		hud.SetActive (true);

		string output = Scene.Do ("click HintButton", "wait 1.5");

		// One hint spent leaves 2, and both cards of that move get the trigger.
		Assert.Contains ("sound hint at volume 1\nHintCount text: 2\n8S animator trigger TriggerHint\n9D animator trigger TriggerHint", output);
		Assert.Equal ("9D KH", Scene.Names (logic.CardsOnTable));
		// With 8S on 9D no move is left, so the out-of-move sound plays and no hint is spent.
		Assert.Contains ("sound outOfMove", Scene.Do ("click 8S", "click HintButton"));
		Assert.Equal (2, CardGamelogic.HintCount);
	}

	[Fact]
	public void OutOfHintsOpensTheRewardPromptOnlineAndTheGameScreenPromptOffline ()
	{
		Scene.Start ("wait 1");
		CardGamelogic.HintCount = 0;

		// With no hints left, online opens the reward panel and offline the game-screen prompt;
		// neither spends anything.
		Assert.Contains ("RewardedVideoPanel animator enabled", Scene.Do ("click HintButton", "wait 0.5"));
		string offline = Scene.Do ("net off", "click HintButton", "wait 0.5");
		Assert.Contains ("HUD animator trigger TriggerGameScreenPrompt", offline);
		Assert.DoesNotContain ("RewardedVideoPanel", offline);
		Assert.Equal (0, CardGamelogic.HintCount);
	}

	[Fact]
	public void ClickingACardMovesItAndUndoRevertsTheMoveWithItsFlip ()
	{
		Scene.Start ("wait 1");
		ClassicSolitaireLogic logic = Scene.Lay ("", "-5C AH", "-2D 6S", "7H");

		Scene.Do ("click AH", "wait 0.5", "click 6S", "wait 0.5");
		Assert.Equal ("5C", Scene.Names (logic.Columns [0]));
		Assert.Equal ("7H 6S", Scene.Names (logic.Columns [2]));
		Assert.Equal ("AH", Scene.Names (logic.Foundations [0].CardsOnFoundation));

		// Both undos revert their moves, the 5C flip included; the stock click draws nothing,
		// since Lay emptied both the stock and the drawn pile.
		Scene.Do ("click UndoButton", "click UndoButton", "click Stock", "click UndoButton");
		Assert.Equal ("-5C AH", Scene.Names (logic.Columns [0]));
		Assert.Equal ("-2D 6S", Scene.Names (logic.Columns [1]));
		Assert.Equal (1, CardGamelogic.UndoCount);

		Scene.Do ("click AH", "wait 0.5", "click UndoButton");
		Assert.Equal (0, CardGamelogic.UndoCount);
		Assert.Contains ("RewardedVideoPanel animator enabled", Scene.Do ("click UndoButton"));
	}

	[Fact]
	public void StockDrawsFaceUpAndTakesTheDrawnCardsBackWhenEmpty ()
	{
		Scene.Start ("wait 1");
		ClassicSolitaireLogic logic = Scene.Lay ("", "KH");
		logic.StockCards.AddRange (Scene.Cards ("-2C -3C"));

		Scene.Do ("click Stock", "click Stock");
		Assert.Equal ("3C 2C", Scene.Names (logic.DrawnCards.Concat (logic.StockCards)));
		Scene.Do ("click Stock", "click Stock");
		// The click on the empty stock takes the drawn cards back face down as 2C, 3C; the next
		// click draws 3C again.
		Assert.Equal ("-2C 3C", Scene.Names (logic.StockCards.Concat (logic.DrawnCards)));
	}

	static string[] Hints (ClassicSolitaireLogic logic)
	{
		SolitaireHintLogic hintLogic = new SolitaireHintLogic (logic);
		// Only the top drawn card joins CardsOnTable, so the hints ignore the cards beneath it.
		if (logic.DrawnCards.Count > 0)
			logic.CardsOnTable.Add (logic.DrawnCards.Last ());
		hintLogic.GetPossibleHints ();
		return hintLogic.hints.Select (h => h.hintType + " " + Scene.Names (h.CardsToHint)).ToArray ();
	}

	[Fact]
	public void HintsFollowTheFoundationAndColumnRules ()
	{
		Scene.Start ("wait 1");
		Assert.Equal (new[] { "TO_FOUNDATION AH" }, Hints (Scene.Lay ("", "-5C AH")));
		// By rank and colour, from a column's lowest face-up card only.
		Assert.Equal (new[] { "TO_COLUMN 7D 8C", "TO_COLUMN 7H 8C" }, Hints (Scene.Lay ("", "-9C 7D 6S", "8C", "7H", "5C")));
		// The top drawn card only.
		Assert.Equal (new[] { "TO_COLUMN 9S 10H" }, Hints (Scene.Lay ("4C 9S", "5D", "10H")));
		// No king from a column's bottom to an empty column.
		Assert.Equal (new[] { "TO_COLUMN KD" }, Hints (Scene.Lay ("", "KS", "-2C KD")));
		Assert.Empty (Hints (Scene.Lay ("3S", "5H", "9C")));
	}

	[Fact]
	public void FoundationTakesTheNextRankOfItsBottomCardsSuit ()
	{
		Scene.Start ("wait 1");
		CardFoundation foundation = new CardFoundation (CardType.HEART, null);
		// An empty foundation takes any ace but no 2, whatever suit it was built with.
		Assert.False (foundation.ValidCardForFoundation (new Card (CardType.HEART, 2)));
		Assert.True (foundation.ValidCardForFoundation (new Card (CardType.SPADE, 1)));
		foundation.CardsOnFoundation.AddRange (Scene.Cards ("AH"));
		Assert.True (foundation.ValidCardForFoundation (new Card (CardType.HEART, 2)));
		Assert.False (foundation.ValidCardForFoundation (new Card (CardType.DIAMOND, 2)));
	}

	[Fact]
	public void QuitSavesTheHintCountAndTheNextStartUsesIt ()
	{
		Scene.Start ("wait 1", "click HintButton", "wait 1.5", "quit");

		// Restart keeps PlayerPrefs, so the count saved on quit comes back.
		Assert.Contains ("HintCount text: 2", Scene.Restart ());
		Assert.Equal (2, CardGamelogic.HintCount);
	}
}
