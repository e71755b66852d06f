/*
 * Registers a builder for each of the two scenes with SceneManager. Each builder creates the
 * camera, the manager objects and a canvas tree of UI objects, sets the scripts' fields to the
 * objects made for them, and hooks each button's onClick to a method. Register must run before
 * either scene loads, because BuildGame reads the network URL it stores. Make creates every
 * object, and Label, Picture, Tappable and Badge wrap it. Both builders set canvas and
 * offlineBanner, so these properties describe whichever scene was built last.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds the game's two scenes as the Unity editor's scene files would: the objects, their
/// components and every Inspector field that the scripts use, and each button's call.
/// </summary>
public static class GameScenes
{
	public const string SPLASH = "Splash";
	public const string GAME = "Game";

	/// <summary>
	/// Set by Register and read by BuildGame; null leaves NetworkStateCheck's own url field as it
	/// was.
	/// </summary>
	static string _networkUrl;

	/// <summary>What the screen shows: the scene's canvas and the offline banner.</summary>
	public static Transform canvas { get; private set; }
	/// <summary>
	/// Null in the splash scene. In the game scene it is parented under AdsManager, not the canvas,
	/// so a walk of the canvas reaches it only through this property.
	/// </summary>
	public static GameObject offlineBanner { get; private set; }

	/// <summary>networkUrl, when given, is the page NetworkStateCheck reads.</summary>
	public static void Register(string networkUrl)
	{
		_networkUrl = networkUrl;
		// Nothing is built here; a builder runs only when SceneManager loads a scene by that name.
		SceneManager.RegisterScene(SPLASH, BuildSplash);
		SceneManager.RegisterScene(GAME, BuildGame);
	}

	/// <summary>
	/// A null parent makes a root object. The components are added in the order given and keep
	/// their default fields until the caller fills them.
	/// </summary>
	static GameObject Make(string name, Transform parent, params Type[] components)
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent);
		foreach (Type t in components)
		{
			go.AddComponent(t);
		}
		return go;
	}

	static Text Label(string name, Transform parent)
	{
		return Make(name, parent, typeof(Text)).GetComponent<Text>();
	}

	static Image Picture(string name, Transform parent)
	{
		return Make(name, parent, typeof(Image)).GetComponent<Image>();
	}

	/// <summary>
	/// The button gets no Image or Text of its own; callers add children or components for what it
	/// shows.
	/// </summary>
	static GameObject Tappable(string name, Transform parent, Action call)
	{
		GameObject go = Make(name, parent, typeof(Button));
		go.GetComponent<Button>().onClick.AddListener(call);
		return go;
	}

	/// <summary>
	/// NotificationNode.image points at the Image on the same object.
	/// </summary>
	static GameObject Badge(string name, Transform parent)
	{
		GameObject go = Make(name, parent, typeof(Image), typeof(NotificationNode));
		go.GetComponent<NotificationNode>().image = go.GetComponent<Image>();
		return go;
	}

	static void BuildSplash()
	{
		Make("Main Camera", null, typeof(Camera));
		canvas = Make("Canvas", null).transform;
		Picture("SplashLogo", canvas);
		// Cleared so that, after a return to Splash, the game scene's banner is no longer reported
		// as showing.
		offlineBanner = null;
		Make("FMODLoader", null, typeof(FMODLoader)).GetComponent<FMODLoader>().splashDuration = 3f;
	}

	static void BuildGame()
	{
		// Logic reads this color back through Camera.main.backgroundColor and passes it to each
		// hud's SetupForBackgroundColor.
		Make("Main Camera", null, typeof(Camera)).GetComponent<Camera>().backgroundColor = new Color(0.16f, 0.2f, 0.28f);
		Make("SoundManager", null, typeof(SliceIn_SoundManager));
		Make("LanguageManager", null, typeof(SliceIn_LanguageManager));
		Make("Ranker", null, typeof(Ranker)).GetComponent<Ranker>().egg = Resources.Load<Sprite>("egg");

		AdsManager ads = Make("AdsManager", null, typeof(AdsManager)).GetComponent<AdsManager>();
		// A chained assignment: one object serves as both AdsManager's offline ad and the banner
		// exposed here.
		offlineBanner = ads.offlineAd = Make("OfflineBanner", ads.transform, typeof(Animator), typeof(Image));

		NetworkStateCheck network = Make("NetworkStateCheck", null, typeof(NetworkStateCheck)).GetComponent<NetworkStateCheck>();
		network.repeatRate = 10f;
		// The URL replaces the component's own url only when one was passed to Register.
		if (_networkUrl != null)
		{
			network.url = _networkUrl;
		}

		canvas = Make("Canvas", null).transform;
		GameHud gameHud = BuildGameHud(canvas);
		MenuHud menu = BuildMenu(canvas);
		AnimalsHud animals = BuildAnimals(canvas);
		AnimalDetailHud detail = BuildDetail(canvas);
		// The credits panel starts hidden. Its GoBack button is added only after Logic exists,
		// because the listener is logic.GoToMainMenu.
		GameObject credits = Make("CreditsPanel", canvas);
		credits.SetActive(false);

		// Made after GameHud, so GameHud.Start has run when Logic.Start shows it.
		Logic logic = Make("Logic", null, typeof(Logic)).GetComponent<Logic>();
		logic.gameHud = gameHud;
		logic.menuHud = menu;
		logic.animalsHud = animals;
		logic.animalDetailHud = detail;
		logic.creditsPanel = credits;
		logic.themeColor = new Color(0.96f, 0.47f, 0.31f);
		Tappable("GoBack", credits.transform, logic.GoToMainMenu);
	}

	static GameHud BuildGameHud(Transform parent)
	{
		// GameHud is left active, unlike the other huds, which start inactive until
		// Logic.ShowScreen turns on the one to show.
		GameHud hud = Make("GameHud", parent, typeof(Animator), typeof(GameHud)).GetComponent<GameHud>();
		hud.timerText = Label("TimerText", hud.transform);
		// The object is stored rather than its Text, and it starts hidden.
		hud.perfectLoopText = Make("PerfectLoopText", hud.transform, typeof(Text), typeof(Animator));
		hud.perfectLoopText.SetActive(false);
		Make("SmallHeart", hud.transform, typeof(Animator), typeof(Image), typeof(SmallHeartSyncToBeat)).GetComponent<SmallHeartSyncToBeat>().beatsToIgnore = 2;
		return hud;
	}

	static MenuHud BuildMenu(Transform parent)
	{
		MenuHud menu = Make("MenuHud", parent, typeof(Animator), typeof(MenuHud)).GetComponent<MenuHud>();
		menu.gameObject.SetActive(false);
		Transform t = menu.transform;

		// The label is a child of the StartGame button, so it is walked only while the button is
		// active.
		menu.playText = Label("PlayText", Tappable("StartGame", t, menu.StartGame).transform);

		menu.videoAdsButton = Tappable("ShowVideo", t, menu.ShowVideo);
		menu.videoBar = Picture("VideoBar", menu.videoAdsButton.transform);
		menu.videoImage = Picture("VideoImage", menu.videoAdsButton.transform);
		menu.heartImage = Picture("HeartImage", menu.videoAdsButton.transform);
		menu.videoText = Label("VideoText", menu.videoAdsButton.transform);
		menu.bigHeart = Make("BigHeart", t, typeof(Animator), typeof(Image));

		menu.buyButton = Tappable("BuyNoAds", t, menu.BuyNoAds);
		menu.noAdsText = Label("NoAdsText", menu.buyButton.transform);
		menu.buyText = Make("BuyText", menu.buyButton.transform, typeof(Image));

		// The ShowAnimalRanks button is not stored on the menu; only the badge under it is.
		menu.notificationNode = Badge("Notification", Tappable("ShowAnimalRanks", t, menu.ShowAnimalRanks).transform);

		// The sound, language, rate, credits, reset and restore buttons are all children of this
		// button, so they show or hide with it.
		menu.settingsButton = Tappable("ToggleSettings", t, menu.ToggleSettings);
		menu.settingsButton.AddComponent<Animator>();
		menu.settingsButton.AddComponent<Image>();
		Transform settings = menu.settingsButton.transform;
		menu.soundButtonImage = Tappable("ToggleSound", settings, menu.ToggleSound).AddComponent<Image>();
		menu.soundOn = Resources.Load<Sprite>("sound_on");
		menu.soundOff = Resources.Load<Sprite>("sound_off");
		menu.languageText = Label("LanguageText", Tappable("ToggleLanguage", settings, menu.ToggleLanguage).transform);
		Tappable("RateApp", settings, menu.RateApp);
		Tappable("ShowCredits", settings, menu.ShowCredits);
		Tappable("ResetProgress", settings, menu.ResetProgress);
		// menu.restorePurchases is a plain object between the RestorePurchases button and its
		// Text, not the button itself.
		menu.restorePurchases = Make("RestorePurchasesLabel", Tappable("RestorePurchases", settings, menu.RestorePurchases).transform);
		Label("Text", menu.restorePurchases.transform);

		// The reset popup starts hidden. Its yes and no texts sit under its two buttons, which
		// call DoResetProgress and DontResetProgress.
		menu.resetProgressPopup = Make("ResetProgressPopup", t);
		menu.resetProgressPopup.SetActive(false);
		Transform popup = menu.resetProgressPopup.transform;
		menu.resetProgressText = Label("ResetProgressText", popup);
		menu.resetProgressYesText = Label("Text", Tappable("DoResetProgress", popup, menu.DoResetProgress).transform);
		menu.resetProgressNoText = Label("Text", Tappable("DontResetProgress", popup, menu.DontResetProgress).transform);
		return menu;
	}

	static AnimalsHud BuildAnimals(Transform parent)
	{
		AnimalsHud hud = Make("AnimalsHud", parent, typeof(Animator), typeof(AnimalsHud)).GetComponent<AnimalsHud>();
		hud.gameObject.SetActive(false);
		hud.title = Label("Title", hud.transform);
		// Integer division gives one button per full page; animals past the last full page get no
		// button here.
		hud.rankButtons = new GameObject[Ranker.TOTAL_ANIMALS / AnimalsHud.ANIMALS_PER_PAGE];
		for (int i = 0; i < hud.rankButtons.Length; i++)
		{
			// start is declared inside the loop, so each lambda keeps its own value. For example,
			// with 10 per page, i = 2 gives start 21 and the button name "21-30".
			int start = 1 + i * AnimalsHud.ANIMALS_PER_PAGE;
			GameObject button = Tappable(start + "-" + (start + AnimalsHud.ANIMALS_PER_PAGE - 1), hud.transform, () => hud.ShowDetailWithStartingIndex(start));
			AnimalRankButton rankButton = button.AddComponent<AnimalRankButton>();
			rankButton.rangeText = Label("RangeText", button.transform);
			rankButton.notification = Badge("Notification", button.transform);
			hud.rankButtons[i] = button;
		}
		Tappable("GoBack", hud.transform, hud.GoBack);
		return hud;
	}

	static AnimalDetailHud BuildDetail(Transform parent)
	{
		AnimalDetailHud hud = Make("AnimalDetailHud", parent, typeof(Animator), typeof(AnimalDetailHud)).GetComponent<AnimalDetailHud>();
		hud.gameObject.SetActive(false);
		hud.animalImage = Picture("AnimalImage", hud.transform);
		hud.animalTitle = Label("AnimalTitle", hud.transform);
		hud.animalText = Label("AnimalText", hud.transform);
		hud.animalText.gameObject.AddComponent<Animator>();
		hud.buttons = new GameObject[AnimalsHud.ANIMALS_PER_PAGE];
		for (int i = 0; i < hud.buttons.Length; i++)
		{
			// The lambda captures this copy. Capturing the loop's i would give every button the
			// final value, buttons.Length.
			int index = i;
			GameObject button = Tappable("animal" + i, hud.transform, () => hud.SetupForAnimalWithIndex(index));
			// The Animator is added but disabled, so the screen dump prints no state for these
			// buttons.
			button.AddComponent<Animator>().enabled = false;
			AnimalDetailButton detailButton = button.AddComponent<AnimalDetailButton>();
			detailButton.numberText = Label("NumberText", button.transform);
			detailButton.animal = Picture("Animal", button.transform);
			detailButton.notification = Badge("Notification", button.transform);
			hud.buttons[i] = button;
		}
		Tappable("GoBack", hud.transform, hud.GoBack);
		return hud;
	}
}
