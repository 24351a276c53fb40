/*
 * Drives the in-game hint buttons: it shows the remaining hint count, turns a press into a hint,
 * and hides the count once hints are unlimited. That happens when ads are off or their removal is
 * purchased. A press is ignored until dealing finishes and refused with a sound while a card
 * moves. Otherwise ShowHintSequence either reports being out of hints, by event when online or by
 * a prompt offline, or spends one hint and runs the game logic's hint sequence.
 */
using System;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using TMPro;
using System.Linq;
using CardGameFramework;

public class HintController : MonoBehaviour
{

	public Button[] HintButtons;
	public GameObject DisabledHintButton;

	[HideInInspector]
	public CardGamelogic gamelogic;


	public static event Action OnHintButtonPress;
	public static event Action OnOutOfHintPress;

	public TextMeshProUGUI[] hintCountText;

	public Animator animation;

	public static OutOfMovePanelBehaviour outOfMovePanel;

	public void EnableHintButton ()
	{
		DisabledHintButton.SetActive (true);
	}

	public void DisableHintButton ()
	{
		DisabledHintButton.SetActive (false);
	}

	public bool unlimitHint;

	/// <summary>
	/// The ad check runs before CardGamelogic.UnLimitHint is copied, so the ad state at enable time
	/// decides it. The count text comes from saved data when present, otherwise from HINT_COUNT.
	/// </summary>
	void OnEnable ()
	{
		if (!AdController.ShowAd) {
			unlimitHint = true;
			for (int i = 0; i < hintCountText.Length; i++)
				hintCountText [i].transform.parent.gameObject.SetActive (false);
		}
		
		CardGamelogic.UnLimitHint = unlimitHint;
		
		
		if (PlayerStateController.HasSavedData) {
			for (int i = 0; i < hintCountText.Length; i++) {
				hintCountText [i].text = PlayerStateController.m_CardGameData.HintCount.ToString ();
			}
		} else {
			for (int i = 0; i < hintCountText.Length; i++)
				hintCountText [i].text = CardGamelogic.HINT_COUNT.ToString ();
		}

		for (int i = 0; i < HintButtons.Length; i++) {
			// Listeners are added on every enable and removed in OnDisable, so toggling the object
			// does not stack them.
			HintButtons [i].onClick.AddListener (ShowHint);
		}

		CardGamelogic.HintCountChangedEvent += CardGamelogic_HintCountChangedEvent;

		IAPController.OnFinishPurchasedRemoveAd += IAPController_OnFinishPurchasedRemoveAd;

	}


	void OnDisable ()
	{
		CardGamelogic.HintCountChangedEvent -= CardGamelogic_HintCountChangedEvent;
		IAPController.OnFinishPurchasedRemoveAd -= IAPController_OnFinishPurchasedRemoveAd;
		for (int i = 0; i < HintButtons.Length; i++)
			HintButtons [i].onClick.RemoveListener (ShowHint);
	}


	void IAPController_OnFinishPurchasedRemoveAd ()
	{
		unlimitHint = true;
		CardGamelogic.UnLimitHint = unlimitHint;

		for (int i = 0; i < hintCountText.Length; i++)
			hintCountText [i].transform.parent.gameObject.SetActive (false);
	}

	/// <summary>
	/// A count equal to HINT_COUNT is counted up on screen from 1; any other value is written at
	/// once.
	/// </summary>
	void CardGamelogic_HintCountChangedEvent (int count)
	{
		if (count == CardGamelogic.HINT_COUNT) {
			StartCoroutine (IncreaseHintAnimation (count));
		} else {
			for (int i = 0; i < hintCountText.Length; i++)
				hintCountText [i].text = count.ToString ();
		}
	}

	void ShowHint ()
	{
		if (gamelogic == null) {
			gamelogic = FindObjectOfType<CardGamelogic> ();
		}
		
		if (gamelogic == null)
			return;
		
		if (!gamelogic.isFinishDealCard) {
			return;
		}

		if (gamelogic.isCardMoving) {
			SoundController.Instance.PlaySound (SoundController.Instance.outOfMoveButtonPressSound);
			return;
		}

		// The sound reflects only the count; the out-of-hints handling runs inside
		// ShowHintSequence.
		if (CardGamelogic.HintCount > 0) {
			SoundController.Instance.PlaySound (SoundController.Instance.hintSound);
		} else {
			SoundController.Instance.PlaySound (SoundController.Instance.outOfMoveButtonPressSound);
		}

		StartCoroutine (ShowHintSequence ());
		if (OnHintButtonPress != null) {
			OnHintButtonPress ();
		}


	}

	/// <summary>
	/// For a count of 3 the text shows 1, 2, 3 at 0.1-second steps.
	/// </summary>
	IEnumerator IncreaseHintAnimation (int hintCount)
	{
		int currentHint = 0;
		while (currentHint < hintCount) {
			currentHint++;
			for (int i = 0; i < hintCountText.Length; i++)
				hintCountText [i].text = currentHint.ToString ();
			yield return new WaitForSeconds (0.1f);
		}
	}

	IEnumerator ShowHintSequence ()
	{
		// Buttons stay non-interactive for the whole sequence, which blocks a second press, and
		// both exit paths re-enable them.
		for (int i = 0; i < HintButtons.Length; i++)
			HintButtons [i].interactable = false;
		
		if (gamelogic == null) {
			gamelogic = FindObjectOfType<CardGamelogic> ();
		}

		if (CardGamelogic.HintCount == 0) {
			bool hasInternet = AdController.hasInternet;
			if (hasInternet) {
				Utilities.DebugLog ("has internet");

				if (OnOutOfHintPress != null) {
					OnOutOfHintPress ();
				}
			} else {
				Utilities.DebugLog ("doesn't have internet");
				animation.SetTrigger (AnimationHashID.TriggerGameScreenPrompt);
			}

			for (int i = 0; i < HintButtons.Length; i++)
				HintButtons [i].interactable = true;

			yield break;
		}

		CardGamelogic.HintCount -= 1;

		bool addDrawnCard = false;
		if (gamelogic.DrawnCards.Count > 0) {
			addDrawnCard = true;
			// The top drawn card is appended to CardsOnTable only for the hint search and removed
			// as the last entry once the logic's sequence ends, so a hint can name it.
			gamelogic.CardsOnTable.Add (gamelogic.DrawnCards.Last ());
		}
		yield return StartCoroutine (gamelogic.ShowHintSequence ());
		if (addDrawnCard) {
			gamelogic.CardsOnTable.Remove (gamelogic.CardsOnTable.Last ());
		}

		for (int i = 0; i < HintButtons.Length; i++)
			HintButtons [i].interactable = true;
	}
	
}
