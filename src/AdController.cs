/*
 * Keeps the show-ads flag in PlayerPrefs. The flag reads as on unless it is stored as 0. The class
 * also reports whether the network is reachable and plays rewarded videos. A video watched to the
 * end resets UndoCount or HintCount to 3. When no video is ready, RewardedVideoNotReadyEvent is
 * raised and nothing else happens.
 */
using System;
using UnityEngine;
using CardGameFramework;

public static class AdController
{
	public static event Action RewardedVideoNotReadyEvent;

	public static bool ShowAd {
		get {
			return PlayerPrefs.GetInt ("ShowAd", 1) == 1;
		}
		set {
			PlayerPrefs.SetInt ("ShowAd", value ? 1 : 0);
		}
	}

	public static bool hasInternet {
		get {
			return Application.internetReachability != NetworkReachability.NotReachable;
		}
	}

	// A video watched to the end refills the undos (isUndo) or the hints.
	public static void ShowVideoReward (bool isUndo)
	{
		if (!Ads.RewardedVideo.IsReady (Constants.RewardVideoPhone)) {
			if (RewardedVideoNotReadyEvent != null)
				RewardedVideoNotReadyEvent ();
			return;
		}

		Ads.RewardedVideo.Show (Constants.RewardVideoPhone, (watched) => {
			if (!watched)
				return;
			if (isUndo)
				CardGamelogic.UndoCount = CardGamelogic.UNDO_COUNT;
			else
				CardGamelogic.HintCount = CardGamelogic.HINT_COUNT;
		});
	}
}
