/*
 * Handles the remove-ads purchase and restore buttons through the native billing plugin. A
 * successful purchase, or a restore whose product list contains the remove-ads ID, turns ads off
 * and raises OnFinishPurchasedRemoveAd. A restore also shows the confirmation with its outcome.
 */
using UnityEngine;
using UnityEngine.UI;
using VoxelBusters.NativePlugins;
using VoxelBusters.Utility;

using System;
using System.Linq;

public class IAPController : MonoBehaviour
{
	public static event Action OnFinishPurchasedRemoveAd;

	public const string REMOVE_ADS_PRODUCT_ID = "remove_ads";

	public Button removeAdsButton;
	public Button restoreButton;

	public RestorePurchaseConfirmationUI restoreConfirmation;

	void Awake ()
	{
		removeAdsButton.onClick.AddListener (OnClickRemoveAds);
		restoreButton.onClick.AddListener (OnClickRestore);
	}

	void OnClickRemoveAds ()
	{
		NPBinding.Billing.BuyProduct (REMOVE_ADS_PRODUCT_ID, (purchased) => {
			if (purchased)
				FinishPurchasedRemoveAd ();
		});
	}

	void OnClickRestore ()
	{
		NPBinding.Billing.RestorePurchases ((productIDs) => {
			bool restored = productIDs.Contains (REMOVE_ADS_PRODUCT_ID);
			if (restored)
				FinishPurchasedRemoveAd ();
			restoreConfirmation.Show (restored);
		});
	}

	void FinishPurchasedRemoveAd ()
	{
		// Ads are turned off before listeners run, so they see the new state.
		AdController.ShowAd = false;
		if (OnFinishPurchasedRemoveAd != null)
			OnFinishPurchasedRemoveAd ();
	}
}
