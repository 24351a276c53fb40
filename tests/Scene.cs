/*
 * Runs the game for the tests. Start resets prefs, the data path, the network, the notification
 * and billing objects and the random seed. Restart builds the game, and Do feeds it commands and
 * returns everything printed meanwhile. Lay, Cards and Names convert between card names and
 * CardBehaviour lists.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using CardGameFramework;
using UnityEngine;
using VoxelBusters.NativePlugins;
using Xunit;

// The engine and the game hold static state.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

static class Scene
{
	public static string Start (params string[] commands)
	{
		PlayerPrefs.DeleteAll ();
		// A new directory for each start, so files saved by one test never reach the next.
		Application.persistentDataPath = Path.Combine (Path.GetTempPath (), "klondike-test-" + Guid.NewGuid ());
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		NPBinding.NotificationService = new NotificationService ();
		NPBinding.Billing = new Billing ();
		// Resets the private static firstRun, which otherwise keeps its value from an earlier test
		// in the same process.
		typeof (LocalNotificationController).GetField ("firstRun", BindingFlags.Static | BindingFlags.NonPublic).SetValue (null, true);
		// A fixed seed makes every deal repeat between runs.
		UnityEngine.Random.InitState (7);
		return Restart (commands);
	}

	public static string Restart (params string[] commands)
	{
		// Restart leaves prefs and data untouched, so values saved before it carry over.
		return Do (commands.Prepend ("build").ToArray ());
	}

	public static string Do (params string[] commands)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		foreach (string command in commands) {
			if (command == "build")
				Program.Build ();
			else
				Program.Execute (command);
		}
		Console.SetOut (console);
		return output.ToString ();
	}

	// After the deal, lays the named cards instead: columns in order, "-" before a face-down card.
	public static ClassicSolitaireLogic Lay (string drawn, params string[] columns)
	{
		ClassicSolitaireLogic logic = UnityEngine.Object.FindObjectOfType<ClassicSolitaireLogic> ();
		logic.StockCards.Clear ();
		logic.DrawnCards = Cards (drawn);
		foreach (CardFoundation foundation in logic.Foundations)
			foundation.CardsOnFoundation.Clear ();
		for (int i = 0; i < logic.Columns.Length; i++)
			logic.Columns [i] = Cards (i < columns.Length ? columns [i] : "");
		logic.RefreshCardsOnTable ();
		return logic;
	}

	public static List<CardBehaviour> Cards (string names)
	{
		return names.Split (' ', StringSplitOptions.RemoveEmptyEntries).Select (name => {
			CardBehaviour card = GameObject.Find (name.TrimStart ('-')).GetComponent<CardBehaviour> ();
			// "-5C" finds the object 5C and turns it face down; Names writes it back the same way.
			card.isFaceUp = name [0] != '-';
			return card;
		}).ToList ();
	}

	public static string Names (IEnumerable<CardBehaviour> cards)
	{
		return string.Join (" ", cards.Select (c => (c.isFaceUp ? "" : "-") + c.GetCard ()));
	}
}
