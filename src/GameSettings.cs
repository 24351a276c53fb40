/*
 * Stores the notification switch in PlayerPrefs as 1 for on and 0 for off. A missing key reads as
 * on, and any stored value other than 1 reads as off.
 */
using System;
using UnityEngine;

public static class GameSettings
{
	public static event Action<bool> OnNotificationSettingChange;

	// On by default; each set raises OnNotificationSettingChange.
	public static bool NotificationOn {
		get {
			return PlayerPrefs.GetInt ("NotificationOn", 1) == 1;
		}
		set {
			PlayerPrefs.SetInt ("NotificationOn", value ? 1 : 0);
			if (OnNotificationSettingChange != null)
				OnNotificationSettingChange (value);
		}
	}
}
