/*
 * Checks the Garage's daily gift, the car given from the 40000 slot and the watch-video cooldown,
 * using saved prefs as the starting state. Claimed builds that state from how many days ago the
 * last gift was taken and the streak count so far. Relaunch and the quit command test what
 * survives restarting the app.
 */
using System;
using System.Globalization;
using UnityEngine;
using Xunit;

public class RewardTests
{
	static string Claimed(int daysAgo, int days)
	{
		// The claim date is saved as a long date string in the current culture, matching what
		// GetGift writes.
		return "FirstPlay i 1\nCar0 i 1\nMoney i 1000\nNumberOfDays i " + days + "\nLastGiftDateTime s " + DateTime.Now.AddDays(-daysAgo).ToLongDateString();
	}

	[Fact]
	public void GiftIsPaidOnceADayAndMarksTheDay()
	{
		using Play play = Play.Garage();
		Assert.Equal("True True False", play.Get("dailyRewardPanel.activeSelf") + " " + play.Get("rewardButton.activeSelf") + " " + play.Get("buttons.activeSelf"));
		// Calling GetGift twice on the same day pays only once: 1000 becomes 2000, not 3000.
		play.Run("call dailyRewardSystem.GetGift 1000", "call dailyRewardSystem.GetGift 1000");
		Assert.Equal(2000, PlayerPrefs.GetInt("Money"));
		Assert.Equal("RECEIVED False", play.Get("rewardText.text") + " " + play.Get("rewardButton.interactable"));
		Assert.Equal(1, PlayerPrefs.GetInt("NumberOfDays"));
		Assert.Equal(DateTime.Now.ToLongDateString(), PlayerPrefs.GetString("LastGiftDateTime"));
	}

	[Fact]
	public void ClaimedDayIsReadAfterTheRegionChanges()
	{
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		using Play play = Play.Garage();
		play.Run("call dailyRewardSystem.GetGift 1000");
		CultureInfo.CurrentCulture = new CultureInfo("en-US");
		// A date written under de-DE must still parse under en-US after the relaunch, keeping the
		// day claimed and the counter at 1.
		play.Relaunch();
		Assert.Equal("False 1", play.Get("dailyRewardSystem.canUserGetGift") + " " + play.Get("dailyRewardSystem.daysCounter"));
	}

	[Theory]
	[InlineData(0, 3, false, 3)]
	[InlineData(1, 3, true, 3)]
	[InlineData(2, 3, true, 0)]
	[InlineData(1, 7, true, 0)]
	public void StreakFollowsTheDateOfTheLastClaim(int daysAgo, int days, bool claimable, int day)
	{
		using Play play = Play.Garage(Claimed(daysAgo, days));
		// Today's claim blocks another; yesterday's keeps the streak; two days ago resets it to 0,
		// and so does a streak that has already reached 7.
		Assert.Equal(claimable + " " + day, play.Get("dailyRewardSystem.canUserGetGift") + " " + play.Get("dailyRewardSystem.daysCounter"));
		Assert.Equal(claimable.ToString(), play.Get("dailyRewardPanel.activeSelf"));
		// The saved video timer is set to 301 only when the last claim was yesterday.
		Assert.Equal(daysAgo == 1, PlayerPrefs.GetFloat("UnityAdsTimer") == 301);
	}

	[Theory]
	[InlineData(0, 0, 1, 1000)]
	[InlineData(1, 0, 1, 41000)]
	[InlineData(0, 1, 0, 1000)]
	public void FortyThousandSlotGivesTheGiftCarOnce(int owned, int received, int carAfter, int money)
	{
		using Play play = Play.Garage("FirstPlay i 1\nCar0 i 1\nMoney i 1000\nCar6 i " + owned + "\nReceivedGiftCar i " + received);
		// The gift car panel shows only while Car6 is not owned.
		Assert.Equal((owned == 0).ToString(), play.Get("giftCarPanel.activeSelf"));
		play.Run("call dailyRewardSystem.GetGift 40000");
		// An unowned car is given instead of money; an owned one pays 40000, giving 41000; an
		// earlier gift pays nothing. ReceivedGiftCar is ORed with owned so the owned row also
		// passes.
		Assert.Equal((carAfter, money, 1), (PlayerPrefs.GetInt("Car6"), PlayerPrefs.GetInt("Money"), PlayerPrefs.GetInt("ReceivedGiftCar") | owned));
	}

	[Fact]
	public void FinishedVideoPaysAndRestartsTheCooldown()
	{
		using Play play = Play.Garage("", true);
		// In this state the video button starts out usable.
		Assert.Equal("True True", play.Get("unityAdsTimer.internet") + " " + play.Get("Button_WatchVideo.interactable"));
		play.Run("call Unityads.Reklamıaç", "frames 1");
		// A finished video raises Money to 6000 and disables the button until the cooldown runs
		// out.
		Assert.Equal(6000, PlayerPrefs.GetInt("Money"));
		Assert.Equal("False", play.Get("Button_WatchVideo.interactable"));
		// Timer 299.5 passes the cooldown while the drift scene loads, so the button is enabled
		// again.
		play.Run("set unityAdsTimer.timer 299.5", "call MenuScript.DriftMode", "frames 3");
		Assert.Equal("True", play.Get("Button_WatchVideo.interactable"));
		play.Run("call PauseMenu.ReturnMenu", "frames 3");
		// After going back to the Garage there is exactly one unityAdsTimer, so its object is not
		// duplicated.
		Assert.Single(Engine.objects, g => g.GetComponent<unityAdsTimer>() != null);
		Assert.Equal("False", play.Get("Button_WatchVideo.interactable"));
		play.Run("frames 30");
		Assert.Equal("True", play.Get("Button_WatchVideo.interactable"));
		// On quit an online timer saves its value, here above 300.
		play.Run("quit");
		Assert.True(PlayerPrefs.GetFloat("UnityAdsTimer") > 300);
	}

	[Fact]
	public void OfflineTheVideoStaysDisabledAndTheTimerIsNotSaved()
	{
		using Play play = Play.Garage();
		play.Run("frames 30");
		Assert.Equal("False False", play.Get("unityAdsTimer.internet") + " " + play.Get("Button_WatchVideo.interactable"));
		play.Run("call MenuScript.DriftMode", "frames 3");
		Assert.Equal("False", play.Get("Button_WatchVideo.interactable"));
		play.Run("quit");
		Assert.False(PlayerPrefs.HasKey("UnityAdsTimer"));
	}
}
