using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class StartSceneTests
    {
        [Fact]
        public void StartShowsTwoPagesOfTilesWithTheLocksAndReportsTheStart()
        {
            App app = new App();
            Transform content = app.Find("GameScenesContent").transform;
            Assert.Equal(new[] { 20, 2 }, Enumerable.Range(0, content.childCount).Select(i => content.GetChild(i).childCount));
            Assert.Equal("切肥皂", content.GetChild(0).GetChild(0).GetComponent<SceneListItem>().gameName.text);
            Assert.Contains("umeng StartWithAppKeyAndChannelId YOUR_UMENG_APP_KEY FancyAR", app.Lines);
            Assert.Contains("广告服务未开启", app.Lines);
        }
    }
}
