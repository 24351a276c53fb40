/*
 * Offers a rewarded video when the player runs out of hints or undos. Each out-of-press event
 * opens the panel only if its matching count is zero, and sets which video OK requests: false for
 * hints, true for undos. OK, cancel and remove-ads all close the panel with the scale-out trigger,
 * but only OK runs the callback.
 */
using UnityEngine;
using UnityEngine.UI;
using CardGameFramework;

public class RewardedVideoPanel : MonoBehaviour
{
	public Animator animator;

	public Button okButton;
	public Button cancelButton;
	public Button removeAdsButton;


	public CanvasGroup blockRaycast;

	/// <summary>
	/// Replaced on each out-of-press, even when the panel did not open.
	/// </summary>
	System.Action OkButtonCallBack;

	
	void OnEnable ()
	{ 
		animator.enabled = false;

		blockRaycast.blocksRaycasts = false;

		HintController.OnOutOfHintPress += ShowHintPrompt;
		UndoController.OnOutOfUndoPress += ShowUndoPrompt;

		okButton.onClick.AddListener (OnClickOkButton);
		cancelButton.onClick.AddListener (OnClickCancelButton);
		removeAdsButton.onClick.AddListener (OnClickCancelButton);
	}

	void OnDisable ()
	{
		HintController.OnOutOfHintPress -= ShowHintPrompt;
		UndoController.OnOutOfUndoPress -= ShowUndoPrompt;
		okButton.onClick.RemoveListener (OnClickOkButton);
		cancelButton.onClick.RemoveListener (OnClickCancelButton);
		removeAdsButton.onClick.RemoveListener (OnClickCancelButton);
	}

	void OnClickOkButton ()
	{
		blockRaycast.blocksRaycasts = false;
		animator.SetTrigger (AnimationHashID.TriggerScaleOut);

		if (OkButtonCallBack != null)
			OkButtonCallBack ();
	}

	void OnClickCancelButton ()
	{
		blockRaycast.blocksRaycasts = false;
		animator.SetTrigger (AnimationHashID.TriggerScaleOut);
	}


	void ShowHintPrompt ()
	{
		ShowPrompt (CardGamelogic.HintCount);
		OkButtonCallBack = ShowHintRewardVideo;
	}

	void ShowUndoPrompt ()
	{
		
		ShowPrompt (CardGamelogic.UndoCount);
		OkButtonCallBack = ShowUndoRewardVideo;
	}

	void ShowPrompt (int count)
	{
		blockRaycast.blocksRaycasts = true;

		// The first display enables the initially disabled animator, and later ones use the
		// scale-in trigger.
		if (count == 0) {
			if (!animator.enabled) {
				animator.enabled = true;
			} else {
				animator.SetTrigger (AnimationHashID.TriggerScaleIn);
			}
		} 
	}

	void ShowHintRewardVideo ()
	{
		AdController.ShowVideoReward (false);
		
	}

	void ShowUndoRewardVideo ()
	{
		AdController.ShowVideoReward (true);
	}

}
