// Stand-in for the Umeng analytics SDK: each call prints `umeng CALL ARGS`; no analytics service
// is reached.
using UnityEngine;

namespace Umeng
{
    public static class Analytics
    {
        static void Report(string call, params string[] args) => Engine.Output(("umeng " + call + " " + string.Join(" ", args)).TrimEnd());

        public static void StartWithAppKeyAndChannelId(string appKey, string channelId) => Report("StartWithAppKeyAndChannelId", appKey, channelId);
        public static void PageBegin(string pageName) => Report("PageBegin", pageName);
        public static void PageEnd(string pageName) => Report("PageEnd", pageName);
        public static void onPause() => Report("onPause");
        public static void onResume() => Report("onResume");
        public static void onKillProcess() => Report("onKillProcess");
    }
}
