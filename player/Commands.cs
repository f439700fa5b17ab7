using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    /// <summary>The typed commands of ../shared/JOBS.md, in place of the touchscreen, the sensors and the editor.</summary>
    public static class Commands
    {
        /// <summary>Runs one command line; false once the app has quit.</summary>
        public static bool Run(string line)
        {
            // Everything after '#' is dropped and the rest is split on whitespace, so blank or
            // comment-only lines do nothing and run no frame.
            string[] words = line.Split('#')[0].Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                return true;
            }
            // Numbers are parsed with the invariant culture, so "0.5" works in any locale. A
            // missing word throws IndexOutOfRangeException, which Program reports.
            float N(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
            // The finger id defaults to 0 when it is left out.
            int Finger(int i) => words.Length > i ? int.Parse(words[i]) : 0;
            switch (words[0])
            {
                case "down":
                    Phone.Down(N(1), N(2), Finger(3));
                    break;
                case "move":
                    Phone.Move(N(1), N(2), Finger(3));
                    break;
                case "up":
                    Phone.Up(Finger(1));
                    break;
                // The tap is held down for exactly one frame before it is released.
                case "tap":
                    Phone.Down(N(1), N(2));
                    Engine.Frame();
                    Phone.Up();
                    break;
                case "drag":
                    // The drag moves in a straight line and reaches the end point on the last
                    // step. With the default 10 steps, 0 to 100 moves 10 px a frame.
                    int steps = words.Length > 5 ? int.Parse(words[5]) : 10;
                    Phone.Down(N(1), N(2));
                    for (int i = 1; i <= steps; i++)
                    {
                        Engine.Frame();
                        Phone.Move(N(1) + (N(3) - N(1)) * i / steps, N(2) + (N(4) - N(2)) * i / steps);
                    }
                    Engine.Frame();
                    Phone.Up();
                    break;
                case "wait":
                    // Frames run at 60 per second. The loop stops one frame short because the
                    // frame at the end of Run makes up the last, so "wait 1" is 59 + 1 = 60
                    // frames.
                    for (int i = 1; i < Math.Round(N(1) * 60); i++)
                    {
                        Engine.Frame();
                    }
                    break;
                case "click":
                    Click(words[1]);
                    break;
                case "key":
                    Phone.Key(Enum.Parse<KeyCode>(words[1]));
                    break;
                case "tilt":
                    Phone.Tilt(new Vector3(N(1), N(2), N(3)));
                    break;
                case "gyro":
                    Phone.Gyro(new Vector3(N(1), N(2), N(3)));
                    break;
                case "place":
                    Find(words[1]).transform.position = new Vector3(N(2), N(3), N(4));
                    break;
                case "menu":
                    Menu(Find(words[1]), words[2]);
                    break;
                case "pause":
                case "resume":
                    Engine.Broadcast("OnApplicationPause", words[0] == "pause");
                    break;
                case "show":
                    // The rest of the words are joined back together so names with spaces work;
                    // show runs no frame.
                    Show(Find(string.Join(" ", words.Skip(1))));
                    return true;
                case "quit":
                    Engine.Broadcast("OnApplicationQuit");
                    // Quit runs no frame; false ends the read loop.
                    return false;
                default:
                    Engine.Output("unknown command: " + words[0]);
                    return true;
            }
            // Every other command runs one frame after it acts.
            Engine.Frame();
            return true;
        }

        /// <summary>The object named so; NAME:N is the Nth of several that share the name.</summary>
        public static GameObject Find(string name)
        {
            // LastIndexOf keeps names that themselves contain ':' working. colon > 0 makes ":3" a
            // plain name. N counts from 1, and 0 or a value past the count throws.
            int colon = name.LastIndexOf(':');
            if (colon > 0 && int.TryParse(name.Substring(colon + 1), out int n))
            {
                return Engine.Live().Where(g => g.name == name.Substring(0, colon)).ElementAtOrDefault(n - 1) ?? throw new ArgumentException("no object named " + name);
            }
            // If GameObject.Find returns nothing, the search falls back to Engine.Live().
            return GameObject.Find(name) ?? Engine.Live().FirstOrDefault(g => g.name == name) ?? throw new ArgumentException("no object named " + name);
        }

        /// <summary>Presses the Button, or flips the Toggle, of the object named so or of the one whose Text reads so.</summary>
        static void Click(string name)
        {
            // Falls back to a Text whose text matches, then walks up to the nearest Button or
            // Toggle, so naming a label presses its button.
            GameObject target = GameObject.Find(name) ?? UnityEngine.Object.FindObjectsOfType<Text>().FirstOrDefault(t => t.text == name)?.gameObject;
            for (Transform t = target?.transform; t != null; t = t.parent)
            {
                Button button = t.GetComponent<Button>();
                Toggle toggle = t.GetComponent<Toggle>();
                if (button != null || toggle != null)
                {
                    Phone.Press(() =>
                    {
                        button?.onClick.Invoke();
                        if (toggle != null)
                        {
                            toggle.isOn = !toggle.isOn;
                        }
                    });
                    return;
                }
            }
            throw new ArgumentException("no button or toggle named " + name);
        }

        static void Menu(GameObject target, string item)
        {
            foreach (Component component in target.GetComponents<Component>())
            {
                // Takes the first component, in component order, with a public method whose
                // ContextMenu item matches. The method is invoked with no arguments.
                MethodInfo method = component.GetType().GetMethods().FirstOrDefault(m => m.GetCustomAttribute<ContextMenu>()?.menuItem == item);
                if (method != null)
                {
                    method.Invoke(component, null);
                    return;
                }
            }
            throw new ArgumentException("no menu item " + item);
        }

        static void Show(GameObject target)
        {
            Engine.Output(target.name + " active=" + target.activeSelf + " position=" + target.transform.position + " euler=" + target.transform.eulerAngles);
            foreach (Component component in target.GetComponents<Component>())
            {
                var fields = component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .Where(f => f.DeclaringType != typeof(Component) && f.DeclaringType != typeof(UnityEngine.Object) && !f.IsNotSerialized && !f.Name.Contains('<'))
                    .Select(f => f.Name + "=" + Format(f.GetValue(component)));
                Engine.Output("  " + component.GetType().Name + ": " + string.Join(", ", fields));
            }
        }

        static string Format(object value)
        {
            switch (value)
            {
                case null:
                    return "null";
                case UnityEngine.Object o:
                    // A destroyed object tests false and prints as null; an unnamed object prints
                    // its type name.
                    return !o ? "null" : o.name != "" ? o.name : o.GetType().Name;
                case float f:
                    // At most three decimals: 1.23456 prints "1.235" and 2 prints "2".
                    return f.ToString("0.###", CultureInfo.InvariantCulture);
                // Strings and dictionaries are matched before IEnumerable, which they also are.
                case string s:
                    return s;
                case IDictionary dictionary:
                    return "{" + string.Join(", ", dictionary.Keys.Cast<object>().Select(k => k + ":" + Format(dictionary[k]))) + "}";
                case IEnumerable list:
                    return "[" + string.Join(", ", list.Cast<object>().Select(Format)) + "]";
                default:
                    return value.ToString();
            }
        }
    }
}
