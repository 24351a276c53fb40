/*
 * HasSavedData records whether the save file existed when Awake ran. With no file, m_CardGameData
 * is a fresh object whose HintCount is 0, so readers must check the flag first, as
 * CardGamelogic.Awake does. The whole CardGameData is written as JSON, so the file carries only
 * HintCount.
 */
using System.IO;
using UnityEngine;
using Newtonsoft.Json;

namespace CardGameFramework
{
	// Reads the saved game when the scene loads and writes the hint count on quit.
	public class PlayerStateController : MonoBehaviour
	{
		public static bool HasSavedData;

		public static CardGameData m_CardGameData;

		static string SaveFilePath {
			get {
				return Path.Combine (Application.persistentDataPath, Constants.saveFileName);
			}
		}

		void Awake ()
		{
			HasSavedData = File.Exists (SaveFilePath);
			m_CardGameData = HasSavedData ? JsonConvert.DeserializeObject<CardGameData> (File.ReadAllText (SaveFilePath)) : new CardGameData ();
		}

		void OnApplicationQuit ()
		{
			m_CardGameData.HintCount = CardGamelogic.HintCount;
			File.WriteAllText (SaveFilePath, JsonConvert.SerializeObject (m_CardGameData));
		}
	}

	public class CardGameData
	{
		public int HintCount;
	}
}
