/*
 * Checks the rewarded-video and store flows: the reward panels that open when hints or undos run
 * out, and the refills after a watched video. Billing answers unpaid unless a test calls
 * AnswerPaid, and the tests check how that answer steers ads and hints.
 */
using System.Linq;
using CardGameFramework;
using UnityEngine;
using VoxelBusters.NativePlugins;
using Xunit;

public class RewardTests
{
	[Fact]
	public void WatchedVideoRefillsTheHintsOrTheUndos ()
	{
		Scene.Start ("wait 1");
		CardGamelogic.HintCount = 0;

		string output = Scene.Do ("click HintButton", "wait 0.5", "click RewardOk", "wait 0.5");
		// The refill raises the counter one step at a time from 0 to 3, printing each value.
		Assert.Equal (new[] { "HintCount text: 1", "HintCount text: 2", "HintCount text: 3" }, output.Split ('\n').Where (l => l.StartsWith ("HintCount")));
		Assert.Equal (3, CardGamelogic.HintCount);

		CardGamelogic.UndoCount = 0;
		// Cancelling the reward prompt refills nothing.
		Scene.Do ("click UndoButton", "click RewardCancel");
		Assert.Equal (0, CardGamelogic.UndoCount);
		Scene.Do ("click UndoButton", "click RewardOk");
		Assert.Equal (3, CardGamelogic.UndoCount);
	}

	[Fact]
	public void VideoNotReadyOpensTheNotReadyPanel ()
	{
		Scene.Start ("wait 1");
		CardGamelogic.HintCount = 0;

		// Going offline after the prompt opens makes the video not ready, so nothing is watched.
		string output = Scene.Do ("click HintButton", "wait 0.5", "net off", "click RewardOk");
		Assert.Contains ("NotReadyPanel animator enabled", output);
		Assert.DoesNotContain ("watched", output);
		Assert.Contains ("NotReadyPanel animator trigger TriggerScaleOut", Scene.Do ("click NotReadyOk"));
	}

	[Fact]
	public void RemoveAdsChangesNothingUnpaidAndMakesHintsUnlimitedOncePaid ()
	{
		Scene.Start ("wait 1");
		// Unpaid, the purchase leaves ads on and the hint click still spends one.
		Scene.Do ("click RemoveAds", "click HintButton", "wait 1.5");
		Assert.True (AdController.ShowAd);
		Assert.Equal (2, CardGamelogic.HintCount);

		NPBinding.Billing.AnswerPaid (IAPController.REMOVE_ADS_PRODUCT_ID);
		Assert.Contains ("HintBadge hidden", Scene.Do ("click RemoveAds"));
		Scene.Do ("click HintButton", "wait 1.5");
		Assert.False (AdController.ShowAd);
		// Once paid, ads go off and a hint click no longer spends from the count.
		Assert.Equal (2, CardGamelogic.HintCount);
	}

	[Fact]
	public void RestoreShowsWhatWasRestored ()
	{
		Scene.Start ("wait 0.1");
		string output = Scene.Do ("click Restore");
		Assert.Contains ("RestorePanel shown\nRestoreMessage text: There was nothing to restore.", output);
		Assert.True (AdController.ShowAd);
		Assert.Contains ("RestorePanel hidden", Scene.Do ("click RestoreOk"));

		NPBinding.Billing.AnswerPaid (IAPController.REMOVE_ADS_PRODUCT_ID);
		Assert.Contains ("Remove Ads has been restored.", Scene.Do ("click Restore"));
		Assert.False (AdController.ShowAd);
	}
}
