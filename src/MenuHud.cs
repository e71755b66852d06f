/*
 * Drives the main menu overlay: it shows or hides the rewarded-video button, the no-ads purchase
 * button, a notification marker and a settings panel, and it stores the sound setting. Visibility
 * comes from shared game state (Logic, Ranker and stored prefs). That state is read when the menu
 * is enabled, when it starts, and again every frame in Update and LateUpdate, so a purchase or
 * life refill that finishes while the menu is open still reaches the UI. Buttons call the public
 * methods, which forward to Logic, Purchaser or AdsManager. A reset popup hides the video and play
 * elements until the player confirms or cancels.
 */
using UnityEngine;
using UnityEngine.UI;
using Common;
using UnityEngine.Purchasing;

public class MenuHud : MonoBehaviour {

    public Image videoBar;
    public Image videoImage;
    public Image heartImage;

    public Text videoText;
    public Text playText;
    public Text noAdsText;

    public GameObject buyButton;
    public GameObject buyText;
    public GameObject videoAdsButton;

    public GameObject settingsButton;

    public Sprite soundOn;
    public Sprite soundOff;
    public Image soundButtonImage;

    public GameObject restorePurchases;

    /// <summary>
    /// Holds the stored soundEnabled pref once Start has read it; the false initializer only
    /// applies until then.
    /// </summary>
    private bool soundEnabled = false;
    /// <summary>
    /// Set by BuyNoAds and cleared only by UpdateMenuAfterPurchase once Logic reports the no-ads
    /// purchase. While it is set, Update re-checks every frame. A purchase that does not complete
    /// leaves it set.
    /// </summary>
    private bool triedBuying = false;

    private Animator _bigHeartAnim;
    public GameObject bigHeart;

    public Text languageText;

    public GameObject notificationNode;

    // reset progress

    public GameObject resetProgressPopup;
    public Text resetProgressText;
    public Text resetProgressYesText;
    public Text resetProgressNoText;

    private Animator _animator;
    private Animator _settingsAnimator;
    /// <summary>
    /// Records whether the settings panel was last animated open, since the animator state is not
    /// queried; Hide relies on it to close the panel first.
    /// </summary>
    private bool _settingsShowing = false;

    void Awake() {
        _bigHeartAnim = bigHeart.GetComponent<Animator>();
        _animator = GetComponent<Animator>();
        _settingsAnimator = settingsButton.GetComponent<Animator>();

        // Starts hidden; OnEnable decides whether it shows.
        notificationNode.SetActive(false);
    }

    public void OnEnable() {
        if (Ranker.GetInstance().HasNewAnimals()){
            notificationNode.SetActive(true);
        }
        else {
            notificationNode.SetActive(false);
        }
        // The video button refills lives, so it is hidden when ads were removed or lives are
        // already full.
        if (Logic.DidBuyNoAds() || Logic.GetInstance().HasMaxLives()) {
            DisableVideoAdsButton();
        }
        else {
            EnableVideoAdsButton();
        }
        // hack that fixes imma for the menu
        restorePurchases.SetActive(false);
        // Toggling off and on re-runs the object's enable step; LateUpdate deactivates it again at
        // the end of the frame.
        restorePurchases.SetActive(true);
    }

	void Start () {
        // The key is checked with PlayerPrefs.HasKey but read and written through
        // EncryptedPlayerPrefs; when the key is absent, sound defaults to on and 1 is stored.
        if (PlayerPrefs.HasKey("soundEnabled")) {
            soundEnabled = EncryptedPlayerPrefs.GetInt("soundEnabled") == 1;
        } else {
            soundEnabled = true;
            EncryptedPlayerPrefs.SetInt("soundEnabled", 1);
        }

        UpdateLanguageTexts();
        languageText.text = LanguageManager.Instance.CurrentLanguageCode();
        UpdateSoundButton(soundEnabled);

        if (soundEnabled) {
            SliceIn_SoundManager.GetInstance().EnableMusic();
        } else {
            SliceIn_SoundManager.GetInstance().DisableMusic();
        }

        // Covers a no-ads purchase made before this menu started.
        UpdateMenuAfterPurchase();
    }

    void Update() {
        // happens if purchased while on this screen
        if (EncryptedPlayerPrefs.GetInt("removedAds") == 1) {
            if (buyButton.activeSelf) {
                buyButton.SetActive(false);
            }
        }

        // Checked each frame because lives can reach the maximum while the menu is open, for
        // example after an ad reward.
        if (Logic.GetInstance().HasMaxLives()) {
            if (videoAdsButton.activeSelf) {
                DisableVideoAdsButton();
            }
        }

        // failure detection
        if (triedBuying) {
            // Has an effect only once Logic.DidBuyNoAds is true.
            UpdateMenuAfterPurchase();
        }
    }

    /// <summary>
    /// Unlike DisableVideoAdsButton, this also resets the caption to the watch-ads text, which
    /// undoes the message set by NotifyVideoAdIssue.
    /// </summary>
    void EnableVideoAdsButton() {
        bool val = true;
        videoImage.enabled = val;
        heartImage.enabled = val;
        videoText.enabled = val;
        videoBar.enabled = val;
        bigHeart.SetActive(val);
        LanguageManager.Instance.SetText(LanguageKeys.VideoWatchAdsTitle, videoText.gameObject);
        videoAdsButton.SetActive(val);
    }

    void DisableVideoAdsButton() {
        Debug.Log("disabled video ads button");
        bool val = false;
        videoImage.enabled = val;
        heartImage.enabled = val;
        videoText.enabled = val;
        videoBar.enabled = val;
        videoAdsButton.SetActive(val);
        bigHeart.SetActive(val);
    }

    /// <summary>
    /// Leaves the button and its bar visible, but hides the icons and switches the caption to the
    /// no-video message; EnableVideoAdsButton restores them.
    /// </summary>
    void NotifyVideoAdIssue() {
        bool val = false;
        videoImage.enabled = val;
        heartImage.enabled = val;
        bigHeart.SetActive(val);
        LanguageManager.Instance.SetText(LanguageKeys.VideoNoAdsTitle, videoText.gameObject);
    }

    void LateUpdate() {
        // Runs after every Update of the frame, repeating the buy-button check.
        if (EncryptedPlayerPrefs.GetInt("removedAds") == 1) {
            buyButton.SetActive(false);
        }

        if (restorePurchases.activeSelf) {
            restorePurchases.SetActive(false);
        }
    }

    public void SetupForColor(Color c) {
        // Alpha is forced to 1, so a translucent theme colour still draws these elements fully
        // opaque.
        c = new Color(c.r, c.g, c.b, 1);
        videoImage.color = c;
        heartImage.color = c;
        playText.color = c;

        notificationNode.GetComponent<NotificationNode>().image.color = c;
    }

    public void SetupForBackgroundColor(Color c) {
        c = new Color(c.r, c.g, c.b, 1);
        noAdsText.color = c;
        languageText.color = c;
        resetProgressNoText.color = c;
        resetProgressYesText.color = c;
    }

    void UpdateSoundButton(bool val) {
        soundButtonImage.sprite = val ? soundOn : soundOff;
    }

    /// <summary>
    /// Flips the flag, stores it as 1 or 0, then updates the icon and the music, so the stored
    /// value, sprite and music state stay in step.
    /// </summary>
    public void ToggleSound() {
        ButtonPress.ButtonPressed();
        soundEnabled = !soundEnabled;
        int val = soundEnabled ? 1 : 0;
        EncryptedPlayerPrefs.SetInt("soundEnabled", val);
        UpdateSoundButton(soundEnabled);
        if (soundEnabled) {
            SliceIn_SoundManager.GetInstance().EnableMusic();
        } else {
            SliceIn_SoundManager.GetInstance().DisableMusic();
        }
    }

    public void BuyNoAds() {
        ButtonPress.ButtonPressed();
        // The result handler belongs to Logic; the menu learns of success only by polling
        // DidBuyNoAds.
        Purchaser.BuyNonConsumable(Logic.GetInstance().ProcessPurchaseResult);
        // used for failure dection
        triedBuying = true;
    }

    public void RateApp() {
        ButtonPress.ButtonPressed();
        Logic.GetInstance().OpenAppPage("com.briravan.slicein");
    }

    public void RestorePurchases() {
        ButtonPress.ButtonPressed();
        Purchaser.RestorePurchases();
    }

    public void ShowCredits() {
        ButtonPress.ButtonPressed();
        Logic.GetInstance().GoToCredits();
    }

    public void ShowVideo() {
        ButtonPress.ButtonPressed();
        // A false return means no ad can be shown now; in that case the caption switches to the
        // no-video message instead of waiting for HandleShowResult.
        bool ready = AdsManager.ShowVideo(HandleShowResult);
        if (!ready) {
            NotifyVideoAdIssue();
            return;
        }
    }

    void HandleShowResult(UnityEngine.Advertisements.ShowResult result) {
        string logResult = string.Empty;
        // Only Finished grants the reward; Skipped and Failed just log. Any other value leaves
        // logResult empty, and that is still logged.
        switch (result) {
            case UnityEngine.Advertisements.ShowResult.Finished:
                logResult = "The ad was successfully shown.";
                GrantLifeFromAd();
                break;
            case UnityEngine.Advertisements.ShowResult.Skipped:
                logResult = "The ad was skipped before reaching the end.";
                break;
            case UnityEngine.Advertisements.ShowResult.Failed:
                logResult = "The ad failed to be shown.";
                break;
        }
        EventLogger.LogVideoAdClicked(logResult, "refill lifes");
    }

    void GrantLifeFromAd() {
        // Lives are refilled through Logic; Update then hides the button once HasMaxLives reports
        // true.
        _bigHeartAnim.Play("VideoAds_HeartShrink");
        Logic.GetInstance().RestoreAllLives();
    }

    public void StartGame() {
        SliceIn_SoundManager.GetInstance().PlayTapToPlaySound();
        Logic.GetInstance().GoToGame();
    }

    void UpdateMenuAfterPurchase() {
        // Acts only once the purchase is recorded. It hides both buy elements and the video
        // button, then stops the per-frame polling in Update.
        if (Logic.DidBuyNoAds()) {
            buyButton.SetActive(false);
            buyText.SetActive(false);
            DisableVideoAdsButton();
            triedBuying = false;
        }
    }

    public void Show() {
        _animator.Play("MenuHud_Show");
        // The settings panel restarts in its idle state each time the menu is shown.
        _settingsAnimator.Play("SettingsMenu_Idle");
    }

    public void Hide() {
        if (_settingsShowing) {
            HideSettings();
        }
        // _animator is null when GetComponent found no Animator.
        if (_animator != null) {
            _animator.Play("MenuHud_Hide");
        }
    }

    void ShowSettings() {
        _settingsAnimator.Play("SettingsMenu_Show");
        _settingsShowing = true;
        // The settings button takes the theme colour from playText while open and goes back to
        // white when closed.
        settingsButton.GetComponent<Image>().color = playText.color;
    }

    void HideSettings() {
        _settingsAnimator.Play("SettingsMenu_Hide");
        _settingsShowing = false;
        settingsButton.GetComponent<Image>().color = Color.white;
    }

    public void ToggleSettings() {
        ButtonPress.ButtonPressed();
        if (_settingsShowing) {
            HideSettings();
        } else {
            ShowSettings();
        }
    }

    public void ToggleLanguage() {
        // Does not refresh the labels itself; UpdateLanguageTexts does that.
        SliceIn_LanguageManager.ToggleNextLanguage();
    }

    public void UpdateLanguageTexts() {
        // Sets every localized label on the menu and the reset popup, then shows the current
        // language code on the language button.
        LanguageManager.Instance.SetText(LanguageKeys.VideoWatchAdsTitle, videoText.gameObject);
        LanguageManager.Instance.SetText(LanguageKeys.MainMenuPlay, playText.gameObject);
        LanguageManager.Instance.SetText(LanguageKeys.MainMenuRestorePurchases, restorePurchases);
        LanguageManager.Instance.SetText(LanguageKeys.MainMenuNoAds, noAdsText.gameObject);

        LanguageManager.Instance.SetText(LanguageKeys.ResetProgressText, resetProgressText.gameObject);
        LanguageManager.Instance.SetText(LanguageKeys.ResetProgressYes, resetProgressYesText.gameObject);
        LanguageManager.Instance.SetText(LanguageKeys.ResetProgressNo, resetProgressNoText.gameObject);

        languageText.text = LanguageManager.Instance.CurrentLanguageCode();
    }

    public void ShowAnimalRanks() {
        // Hides the menu before the click sound and the scene change.
        Hide();
        ButtonPress.ButtonPressed();
        Logic.GetInstance().GoToAnimalRanks();
    }

    // reset progress

    public void ResetProgress() {
        // go to popup and hide everything
        Logic.GetInstance().GoToResetProgressPopup();
        resetProgressPopup.SetActive(true);
        // Graphics are disabled rather than their objects deactivated, so DontResetProgress can
        // re-enable them directly.
        videoBar.enabled = false;
        videoImage.enabled = false;
        heartImage.enabled = false;
        videoText.enabled = false;
        playText.enabled = false;
    }

    public void DoResetProgress() {
        // delete general data
        PlayerPrefs.DeleteKey("currentSlices");
        PlayerPrefs.DeleteKey("currentLoop");
        PlayerPrefs.DeleteKey("currentScore");
        PlayerPrefs.DeleteKey("currentSliceAngle");
        PlayerPrefs.DeleteKey("sloString");

        // The video and play graphics stay disabled here; DontResetProgress is where they are
        // re-enabled.
        resetProgressPopup.SetActive(false);
        Hide();
        Logic.GetInstance().GoToMainMenu();
    }

    public void DontResetProgress() {
        // hide the popup
        resetProgressPopup.SetActive(false);
        Hide();
        // show everything
        videoBar.enabled = true;
        videoImage.enabled = true;
        heartImage.enabled = true;
        videoText.enabled = true;
        playText.enabled = true;
        // Logic is told to leave the popup only after the menu elements are restored.
        Logic.GetInstance().LeaveResetProgressPopup();
    }
}
