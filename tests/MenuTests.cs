/*
 * Checks the menu and its saved settings: each game spends a heart, and with none left the menu
 * stays and the timer counts down; hearts come back from a saved time while the game was closed;
 * the sound, language and reset-progress choices behave as expected and survive a restart.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void PlayingSpendsAHeartAndWithNoneLeftTheMenuStays()
	{
		GamePlayer player = StartGame();
		Assert.Equal("", TextOf("GameHud/TimerText"));

		for (int i = 0; i < Logic.MAX_LIVES; i++)
		{
			player.Execute("StartGame");
			Assert.False(Shows("MenuHud"));
			Assert.Equal("GameHud_Show", Find("GameHud").GetComponent<Animator>().currentState);
			player.Execute("score 0");
		}
		// With all hearts spent, the timer shows the wait for the next heart, from 09:50 up to
		// 10:00 because some seconds may pass first.
		Assert.Matches("^(09:5\\d|10:00)$", TextOf("GameHud/TimerText"));

		player.Execute("StartGame");
		Assert.True(Shows("MenuHud"));
		Assert.Equal("GameHud_Show_Menu", Find("GameHud").GetComponent<Animator>().currentState);
	}

	[Fact]
	public void HeartsComeBackFromTheSavedTimeWhileTheGameIsClosed()
	{
		int now = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		EncryptedPlayerPrefs.SetInt("lives", 1);
		EncryptedPlayerPrefs.SetInt("nextHeartTime", now - 60);
		StartGame();
		Assert.False(Logic.GetInstance().HasMaxLives());
		// nextHeartTime lies 60 s in the past, and the timer reads about 09:00, 60 s less than the
		// full 10:00 wait, while the hearts still fall short of the maximum.
		Assert.Matches("^0(8:5\\d|9:00)$", TextOf("GameHud/TimerText"));
		Assert.True(Shows("MenuHud/ShowVideo"));

		EncryptedPlayerPrefs.SetInt("lives", 2);
		// Two full heart periods and one more second have passed since nextHeartTime, and the
		// asserts expect that to fill the hearts from 2, so the timer is empty.
		EncryptedPlayerPrefs.SetInt("nextHeartTime", now - 2 * Logic.SECONDS_PER_HEART - 1);
		Restart();
		Assert.True(Logic.GetInstance().HasMaxLives());
		Assert.Equal("", TextOf("GameHud/TimerText"));
		Assert.False(Shows("MenuHud/ShowVideo"));
	}

	[Fact]
	public void SoundSettingIsSavedAndKeepsTheMusicSilent()
	{
		GamePlayer player = StartGame();
		Assert.True(MusicHeard());

		player.Execute("ToggleSound");
		Assert.False(MusicHeard());
		Assert.Equal("sound_off", Find("MenuHud/ToggleSettings/ToggleSound").GetComponent<Image>().sprite.name);

		player = Restart();
		Assert.False(MusicHeard());
		Assert.Equal("sound_off", Find("MenuHud/ToggleSettings/ToggleSound").GetComponent<Image>().sprite.name);

		// A video's audio ends with EnableMusic, which must not bring the music back.
		player.Execute("StartGame");
		player.Execute("score 0");
		player.Execute("ShowVideo");
		Assert.False(MusicHeard());

		player.Execute("ToggleSound");
		Assert.True(MusicHeard());
	}

	[Fact]
	public void LanguageButtonGoesThroughTheSupportedLanguagesAndIsSaved()
	{
		GamePlayer player = StartGame();
		Assert.Equal("Play", TextOf("MenuHud/StartGame/PlayText"));

		// Languages go English, Portuguese, Spanish and back to English, and the choice is saved,
		// so a restart keeps it.
		player.Execute("ToggleLanguage");
		Assert.Equal("Jogar", TextOf("MenuHud/StartGame/PlayText"));
		Assert.Equal("PT", TextOf("MenuHud/ToggleSettings/ToggleLanguage/LanguageText"));

		player = Restart();
		Assert.Equal("Jogar", TextOf("MenuHud/StartGame/PlayText"));
		player.Execute("ToggleLanguage");
		Assert.Equal("Jugar", TextOf("MenuHud/StartGame/PlayText"));
		player.Execute("ToggleLanguage");
		Assert.Equal("Play", TextOf("MenuHud/StartGame/PlayText"));
	}

	[Fact]
	public void ResetProgressPopupHidesThePlayAndBringsTheMenuBack()
	{
		GamePlayer player = StartGame();
		player.Execute("ResetProgress");
		Assert.True(Shows("MenuHud/ResetProgressPopup"));
		// While the popup is open, the play label is hidden and the game HUD takes its menu-hide
		// state.
		Assert.False(Find("MenuHud/StartGame/PlayText").GetComponent<Text>().enabled);
		Assert.Equal("GameHud_Hide_Menu", Find("GameHud").GetComponent<Animator>().currentState);

		player.Execute("DontResetProgress");
		Assert.False(Shows("MenuHud/ResetProgressPopup"));
		Assert.True(Find("MenuHud/StartGame/PlayText").GetComponent<Text>().enabled);
		Assert.Equal("MenuHud_Show", Find("MenuHud").GetComponent<Animator>().currentState);
		Assert.Equal("GameHud_Show_Menu", Find("GameHud").GetComponent<Animator>().currentState);

		player.Execute("ResetProgress");
		// Confirming the reset also closes the popup and shows the menu again.
		player.Execute("DoResetProgress");
		Assert.False(Shows("MenuHud/ResetProgressPopup"));
		Assert.Equal("MenuHud_Show", Find("MenuHud").GetComponent<Animator>().currentState);
	}
}
