/*
 * Holds the 100-animal ranking, where a score maps straight to an animal index and index 0 is the
 * egg. Awake registers the static instance, splits the "animals" text resource into lines and
 * loads ten sprite folders of ten animals each. It must run before GetInstance or any lookup is
 * used. Unlock state lives in EncryptedPlayerPrefs as one unlock key per index, plus a "new" key
 * written with it and removed by MarkAnimalCheckedWithIndex. Most methods first clamp the index to
 * 0..100, so out-of-range values act as the nearest end.
 */
using UnityEngine;

public class Ranker : MonoBehaviour {

    public const int TOTAL_ANIMALS = 100;
    private const string unlockKeyPrefix = "Aniaml_";
    private const string uncheckedKeyPrefix = "New_";

    public Sprite egg;

    public Sprite[] rankAnimals1;
    public Sprite[] rankAnimals2;
    public Sprite[] rankAnimals3;
    public Sprite[] rankAnimals4;
    public Sprite[] rankAnimals5;
    public Sprite[] rankAnimals6;
    public Sprite[] rankAnimals7;
    public Sprite[] rankAnimals8;
    public Sprite[] rankAnimals9;
    public Sprite[] rankAnimals10;


    /// <summary>
    /// Overwritten by each Awake, so the last Ranker to wake is the one returned.
    /// </summary>
    private static Ranker _instance;
    private string[] _animalsInfo;
    private string _lastLoadedFilename;

    void Awake()
    {
        _instance = this;
        TextAsset animalsAsset = Resources.Load("animals") as TextAsset;
        // Each line is comma-separated; field 1 and field 2 are LanguageManager text ids for the
        // name and the description.
        _animalsInfo = animalsAsset.text.Split('\n');


        rankAnimals1 = Resources.LoadAll<Sprite>("1-10");
        rankAnimals2 = Resources.LoadAll<Sprite>("11-20");
        rankAnimals3 = Resources.LoadAll<Sprite>("21-30");
        rankAnimals4 = Resources.LoadAll<Sprite>("31-40");
        rankAnimals5 = Resources.LoadAll<Sprite>("41-50");
        rankAnimals6 = Resources.LoadAll<Sprite>("51-60");
        rankAnimals7 = Resources.LoadAll<Sprite>("61-70");
        rankAnimals8 = Resources.LoadAll<Sprite>("71-80");
        rankAnimals9 = Resources.LoadAll<Sprite>("81-90");
        rankAnimals10 = Resources.LoadAll<Sprite>("91-100");
    }

    public string AnimalDescriptionForIndex(int index)
    {
        index = Mathf.Clamp(index, 0, TOTAL_ANIMALS);

        string animalsString = _animalsInfo[index];
        string[] animalInfo = animalsString.Split(',');

        // int.Parse throws if the field is not a number; semicolons in the looked-up text are
        // shown as commas.
        return LanguageManager.Instance.GetText(int.Parse(animalInfo[2])).Text.Replace(';', ',');
    }

    public string AnimalNameForIndex(int index)
    {
        index = Mathf.Clamp(index, 0, TOTAL_ANIMALS);
        string animalsString = _animalsInfo[index];
        string[] animalInfo = animalsString.Split(',');

        return LanguageManager.Instance.GetText(int.Parse(animalInfo[1])).Text;
    }

    public static Ranker GetInstance()
    {
        return _instance;
    }

    public bool ProcessScore(int score)
    {
        // Returns true only when this call unlocked the animal. A score of 150 clamps to 100 and
        // unlocks it once, while a negative score clamps to 0, which counts as already unlocked,
        // so it returns false.
        if (score == 0) return false;

        bool updated = false;

        if (!IsAnimalUnlocked(score)) {

            UnlockAnimalWithIndex(score);
            updated = true;
        }

        return updated;
    }


    private void UnlockAnimalWithIndex(int index)
    {
        index = Mathf.Clamp(index, 0, TOTAL_ANIMALS);

        if (index == 0) return;

        string keyString = unlockKeyPrefix + index.ToString();

        // The "new" key is set only on first unlock, so unlocking again never brings back an
        // animal already marked checked.
        if (!EncryptedPlayerPrefs.HasKey(keyString))
        {
            EncryptedPlayerPrefs.SetInt(keyString, 1);
            keyString = uncheckedKeyPrefix + index.ToString();
            EncryptedPlayerPrefs.SetInt(keyString, 1);
        }
    }

    public bool IsAnimalUnlocked(int index)
    {
        index = Mathf.Clamp(index, 0, TOTAL_ANIMALS);

        if (index == 0) return true;

        string keyString = unlockKeyPrefix + index.ToString();
        return EncryptedPlayerPrefs.HasKey(keyString);


    }

    public bool IsAnimalNew(int index)
    {
        index = Mathf.Clamp(index, 0, TOTAL_ANIMALS);

        if (index == 0) return false;

        if (index == TOTAL_ANIMALS) Debug.Log("cenas");
        string keyString = uncheckedKeyPrefix + index.ToString();
        return EncryptedPlayerPrefs.HasKey(keyString);
    }


    public void MarkAnimalCheckedWithIndex(int index)
    {
        index = Mathf.Clamp(index, 0, TOTAL_ANIMALS);

        string keyString = uncheckedKeyPrefix + index.ToString();
        EncryptedPlayerPrefs.DeleteKey(keyString);

    }

    public bool DoesRangeHaveNewAnimals(int min, int max)
    {
        bool hasNewAnimals = false;

        for (int i = min; i <= max; i++)
        {
			// Stops at the first new animal; if min is greater than max, the loop never runs and
			// the result is false.
			hasNewAnimals |= IsAnimalNew(i);
            if (hasNewAnimals) return hasNewAnimals;
        }

        return hasNewAnimals;
    }

    public bool HasNewAnimals()
    {

		return DoesRangeHaveNewAnimals (1, TOTAL_ANIMALS);
    

    }

	public int GetStartingIndexForIndex(int index) {

		// Walks -9 + k·ANIMALS_PER_PAGE upward and keeps the largest value not above index. An
		// index of 0 or less skips the loop and leaves -9, which the clamp raises to 0, so the
		// result always lies within 0..91.
		int startingIndex = -9;


		if (index > 0) {
			
			while (startingIndex <= 91) {
				startingIndex += AnimalsHud.ANIMALS_PER_PAGE;
				
				if (startingIndex == index) {
					break;
				}
				if (startingIndex > index) {
					startingIndex -= AnimalsHud.ANIMALS_PER_PAGE;
					break;
				}
			}
			
		}
		startingIndex = Mathf.Clamp(startingIndex, 0, 91);
		return startingIndex;
	}


    public Sprite GetAnimalSpriteForScore(int score) {

        score = Mathf.Clamp(score, 0, TOTAL_ANIMALS);

        if (score == 0)
        {
            return egg;
        }

		int startingIndex = GetStartingIndexForIndex (score);
		// Offset of the score from its page start, used as the position inside the sprite strip.
		int trueIndex = score - startingIndex;

        Sprite[] spriteStrip = null;

        // Strips are chosen by tens of the score, so 1..10 uses the first folder and 91..100 the
        // last.
        if (score >= 0 && score < 11)
        {
            spriteStrip = rankAnimals1;
        }
        else if (score > 10 && score < 21)
        {
            spriteStrip = rankAnimals2;
        }
        else if (score > 20 && score < 31)
        {
            spriteStrip = rankAnimals3;
        }
        else if (score > 30 && score < 41)
        {
			spriteStrip = rankAnimals4;
        }
        else if (score > 40 && score < 51)
        {
            spriteStrip = rankAnimals5;
        }
        else if (score > 50 && score < 61)
        {
            spriteStrip = rankAnimals6;
        }
        else if (score > 60 && score < 71)
        {
            spriteStrip = rankAnimals7;
        }
        else if (score > 70 && score < 81)
        {
            spriteStrip = rankAnimals8;
        }
        else if (score > 80 && score < 91)
        {
            spriteStrip = rankAnimals9;
        }
        else if (score > 90 && score < 101)
        {
            spriteStrip = rankAnimals10;
        }

        // Clamping keeps the offset inside the strip even when the strip holds fewer sprites than
        // the offset reaches.
        trueIndex = Mathf.Clamp(trueIndex, 0, spriteStrip.Length - 1);
        return spriteStrip[trueIndex];

    }

    /// <summary>
    /// Uses the same tens ranges as the sprite lookup but without clamping, so index 0 or below and
    /// anything above 100 return null.
    /// </summary>
    public Sprite[] GetRankArrayForIndex(int index) {


        if (index > 0 && index < 11)
        {
            return rankAnimals1;
        }
        else if (index > 10 && index < 21)
        {
            return rankAnimals2;
        }
        else if (index > 20 && index < 31)
        {
            return rankAnimals3;
        }
        else if (index > 30 && index < 41)
        {
            return rankAnimals4;
        }
        else if (index > 40 && index < 51)
        {
            return rankAnimals5;
        }
        else if (index > 50 && index < 61)
        {
            return rankAnimals6;
        }
        else if (index > 60 && index < 71)
        {
            return rankAnimals7;
        }
        else if (index > 70 && index < 81)
        {
            return rankAnimals8;
        }
        else if (index > 80 && index < 91)
        {
            return rankAnimals9;
        }
        else if (index > 90 && index < 101)
        {
            return rankAnimals10;
        }

        return null;
    }
}
