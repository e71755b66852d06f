using System;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Runs the scene: which screen shows, the hearts that refill over time, and the no-ads purchase.
/// The screen that shows is active and the others inactive.
/// </summary>
public class Logic : MonoBehaviour
{
	public const int MAX_LIVES = 5;
	public const int SECONDS_PER_HEART = 10 * 60;

	private const string _LIVES_KEY = "lives";
	private const string _NEXT_HEART_KEY = "nextHeartTime";
	private const string _REMOVED_ADS_KEY = "removedAds";
	private const string _OBJECTIVE_KEY = "objectiveLevel";

	public MenuHud menuHud;
	public GameHud gameHud;
	public AnimalsHud animalsHud;
	public AnimalDetailHud animalDetailHud;
	public GameObject creditsPanel;
	public Color themeColor;

	private static Logic _instance;

	void Awake()
	{
		_instance = this;
	}

	void Start()
	{
		AnalyticsPlugin analytics = AnalyticsPlugin.Instance;
		EventLogger.LogSessionStart(PlayerData.SessionCount);

		LanguageManager.LanguageChanged += menuHud.UpdateLanguageTexts;
		menuHud.SetupForColor(themeColor);
		menuHud.SetupForBackgroundColor(Camera.main.backgroundColor);

		GoToMainMenu();
	}

	void OnDestroy()
	{
		LanguageManager.LanguageChanged -= menuHud.UpdateLanguageTexts;
	}

	public static Logic GetInstance()
	{
		return _instance;
	}

	public static bool DidBuyNoAds()
	{
		return EncryptedPlayerPrefs.GetInt(_REMOVED_ADS_KEY) == 1;
	}

	void ShowScreen(GameObject screen)
	{
		menuHud.gameObject.SetActive(screen == menuHud.gameObject);
		gameHud.gameObject.SetActive(screen == menuHud.gameObject || screen == gameHud.gameObject);
		animalsHud.gameObject.SetActive(screen == animalsHud.gameObject);
		animalDetailHud.gameObject.SetActive(screen == animalDetailHud.gameObject);
		creditsPanel.SetActive(screen == creditsPanel);
	}

	public void GoToMainMenu()
	{
		ShowScreen(menuHud.gameObject);
		menuHud.Show();
		gameHud.Show();

		if (!DidBuyNoAds())
		{
			AdsManager.ShowBanner(AdsManager.Placement.BANNERAD_PLACEMENT_BOTTOM);
		}
	}

	/// <summary>
	/// Spends one heart and leaves the menu for the game. With no heart left it stays on the menu.
	/// </summary>
	public void GoToGame()
	{
		int lives = Lives();
		if (lives == 0)
		{
			return;
		}
		if (lives == MAX_LIVES)
		{
			EncryptedPlayerPrefs.SetInt(_NEXT_HEART_KEY, Now() + SECONDS_PER_HEART);
		}
		EncryptedPlayerPrefs.SetInt(_LIVES_KEY, lives - 1);

		menuHud.Hide();
		ShowScreen(gameHud.gameObject);
		gameHud.ShowInGame();
	}

	public void GoToAnimalRanks()
	{
		ShowScreen(animalsHud.gameObject);
		animalsHud.SetupForColor(themeColor);
		animalsHud.SetupForBackgroundColor(Camera.main.backgroundColor);
		animalsHud.Show();

		EventLogger.RanksVisited();
	}

	public void GoToAnimalDetailWithStartingIndex(int index)
	{
		ShowScreen(animalDetailHud.gameObject);
		animalDetailHud.SetupForColor(themeColor);
		animalDetailHud.SetupForBackgroundColor(Camera.main.backgroundColor);
		animalDetailHud.SetupWithStartingIndex(index);
		animalDetailHud.Show();

		EventLogger.RankVisited(EREGISTER_VARIABLE.CHECK_RANKS, EventLogger.IndexToSection(index));
	}

	public void GoToCredits()
	{
		menuHud.Hide();
		ShowScreen(creditsPanel);
	}

	public void GoToResetProgressPopup()
	{
		gameHud.Hide();
	}

	public void LeaveResetProgressPopup()
	{
		GoToMainMenu();
	}

	static int Now()
	{
		return (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
	}

	/// <summary>
	/// Adds the hearts refilled since the saved time of the next heart. No saved hearts means full.
	/// </summary>
	int Lives()
	{
		if (!EncryptedPlayerPrefs.HasKey(_LIVES_KEY))
		{
			return MAX_LIVES;
		}
		int lives = EncryptedPlayerPrefs.GetInt(_LIVES_KEY);
		int nextHeart = EncryptedPlayerPrefs.GetInt(_NEXT_HEART_KEY);
		int refilled = Now() < nextHeart ? 0 : 1 + (Now() - nextHeart) / SECONDS_PER_HEART;

		if (lives + refilled >= MAX_LIVES)
		{
			RestoreAllLives();
			return MAX_LIVES;
		}
		if (refilled > 0)
		{
			EncryptedPlayerPrefs.SetInt(_LIVES_KEY, lives + refilled);
			EncryptedPlayerPrefs.SetInt(_NEXT_HEART_KEY, nextHeart + refilled * SECONDS_PER_HEART);
		}
		return lives + refilled;
	}

	public bool HasMaxLives()
	{
		return Lives() == MAX_LIVES;
	}

	public void RestoreAllLives()
	{
		EncryptedPlayerPrefs.DeleteKey(_LIVES_KEY);
		EncryptedPlayerPrefs.DeleteKey(_NEXT_HEART_KEY);
	}

	/// <summary>
	/// "mm:ss" until the next heart, empty when the hearts are full.
	/// </summary>
	public string TimeToNextHeart()
	{
		if (Lives() == MAX_LIVES)
		{
			return string.Empty;
		}
		int seconds = Math.Max(0, EncryptedPlayerPrefs.GetInt(_NEXT_HEART_KEY) - Now());
		return string.Format("{0:00}:{1:00}", seconds / 60, seconds % 60);
	}

	/// <summary>
	/// The callback given to Purchaser: a success removes the ads; a failure changes nothing.
	/// </summary>
	public void ProcessPurchaseResult(bool success, Product product)
	{
		if (!success)
		{
			return;
		}
		EncryptedPlayerPrefs.SetInt(_REMOVED_ADS_KEY, 1);
		EventLogger.LogPurchase(product, product.definition.id);
		AdsManager.HideBanner();
	}

	public void SetObjectiveLevelWithScore(int score)
	{
		EncryptedPlayerPrefs.SetInt(_OBJECTIVE_KEY, score);
	}

	public void OpenAppPage(string appId)
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=" + appId);
	}
}
