// Stand-in for the FancyMob ad SDK. There is no ad network here: the ads service is off and no ad
// loads, so every Is…Available answers false. Only a test's own call to Load makes an ad
// available and says how it will end; Show… then calls the completed handler.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Fancy.Mob
{
    public enum RewardedVideoPosition
    {
        Unknown,
    }

    /// <summary>The kinds of ad a test may load.</summary>
    public enum AdKind
    {
        RewardedVideo,
        FullscreenVideo,
        Banner,
        Splash,
    }

    public static class FancyMob
    {
        static readonly Dictionary<AdKind, bool> loaded = new Dictionary<AdKind, bool>();

        /// <summary>For a test only: makes an ad of this kind available; watchedThrough is what a rewarded video reports.</summary>
        public static void Load(AdKind kind, bool watchedThrough = true) => loaded[kind] = watchedThrough;

        internal static void Reset() => loaded.Clear();

        public static void Init(Action initializedHandler) => Engine.NextFrame(() => initializedHandler());
        public static bool IsAdsServiceEnabled() => false;
        public static bool IsAnalyticsEnabled() => false;
        public static bool IsRewardedVdieoAdAvailable(RewardedVideoPosition position) => loaded.ContainsKey(AdKind.RewardedVideo);
        public static bool IsFullscreenVideoAdAvailable() => loaded.ContainsKey(AdKind.FullscreenVideo);
        public static bool IsInterstitialAdAvailable() => false;
        public static bool IsBannerAdAvailable() => loaded.ContainsKey(AdKind.Banner);
        public static bool IsSplashAdAvailable() => loaded.ContainsKey(AdKind.Splash);

        public static void ShowRewardedVideoAd(RewardedVideoPosition position, Action<bool> completedHandler)
        {
            if (loaded.Remove(AdKind.RewardedVideo, out bool watchedThrough))
            {
                completedHandler?.Invoke(watchedThrough);
            }
        }

        public static void ShowFullscreenVideoAd(Action completedHandler) => Show(AdKind.FullscreenVideo, completedHandler);
        public static void ShowSplashAd(Action completedHandler) => Show(AdKind.Splash, completedHandler);
        public static void HideBannerAd() => loaded.Remove(AdKind.Banner);

        public static void TrackCustomEvent(string e, Dictionary<string, object> data)
        {
        }

        static void Show(AdKind kind, Action completedHandler)
        {
            if (loaded.Remove(kind))
            {
                completedHandler?.Invoke();
            }
        }
    }
}

namespace Fancy.Mob.Internal.Ads
{
    public class ConfigResponse
    {
    }

    public static class AdsServerConfig
    {
        /// <summary>There is no ad server: one frame passes and the answer is null.</summary>
        public static IEnumerator CheckServerConfig(Action<ConfigResponse> callback)
        {
            yield return null;
            callback(null);
        }
    }
}
