/*
 * Wraps the FancyMob ad SDK in a singleton that survives scene loads. The first instance
 * initialises the SDK, then requests the server ad config and shows a splash ad if the ads service
 * is on. Scene-list code calls RewardAds or FullScreenAds with the scene it wants, and the SDK's
 * completion callback loads that scene through LevelManager. The stored soSceneList carries that
 * choice from the request to the callback. When an ad is not available, only a log line is written
 * and no scene is loaded.
 */
using UnityEngine;
using UnityEngine.UI;

using Fancy.Mob;
using Fancy.Mob.Internal.Ads;

public class AdsManager : MonoBehaviour
{
    float _time = 0f;
    public float CheckInterval = 1f;

    public static AdsManager instance;

    /// <summary>
    /// Scene kept between a RewardAds or FullScreenAds call and the ad's completion callback; the
    /// callbacks read whatever was stored last.
    /// </summary>
    SO_SceneList soSceneList;
    void Awake()
    {


        // Only the first AdsManager calls FancyMob.Init and survives scene loads; any later copy
        // destroys itself at once.
        if (null == instance)
        {
            FancyMob.Init(OnFancyMobInitialized);//初始化FancyMob
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        _time += Time.deltaTime;
        // The timer is reset to zero, not reduced by CheckInterval, so with the default of 1
        // second CheckStates runs about once a second and any overshoot is dropped.
        if (_time >= CheckInterval)
        {
            CheckStates();
            _time = 0f;
        }
    }

    public void RewardAds(SO_SceneList soSceneList)
    {
        this.soSceneList = soSceneList;
        UI_ShowRewardedVideo();
    }

    public void FullScreenAds(SO_SceneList soSceneList)
    {
        this.soSceneList = soSceneList;
        UI_ShowFullscreenVideo();
    }

    public void UI_ShowRewardedVideo()
    {
        //首先检查激励视频广告已经加载
        if (FancyMob.IsRewardedVdieoAdAvailable(position: RewardedVideoPosition.Unknown))
        {
            FancyMob.ShowRewardedVideoAd(position: RewardedVideoPosition.Unknown, completedHandler: OnRewardedVideoComplete);
        }
        else
        {
            Debug.Log("广告不可用");
        }
    }


    public void UI_ShowIntersitial()
    {
        //首先检查插屏广告已经加载
        if (FancyMob.IsFullscreenVideoAdAvailable())
        {
            FancyMob.ShowFullscreenVideoAd(completedHandler: null);
        }
        else
        {
            Debug.Log("广告不可用");
        }
    }


    /// <summary>
    /// Resets the shared click counter, so the list allows three more direct loads before the next
    /// ad, then loads the scene stored by FullScreenAds.
    /// </summary>
    public void OnFullScreenCompleted()
    {
        GameInstance.instance.clickCount=0;
        GameInstance.instance.levelManager.LoadScene(soSceneList.sceneName);
    }

    public void UI_ShowFullscreenVideo()
    {
        //首先检查全屏视频广告已经加载
        if (FancyMob.IsFullscreenVideoAdAvailable())
        {
            FancyMob.ShowFullscreenVideoAd(completedHandler: OnFullScreenCompleted);
        }
        else
        {
            Debug.Log("广告不可用");
        }
    }


    public void UI_ShowBanner()
    {
        //首先检查banner广告已经创建
        if (!FancyMob.IsBannerAdAvailable())
        {
            Debug.Log("广告不可用");
        }
    }


    public void UI_HideBanner()
    {
        //首先检查banner广告已经创建
        if (FancyMob.IsBannerAdAvailable())
        {
            FancyMob.HideBannerAd();
        }
        else
        {
            Debug.Log("广告不可用");
        }
    }


    public void UI_ShowSplash()
    {
        //首先检查开屏广告已经加载
        if (FancyMob.IsSplashAdAvailable())
        {
            FancyMob.ShowSplashAd(completedHandler: null);
        }
        else
        {
            Debug.Log("广告不可用");
        }
    }


    public void UI_SendTestEvent()
    {
        //检查数据统计可用
        if (FancyMob.IsAnalyticsEnabled())
        {
            //发送自定义事件
            FancyMob.TrackCustomEvent(e: "test_event", data: null);
        }
        else
        {
            Debug.Log("统计不可用");
        }
    }



    /// <summary>
    /// Only a successful reward unlocks the game: MotivateAdsCount becomes 1, which SceneListItem
    /// treats as unlocked for this load and two more taps; on failure nothing changes and no scene
    /// loads.
    /// </summary>
    private void OnRewardedVideoComplete(bool success)
    {
        Debug.Log("[激励]广告完成，领取奖励结果: " + success);
        if (success)
        {
            soSceneList.MotivateAdsCount = 1;
            GameInstance.instance.levelManager.LoadScene(soSceneList.sceneName);
        }
    }



    private void CheckStates()
    {
        bool isServiceEnabled = FancyMob.IsAdsServiceEnabled();
        bool isRewardedReady = FancyMob.IsRewardedVdieoAdAvailable(RewardedVideoPosition.Unknown);
        bool isInterstitialReady = FancyMob.IsInterstitialAdAvailable();
        bool isFullReady = FancyMob.IsFullscreenVideoAdAvailable();
    }


    private string GetStateText(bool ready)
    {
        if (ready) return "已加载";
        else return "未加载";
    }


    private string GetActiveText(bool active)
    {
        if (active) return "服务器: 开";
        else return "服务器: 关";
    }


    private void CheckServerConfig()
    {
        StartCoroutine(AdsServerConfig.CheckServerConfig(OnServerConfigResponse));
    }


    private void OnServerConfigResponse(ConfigResponse response)
    {
        if (null != response)
        {
            string json = JsonUtility.ToJson(response);
        }
    }



    /// <summary>
    /// The server config request starts before the service check, so it runs even when the splash
    /// ad is skipped.
    /// </summary>
    private void OnFancyMobInitialized()
    {
        CheckServerConfig();

        //广告服务检测，广告服务未开启不展示开屏广告
        if (!FancyMob.IsAdsServiceEnabled())
        {
            Debug.LogWarning("广告服务未开启");
            return;
        }
        UI_ShowSplash();
    }
}
