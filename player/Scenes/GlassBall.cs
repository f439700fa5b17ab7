using System.Collections.Generic;
using UnityEngine;
using static Player.Build;

namespace Player
{
    public static class GlassBallScene
    {
        /// <summary>
        /// The centre (0, 1) plus four points 0.6 around it in x and z. y = 0.25 is the marble's
        /// radius, so marbles rest on the ground's top.
        /// </summary>
        static readonly Vector3[] spawns =
        {
            new Vector3(0, 0.25f, 1), new Vector3(-0.6f, 0.25f, 1), new Vector3(0.6f, 0.25f, 1), new Vector3(0, 0.25f, 1.6f), new Vector3(0, 0.25f, 0.4f),
        };

        [Scene("GlassBall")]
        public static void Build()
        {
            Camera(new Vector3(0, 10, 0), new Vector3(90, 0, 0));
            // The ground's top face is at y = 0, on layer 6.
            Box("Ground", null, new Vector3(0, -0.5f, 0), new Vector3(12, 1, 14), 6);
            GameObject rulerObject = Make("GlassBallSceneRuler");
            GlassBallSceneRuler ruler = rulerObject.AddComponent<GlassBallSceneRuler>();
            ruler.balls = new List<GlassBall>();
            ruler.ballPrefabs = new[] { Marble("glass1"), Marble("glass2") };
            ruler.spawnPoints = new GameObject[spawns.Length];
            for (int i = 0; i < spawns.Length; i++)
            {
                ruler.spawnPoints[i] = Make("SpawnPoint" + i, rulerObject.transform, spawns[i]);
            }
            // The trigger has radius 1.8 about (0, 0, 1), so it covers every spawn point.
            GameObject bigBall = Make("BigBall", null, new Vector3(0, 0, 1), typeof(SphereCollider), typeof(BigBall));
            bigBall.GetComponent<SphereCollider>().radius = 1.8f;
            bigBall.GetComponent<SphereCollider>().isTrigger = true;
            // Trigger on layer 2 spanning z 4.5 to 5.5 across the 12-wide ground.
            ruler.hideWall = Box("HideWall", null, new Vector3(0, 0.5f, 5), new Vector3(12, 1, 1), 2);
            ruler.hideWall.GetComponent<BoxCollider>().isTrigger = true;
            ruler.hideWall.AddComponent<HideWall>();

            // The player rests on the ground at y = 0.25, its radius.
            Vector3 start = new Vector3(0, 0.25f, -3);
            GameObject ball = Make("PlayerGlassBall", null, start, typeof(SphereCollider));
            ball.tag = "Player";
            PlayerGlassBall player = ball.AddComponent<PlayerGlassBall>();
            player.sphereCollider = ball.GetComponent<SphereCollider>();
            player.sphereCollider.radius = 0.25f;
            player.r = Body(ball, false);
            player.shadow = Make("shadow", ball.transform);
            player.glass = Make("glass", ball.transform);
            player.y = 0.01f;
            player.forceMulti = 3;
            // startPosition is a separate root object, so it stays put while the ball moves.
            player.startPosition = Make("startPosition", null, start);
            // The range spans x ±2.5, y ±0.5 and z -4.5 to -1.5, which holds the start point; it
            // is on layer 2.
            player.range = Box("range", null, new Vector3(0, 0, -3), new Vector3(5, 1, 3), 2).GetComponent<BoxCollider>();
            ruler.playerGlassBall = player;

            GameObject canvas = Ui("Canvas", null);
            GameObject panel = Ui("GamePannel", canvas.transform, default, default, typeof(GamePannel));
            // Both buttons start hidden. Reposition lies near the panel's bottom and
            // nextLevelButton near its top, each inset 340 px at the sides.
            ruler.Reposition = Inactive(Button("Reposition", panel.transform, player.Reposition, new Vector2(340, 60), new Vector2(-340, -2140)).gameObject);
            ruler.nextLevelButton = Inactive(Button("nextLevelButton", panel.transform, ruler.ResetLevel, new Vector2(340, 1900), new Vector2(-340, -240)).gameObject);
        }

        static GameObject Marble(string material)
        {
            GameObject marble = Make("GlassBall", null, Vector3.zero, typeof(SphereCollider), typeof(MeshRenderer));
            marble.tag = "Ball";
            marble.GetComponent<SphereCollider>().radius = 0.25f;
            Body(marble, false);
            GlassBall glassBall = marble.AddComponent<GlassBall>();
            glassBall.shadow = Make("shadow", marble.transform);
            glassBall.glass = Make("glass", marble.transform);
            glassBall.meshRender = marble.GetComponent<MeshRenderer>();
            glassBall.meshRender.sharedMaterials = new[] { Material(material) };
            glassBall.source = new[] { Sound(marble), Sound(marble) };
            glassBall.clips = Clips("click", 3);
            glassBall.y = 0.01f;
            // Marble hands back the prefab of what it built.
            return Engine.Prefab(marble);
        }
    }
}
