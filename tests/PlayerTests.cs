/*
 * Checks that the splash screen gives way to the menu between 2.5 and 3.5 s, and that taps reach
 * only buttons on the screen that shows.
 */
using System;
using Xunit;

public class PlayerTests : GameTest
{
	[Fact]
	public void SplashGivesWayToTheMenuAndTapsReachOnlyTheScreenThatShows()
	{
		GamePlayer player = new GamePlayer(CLOSED_PORT_URL);
		Assert.Contains("SplashLogo", player.Screen());
		player.Run(2.5f);
		Assert.DoesNotContain("MenuHud", player.Screen());

		player.Run(1f);
		Assert.Contains("MenuHud [MenuHud_Show]", player.Screen());
		Assert.Contains("PlayText \"Play\"", player.Screen());
		// animal0 is not on a showing screen, so executing it throws.
		Assert.Throws<ArgumentException>(() => player.Execute("animal0"));

		player.Execute("ShowCredits");
		Assert.True(Shows("CreditsPanel"));
		Assert.False(Shows("MenuHud"));
		player.Execute("GoBack");
		Assert.Contains("MenuHud [MenuHud_Show]", player.Screen());
	}
}
