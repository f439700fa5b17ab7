/*
 * Exercises the start menu: the paged game grid and its lock marks, tile and random launches, page
 * snapping after drags, the in-game tab bar, the settings pages, the FancyMob ad buttons and the
 * umeng page and lifecycle lines. Pages reads how many tiles each page holds, and Lock finds a
 * tile by its shown name and returns its lock object. No ad is available until FancyMob.Load is
 * called, so tests that need an ad load one first, and those that check refusals don't.
 */
using System.Linq;
using Fancy.Mob;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class StartSceneTests
    {
        /// <summary>
        /// Opens the tab bar and presses back, giving the start scene 0.05 s to return.
        /// </summary>
        const string Back = "click showConfigButton\nclick back\nwait 0.05";

        static int[] Pages(App app)
        {
            Transform content = app.Find("GameScenesContent").transform;
            // Each child of GameScenesContent is one page, and that child's own child count is its
            // number of tiles.
            return Enumerable.Range(0, content.childCount).Select(i => content.GetChild(i).childCount).ToArray();
        }

        static GameObject Lock(App app, string gameName)
        {
            // First throws if no tile shows that name.
            return Object.FindObjectsOfType<SceneListItem>().First(t => t.gameName.text == gameName).needMotivetion;
        }

        [Fact]
        public void StartShowsTwoPagesWithTheLocksBelowTheCutout()
        {
            App app = new App();
            // 22 games split into a full page of 20 and a page of 2.
            Assert.Equal(new[] { 20, 2 }, Pages(app));
            Assert.Equal("切肥皂", app.Find("GameScenesContent").transform.GetChild(0).GetChild(0).GetComponent<SceneListItem>().gameName.text);
            Assert.True(Lock(app, "催眠").activeSelf);
            Assert.True(Lock(app, "音乐盒").activeSelf);
            Assert.False(Lock(app, "切肥皂").activeSelf);
            Assert.Contains("umeng StartWithAppKeyAndChannelId YOUR_UMENG_APP_KEY FancyAR", app.Lines);
            Assert.Contains("广告服务未开启", app.Lines);
            // mainBg's top edge is 80 px below the screen top, and the tab bar's bottom is at 2100
            // of the 2340 px height.
            Assert.Equal(-80, app.Get<RectTransform>("mainBg").offsetMax.y);
            Assert.Equal(new Vector2(0, 2100), app.Get<RectTransform>("gameTabBar").offsetMin);
        }

        [Fact]
        public void PagesSplitByTwenty()
        {
            App app = new App();
            GameScenesContent content = app.Get<GameScenesContent>("GameScenesContent");
            // 45 copies split into pages of 20, 20 and 5; cut to 40, they make exactly two full
            // pages and no empty third.
            content.soSceneList = Enumerable.Repeat(content.soSceneList[0], 45).ToArray();
            app.Get<MainPageScrollView>("MainPageScrollView").Init();
            app.Run("wait 0");
            Assert.Equal(new[] { 20, 20, 5 }, Pages(app));
            content.soSceneList = content.soSceneList.Take(40).ToArray();
            app.Get<MainPageScrollView>("MainPageScrollView").Init();
            app.Run("wait 0");
            Assert.Equal(new[] { 20, 20 }, Pages(app));
        }

        [Fact]
        public void TileTappedOnEitherPageLoadsBehindTheOverlayAndEveryFourthLaunchNeedsAnAd()
        {
            // 405, 1910 is a tile on the first page; loading shows while the scene loads and hides
            // once it has.
            App app = new App().Run("tap 405 1910");
            Assert.True(app.Find("loading").activeSelf);
            app.Run("wait 0.05");
            Assert.Contains("scene Radish", app.Lines);
            Assert.False(app.Find("loading").activeSelf);
            Assert.True(app.Find("gameTabBar").activeSelf);
            Assert.False(app.Find("mainBg").activeSelf);
            // A drag to the left reaches the second page, where 135, 1910 opens Gear.
            app.Run(Back + "\ndrag 900 1200 300 1200\nwait 0.4\ntap 135 1910\nwait 0.05");
            Assert.Contains("scene Gear", app.Lines);
            // That makes three launches; the fourth prints only the unavailable-ad line until a
            // fullscreen video is loaded, and then it loads Gear and clickCount goes back to 0.
            app.Run(Back + "\nclick 断路器\nwait 0.05\n" + Back);
            app.Take();
            app.Run("click 齿轮\nwait 0.05");
            Assert.Equal(new[] { "广告不可用" }, app.Take());
            FancyMob.Load(AdKind.FullscreenVideo);
            app.Run("click 齿轮\nwait 0.05");
            Assert.Contains("scene Gear", app.Lines);
            Assert.Equal(0, GameInstance.instance.clickCount);
        }

        [Fact]
        public void LockedTileNeedsARewardWatchedThroughThenLoadsThreeTimes()
        {
            // With no rewarded ad the locked tile prints the unavailable line, and a reward that
            // doesn't finish (false) does not open it; a finished one unlocks and loads it.
            App app = new App().Run("click 催眠\nwait 0.05");
            Assert.Equal("广告不可用", app.Lines.Last());
            FancyMob.Load(AdKind.RewardedVideo, false);
            app.Run("click 催眠\nwait 0.05");
            Assert.DoesNotContain("scene Hypnosis", app.Lines);
            FancyMob.Load(AdKind.RewardedVideo, true);
            app.Run("click 催眠\nwait 0.05\n" + Back);
            Assert.False(Lock(app, "催眠").activeSelf);
            app.Run("click 催眠\nwait 0.05\n" + Back + "\nclick 催眠\nwait 0.05\n" + Back);
            // The unlock gives three launches; after them the lock shows again and the next click
            // asks for an ad.
            Assert.Equal(3, app.Count("scene Hypnosis"));
            Assert.True(Lock(app, "催眠").activeSelf);
            app.Run("click 催眠\nwait 0.05");
            Assert.Equal("广告不可用", app.Lines.Last());
        }

        [Fact]
        public void RandomButtonLaunchesANormalGame()
        {
            App app = new App().Run("click random\nwait 0.05");
            // Substring(6) drops the "scene " prefix from the last scene line.
            string scene = app.Lines.Last(l => l.StartsWith("scene ")).Substring(6);
            Assert.NotEqual("StartScene", scene);
            // The picked scene must be neither the start scene nor one of the two locked games,
            // and the launch counts as one click.
            Assert.DoesNotContain(scene, new[] { "Hypnosis", "MusicBox" });
            Assert.Equal(1, GameInstance.instance.clickCount);
        }

        /// <summary>
        /// Dragging 600 px left snaps to page 1; 200 px left falls back to page 0, as does a drag
        /// to the right on the first page.
        /// </summary>
        [Theory]
        [InlineData(900, 300, 1f)]
        [InlineData(900, 700, 0f)]
        [InlineData(300, 900, 0f)]
        public void DragSnapsToTheNearestPage(float from, float to, float page)
        {
            App app = new App().Run($"drag {from} 1200 {to} 1200\nwait 0.3");
            Assert.Equal(page, app.Get<ScrollRect>("MainPageScrollView").horizontalNormalizedPosition);
        }

        [Fact]
        public void ANewDragStopsASnap()
        {
            // A new press during the snap stops it short of page 1.
            App app = new App().Run("drag 900 1200 300 1200\ndown 300 1200\nmove 320 1200\nwait 0.3");
            Assert.True(app.Get<ScrollRect>("MainPageScrollView").horizontalNormalizedPosition < 1);
        }

        [Fact]
        public void TabBarOpensClosesGoesBackAndSetsShakeAndSound()
        {
            App app = new App("Pencil").Run("click showConfigButton");
            Assert.True(app.Find("configBar").activeSelf);
            app.Run("click hide");
            Assert.False(app.Find("configBar").activeSelf);
            // With shake off, key Alpha1 in the Pencil scene prints no vibrate line.
            app.Run("click showConfigButton\nclick shake\nkey Alpha1\nwait 0.1");
            Assert.DoesNotContain("vibrate 150", app.Lines);
            // Sound off sets every AudioSource volume to 0, and the setting holds for the Knife
            // sources of a game loaded afterwards; turning sound on sets them all to 1.
            app.Run("click sound");
            Assert.All(Object.FindObjectsOfType<AudioSource>(), s => Assert.Equal(0, s.volume));
            app.Run("click back\nwait 0.05\nclick 削铅笔\nwait 0.05");
            Assert.All(app.Find("Knife").GetComponents<AudioSource>(), s => Assert.Equal(0, s.volume));
            app.Run("click showConfigButton\nclick sound");
            Assert.All(Object.FindObjectsOfType<AudioSource>(), s => Assert.Equal(1, s.volume));
            // Back from a game returns to StartScene with the menu shown and both the tab bar and
            // the config bar hidden.
            app.Run("click back\nwait 0.05");
            Assert.Equal("scene StartScene", app.Lines.Last(l => l.StartsWith("scene ")));
            Assert.True(app.Find("mainBg").activeSelf);
            Assert.False(app.Find("gameTabBar").activeSelf);
            Assert.False(app.Find("configBar").activeSelf);
        }

        [Fact]
        public void SettingsPanelAndItsPagesOpenAndClose()
        {
            // Each settings page opens with its show button and closes with its own close button;
            // closeConfig hides the whole panel.
            App app = new App().Run("click settings\nclick showPrivacy");
            Assert.True(app.Find("privacyPage").activeSelf);
            app.Run("click privacyClose\nclick showContact");
            Assert.False(app.Find("privacyPage").activeSelf);
            Assert.True(app.Find("contactUpPage").activeSelf);
            app.Run("click contactUpClose\nclick closeConfig");
            Assert.False(app.Find("contactUpPage").activeSelf);
            Assert.False(app.Find("mainConfig").activeSelf);
        }

        [Fact]
        public void AdButtonsSayUnavailableWithoutAnAdAndShowOneThatIsLoaded()
        {
            App app = new App();
            app.Take();
            // Each of the six ad buttons prints the unavailable line, and the test event prints
            // its own refusal, in click order.
            string[] buttons = { "UI_ShowRewardedVideo", "UI_ShowIntersitial", "UI_ShowFullscreenVideo", "UI_ShowBanner", "UI_HideBanner", "UI_ShowSplash" };
            app.Run(string.Join("\n", buttons.Select(b => "click " + b)) + "\nclick UI_SendTestEvent");
            Assert.Equal(Enumerable.Repeat("广告不可用", 6).Append("统计不可用"), app.Take());
            FancyMob.Load(AdKind.RewardedVideo);
            FancyMob.Load(AdKind.FullscreenVideo);
            FancyMob.Load(AdKind.Splash);
            FancyMob.Load(AdKind.Banner);
            // With ads loaded the reward completes with True, and after these clicks no
            // fullscreen, splash or banner ad is still available.
            app.Run("click UI_ShowRewardedVideo\nclick UI_ShowIntersitial\nclick UI_ShowSplash\nclick UI_HideBanner");
            Assert.Equal("[激励]广告完成，领取奖励结果: True", app.Lines[0]);
            Assert.DoesNotContain("广告不可用", app.Lines);
            Assert.False(FancyMob.IsFullscreenVideoAdAvailable() || FancyMob.IsSplashAdAvailable() || FancyMob.IsBannerAdAvailable());
        }

        [Fact]
        public void PagesAndOnePauseResumeQuitAreReportedAfterReturns()
        {
            // A PageBegin and PageEnd pair surrounds each game visit, followed by one line each
            // for pause, resume and quit; the StartWith line is left out.
            App app = new App("Duanluqi").Run(Back + "\nclick 齿轮\nwait 0.05\n" + Back + "\npause\nresume\nquit");
            Assert.Equal(new[] { "umeng PageBegin 断路器", "umeng PageEnd 断路器", "umeng PageBegin 齿轮", "umeng PageEnd 齿轮", "umeng onPause", "umeng onResume", "umeng onKillProcess" }, app.Lines.Where(l => l.StartsWith("umeng ") && !l.Contains("StartWith")));
        }
    }
}
