/*
 * On click, plays a sound and opens the leaderboard of the chosen type for Mode, with the current
 * DrawCardsOption as sub-mode.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class OnClickShowLeaderboardUI : MonoBehaviour, IPointerClickHandler
{
	public AudioClip soundOnClick;

	public GameServicesManager.LeaderboardType leaderboardType;

	public int Mode;

	public void OnPointerClick (PointerEventData eventData)
	{
		SoundController.Instance.PlaySound (soundOnClick);
		GameServicesManager.ShowLeaderboardUI (leaderboardType, Mode);
	}
}
