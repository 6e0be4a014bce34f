/*
 * Initializes the ad, Facebook and Google Play Games SDKs when the object wakes, and exposes
 * static helpers that show interstitial and rewarded ads. A rewarded request tries the Unity Ads
 * "rewardedVideo" placement first and falls back to a Heyzap incentivized ad. Both paths grant the
 * same reward from GameManager state and show popups in Vietnamese or English. Heyzap ads are
 * fetched ahead of use: an incentivized ad in Awake and after every ShowAds call, and an
 * interstitial in Start and right after each one is shown. GameManager.BonusGift selects the
 * reward but is never changed here.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.Advertisements;
using Heyzap;
using Facebook.Unity;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class AdsVideoController : MonoBehaviour
{
    AdsVideoController singleton;
    /// <summary>
    /// Starts Unity Ads and Heyzap, pre-fetches one Heyzap incentivized ad, and sets up Facebook
    /// and Play Games. Only then does it run the duplicate check, so the SDK calls happen for every
    /// instance that wakes.
    /// </summary>
    void Awake()
    {
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
        HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
        HZIncentivizedAd.Fetch();

        // FB.Init completes asynchronously and reports through InitCallback; when the SDK is
        // already initialized, the app activation event is logged right away instead.
        if (!FB.IsInitialized)
        {
            FB.Init(InitCallback, OnHideUnity);
        }
        else
        {
            FB.ActivateApp();
        }

        // Create client configuration
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder()
            .Build();

        // Initialize and activate the platform
        PlayGamesPlatform.InitializeInstance(config);
        // Activate makes Play Games the active Social platform, so Social.localUser calls in
        // LoginSocial and MenuController go through it.
        PlayGamesPlatform.Activate();

        if (singleton != null)
        {
            Destroy(gameObject);
            return;
        }

        singleton = this;
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// Pre-fetches a Heyzap interstitial so ShowAdFull has one ready.
    /// </summary>
    void Start()
    {
        RequestInterstitial();
    }

    /// <summary>
    /// Hide-Unity handler passed to FB.Init. It is empty, so the game is neither paused nor resumed
    /// when Facebook UI covers it.
    /// </summary>
    private void OnHideUnity(bool isGameShown)
    {

    }

    /// <summary>
    /// Called when FB.Init finishes. It logs an activation event on success and only writes a log
    /// line on failure.
    /// </summary>
    void InitCallback()
    {
        if (FB.IsInitialized)
        {
            // Signal an app activation App Event
            FB.ActivateApp();
        }
        else
        {
            Debug.Log("Failed to Initialize the Facebook SDK");
        }
    }
    /// <summary>
    /// Despite its name, this fetches the next Heyzap incentivized ad. ShowAds calls it after each
    /// attempt, whether or not an ad was shown.
    /// </summary>
    public static void LoadUnityAds()
    {
        HZIncentivizedAd.Fetch();
    }

    public static void RequestInterstitial()
    {
        HZInterstitialAd.Fetch();
    }

    /// <summary>
    /// Shows the Unity Ads "rewardedVideo" placement when it is ready and routes its result to
    /// HandleShowResult. Otherwise it falls back to ShowAds, which uses Heyzap and its own
    /// listener.
    /// </summary>
    public static void ShowRewardedVideo()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            ShowOptions options = new ShowOptions();
            options.resultCallback = HandleShowResult;

            Advertisement.Show("rewardedVideo", options);
        }
        else
        {
            ShowAds();
        }
    }

    /// <summary>
    /// Handles a Unity Ads result. Finished shows a congratulation popup and grants a reward.
    /// Skipped and Failed each show an error popup, in Vietnamese when the device language is
    /// Vietnamese and in English otherwise. The popup buttons and dismiss listeners do nothing.
    /// </summary>
    public static void HandleShowResult(ShowResult result)
    {
        if (result == ShowResult.Finished)
        {
            if (Application.systemLanguage == SystemLanguage.Vietnamese)
            {
                MNPopup popup = new MNPopup("Chúc mừng", "Chúc mừng bạn đã nhận quà thành công!");
                popup.AddAction("Ok", () =>
                {
                });
                popup.AddDismissListener(() =>
                {
                });
                popup.Show();
            }
            else
            {
                MNPopup popup = new MNPopup("Congratulations", "The Gift has been received successfully!");
                popup.AddAction("Ok", () =>
                {
                });
                popup.AddDismissListener(() =>
                {
                });
                popup.Show();
            }

            // BonusGift 0 gives coins by key_stage tier: below 10 gives 3000, below 25 gives 5000,
            // below 40 gives 8000, and anything higher gives 10000. BonusGift 1 gives one HP below
            // stage 20 and two from stage 20 on. Any other value below 3, including negatives,
            // gives 10 gems. For example, BonusGift 0 at key_stage 30 adds 8000 coins. BonusGift 3
            // or more grants nothing and leaves the mission counters alone.
            if (GameManager.BonusGift < 3)
            {
                if (GameManager.BonusGift == 0)
                {
                    if (GameManager.key_stage < 10)
                    {
                        GameManager.totalCoin += 3000;
                    }
                    else if (GameManager.key_stage < 25)
                    {
                        GameManager.totalCoin += 5000;
                    }
                    else if (GameManager.key_stage < 40)
                    {
                        GameManager.totalCoin += 8000;
                    }
                    else
                    {
                        GameManager.totalCoin += 10000;
                    }
                }
                else if (GameManager.BonusGift == 1)
                {
                    if (GameManager.key_stage < 20)
                    {
                        GameManager.totalHP ++;
                    }
                    else
                    {
                        GameManager.totalHP += 2;
                    }
                }
                else
                {
                    GameManager.totalGem += 10;
                }

                // Mission counters advance only when a reward was granted. progressMission needs
                // at least 8 entries and progressMissionDaily at least 5.
                GameManager.progressMission[7]++;
                GameManager.progressMissionDaily[4]++;
            }
        }
        else if (result == ShowResult.Skipped)
        {
            if (Application.systemLanguage == SystemLanguage.Vietnamese)
            {
                MNPopup popup = new MNPopup("Lỗi", "Không hoàn thành Video! Xin thử lại!");
                popup.AddAction("Ok", () =>
                {
                });
                popup.AddDismissListener(() =>
                {
                });
                popup.Show();
            }
            else
            {
                MNPopup popup = new MNPopup("Opps", "Not completed Ads! Please try again!");
                popup.AddAction("Ok", () =>
                {
                });
                popup.AddDismissListener(() =>
                {
                });
                popup.Show();
            }
        }
        else if (result == ShowResult.Failed)
        {
            if (Application.systemLanguage == SystemLanguage.Vietnamese)
            {
                MNPopup popup = new MNPopup("Lỗi", "Không thể nhận video. Xin quay lại sau!");
                popup.AddAction("Ok", () =>
                {
                });
                popup.AddDismissListener(() =>
                {
                });
                popup.Show();
            }
            else
            {
                MNPopup popup = new MNPopup("Opps", "Faild to load ads! Please try again later!");
                popup.AddAction("Ok", () =>
                {
                });
                popup.AddDismissListener(() =>
                {
                });
                popup.Show();
            }
        }
    }

    /// <summary>
    /// Shows the fetched interstitial and immediately fetches the next one, so later calls have an
    /// ad ready.
    /// </summary>
    public static void ShowAdFull()
    {
        HZInterstitialAd.Show();
        HZInterstitialAd.Fetch();
    }

    /// <summary>
    /// Heyzap fallback for rewarded ads. When an incentivized ad is available, the method registers
    /// a display listener and shows the ad; the listener compares the state string and repeats the
    /// reward table of HandleShowResult. When no ad is available, it shows an error popup. Either
    /// way, a new incentivized ad is fetched.
    /// </summary>
    public static void ShowAds()
    {
        if (HZIncentivizedAd.IsAvailable())
        {
            HZIncentivizedAd.AdDisplayListener listener = new HZIncentivizedAd.AdDisplayListener((adState, adTag) =>
            {
                // A completed view pays out exactly as a Finished Unity Ads result does, so both
                // copies of the reward table must be changed together.
                if (adState.Equals("incentivized_result_complete"))
                {
                    if (Application.systemLanguage == SystemLanguage.Vietnamese)
                    {
                        MNPopup popup = new MNPopup("Chúc mừng", "Chúc mừng bạn đã nhận quà thành công!");
                        popup.AddAction("Ok", () =>
                        {
                        });
                        popup.AddDismissListener(() =>
                        {
                        });
                        popup.Show();
                    }
                    else
                    {
                        MNPopup popup = new MNPopup("Congratulations", "The Gift has been received successfully!");
                        popup.AddAction("Ok", () =>
                        {
                        });
                        popup.AddDismissListener(() =>
                        {
                        });
                        popup.Show();
                    }

                    if (GameManager.BonusGift < 3)
                    {
                        if (GameManager.BonusGift == 0)
                        {
                            if (GameManager.key_stage < 10)
                            {
                                GameManager.totalCoin += 3000;
                            }
                            else if (GameManager.key_stage < 25)
                            {
                                GameManager.totalCoin += 5000;
                            }
                            else if (GameManager.key_stage < 40)
                            {
                                GameManager.totalCoin += 8000;
                            }
                            else
                            {
                                GameManager.totalCoin += 10000;
                            }
                        }
                        else if (GameManager.BonusGift == 1)
                        {
                            if (GameManager.key_stage < 20)
                            {
                                GameManager.totalHP ++;
                            }
                            else
                            {
                                GameManager.totalHP += 2;
                            }
                        }
                        else
                        {
                            GameManager.totalGem += 10;
                        }

                        GameManager.progressMission[7]++;
                        GameManager.progressMissionDaily[4]++;
                    }
                }
                // An incomplete view only shows the retry popup. Any other state string is ignored
                // by this listener.
                if (adState.Equals("incentivized_result_incomplete"))
                {
                    if (Application.systemLanguage == SystemLanguage.Vietnamese)
                    {
                        MNPopup popup = new MNPopup("Lỗi", "Không hoàn thành Video! Xin thử lại!");
                        popup.AddAction("Ok", () =>
                        {
                        });
                        popup.AddDismissListener(() =>
                        {
                        });
                        popup.Show();
                    }
                    else
                    {
                        MNPopup popup = new MNPopup("Opps", "Not completed Ads! Please try again!");
                        popup.AddAction("Ok", () =>
                        {
                        });
                        popup.AddDismissListener(() =>
                        {
                        });
                        popup.Show();
                    }
                }
            });

            // The listener is set before Show so that the result state of this showing reaches it.
            HZIncentivizedAd.SetDisplayListener(listener);
            HZIncentivizedAd.Show();

            // Fetches the next incentivized ad right after starting this one, so a later call can
            // find one available.
            LoadUnityAds();
        }
        else
        {
            // When reached from ShowRewardedVideo, this branch means neither network had a
            // rewarded ad ready.
            if (Application.systemLanguage == SystemLanguage.Vietnamese)
            {
                MNPopup popup = new MNPopup("Lỗi", "Không thể nhận video. Xin quay lại sau!");
                popup.AddAction("Ok", () =>
                {
                });
                popup.AddDismissListener(() =>
                {
                });
                popup.Show();
            }
            else
            {
                MNPopup popup = new MNPopup("Opps", "Faild to load ads! Please try again later!");
                popup.AddAction("Ok", () =>
                {
                });
                popup.AddDismissListener(() =>
                {
                });
                popup.Show();
            }
            LoadUnityAds();
        }
    }
}
