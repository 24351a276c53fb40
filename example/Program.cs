// The start: builds the scene that the engine's scene file and Inspector would hold, runs the frames
// and reads commands from standard input, one a line. An optional first argument seeds Random.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;
using CardGameFramework;

public static class Program
{
	/// <summary>
	/// Every object Make creates, in creation order. Build activates them in this order, so
	/// components wake in the order their objects were made.
	/// </summary>
	static List<GameObject> m_scene = new List<GameObject> ();
	static ClassicSolitaireLogic m_logic;

	static void Main (string[] args)
	{
		// A seed makes the shuffle repeatable, since the deal draws from UnityEngine.Random. A
		// non-numeric argument throws here, before the loop's error handling.
		if (args.Length > 0)
			UnityEngine.Random.InitState (int.Parse (args [0]));
		Build ();
		string line;
		while ((line = Console.ReadLine ()) != null) {
			try {
				// The quit command has already run Host.Quit, so returning here skips the call
				// below. End of input reaches that call instead.
				if (!Execute (line))
					return;
			} catch (Exception e) {
				// Messages invoked by reflection wrap what they throw, so the inner message is
				// printed and the loop keeps reading.
				Console.WriteLine ("error: " + (e.InnerException ?? e).Message);
			}
		}
		Host.Quit ();
	}

	static GameObject Make (string name, GameObject parent = null)
	{
		GameObject gameObject = new GameObject (name);
		// The object is made inactive so that AddComponent runs no Awake or OnEnable before Build
		// has set the fields those methods read. At frame 0 this prints nothing.
		gameObject.SetActive (false);
		gameObject.transform.parent = parent == null ? null : parent.transform;
		m_scene.Add (gameObject);
		return gameObject;
	}

	static Button MakeButton (string name, GameObject parent = null)
	{
		return Make (name, parent).AddComponent<Button> ();
	}

	static AudioClip Clip (string name)
	{
		return new AudioClip { name = name };
	}

	// A new scene: objects made inactive, fields set as the Inspector would, then activated.
	public static void Build ()
	{
		// Clear destroys the old objects without printing and sets the frame count to 0, so the
		// activation at the end is silent.
		Host.Clear ();
		m_scene.Clear ();

		GameObject managers = Make ("Managers");
		managers.AddComponent<UIManager> ();
		SoundController sound = managers.AddComponent<SoundController> ();
		sound.audioSource = managers.AddComponent<AudioSource> ();
		sound.hintSound = Clip ("hint");
		sound.outOfMoveButtonPressSound = Clip ("outOfMove");
		sound.drawOneCardSound = Clip ("drawOneCard");
		managers.AddComponent<ServerDataController> ();
		managers.AddComponent<UIPromptController> ();
		managers.AddComponent<CardGameParticles> ().goldParticle = managers.AddComponent<ParticleSystem> ();
		managers.AddComponent<GameServicesManager> ();
		managers.AddComponent<LocalNotificationController> ();
		// The save is read in PlayerStateController's Awake. This object is made before Table, so
		// that Awake runs before CardGamelogic.Awake reads the saved hint count.
		managers.AddComponent<PlayerStateController> ();
		IAPController iap = managers.AddComponent<IAPController> ();

		// ClassicSolitaireLogic's Awake adds its stock listener to stockButton. That field is set
		// on the next line, while Table is still inactive.
		m_logic = Make ("Table").AddComponent<ClassicSolitaireLogic> ();
		m_logic.stockButton = MakeButton ("Stock");

		GameObject hud = Make ("HUD");
		HintController hint = hud.AddComponent<HintController> ();
		hint.HintButtons = new[] { MakeButton ("HintButton") };
		hint.DisabledHintButton = Make ("DisabledHintButton");
		hint.hintCountText = new[] { Make ("HintCount", Make ("HintBadge")).AddComponent<TextMeshProUGUI> () };
		hint.animation = hud.AddComponent<Animator> ();
		// UndoController's Awake adds a listener to each of UndoButtons, so the array must be in
		// place before the HUD wakes.
		hud.AddComponent<UndoController> ().UndoButtons = new[] { MakeButton ("UndoButton") };

		GameObject rewardedVideo = Make ("RewardedVideoPanel");
		RewardedVideoPanel rewardPanel = rewardedVideo.AddComponent<RewardedVideoPanel> ();
		rewardPanel.animator = rewardedVideo.AddComponent<Animator> ();
		rewardPanel.blockRaycast = rewardedVideo.AddComponent<CanvasGroup> ();
		rewardPanel.okButton = MakeButton ("RewardOk");
		rewardPanel.cancelButton = MakeButton ("RewardCancel");
		rewardPanel.removeAdsButton = MakeButton ("RemoveAds");

		GameObject notReady = Make ("NotReadyPanel");
		RewardedVideoNotReadyPanel notReadyPanel = notReady.AddComponent<RewardedVideoNotReadyPanel> ();
		notReadyPanel.animator = notReady.AddComponent<Animator> ();
		notReadyPanel.blockRaycast = notReady.AddComponent<CanvasGroup> ();
		notReadyPanel.OkButton = MakeButton ("NotReadyOk");

		RestorePurchaseConfirmationUI restore = Make ("RestoreConfirmation").AddComponent<RestorePurchaseConfirmationUI> ();
		restore.confirmationUI = Make ("RestorePanel");
		restore.message = Make ("RestoreMessage", restore.confirmationUI).AddComponent<TextMeshProUGUI> ();
		restore.okButton = MakeButton ("RestoreOk", restore.confirmationUI);
		iap.removeAdsButton = rewardPanel.removeAdsButton;
		iap.restoreButton = MakeButton ("Restore");
		iap.restoreConfirmation = restore;

		GameObject flyingScore = Make ("FlyingScore");
		flyingScore.AddComponent<FlyingScore> ().animator = flyingScore.AddComponent<Animator> ();

		// Its type HIGHEST_SCORE and Mode 0 are the defaults.
		Make ("Leaderboard").AddComponent<OnClickShowLeaderboardUI> ().soundOnClick = Clip ("click");
		Make ("Achievements").AddComponent<OnClickShowAchievementUI> ().soundOnClick = Clip ("click");

		GameObject prompt = Make ("Prompt");
		prompt.AddComponent<UIPromptBehaviour> ();
		// The stub Animator calls OnStateExit on these behaviours at every Play, so the play
		// command on Prompt reaches OnExitPromptAnimation.
		prompt.AddComponent<Animator> ().behaviours.Add (new OnExitPromptAnimation ());
		prompt.AddComponent<DestroyPromptWhenChangeUIState> ().UIState = new[] { UIState.HOME };

		DebugUIAnimation debug = Make ("Debug").AddComponent<DebugUIAnimation> ();
		debug.keyChangeUIState = KeyCode.H;
		debug.stateToChange = UIState.HOME;

		CycleThroughImage backgrounds = Make ("Backgrounds").AddComponent<CycleThroughImage> ();
		// Index i numbers the buttons from 1. Green goes on Background1, Blue on Background2 and
		// Red on Background3, each as its Image's sprite name.
		backgrounds.backgroundImage = new[] { "Green", "Blue", "Red" }.Select ((sprite, i) => {
			Button button = MakeButton ("Background" + (i + 1));
			button.gameObject.AddComponent<Image> ().sprite = new Sprite { name = sprite };
			return button;
		}).ToArray ();
		backgrounds.name = Make ("BackgroundName").AddComponent<Text> ();

		GameObject flyingCard = Make ("FlyingCard");
		TriggerParticleOnMove particleOnMove = flyingCard.AddComponent<TriggerParticleOnMove> ();
		particleOnMove.StateName = "End";
		particleOnMove.animator = flyingCard.AddComponent<Animator> ();
		flyingCard.AddComponent<TriggerSoundOnMove> ();

		// RestoreMessage and RestoreOk are activated too. As children of the inactive
		// RestorePanel, GameObject.Find skips them until the panel is shown.
		foreach (GameObject gameObject in m_scene)
			gameObject.SetActive (gameObject != hint.DisabledHintButton && gameObject != restore.confirmationUI);
	}

	// Runs one command, then a frame; false on quit.
	public static bool Execute (string line)
	{
		// The padding fills in missing words. "click Stock" becomes click, Stock, -, -, so
		// words[2] is -. An empty line becomes -, - and ends at case "-" with no frame.
		string[] words = (line + " - -").Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		GameObject target = GameObject.Find (words [1]);
		if (target == null && "click play send".Contains (words [0])) {
			Console.WriteLine ("no active object " + words [1]);
			return true;
		}
		switch (words [0]) {
		case "click":
			// A Button fires only while interactable, and the click then also goes to any pointer
			// handler on the object. Card objects are named by their Card text, so "click 10H"
			// reaches OnClickCard.
			Button button = target.GetComponent<Button> ();
			if (button != null && button.interactable)
				button.onClick.Invoke ();
			target.GetComponent<IPointerClickHandler> ()?.OnPointerClick (new PointerEventData ());
			break;
		case "key":
			// The key name is case-insensitive, as in "key h". The key counts as down only during
			// the frame that follows, since Frame clears the set after Update.
			Host.Press (Enum.Parse<KeyCode> (words [1], true));
			break;
		case "wait":
			// This returns without the extra frame below, because Run already steps seconds times
			// 30 frames; "wait 1" runs 30.
			Host.Run (float.Parse (words [1], CultureInfo.InvariantCulture));
			return true;
		case "play":
			target.GetComponent<Animator> ().Play (words [2]);
			break;
		case "send":
			target.transform.SendMessage (words [2]);
			break;
		case "net":
			// Any word but "on" turns the network off, which also makes the stub rewarded video
			// not ready.
			Application.internetReachability = words [1] == "on" ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
			break;
		case "notify":
			GameSettings.NotificationOn = words [1] == "on";
			break;
		case "table":
			Console.WriteLine ("stock " + m_logic.StockCards.Count + ", drawn: " + Cards (m_logic.DrawnCards));
			for (int i = 0; i < m_logic.Columns.Length; i++)
				Console.WriteLine ("column " + (i + 1) + ": " + Cards (m_logic.Columns [i]));
			Console.WriteLine ("foundations: " + string.Join (" | ", m_logic.Foundations.Select (f => Cards (f.CardsOnFoundation))));
			Console.WriteLine ("hints " + CardGamelogic.HintCount + ", undos " + CardGamelogic.UndoCount);
			break;
		case "quit":
			Host.Quit ();
			return false;
		case "-":
			return true;
		default:
			Console.WriteLine ("unknown command " + words [0]);
			return true;
		}
		Host.Frame ();
		return true;
	}

	static string Cards (List<CardBehaviour> cards)
	{
		// Face-down cards print as ##, so the table printout shows nothing of what lies under
		// them.
		return string.Join (" ", cards.Select (c => c.isFaceUp ? c.GetCard ().ToString () : "##"));
	}
}
