/*
 * Checks the settings read at start, local notification scheduling and the game-services buttons,
 * mostly through what the notification and game-services objects print or keep pending.
 */
using System.Linq;
using UnityEngine;
using VoxelBusters.NativePlugins;
using Xunit;

public class ServiceTests
{
	[Fact]
	public void SettingsComeFromTheShippedFiles ()
	{
		Assert.Equal ("Klondike Solitaire", Constants.AppTitle);
		Assert.Equal ("android-reward-video-phone", Constants.RewardVideoPhone);
		Assert.Equal ("market://details?id=" + Application.bundleIdentifier, Constants.storeURL);
	}

	[Fact]
	public void FirstHomeAfterTheWaitSchedulesOneDailyNotification ()
	{
		// After a six-second wait, the first H key press schedules one daily notification and
		// stores a NextScheduleNotif pref.
		Scene.Start ("wait 6", "key H");
		CrossPlatformNotification notification = NPBinding.NotificationService.Pending.Single ();
		Assert.Contains (notification.AlertBody, Constants.messages);
		Assert.Equal (Constants.AppTitle, notification.AndroidProperties.ContentTitle);
		Assert.Equal (eNotificationRepeatInterval.DAY, notification.RepeatInterval);
		Assert.NotEmpty (PlayerPrefs.GetString ("NextScheduleNotif"));

		// A second H key press adds nothing.
		Assert.DoesNotContain ("scheduled", Scene.Do ("key H"));
		Assert.Single (NPBinding.NotificationService.Pending);
	}

	[Fact]
	public void NotificationSettingOffCancelsAndOnLeavesOne ()
	{
		Scene.Start ("wait 6", "notify off");
		Assert.Empty (NPBinding.NotificationService.Pending);
		// Turning notifications on twice still leaves just one pending.
		Scene.Do ("notify on", "notify on");
		Assert.Single (NPBinding.NotificationService.Pending);
	}

	[Fact]
	public void LeaderboardClickShowsTheBoardOfItsTypeAndMode ()
	{
		string output = Scene.Start ("wait 0.1", "click Leaderboard");
		Assert.Contains ("sound click at volume 1\nleaderboard shown: HIGHEST_SCORE_BOARD_MODE_0_0", output);

		OnClickShowLeaderboardUI button = Object.FindObjectOfType<OnClickShowLeaderboardUI> ();
		button.leaderboardType = GameServicesManager.LeaderboardType.LOWEST_MOVES;
		button.Mode = 2;
		GameServicesManager.DrawCardsOption = 1;
		// The board name joins type, mode and draw option, so LOWEST_MOVES, mode 2 and draw option
		// 1 give LOWEST_MOVE_BOARD_MODE_2_1.
		Assert.Contains ("leaderboard shown: LOWEST_MOVE_BOARD_MODE_2_1", Scene.Do ("click Leaderboard"));
		// DrawCardsOption is static and Scene.Start does not reset it, so the test puts it back
		// for later tests.
		GameServicesManager.DrawCardsOption = 0;
	}

	[Fact]
	public void AchievementsClickShowsTheAchievements ()
	{
		Assert.Contains ("sound click at volume 1\nachievements shown", Scene.Start ("wait 0.1", "click Achievements"));
	}
}
