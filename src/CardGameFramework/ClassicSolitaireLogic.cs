using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace CardGameFramework
{
	public class ClassicSolitaireLogic : CardGamelogic
	{
		public const float MOVE_TIME = 0.3f;
		public const float HINT_TIME = 1f;

		public Button stockButton;

		public List<CardBehaviour> StockCards = new List<CardBehaviour> ();

		public List<CardBehaviour>[] Columns;

		public CardFoundation[] Foundations;

		SolitaireHintLogic m_hintLogic;

		Stack<(List<CardBehaviour> from, List<CardBehaviour> to, int count, bool flipped)> m_moves = new Stack<(List<CardBehaviour>, List<CardBehaviour>, int, bool)> ();

		protected override void Awake ()
		{
			base.Awake ();
			Columns = Enumerable.Range (0, Constants.NUM_CARD_COLUMNS).Select (i => new List<CardBehaviour> ()).ToArray ();
			Foundations = Enumerable.Range (0, 4).Select (i => new CardFoundation ((CardType)i, transform)).ToArray ();
			m_hintLogic = new SolitaireHintLogic (this);
			stockButton.onClick.AddListener (OnClickStock);
		}

		// Shuffles the 52 cards, then deals one a frame: column i gets i + 1 cards, the last face up.
		IEnumerator Start ()
		{
			List<Card> deck = new List<Card> ();
			for (int suit = 0; suit < 4; suit++)
				for (int value = 1; value <= 13; value++)
					deck.Add (new Card ((CardType)suit, value));
			while (deck.Count > 0) {
				int index = UnityEngine.Random.Range (0, deck.Count);
				StockCards.Add (CreateCard (deck [index]));
				deck.RemoveAt (index);
			}

			for (int i = 0; i < Columns.Length; i++) {
				for (int j = 0; j <= i; j++) {
					Transfer (StockCards, Columns [i], 1);
					Columns [i].Last ().isFaceUp = j == i;
					yield return null;
				}
			}
			RefreshCardsOnTable ();
			isFinishDealCard = true;
		}

		CardBehaviour CreateCard (Card card)
		{
			GameObject cardObject = new GameObject (card.ToString ());
			cardObject.transform.parent = transform;
			CardBehaviour cardBehaviour = cardObject.AddComponent<CardBehaviour> ();
			cardBehaviour.card = card;
			cardBehaviour.animator = cardObject.AddComponent<Animator> ();
			cardBehaviour.gamelogic = this;
			return cardBehaviour;
		}

		void OnClickStock ()
		{
			if (!isFinishDealCard || isCardMoving)
				return;
			if (StockCards.Count > 0)
				Move (StockCards, DrawnCards, 1);
			else if (DrawnCards.Count > 0)
				Move (DrawnCards, StockCards, DrawnCards.Count);
		}

		// A top card goes to the first foundation that takes it; else the card, with those above it,
		// to the first other column that takes it.
		public override void OnClickCard (CardBehaviour card)
		{
			List<CardBehaviour> from = PileOf (card);
			if (!isFinishDealCard || isCardMoving || from == null || !card.isFaceUp)
				return;

			int count = from.Count - from.IndexOf (card);
			CardFoundation foundation = Foundations.FirstOrDefault (f => count == 1 && f.ValidCardForFoundation (card.GetCard ()));
			List<CardBehaviour> column = Columns.FirstOrDefault (c => c != from && CanPlaceOnColumn (card.GetCard (), c));
			if (foundation != null) {
				StartCoroutine (MoveCards (from, foundation.CardsOnFoundation, 1, true));
			} else if (column != null) {
				StartCoroutine (MoveCards (from, column, count, false));
			}
		}

		// The column rule, for moves and hints: a king on an empty column, else one rank lower and
		// the other colour than the column's top.
		public bool CanPlaceOnColumn (Card card, List<CardBehaviour> column)
		{
			if (column.Count == 0)
				return card.GetCardIntValue () == 13;
			Card top = column.Last ().GetCard ();
			return top.GetCardIntValue () == card.GetCardIntValue () + 1 && top.IsRed () != card.IsRed ();
		}

		public List<CardBehaviour> PileOf (CardBehaviour card)
		{
			if (DrawnCards.Count > 0 && DrawnCards.Last () == card)
				return DrawnCards;
			return Columns.FirstOrDefault (c => c.Contains (card));
		}

		IEnumerator MoveCards (List<CardBehaviour> from, List<CardBehaviour> to, int count, bool toFoundation)
		{
			isCardMoving = true;
			Move (from, to, count);
			yield return new WaitForSeconds (MOVE_TIME);
			isCardMoving = false;
			if (toFoundation)
				OnCardMovedToPile ();
		}

		void Move (List<CardBehaviour> from, List<CardBehaviour> to, int count)
		{
			Transfer (from, to, count);
			// The column's new top turns face up.
			bool flipped = from != StockCards && from.Count > 0 && !from.Last ().isFaceUp;
			if (flipped)
				from.Last ().isFaceUp = true;
			m_moves.Push ((from, to, count, flipped));
			RefreshCardsOnTable ();
		}

		// Moves the top count cards; to and from the stock their order turns over. Only the stock
		// holds its cards face down.
		void Transfer (List<CardBehaviour> from, List<CardBehaviour> to, int count)
		{
			List<CardBehaviour> cards = from.GetRange (from.Count - count, count);
			from.RemoveRange (from.Count - count, count);
			if (from == StockCards || to == StockCards)
				cards.Reverse ();
			foreach (CardBehaviour card in cards)
				card.isFaceUp = to != StockCards;
			to.AddRange (cards);
		}

		public void RefreshCardsOnTable ()
		{
			CardsOnTable.Clear ();
			foreach (List<CardBehaviour> column in Columns)
				CardsOnTable.AddRange (column.Where (c => c.isFaceUp));
		}

		public override bool Undo ()
		{
			if (m_moves.Count == 0)
				return false;
			var move = m_moves.Pop ();
			if (move.flipped)
				move.from.Last ().isFaceUp = false;
			Transfer (move.to, move.from, move.count);
			RefreshCardsOnTable ();
			return true;
		}

		// Triggers the hint animation on the cards of the first hint found.
		public override IEnumerator ShowHintSequence ()
		{
			m_hintLogic.GetPossibleHints ();
			if (m_hintLogic.hints.Count > 0) {
				foreach (CardBehaviour card in m_hintLogic.hints [0].CardsToHint)
					card.animator.SetTrigger (AnimationHashID.TriggerHint);
			}
			yield return new WaitForSeconds (HINT_TIME);
		}
	}
}
