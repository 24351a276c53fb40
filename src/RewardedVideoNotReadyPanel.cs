/*
 * Pops up a notice when the ad controller reports a rewarded video not ready, and closes it on OK
 * with the scale-out trigger. The animator starts disabled, so the first report just enables it,
 * while later reports use the scale-in trigger. Raycasts are blocked only while the notice is up.
 */
using UnityEngine;
using UnityEngine.UI;


public class RewardedVideoNotReadyPanel : MonoBehaviour
{
	public Animator animator;

	public CanvasGroup blockRaycast;

	public Button OkButton;

	
	void OnEnable ()
	{ 
		animator.enabled = false;

		blockRaycast.blocksRaycasts = false;

		OkButton.onClick.AddListener (OnClickOkButton);

		AdController.RewardedVideoNotReadyEvent += AdController_RewardedVideoNotReadyEvent;
	}

	void OnClickOkButton ()
	{
		blockRaycast.blocksRaycasts = false;
		animator.SetTrigger (AnimationHashID.TriggerScaleOut);
	}
	
	void AdController_RewardedVideoNotReadyEvent ()
	{
		blockRaycast.blocksRaycasts = true;

		if (!animator.enabled) {
			animator.enabled = true;
		} else {
			animator.SetTrigger (AnimationHashID.TriggerScaleIn);
		}
	}

	void OnDisable ()
	{
		AdController.RewardedVideoNotReadyEvent -= AdController_RewardedVideoNotReadyEvent;
		OkButton.onClick.RemoveListener (OnClickOkButton);
	}
}
