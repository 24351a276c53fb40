/*
 * Shows a dialog whose message depends on whether remove-ads was restored, and hides it when OK is
 * pressed.
 */
using UnityEngine;

using UnityEngine.UI;
using TMPro;
using VoxelBusters.NativePlugins;

public class RestorePurchaseConfirmationUI : MonoBehaviour
{

	public GameObject confirmationUI;
	public TextMeshProUGUI message;

	public Button okButton;

	void Awake ()
	{
		okButton.onClick.AddListener (OnClickOkButton);
	}

	public void Show (bool restoredRemoveAds)
	{
		confirmationUI.SetActive (true);
		message.text = restoredRemoveAds ? "Remove Ads has been restored." : "There was nothing to restore.";
	}

	void OnClickOkButton ()
	{
		confirmationUI.SetActive (false);
	}
}
