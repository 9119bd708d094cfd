// Stand-in for the Unity player: loads a scene's scripts, runs their frames and coroutines, takes
// one input command a line and prints what each frame draws (README: the input commands and output).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;

namespace UnityEngine
{
    public static class Player
    {
        /// <summary>The scene table: each scene's scripts, in load order.</summary>
        public static Dictionary<string, Type[]> scenes = new Dictionary<string, Type[]>();
        /// <summary>About 60 frames a second when set; as fast as they run when not.</summary>
        public static bool paced;
        public static bool hasQuit;

        internal static List<GameObject> objects = new List<GameObject>();
        internal static string sceneToLoad, click, typed;
        internal static KeyCode? key;
        internal static bool quitting;

        class Routine
        {
            public IEnumerator body;
            public int frame;
        }

        static List<Routine> routines = new List<Routine>();
        static List<string> drawn = new List<string>(), printed;
        static string scene;
        static int frame;
        static readonly Stopwatch clock = Stopwatch.StartNew();

        /// <summary>
        /// Creates each script of the scene on a GameObject of its own, gives its public styles, textures
        /// and fonts a placeholder named after the field, then calls Main and Start on every script.
        /// </summary>
        public static void Load(string name)
        {
            Console.WriteLine("load scene: " + name);
            Type[] types;
            if (!scenes.TryGetValue(name, out types))
            {
                Console.WriteLine("scene " + name + " is not in this project: an empty scene runs");
                types = new Type[0];
            }
            scene = name;
            objects.Clear();
            routines.Clear();
            printed = null;
            hasQuit = quitting = false;
            foreach (Type type in types)
            {
                MonoBehaviour script = (MonoBehaviour)Activator.CreateInstance(type);
                script.gameObject = new GameObject { name = type.Name, script = script };
                foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    if (field.FieldType == typeof(GUIStyle))
                        field.SetValue(script, new GUIStyle { name = field.Name });
                    else if (field.FieldType == typeof(Texture) || field.FieldType == typeof(Texture2D))
                        field.SetValue(script, new Texture2D(64, 64) { name = field.Name });
                    else if (field.FieldType == typeof(Font))
                        field.SetValue(script, new Font { name = field.Name });
                }
                objects.Add(script.gameObject);
            }
            Call("Main");
            Call("Start");
        }

        /// <summary>Reads commands until the game quits or the input ends, which quits too.</summary>
        public static void Run(TextReader input)
        {
            Settle(1);
            string line;
            while (!hasQuit && (line = input.ReadLine()) != null)
                Command(line);
            if (!hasQuit)
                Console.WriteLine("quit");
            hasQuit = true;
        }

        /// <summary>
        /// One input command, then one frame with it (N frames for "frames N"), then more frames until
        /// a scene just loaded has drawn and no coroutine waits on a WWW.
        /// </summary>
        public static void Command(string line)
        {
            string[] words = line.Trim().Split(' ', 2);
            string argument = words.Length > 1 ? words[1] : "";
            int frames = 1;
            switch (words[0])
            {
                case "click": click = argument; break;
                case "key": key = Enum.Parse<KeyCode>(argument); break;
                case "type": typed = argument; break;
                case "frames": frames = int.Parse(argument); break;
                case "load": Load(argument); break;
                default: Console.WriteLine("unknown command: " + line); return;
            }
            Settle(frames);
        }

        static void Settle(int frames)
        {
            for (int i = 0; i < frames && !hasQuit; i++)
                Frame();
            while (!hasQuit && (printed == null || routines.Any(r => r.body.Current is WWW)))
                Frame();
        }

        /// <summary>Update, then the coroutines due, then OnGUI; a scene load or quit asked for happens last.</summary>
        static void Frame()
        {
            frame++;
            Call("Update");
            foreach (Routine routine in routines.ToList())
            {
                WWW www = routine.body.Current as WWW;
                if (routine.frame < frame && (www == null || www.isDone))
                    Step(routine);
            }
            drawn.Clear();
            Call("OnGUI");
            foreach (GameObject o in objects)
                if (o.guiTexture.texture != null)
                    Draw("guitexture: " + o.name + " (" + o.guiTexture.texture.name + ")");
            if (printed == null || !drawn.SequenceEqual(printed))
            {
                Console.WriteLine("-- " + scene + ", frame " + frame + " --");
                foreach (string element in drawn)
                    Console.WriteLine("  " + element);
                printed = drawn.ToList();
            }
            click = typed = null;
            key = null;
            if (paced)
            {
                Thread.Sleep(Math.Max(0, 16 - (int)clock.ElapsedMilliseconds));
                clock.Restart();
            }
            if (quitting)
            {
                Console.WriteLine("quit");
                hasQuit = true;
            }
            else if (sceneToLoad != null)
            {
                string name = sceneToLoad;
                sceneToLoad = null;
                Load(name);
            }
        }

        /// <summary>Calls the method of that name, public or private, on every script that has one.</summary>
        static void Call(string method)
        {
            foreach (GameObject o in objects.ToList())
                o.script.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, Type.EmptyTypes)
                    ?.Invoke(o.script, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        /// <summary>Runs the coroutine at once up to its first yield, as Unity does.</summary>
        internal static void StartCoroutine(IEnumerator body)
        {
            Routine routine = new Routine { body = body };
            routines.Add(routine);
            Step(routine);
        }

        static void Step(Routine routine)
        {
            routine.frame = frame;
            if (!routine.body.MoveNext())
                routines.Remove(routine);
        }

        /// <summary>Writes an element down for this frame's output, its white space run together.</summary>
        internal static void Draw(string element)
        {
            drawn.Add(Regex.Replace(element, @"\s+", " ").Trim());
        }
    }
}
