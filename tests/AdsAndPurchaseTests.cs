/*
 * Drives the game through GamePlayer commands and checks two paths: rewarded videos, where only a
 * finished video refills the hearts, and the no-ads purchase, which StandInStore declines until
 * storePays is set and which a restore recovers after the saved data is wiped.
 */
using System.Linq;
using Fabric.Answers;
using Heyzap;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class AdsAndPurchaseTests : GameTest
{
	[Fact]
	public void OnlyAWatchedVideoRefillsTheHearts()
	{
		GamePlayer player = StartGame();
		Assert.False(Shows("MenuHud/ShowVideo"));
		player.Execute("StartGame");
		player.Execute("score 0");
		Assert.True(Shows("MenuHud/ShowVideo"));

		// A skipped video must leave the hearts short of the maximum.
		player.Execute("ads skip");
		player.Execute("ShowVideo");
		Assert.False(Logic.GetInstance().HasMaxLives());

		player.Execute("ads fail");
		player.Execute("ShowVideo");
		player.Execute("ShowVideo");
		Assert.Equal("No videos available right now", TextOf("MenuHud/ShowVideo/VideoText"));
		Assert.False(Logic.GetInstance().HasMaxLives());

		// After a failure the video is fetched again 17.5 s later.
		player.Execute("ads ok");
		player.Execute("wait 18");
		player.Execute("ShowVideo");
		Assert.True(Logic.GetInstance().HasMaxLives());
		Assert.False(Shows("MenuHud/ShowVideo"));
	}

	[Fact]
	public void TheStoreDeclinesUntilATestPaysAndARestoreFindsThePurchase()
	{
		GamePlayer player = StartGame();
		player.Execute("BuyNoAds");
		player.Execute("RestorePurchases");
		Assert.False(Logic.DidBuyNoAds());
		Assert.True(Shows("MenuHud/BuyNoAds"));

		UnityPurchasing.storePays = true;
		player.Execute("BuyNoAds");
		Assert.True(Logic.DidBuyNoAds());
		Assert.False(Shows("MenuHud/BuyNoAds"));
		Assert.Contains(Answers.Logged, line => line.StartsWith("LogPurchase"));

		// Wiping the prefs and restarting leaves only StandInStore's static owned list, which the
		// restore below reads.
		PlayerPrefs.DeleteAll();
		player = Restart();
		Assert.False(Logic.DidBuyNoAds());
		player.Execute("RestorePurchases");
		Assert.True(Logic.DidBuyNoAds());

		// The restored purchase must survive this restart, so no banner is up and the buy button
		// stays hidden.
		player = Restart();
		Rect banner = new Rect();
		Assert.False(HZBannerAd.GetCurrentBannerDimensions(ref banner));
		Assert.False(Shows("MenuHud/BuyNoAds"));
	}
}
