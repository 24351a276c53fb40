// Stand-in for the rewarded-video ad network: a video is ready only while the network is reachable,
// and showing one reports it watched to the end.
using System;
using UnityEngine;

namespace Ads
{
	public static class RewardedVideo
	{
		public static bool IsReady (string adUnitID)
		{
			return Application.internetReachability != NetworkReachability.NotReachable;
		}

		public static void Show (string adUnitID, Action<bool> onFinished)
		{
			Host.Print ("rewarded video " + adUnitID + " watched to the end");
			onFinished (true);
		}
	}
}
