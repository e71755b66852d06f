/*
 * Checks the game's ranking and storage rules: which ranks a score unlocks and flags as new, how
 * indices group into blocks of ten for starting indices, sprite strips and logged sections, how
 * hand-edited stored values read back, and how a language change merges texts. Ranker tests build
 * a fresh component through NewRanker and drive it only through its public calls.
 */
using UnityEngine;
using Xunit;

public class RulesTests : GameTest
{
	static Ranker NewRanker()
	{
		// Passing the type to the GameObject constructor adds the component, so GetComponent
		// returns that same new instance.
		return new GameObject("Ranker", typeof(Ranker)).GetComponent<Ranker>();
	}

	[Fact]
	public void AScoreUnlocksOnlyItsOwnRankAndFlagsItNewOnce()
	{
		Ranker ranker = NewRanker();
		// ProcessScore returns true only when it unlocks a rank; rank 0 already counts as
		// unlocked, so a score of 0 yields false.
		Assert.False(ranker.ProcessScore(0));
		Assert.True(ranker.IsAnimalUnlocked(0));

		Assert.True(ranker.ProcessScore(15));
		Assert.True(ranker.IsAnimalUnlocked(15));
		// A score unlocks its own rank and no lower ones, so 15 leaves 14 locked.
		Assert.False(ranker.IsAnimalUnlocked(14));
		Assert.True(ranker.IsAnimalNew(15));

		ranker.MarkAnimalCheckedWithIndex(15);
		// Once 15 is marked checked, scoring 15 again neither reports an unlock nor flags it new.
		Assert.False(ranker.ProcessScore(15));
		Assert.False(ranker.IsAnimalNew(15));

		Assert.True(ranker.ProcessScore(150));
		// Scores above 100 land on rank 100, and a repeat of 150 reports nothing new.
		Assert.True(ranker.IsAnimalUnlocked(100));
		Assert.False(ranker.ProcessScore(150));
	}

	[Fact]
	public void RangesIncludeBothEnds()
	{
		Ranker ranker = NewRanker();
		ranker.ProcessScore(20);
		// Both bounds count, so rank 20 is found by the range 11 to 20 but not by 21 to 30.
		Assert.True(ranker.DoesRangeHaveNewAnimals(11, 20));
		Assert.False(ranker.DoesRangeHaveNewAnimals(21, 30));
		ranker.ProcessScore(11);
		Assert.False(ranker.DoesRangeHaveNewAnimals(1, 10));
		Assert.True(ranker.HasNewAnimals());
	}

	[Theory]
	[InlineData(15, 11)]
	[InlineData(11, 11)]
	[InlineData(100, 91)]
	[InlineData(0, 0)]
	public void StartingIndexIsTheFirstOfItsGroupOfTen(int index, int expected)
	{
		// For example, 15 and 11 both give 11, 100 gives 91, and 0 stays 0.
		Assert.Equal(expected, NewRanker().GetStartingIndexForIndex(index));
	}

	[Fact]
	public void SpritesComeFromTheStripOfTheirRange()
	{
		Ranker ranker = NewRanker();
		// The egg sprite is set by hand; it is what scores 0 and -1 return.
		ranker.egg = new Sprite { name = "egg" };
		Assert.Equal("egg", ranker.GetAnimalSpriteForScore(0).name);
		Assert.Equal("015", ranker.GetAnimalSpriteForScore(15).name);
		Assert.Equal("100", ranker.GetAnimalSpriteForScore(100).name);
		// Strip sprites are named by a three-digit index, and 150 takes the same sprite as 100.
		Assert.Equal("100", ranker.GetAnimalSpriteForScore(150).name);
		Assert.Equal("egg", ranker.GetAnimalSpriteForScore(-1).name);
		Assert.Equal("091", ranker.GetRankArrayForIndex(95)[0].name);
		Assert.Null(ranker.GetRankArrayForIndex(0));
	}

	[Theory]
	[InlineData(0, 0)]
	[InlineData(10, 1)]
	[InlineData(11, 2)]
	public void SectionsAreBlocksOfTen(int index, int expected)
	{
		// Index 10 is still in section 1 and 11 starts section 2, so blocks run 1 to 10, 11 to 20.
		Assert.Equal(expected, EventLogger.IndexToSection(index));
	}

	[Fact]
	public void AValueEditedByHandReadsAsZero()
	{
		EncryptedPlayerPrefs.SetInt("removedAds", 1);
		Assert.Equal(1, EncryptedPlayerPrefs.GetInt("removedAds"));
		Assert.True(Logic.DidBuyNoAds());

		// A value written straight through PlayerPrefs under the same key reads as 0, as does a
		// key never written through EncryptedPlayerPrefs.
		PlayerPrefs.SetInt("removedAds", 2);
		Assert.Equal(0, EncryptedPlayerPrefs.GetInt("removedAds"));
		PlayerPrefs.SetInt("objectiveLevel", 1);
		Assert.Equal(0, EncryptedPlayerPrefs.GetInt("objectiveLevel"));

		EncryptedPlayerPrefs.DeleteKey("removedAds");
		Assert.False(EncryptedPlayerPrefs.HasKey("removedAds"));
		Assert.False(Logic.DidBuyNoAds());
	}

	[Fact]
	public void TextsKeepNewlinesAndScaleAndAChangeOfLanguageOverwritesOnly()
	{
		// The SliceIn subclass is added but used through its LanguageManager base.
		LanguageManager texts = new GameObject("Texts", typeof(SliceIn_LanguageManager)).GetComponent<LanguageManager>();
		Assert.Equal("Animals", texts.GetText(ETEXT.RANKS_TITLE).Text);
		int changes = 0;
		System.Action count = () => changes++;
		LanguageManager.LanguageChanged += count;

		// GameText_FRENCH in the tests' Resources has ids 1 and 2 only.
		texts.CurrentLanguage = ELANGUAGE.FRENCH;
		// The static event is unsubscribed at once so the handler does not outlive this test.
		LanguageManager.LanguageChanged -= count;
		Assert.Equal(1, changes);
		Assert.Equal("Les\nanimaux", texts.GetText(ETEXT.RANKS_TITLE).Text);
		Assert.Equal(new Vector2(1.5f, 0.75f), texts.GetText(ETEXT.EGG_TITLE).Size);
		Assert.Equal(Vector2.one, texts.GetText(ETEXT.RANKS_TITLE).Size);
		// Ids missing from the French file keep their English text, an unknown id gives an empty
		// string, and entries without a size use Vector2.one.
		Assert.Equal("Play", texts.GetText(Common.LanguageKeys.MainMenuPlay).Text);
		Assert.Equal("", texts.GetText(999).Text);
		Assert.Equal("FR", texts.CurrentLanguageCode());
	}
}
