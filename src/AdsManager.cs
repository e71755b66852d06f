/*
 * Drives Heyzap banner and rewarded-video ads from a single scene object, and shows an animated
 * offline banner when there is no network. Awake stores the singleton, registers the banner and
 * incentivized listeners, subscribes to network changes and starts the first video fetch. The
 * static ShowBanner, HideBanner and ShowVideo entry points then act through that instance. The
 * listeners set the shared failure and showing flags, and failures schedule retries by method name
 * after a fixed delay. NetworkStatusChanged reads those flags and the cached banner size to choose
 * between the offline banner and refetching.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using Heyzap;

public class AdsManager : MonoBehaviour
{
    //BANNERS
    public enum Placement
    {
        BANNERAD_PLACEMENT_TOP,
        BANNERAD_PLACEMENT_BOTTOM
    };

    //INIT
    private const float _intervalBetweenRequests = 17.5f;
    /// <summary>
    /// Awake reads an Animator from this object, and the offline banner is driven through the
    /// OfflineBanner_Show and OfflineBanner_Hide states, so the object needs that component and
    /// both states.
    /// </summary>
    public GameObject offlineAd;

    /// <summary>
    /// Set only in Awake. Every static entry point dereferences it, so calling one before Awake has
    /// run throws a NullReferenceException.
    /// </summary>
    static AdsManager _instance;
    /// <summary>
    /// ShowBanner stores this so that timed retries reuse the same position. Before any ShowBanner
    /// call it holds TOP, the enum's zero value.
    /// </summary>
    Placement _lastPlacement;

    Animator _offlineBannerAnim;

    bool _failedFetchingBanner;
    bool _failedFetchingVideo;

    bool _isShowingOnlineBanner;
    bool _isShowingOfflineBanner;

    Action<ShowResult> _videoAdResultCallback;

    /// <summary>
    /// ShowBanner fills this through the ref call. Until then it equals the zero Rect that
    /// NetworkStatusChanged tests for.
    /// </summary>
    static Rect _bannerDimensions;

    float _density;

    void Awake()
    {
        _instance = this;

        _offlineBannerAnim = offlineAd.GetComponent<Animator>();

        HZBannerAd.AdDisplayListener listenerBanner = delegate (string adState, string adTag) {
            if (adState == "loaded")
            {
                _failedFetchingBanner = false;

                if (_isShowingOfflineBanner)
                    HideOfflineBanner();

                _isShowingOnlineBanner = true;

                Debug.Log("Banner was loaded");
            }
            if (adState == "error")
            {
                _failedFetchingBanner = true;
                _isShowingOnlineBanner = false;

                // Invoke finds the method by its name, so renaming RetryShowBanner stops the retry
                // without a compile error. The delay is 17.5 seconds.
                Invoke("RetryShowBanner", _intervalBetweenRequests);

                Debug.Log("Banner failed to load");
            }

            if (adState == "click")
            {
            }
        };
        HZBannerAd.SetDisplayListener(listenerBanner);

        //video listener
        HZIncentivizedAd.AdDisplayListener listenerIncentivized = delegate (string adState, string adTag) {
            // After a finished or skipped video, the stored callback gets the outcome and a new
            // fetch starts, so the next ShowVideo can find an ad ready.
            if (adState.Equals("incentivized_result_complete"))
            {
                if (_videoAdResultCallback != null)
                {
                    _videoAdResultCallback(ShowResult.Finished);
                }
                FetchVideo();
            }
            if (adState.Equals("incentivized_result_incomplete"))
            {
                if (_videoAdResultCallback != null)
                {
                    _videoAdResultCallback(ShowResult.Skipped);
                }
                FetchVideo();
            }
            // Both failure states set the failure flag, which lets FetchIfNeeded refetch on
            // reconnect, and each also schedules its own delayed fetch.
            if (adState.Equals("failed"))
            {
                _failedFetchingVideo = true;
                Invoke("FetchVideo", _intervalBetweenRequests);
            }
            if (adState.Equals("available"))
            {
                _failedFetchingVideo = false;
            }
            if (adState.Equals("fetch_failed"))
            {
                _failedFetchingVideo = true;
                Invoke("FetchVideo", _intervalBetweenRequests);
            }

            // Music is turned off while the ad plays audio and turned back on when the ad's audio
            // ends.
            if (adState.Equals("audio_starting"))
            {
                SliceIn_SoundManager.GetInstance().DisableMusic();
            }

            if (adState.Equals("audio_finished"))
            {
                SliceIn_SoundManager.GetInstance().EnableMusic();
            }
        };
        HZIncentivizedAd.SetDisplayListener(listenerIncentivized);

        // OnDestroy removes this handler again, so the static event keeps no handler for a
        // destroyed instance.
        NetworkStateCheck.networkStatusCallback += NetworkStatusChanged;

        FetchVideo();
    }

    void OnDestroy()
    {
        NetworkStateCheck.networkStatusCallback -= NetworkStatusChanged;
    }

    void FetchVideo()
    {
        HZIncentivizedAd.Fetch();
    }

    public static bool ShowVideo(Action<ShowResult> handleResultCallback)
    {
        // The callback is stored before the availability check, so even a false return replaces
        // any earlier callback. Only one callback is kept at a time.
        _instance.SetVideoAdResultCallback(handleResultCallback);

        if (HZIncentivizedAd.IsAvailable())
        {
            HZIncentivizedAd.Show();
            return true;
        }

        return false;
    }

    void RetryShowBanner()
    {
        Debug.Log("Retrying banner show");

        ShowBanner(_instance._lastPlacement);
    }

    public static void ShowBanner(Placement p)
    {
        // Any placement other than TOP maps to "bottom".
        HZBannerAd.ShowWithOptions(new HZBannerShowOptions{
            Position = p == Placement.BANNERAD_PLACEMENT_TOP ? "top" : "bottom",
        });

        _instance._lastPlacement = p;

        HZBannerAd.GetCurrentBannerDimensions(ref _bannerDimensions);

        Debug.Log("banner dims are " + _bannerDimensions);
    }

    public static void HideBanner()
    {
        HZBannerAd.Hide();
    }

    void FetchIfNeeded()
    {
        // Example: after a "loaded" state the banner flags are false and true, so nothing is
        // retried. After an "error" state both tests call for a retry.
        if (_failedFetchingBanner || !_isShowingOnlineBanner)
        {
            RetryShowBanner();
        }

        if (_failedFetchingVideo)
        {
            FetchVideo();
        }
    }

    public void NetworkStatusChanged(bool hasConnection)
    {
        Debug.Log("Network status changed! We " + (hasConnection ? "HAVE" : "DO NOT have") + " internet");

        Rect zeroRect = new Rect(0,0,0,0);
        // Rect equality compares position and size, so this is true only while the cached banner
        // size is still all zero.
        bool rectsAreTheSame = zeroRect == _bannerDimensions;

        Debug.Log("Has connection " + hasConnection + " rectsAreTheSame " + rectsAreTheSame + " is showing online banner " + _isShowingOnlineBanner);

        // The offline banner appears only when all four conditions hold: no connection, a zero
        // banner size, no online banner, and no no-ads purchase. Any other case, including
        // regaining the connection, goes to FetchIfNeeded.
        if (!hasConnection && rectsAreTheSame && !_isShowingOnlineBanner && !Logic.DidBuyNoAds())
        {
            Debug.Log("Banner has zero dimensions");
            ShowOfflineBanner();
        }
        else
        {
            FetchIfNeeded();
        }
    }

    public static AdsManager GetInstance()
    {
        return _instance;
    }

    void ShowOfflineBanner()
    {
        _isShowingOfflineBanner = true;

        // Playing from normalized time 0 on layer 0 restarts the state even if it is already
        // playing.
        _offlineBannerAnim.Play("OfflineBanner_Show", 0, 0f);
    }

    void HideOfflineBanner()
    {
        _isShowingOfflineBanner = false;

        _offlineBannerAnim.Play("OfflineBanner_Hide", 0, 0f);
    }

    void SetVideoAdResultCallback(Action<ShowResult> callback)
    {
        _videoAdResultCallback = callback;
    }
}
