/*
 * Checks the animal collection screens through taps on the canvas: a score unlocks an animal and
 * raises new-animal markers on the menu, ranks and detail screens until it is viewed, descriptions
 * keep their commas, and a locked egg needs two taps in a row to become the objective.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CollectionTests : GameTest
{
	[Fact]
	public void AScoreUnlocksItsAnimalWhichShowsAsNewUntilItIsViewed()
	{
		GamePlayer player = StartGame();
		Assert.False(Shows("MenuHud/ShowAnimalRanks/Notification"));

		player.Execute("StartGame");
		// Scoring 3 unlocks the animal in slot animal2 of the 1-10 section, whose sprite is named
		// 003, as the asserts below show.
		player.Execute("score 3");
		Assert.True(Shows("MenuHud/ShowAnimalRanks/Notification"));

		player.Execute("ShowAnimalRanks");
		Assert.Equal("Animals", TextOf("AnimalsHud/Title"));
		Assert.True(Shows("AnimalsHud/1-10/Notification"));
		Assert.False(Shows("AnimalsHud/11-20/Notification"));

		player.Execute("1-10");
		Assert.Equal("Mystery Egg", TextOf("AnimalDetailHud/AnimalTitle"));
		Assert.True(Find("AnimalDetailHud/animal2/Animal").GetComponent<Image>().enabled);
		Assert.True(Shows("AnimalDetailHud/animal2/Notification"));
		// animal1 is still locked, so its slot shows a number instead of an image.
		Assert.True(Find("AnimalDetailHud/animal1/NumberText").GetComponent<Text>().enabled);
		Assert.False(Find("AnimalDetailHud/animal1/Animal").GetComponent<Image>().enabled);

		player.Execute("animal2");
		Assert.Equal("Bee", TextOf("AnimalDetailHud/AnimalTitle"));
		Assert.Equal("Visits thousands of flowers every day.", TextOf("AnimalDetailHud/AnimalText"));
		Assert.Equal("003", Find("AnimalDetailHud/AnimalImage").GetComponent<Image>().sprite.name);
		Assert.False(Shows("AnimalDetailHud/animal2/Notification"));

		player.Execute("GoBack");
		Assert.False(Shows("AnimalsHud/1-10/Notification"));
		player.Execute("GoBack");
		Assert.False(Shows("MenuHud/ShowAnimalRanks/Notification"));
	}

	[Fact]
	public void DescriptionsGetTheirCommasBack()
	{
		GamePlayer player = StartGame();
		player.Execute("score 38");
		player.Execute("ShowAnimalRanks");
		player.Execute("31-40");
		player.Execute("animal7");
		Assert.Equal("Cannot fly, but swims like a torpedo.", TextOf("AnimalDetailHud/AnimalText"));
	}

	[Fact]
	public void ASecondTapOnTheSameLockedEggSetsTheObjective()
	{
		GamePlayer player = StartGame();
		player.Execute("ShowAnimalRanks");
		player.Execute("11-20");
		player.Execute("animal4");
		Assert.Equal("Egg #15", TextOf("AnimalDetailHud/AnimalTitle"));
		Assert.Equal("Tap again to set this egg as your goal.", TextOf("AnimalDetailHud/AnimalText"));
		Assert.True(Find("AnimalDetailHud/animal4").GetComponent<Animator>().enabled);

		player.Execute("animal5");
		Assert.False(Find("AnimalDetailHud/animal4").GetComponent<Animator>().enabled);
		Assert.True(Shows("AnimalDetailHud"));
		// The first tap on animal5 only moves the highlight off animal4, so no objective is saved
		// yet.
		Assert.Equal(0, EncryptedPlayerPrefs.GetInt("objectiveLevel"));

		player.Execute("animal5");
		// animal5 follows animal4, which was Egg #15, so the second tap saves 16 and closes the
		// detail screen.
		Assert.Equal(16, EncryptedPlayerPrefs.GetInt("objectiveLevel"));
		Assert.False(Shows("AnimalDetailHud"));
		Assert.True(Shows("MenuHud"));
	}
}
