using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Player
{
    /// <summary>Marks a static method that builds the scene of this name, in place of its scene file.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class SceneAttribute : Attribute
    {
        /// <summary>
        /// This is the name that LoadScene and the command line use.
        /// </summary>
        public readonly string name;

        public SceneAttribute(string name)
        {
            this.name = name;
        }
    }

    public static class Scenes
    {
        public static void Register()
        {
            // Every public static method in this assembly is checked for [Scene].
            foreach (MethodInfo method in typeof(Scenes).Assembly.GetTypes().SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public)))
            {
                SceneAttribute scene = method.GetCustomAttribute<SceneAttribute>();
                if (scene != null)
                {
                    // The foreach variable is new on each pass, so each lambda invokes its own
                    // method.
                    Engine.RegisterScene(scene.name, () => method.Invoke(null, null));
                }
            }
        }
    }
}
