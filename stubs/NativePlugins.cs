// Stand-in for the native-plugins package: the device's local notifications (kept as a pending list),
// the platform's game services (a sign-in service: always available, shows what is asked) and the
// store's billing (answers unpaid; only a test's own call to AnswerPaid makes it answer paid).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace VoxelBusters.Utility
{
	// Holds the namespace that IAPController imports.
	public static class NamespaceHolder { }
}

namespace VoxelBusters.NativePlugins
{
	public static class NPBinding
	{
		public static NotificationService NotificationService = new NotificationService ();
		public static GameServices GameServices = new GameServices ();
		public static Billing Billing = new Billing ();
	}

	[Flags]
	public enum NotificationType
	{
		Alert = 1,
		Badge = 2,
		Sound = 4
	}

	public enum eNotificationRepeatInterval
	{
		NONE,
		DAY
	}

	public class CrossPlatformNotification
	{
		public string AlertBody;
		public DateTime FireDate;
		public eNotificationRepeatInterval RepeatInterval;
		public string SoundName;
		public IDictionary UserInfo;
		public iOSSpecificProperties iOSProperties;
		public AndroidSpecificProperties AndroidProperties;

		public class iOSSpecificProperties
		{
			public bool HasAction;
			public string AlertAction;
		}

		public class AndroidSpecificProperties
		{
			public string ContentTitle;
			public string TickerText;
			public string LargeIcon;
		}
	}

	public class NotificationService
	{
		public List<CrossPlatformNotification> Pending = new List<CrossPlatformNotification> ();

		public void CancelAllLocalNotification ()
		{
			Host.Print ("notifications cancelled: " + Pending.Count);
			Pending.Clear ();
		}

		public void RegisterNotificationTypes (NotificationType types) { Host.Print ("notification types registered: " + types); }

		public void ScheduleLocalNotification (CrossPlatformNotification notification)
		{
			Pending.Add (notification);
			Host.Print (string.Format ("notification scheduled: \"{0}\" titled \"{1}\" at {2:u}, repeat {3}", notification.AlertBody, notification.AndroidProperties.ContentTitle, notification.FireDate, notification.RepeatInterval));
		}
	}

	public class GameServices
	{
		public bool IsAvailable () { return true; }

		public void ShowLeaderboardUI (string leaderboardID) { Host.Print ("leaderboard shown: " + leaderboardID); }

		public void ShowAchievementsUI () { Host.Print ("achievements shown"); }
	}

	public class Billing
	{
		HashSet<string> m_paid = new HashSet<string> ();

		// For tests only: the store answers the product as paid.
		public void AnswerPaid (string productID) { m_paid.Add (productID); }

		public void BuyProduct (string productID, Action<bool> onFinished)
		{
			bool paid = m_paid.Contains (productID);
			Host.Print ("store: purchase of " + productID + (paid ? " paid" : " not paid"));
			onFinished (paid);
		}

		public void RestorePurchases (Action<string[]> onFinished)
		{
			Host.Print ("store: restored " + m_paid.Count + " purchases");
			onFinished (m_paid.ToArray ());
		}
	}

	public class Leaderboard { }

	public class Achievement { }
}
