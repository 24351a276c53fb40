using UnityEngine;

public static class Utilities
{
	// The text of a TextAsset under Resources, or null when there is none.
	public static string LoadResourceTextfile (string path)
	{
		TextAsset textAsset = Resources.Load<TextAsset> (path);
		return textAsset == null ? null : textAsset.text;
	}

	public static void DebugLog (string message)
	{
		Debug.Log (message);
	}
}
