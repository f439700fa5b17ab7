using System;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Player
{
    /// <summary>Plays Unity's part: loads StartScene (or the scene named) and runs one typed command a line.</summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            // UTF-8 in both directions, so non-ASCII names and text survive the pipe.
            Console.OutputEncoding = Encoding.UTF8;
            Console.InputEncoding = Encoding.UTF8;
            Scenes.Register();
            SceneManager.LoadScene(args.Length > 0 ? args[0] : "StartScene");
            // The loaded scene runs one frame before the first command.
            Engine.Frame();
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                try
                {
                    if (!Commands.Run(line))
                    {
                        return;
                    }
                }
                catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException)
                {
                    Console.WriteLine(e.Message);
                }
            }
            // End of input counts as a quit, so OnApplicationQuit is still broadcast.
            Commands.Run("quit");
        }
    }
}
