/*
 * Builds the music box. A top object holds an audio source, eight note clips and two lists of note
 * numbers. A crank box's MusicBoxHandler holds that top and a center child.
 */
using System.Collections.Generic;
using UnityEngine;
using static Player.Build;

namespace Player
{
    public static class MusicBoxScene
    {
        [Scene("MusicBox")]
        public static void Build()
        {
            Camera(new Vector3(0, 0, -5), Vector3.zero);

            GameObject topObject = Make("MusicBoxTop", null, new Vector3(0, 1.2f, 0.5f));
            MusicBoxTop top = topObject.AddComponent<MusicBoxTop>();
            top.source = Sound(topObject);
            top.clips = Clips("note", 8, 0.5f);
            // The numbers run 1 to 6 here and 1 to 5 in idnexs2, all within the eight clips loaded
            // above.
            top.indexs = new List<int> { 1, 1, 5, 5, 6, 6, 5, 4, 4, 3, 3, 2, 2, 1 };
            top.idnexs2 = new List<int> { 3, 3, 4, 5, 5, 4, 3, 2, 1, 1, 2, 3, 3, 2, 2 };

            GameObject crank = Box("MusicBoxHandler", null, new Vector3(0, -0.8f, 0), new Vector3(1.6f, 1.6f, 0.1f));
            MusicBoxHandler handler = crank.AddComponent<MusicBoxHandler>();
            handler.top = top;
            // center is parented to the crank, so it moves and turns with it.
            handler.center = Make("center", crank.transform);
        }
    }
}
