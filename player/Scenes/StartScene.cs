/*
 * Builds the start menu: a GameInstance root holding the main canvas, the level manager and two
 * manager objects, plus a separate ads object. The games table fills one SO_SceneList per row for
 * GameScenesContent, which also gets a page prefab and a tile prefab. Buttons and toggles are
 * wired straight to methods on MainPageCanvas, GameScenesContent, GameTabBar, MainConfig and
 * AdsManager. The tab bar, config bar, main config, its two pages and the loading image all start
 * inactive.
 */
using UnityEngine;
using UnityEngine.UI;
using static Player.Build;

namespace Player
{
    public static class StartScene
    {
        /// <summary>
        /// Each row holds the scene name, then the display name. The scene name is also the asset
        /// name and the sprite key, and row order becomes the order of soSceneList across all 22
        /// rows.
        /// </summary>
        static readonly string[,] games =
        {
            { "Soap", "切肥皂" }, { "Radish", "切萝卜" }, { "Hammer", "锤子" }, { "Pencil", "削铅笔" },
            { "Billiard", "台球" }, { "PingPong", "乒乓球" }, { "Darts", "飞镖" }, { "NewtonBall", "牛顿钟" },
            { "GlassBall", "玻璃珠" }, { "IronBall", "铁球" }, { "Tuoluo", "陀螺" }, { "Zipper", "拉链" },
            { "ThreeStep", "三步棋" }, { "TapMusic", "打击垫" }, { "HuaRongDao", "华容道" }, { "Hypnosis", "催眠" },
            { "SaveMoney", "储钱罐" }, { "CountMoney", "数钱" }, { "MusicBox", "音乐盒" }, { "Duanluqi", "断路器" },
            { "Gear", "齿轮" }, { "c1", "烟花" },
        };

        [Scene("StartScene")]
        public static void Build()
        {
            GameObject root = Ui("GameInstance", null);
            GameInstance gameInstance = root.AddComponent<GameInstance>();
            GameObject canvas = Ui("MainPageCanvas", root.transform);
            MainPageCanvas mainPageCanvas = canvas.AddComponent<MainPageCanvas>();
            gameInstance.mainPageCanvas = mainPageCanvas;

            GameObject mainBg = Ui("mainBg", canvas.transform, default, default, typeof(Image));
            GameObject scrollView = Ui("MainPageScrollView", mainBg.transform, new Vector2(0, 300), new Vector2(0, -200), typeof(ScrollRect));
            GameObject content = Ui("GameScenesContent", scrollView.transform);
            GameScenesContent gameScenesContent = content.AddComponent<GameScenesContent>();
            // GetLength(0) is the row count, 22, so the array and the loop follow the table when
            // rows are added.
            gameScenesContent.soSceneList = new SO_SceneList[games.GetLength(0)];
            for (int i = 0; i < games.GetLength(0); i++)
            {
                SO_SceneList game = ScriptableObject.CreateInstance<SO_SceneList>();
                // name and sceneName both take the first column, so each asset is named after its
                // scene.
                game.name = game.sceneName = games[i, 0];
                game.gameName = games[i, 1];
                game.img = Sprite(games[i, 0]);
                // Only Hypnosis and MusicBox are marked needMotivation; every other row is normal.
                // A row whose scene name is spelled differently here falls back to normal without
                // any error.
                bool needMotivation = games[i, 0] == "Hypnosis" || games[i, 0] == "MusicBox";
                game.gameSceneType = needMotivation ? SO_SceneList.GameSceneType.needMotivation : SO_SceneList.GameSceneType.normal;
                gameScenesContent.soSceneList[i] = game;
            }
            // The page prefab lays items out as 270 by 300 grid cells with a constraint count of
            // 4.
            GameObject page = Engine.Prefab(Ui("Page", null, default, default, typeof(GridLayoutGroup)));
            page.GetComponent<GridLayoutGroup>().cellSize = new Vector2(270, 300);
            page.GetComponent<GridLayoutGroup>().constraintCount = 4;
            gameScenesContent.pagePrefab = page;
            // The tile prefab is built once by Tile and shared by every game entry.
            gameScenesContent.itemPrefab = Tile();
            // ScrollRect scrolls whatever RectTransform its content points at. The cast throws if
            // the content's transform is not a RectTransform.
            scrollView.GetComponent<ScrollRect>().content = (RectTransform)content.transform;
            MainPageScrollView mainPageScrollView = scrollView.AddComponent<MainPageScrollView>();
            mainPageScrollView.scrollRect = scrollView.GetComponent<ScrollRect>();
            mainPageScrollView.gameScenesContent = gameScenesContent;
            mainPageCanvas.gameScenesContent = gameScenesContent;
            mainPageCanvas.mainBg = mainBg;
            // Each Button gets a method group as its click handler. Random calls LoadRandomScene
            // on the same GameScenesContent filled above.
            Button("random", mainBg.transform, gameScenesContent.LoadRandomScene, new Vector2(40, 60), new Vector2(-740, -2120));
            Button("settings", mainBg.transform, mainPageCanvas.ShowMainConfig, new Vector2(740, 60), new Vector2(-40, -2120));

            // The bar starts inactive. Its show button is a direct child, while hide, shake, sound
            // and back live in the nested config bar, which is also inactive.
            GameObject tabBar = Inactive(Ui("gameTabBar", canvas.transform, new Vector2(0, 2180), Vector2.zero));
            GameTabBar gameTabBar = tabBar.AddComponent<GameTabBar>();
            mainPageCanvas.gameTabBar = tabBar;
            // .gameObject takes the object from the returned button, so showConfigButton holds the
            // GameObject rather than the component.
            gameTabBar.showConfigButton = Button("showConfigButton", tabBar.transform, gameTabBar.ShowConfigBar, new Vector2(920, 0)).gameObject;
            GameObject configBar = Inactive(Ui("configBar", tabBar.transform, default, default, typeof(Image)));
            gameTabBar.configBar = configBar;
            Button("hide", configBar.transform, gameTabBar.HideConfigBar, new Vector2(920, 0));
            // Toggle's result is kept in shake and sound, with ShakeValueChanged and
            // SoundValueChanged as their change handlers.
            gameTabBar.shake = Toggle("shake", configBar.transform, gameTabBar.ShakeValueChanged, new Vector2(560, 0), new Vector2(-360, 0));
            gameTabBar.sound = Toggle("sound", configBar.transform, gameTabBar.SoundValueChanged, new Vector2(740, 0), new Vector2(-180, 0));
            Button("back", configBar.transform, gameTabBar.Finish, default, new Vector2(-920, 0));

            // The settings panel starts inactive; ShowMainConfig on MainPageCanvas is the settings
            // button's handler.
            GameObject config = Inactive(Ui("mainConfig", canvas.transform, default, default, typeof(Image)));
            MainConfig mainConfig = config.AddComponent<MainConfig>();
            mainPageCanvas.mainConfig = config;
            Button("showPrivacy", config.transform, mainConfig.ShowPrivacy, new Vector2(140, 1400), new Vector2(-140, -800));
            Button("showContact", config.transform, mainConfig.ShowContact, new Vector2(140, 1100), new Vector2(-140, -1100));
            Button("closeConfig", config.transform, mainConfig.HideMainConfig, new Vector2(900, 2080), new Vector2(-40, -100));
            // Page names its close button by swapping Page for Close, so privacyPage gives
            // privacyClose and contactUpPage gives contactUpClose.
            mainConfig.privacyPage = Page("privacyPage", config.transform, mainConfig.HidePrivacy);
            mainConfig.contactUpPage = Page("contactUpPage", config.transform, mainConfig.HideContact);

            GameObject levelObject = Ui("LevelManager", root.transform);
            LevelManager levelManager = levelObject.AddComponent<LevelManager>();
            levelManager.loading = Inactive(Ui("loading", levelObject.transform, default, default, typeof(Image)));
            gameInstance.levelManager = levelManager;

            // The ads object has no parent and is offset by -Screen.height, a value read once when
            // this build runs.
            GameObject ads = Ui("AdsManager", null, Vector2.zero, new Vector2(0, -Screen.height));
            AdsManager adsManager = ads.AddComponent<AdsManager>();
            // The SDK's test buttons have no area, so they cover no game: `click` reaches them.
            Button("UI_ShowRewardedVideo", ads.transform, adsManager.UI_ShowRewardedVideo);
            Button("UI_ShowIntersitial", ads.transform, adsManager.UI_ShowIntersitial);
            Button("UI_ShowFullscreenVideo", ads.transform, adsManager.UI_ShowFullscreenVideo);
            Button("UI_ShowBanner", ads.transform, adsManager.UI_ShowBanner);
            Button("UI_HideBanner", ads.transform, adsManager.UI_HideBanner);
            Button("UI_ShowSplash", ads.transform, adsManager.UI_ShowSplash);
            Button("UI_SendTestEvent", ads.transform, adsManager.UI_SendTestEvent);

            // Both objects are children of root, but only the first is kept on GameInstance.
            gameInstance.umengManager = Make("UmengManager", root.transform).AddComponent<UmengManager>();
            Make("UmengAndroidLifeCycleCallBack", root.transform).AddComponent<UmengAndroidLifeCycleCallBack>();
            // The camera comes last, and nothing in this scene keeps a reference to it.
            Camera(new Vector3(0, 1, -10), Vector3.zero);
        }

        /// <summary>The menu tile prefab: icon, game name, the lock of a game behind an ad, and the button.</summary>
        static GameObject Tile()
        {
            // The Button comes from the type list passed to Ui, which is how btn finds it below.
            // The name label starts empty and the lock image starts inactive.
            GameObject tile = Engine.Prefab(Ui("SceneListItem", null, default, default, typeof(Button)));
            SceneListItem item = tile.AddComponent<SceneListItem>();
            item.icon = Ui("icon", tile.transform, new Vector2(35, 100), new Vector2(-35, 0), typeof(Image)).GetComponent<Image>();
            item.gameName = Label("gameName", tile.transform, "", default, new Vector2(0, -220));
            item.needMotivetion = Inactive(Ui("needMotivetion", tile.transform, new Vector2(190, 220), default, typeof(Image)));
            item.btn = tile.GetComponent<Button>();
            return tile;
        }

        /// <summary>
        /// Builds an inactive image page whose close button calls hide. The button uses the same
        /// offsets as closeConfig.
        /// </summary>
        static GameObject Page(string name, Transform parent, UnityEngine.Events.UnityAction hide)
        {
            GameObject page = Inactive(Ui(name, parent, default, default, typeof(Image)));
            Button(name.Replace("Page", "Close"), page.transform, hide, new Vector2(900, 2080), new Vector2(-40, -100));
            return page;
        }
    }
}
