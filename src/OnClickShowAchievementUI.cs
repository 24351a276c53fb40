/*
 * Plays a click sound and opens the achievements screen when this object is clicked, if game
 * services are available.
 */
using UnityEngine;
using UnityEngine.EventSystems;


public class OnClickShowAchievementUI : MonoBehaviour, IPointerClickHandler
{
	public AudioClip soundOnClick;

	public void OnPointerClick (PointerEventData eventData)
	{
		SoundController.Instance.PlaySound (soundOnClick);
		GameServicesManager.ShowAchievementUI ();
	}
}
