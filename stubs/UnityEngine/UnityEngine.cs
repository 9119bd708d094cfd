// Stand-in for the Unity engine (UnityEngine.dll): the types and members that the game's scripts
// and PlayerPreferences call, each doing its plain job. Player.cs runs them as Unity's player would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class MonoBehaviour
    {
        public GameObject gameObject;

        public GUITexture guiTexture { get { return gameObject.guiTexture; } }

        public void StartCoroutine(IEnumerator routine)
        {
            Player.StartCoroutine(routine);
        }
    }

    /// <summary>One a script, named after the script's class, as the player makes them.</summary>
    public class GameObject
    {
        public string name;
        public MonoBehaviour script;
        public GUITexture guiTexture = new GUITexture();

        /// <summary>
        /// Only an exact match of the whole name is found here, while Unity also takes a path such
        /// as "Parent/Child".
        /// </summary>
        public static GameObject Find(string name)
        {
            return Player.objects.Find(o => o.name == name);
        }

        public object GetComponent(Type type)
        {
            return type.IsInstanceOfType(script) ? script : null;
        }
    }

    public class GUITexture
    {
        public Texture texture;
        public Rect pixelInset;
    }

    public class Texture
    {
        public string name;
        public int width, height;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class Font
    {
        public string name;
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public class RectOffset
    {
        public int left, right, top, bottom;
    }

    public class GUIStyleState
    {
        public Texture2D background;
    }

    public class GUIStyle
    {
        public static GUIStyle none = new GUIStyle { name = "none" };

        public string name;
        public Font font;
        public RectOffset margin = new RectOffset();
        public GUIStyleState normal = new GUIStyleState(), onNormal = new GUIStyleState(), onActive = new GUIStyleState();
        public Vector2 contentOffset;
    }

    public class GUILayoutOption
    {
    }

    /// <summary>
    /// Layout is not computed: each element is written down in draw order for the frame's output,
    /// and Button and TextField answer the player's click and type commands.
    /// </summary>
    public static class GUILayout
    {
        public static void BeginArea(Rect screenRect, GUIStyle style = null) { }
        public static void EndArea() { }
        public static void BeginHorizontal(params GUILayoutOption[] options) { }
        public static void BeginHorizontal(GUIStyle style, params GUILayoutOption[] options) { }
        public static void EndHorizontal() { }
        public static void BeginVertical(params GUILayoutOption[] options) { }
        public static void BeginVertical(GUIStyle style, params GUILayoutOption[] options) { }
        public static void EndVertical() { }
        public static void FlexibleSpace() { }

        public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
        public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }
        public static GUILayoutOption MinWidth(float minWidth) { return new GUILayoutOption(); }

        public static void Label(string text, GUIStyle style, params GUILayoutOption[] options)
        {
            Player.Draw("label: " + text);
        }

        public static void Label(Texture image, params GUILayoutOption[] options)
        {
            Player.Draw("label: (" + image.name + ")");
        }

        public static void Label(Texture image, GUIStyle style, params GUILayoutOption[] options)
        {
            Label(image, options);
        }

        public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options)
        {
            Texture2D background = style.normal.background;
            Player.Draw("button: " + style.name + (background == null ? "" : " (" + background.name + ")") + " " + text);
            // A click command naming the style or the text counts here, not a mouse position, and
            // the click is cleared, so only the first such button of the frame returns true.
            if (Player.click == null || (Player.click != style.name && Player.click != text))
                return false;
            Player.click = null;
            return true;
        }

        public static string TextField(string text, int maxLength, params GUILayoutOption[] options)
        {
            // Unity edits the text keystroke by keystroke, but here a type command replaces all of
            // it, cut to maxLength: maxLength 4 and "zombie" give "zomb".
            if (Player.typed != null)
            {
                text = Player.typed.Length > maxLength ? Player.typed.Substring(0, maxLength) : Player.typed;
                Player.typed = null;
            }
            Player.Draw("textfield: " + text);
            return text;
        }
    }

    public static class GUI
    {
        public static void DrawTexture(Rect position, Texture image)
        {
            Player.Draw("texture: (" + image.name + ") " + position.width.ToString("F1") + " wide");
        }
    }

    public static class Screen
    {
        /// <summary>
        /// These are fixed at 800 by 480 here, while Unity reports the real screen size.
        /// </summary>
        public static int width = 800, height = 480;
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public enum KeyCode
    {
        Escape,
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return Player.key == key;
        }
    }

    public class AsyncOperation
    {
    }

    public static class Application
    {
        /// <summary>The scene is switched at the end of the frame.</summary>
        public static void LoadLevel(string name)
        {
            Player.sceneToLoad = name;
        }

        /// <summary>
        /// Unity loads in the background, but here this is LoadLevel's end-of-frame switch, and the
        /// operation returned has no members.
        /// </summary>
        public static AsyncOperation LoadLevelAsync(string name)
        {
            LoadLevel(name);
            return new AsyncOperation();
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("open url: " + url);
        }

        /// <summary>The program ends after the frame.</summary>
        public static void Quit()
        {
            Player.quitting = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine("log: " + message);
        }
    }

    public static class Time
    {
        /// <summary>
        /// This is always a sixtieth of a second here, whatever the frame took, while Unity
        /// measures each frame.
        /// </summary>
        public static float deltaTime = 1f / 60;
    }

    public static class Mathf
    {
        public static int RoundToInt(float f)
        {
            return (int)Math.Round(f);
        }

        public static float Clamp01(float value)
        {
            return Math.Clamp(value, 0f, 1f);
        }
    }

    public class WWWForm
    {
        internal List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value)
        {
            fields.Add(new KeyValuePair<string, string>(fieldName, value));
        }
    }

    /// <summary>POSTs the form's fields, url-encoded; a coroutine that yields it resumes once it is done.</summary>
    public class WWW
    {
        static readonly HttpClient client = new HttpClient();

        readonly Task request;

        /// <summary>Null after a 2xx reply, else the status or the connection failure's message.</summary>
        public string error;
        public string text;

        public bool isDone { get { return request.IsCompleted; } }

        public WWW(string url, WWWForm form)
        {
            request = Post(url, form);
        }

        async Task Post(string url, WWWForm form)
        {
            try
            {
                HttpResponseMessage reply = await client.PostAsync(url, new FormUrlEncodedContent(form.fields));
                text = await reply.Content.ReadAsStringAsync();
                if (!reply.IsSuccessStatusCode)
                    error = (int)reply.StatusCode + " " + reply.ReasonPhrase;
            }
            catch (Exception e)
            {
                error = e.Message;
            }
        }
    }

    /// <summary>Keeps its keys in a plain file, a "key=value" line each, written by Save.</summary>
    public static class PlayerPrefs
    {
        static string file = "PlayerPrefs.txt";
        static Dictionary<string, string> keys;

        public static string path
        {
            get { return file; }
            set { file = value; keys = null; }
        }

        static Dictionary<string, string> Keys
        {
            get
            {
                if (keys == null)
                    keys = File.Exists(file)
                        ? File.ReadLines(file).Select(line => line.Split('=', 2)).ToDictionary(pair => pair[0], pair => pair[1])
                        : new Dictionary<string, string>();
                return keys;
            }
        }

        public static string GetString(string key, string defaultValue)
        {
            string value;
            return Keys.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Keys[key] = value;
        }

        /// <summary>
        /// Only Save writes the file, while Unity also writes preferences when the application
        /// quits.
        /// </summary>
        public static void Save()
        {
            File.WriteAllLines(file, Keys.Select(pair => pair.Key + "=" + pair.Value));
        }
    }

    public static class SystemInfo
    {
        /// <summary>This machine's id, the same on every run.</summary>
        public static string deviceUniqueIdentifier
        {
            // Unity derives the id per platform, but here it is the content of the machine-id
            // file, or the machine name when that file is absent.
            get { return File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName; }
        }
    }
}
