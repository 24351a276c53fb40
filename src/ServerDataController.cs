/*
 * Holds the local notification timing: 86400 seconds, one day, repeating daily. GetNotifList
 * returns a new list copied from Constants.messages, so callers can change it without touching the
 * source array.
 */
using System.Collections.Generic;
using UnityEngine;
using VoxelBusters.NativePlugins;

public class ServerDataController : MonoBehaviour
{
	public static ServerDataController Instance;

	public long SecondsToFireLocalNotification = 86400;

	public eNotificationRepeatInterval LocalNotificationRepeatInterval = eNotificationRepeatInterval.DAY;

	void Awake ()
	{
		Instance = this;
	}

	public List<string> GetNotifList ()
	{
		return new List<string> (Constants.messages);
	}
}
