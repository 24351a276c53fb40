/*
 * Schedules a reminder local notification through the native plugin. Start waits five seconds,
 * picks a random message from the server's list, then subscribes to notification-setting and
 * UI-state changes. On the first arrival at HOME in a run, and on each later setting change, all
 * local notifications are cancelled. If notifications are on, one is then rescheduled with the
 * server's delay and repeat interval, and its fire time is saved.
 */
using UnityEngine;
using System.Collections;
using VoxelBusters.NativePlugins;
using System;

using System.Collections.Generic;
using CardGameFramework;

public class LocalNotificationController : MonoBehaviour
{
	/// <summary>
	/// Static, so scheduling on reaching HOME happens once per run even if this component is
	/// recreated.
	/// </summary>
	static bool firstRun = true;

	string message;

    static DateTime? m_nextLocalNotifSchedule;

    /// <summary>
    /// When no value is cached, the getter parses the saved string, or a time the server delay from
    /// now if none is saved. The setter stores the ToString form that the getter parses back.
    /// </summary>
    public static DateTime nextLocalNotifSchedule
    {
        get
        {
            if (!m_nextLocalNotifSchedule.HasValue)
            {
                DateTime defaultSchedule = DateTime.Now.AddSeconds(ServerDataController.Instance.SecondsToFireLocalNotification);

				string scheduledDateString = PlayerPrefs.GetString("NextScheduleNotif", defaultSchedule.ToString());

				m_nextLocalNotifSchedule = DateTime.Parse(scheduledDateString);
            }
            return m_nextLocalNotifSchedule.Value;
        }
        set
        {
            m_nextLocalNotifSchedule = value;
	        PlayerPrefs.SetString("NextScheduleNotif", m_nextLocalNotifSchedule.ToString());

        }
    }

    IEnumerator Start()
	{
		yield return new WaitForSeconds (5f);

		var notifList  = ServerDataController.Instance.GetNotifList ();
		// Integer Random.Range excludes the maximum, so a list of five gives indices 0 to 4.
		int randomIndex = UnityEngine.Random.Range (0, notifList.Count);
		message = notifList [randomIndex];       
        
		GameSettings.OnNotificationSettingChange += GameSettings_OnNotificationSettingChange;

		UIManager.OnChangeUIStateEvent += UIManager_OnChangeUIStateEvent;
	}

	void UIManager_OnChangeUIStateEvent (UIState newState)
	{
		if (newState == UIState.HOME && firstRun) {
			firstRun = false;
			GameSettings_OnNotificationSettingChange (GameSettings.NotificationOn);
		}
	}

	void OnDisable ()
	{
		GameSettings.OnNotificationSettingChange -= GameSettings_OnNotificationSettingChange;
	}

	/// <summary>
	/// The UI-state handler stays subscribed until destroy, while the setting handler is dropped on
	/// disable.
	/// </summary>
	void OnDestroy ()
	{
		UIManager.OnChangeUIStateEvent -= UIManager_OnChangeUIStateEvent;
	}

	void GameSettings_OnNotificationSettingChange (bool notificationOn)
	{
		// Cancelling first means each change leaves at most the one newly scheduled reminder.
		NPBinding.NotificationService.CancelAllLocalNotification ();

		if (notificationOn) {
			nextLocalNotifSchedule = DateTime.Now.AddSeconds (ServerDataController.Instance.SecondsToFireLocalNotification);

			NPBinding.NotificationService.RegisterNotificationTypes (NotificationType.Alert | NotificationType.Badge | NotificationType.Sound);
            NPBinding.NotificationService.ScheduleLocalNotification (CreateNotification (ServerDataController.Instance.SecondsToFireLocalNotification, ServerDataController.Instance.LocalNotificationRepeatInterval));
		}
	}

	/// <summary>
	/// Fires _fireAfterSec from now and repeats by _repeatInterval. The message also fills the iOS
	/// alert action, and Android uses the app title and the notification icon file.
	/// </summary>
	CrossPlatformNotification CreateNotification (long _fireAfterSec, eNotificationRepeatInterval _repeatInterval)
	{
		// add custom data
		IDictionary _customData = new Dictionary<string, string> ();
		_customData ["data"] = "custom data";

		CrossPlatformNotification _notif = new CrossPlatformNotification ()
		{
			AlertBody = message,
			FireDate = System.DateTime.Now.AddSeconds(_fireAfterSec),
			RepeatInterval = _repeatInterval,
			SoundName = "Notification.mp3",
			UserInfo = _customData,
		};

		// write iOS specific code
		CrossPlatformNotification.iOSSpecificProperties _iOSProp               = new CrossPlatformNotification.iOSSpecificProperties();
		_iOSProp.HasAction           	= true;
		_iOSProp.AlertAction         	= message;

		_notif.iOSProperties          	= _iOSProp;

		// write Android specific code
		CrossPlatformNotification.AndroidSpecificProperties _androidProp       = new CrossPlatformNotification.AndroidSpecificProperties();
		_androidProp.ContentTitle            	= Constants.AppTitle;
		_androidProp.TickerText              	= "ticker ticks over here";
		_androidProp.LargeIcon 					= Constants.NotifIconFile;

		_notif.AndroidProperties          	= _androidProp;

		return _notif;
	}
}
