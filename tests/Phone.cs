using System.Collections.Generic;
using System.Linq;
using Player;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>A new phone with the app started: the player's scenes, its commands, and every line printed.</summary>
    public class App
    {
        public readonly List<string> Lines = new List<string>();

        /// <summary>Starts at StartScene; a game is then launched as its tile does, through the LevelManager.</summary>
        public App(string game = null)
        {
            Engine.Reset();
            Engine.Output = Lines.Add;
            Scenes.Register();
            UnityEngine.SceneManagement.SceneManager.LoadScene("StartScene");
            Run("wait 0.05");
            if (game != null)
            {
                GameInstance.instance.levelManager.LoadScene(game);
                Run("wait 0.05");
            }
        }

        /// <summary>Runs player commands, one a line.</summary>
        public App Run(string commands)
        {
            foreach (string line in commands.Split('\n'))
            {
                Commands.Run(line);
            }
            return this;
        }

        public GameObject Find(string name) => Commands.Find(name);
        public T Get<T>(string name) => Find(name).GetComponent<T>();
        public int Count(string line) => Lines.Count(l => l == line);

        /// <summary>The lines printed since the last call.</summary>
        public List<string> Take()
        {
            List<string> taken = Lines.ToList();
            Lines.Clear();
            return taken;
        }
    }
}
