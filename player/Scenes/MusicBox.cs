using System.Collections.Generic;
using UnityEngine;

namespace Player
{
    public static class MusicBoxScene
    {
        [Scene("MusicBox")]
        public static void Build()
        {
            Player.Build.Camera(new Vector3(0, 0, -5), Vector3.zero);

            GameObject topObject = Player.Build.Make("MusicBoxTop", null, new Vector3(0, 1.2f, 0.5f));
            MusicBoxTop top = topObject.AddComponent<MusicBoxTop>();
            top.source = Player.Build.Sound(topObject);
            top.clips = Player.Build.Clips("note", 8, 0.5f);
            top.indexs = new List<int> { 1, 1, 5, 5, 6, 6, 5, 4, 4, 3, 3, 2, 2, 1 };
            top.idnexs2 = new List<int> { 3, 3, 4, 5, 5, 4, 3, 2, 1, 1, 2, 3, 3, 2, 2 };

            GameObject crank = Player.Build.Box("MusicBoxHandler", null, new Vector3(0, -0.8f, 0), new Vector3(1.6f, 1.6f, 0.1f));
            MusicBoxHandler handler = crank.AddComponent<MusicBoxHandler>();
            handler.top = top;
            handler.center = Player.Build.Make("center", crank.transform);
        }
    }
}
