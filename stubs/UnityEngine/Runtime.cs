// Stand-in for the Unity engine: screen, time, input, GUI, coroutines and the host's frame step.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get; set; }
        public static int height { get; set; }
    }

    public static class Time
    {
        public static float deltaTime { get; set; }
        public static int frameCount { get; internal set; }
    }

    public enum RuntimePlatform
    {
        IPhonePlayer,
        Android
    }

    public static class Application
    {
        public static RuntimePlatform platform { get; set; }

        /// <summary>Asks the host for the level, which it loads at the end of the frame.</summary>
        public static void LoadLevel(string name) => Engine.levelAsked = name;
    }

    public static class iPhoneKeyboard
    {
        public static bool autorotateToPortrait = true;
        public static bool autorotateToPortraitUpsideDown = true;
        public static bool autorotateToLandscapeLeft = true;
        public static bool autorotateToLandscapeRight = true;
    }

    public struct iPhoneTouch
    {
        public Vector2 position;
        public Vector2 deltaPosition;
    }

    public static class iPhoneInput
    {
        public static iPhoneTouch[] touches { get; set; } = new iPhoneTouch[0];

        public static int touchCount => touches.Length;

        public static iPhoneTouch GetTouch(int index) => touches[index];
    }

    public static class GUI
    {
        public static void DrawTexture(Rect position, Texture image) => Engine.drawn.Add("DrawTexture " + image.name);

        /// <summary>True when this frame's tap lies inside it.</summary>
        public static bool Button(Rect position, string text)
        {
            Engine.drawn.Add("Button " + text);
            return Engine.tap is Vector2 tap && position.Contains(tap);
        }

        public static void Label(Rect position, string text) => Engine.drawn.Add("Label " + text);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>
    /// The host's part: the loaded scene's objects, the frame step that sends the scripts their
    /// messages and runs their coroutines, and what the frame showed.
    /// </summary>
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        /// <summary>What GUI drew in the last frame.</summary>
        public static readonly List<string> drawn = new List<string>();
        public static string levelAsked;
        /// <summary>This frame's tap on the GUI, in GUI coordinates (y down).</summary>
        public static Vector2? tap;

        class Routine
        {
            public IEnumerator body;
            public int frame;
            public double resumeAt;
        }

        static readonly List<Routine> routines = new List<Routine>();
        static double time;

        /// <summary>Main, then Start once for each new script, then every Update, the coroutines and every OnGUI.</summary>
        public static void Frame()
        {
            var scripts = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (var script in scripts.Where(s => !s.started))
            {
                script.started = true;
                Call(script, "Main");
                Call(script, "Start");
            }
            foreach (var script in scripts)
                Call(script, "Update");
            foreach (var routine in routines.ToArray())
                if (routine.frame < Time.frameCount && time >= routine.resumeAt && !Step(routine))
                    routines.Remove(routine);
            drawn.Clear();
            foreach (var script in scripts)
                Call(script, "OnGUI");
            Time.frameCount++;
            time += Time.deltaTime;
        }

        /// <summary>Ends the scene: its objects and its coroutines.</summary>
        public static void Unload()
        {
            objects.Clear();
            routines.Clear();
            levelAsked = null;
        }

        internal static bool Call(MonoBehaviour script, string methodName)
        {
            var method = script.GetType().GetMethod(methodName, Type.EmptyTypes);
            method?.Invoke(script, null);
            return method != null;
        }

        /// <summary>Runs the routine up to its first yield; it resumes in the frames after this one.</summary>
        internal static void StartCoroutine(IEnumerator body)
        {
            var routine = new Routine { body = body };
            if (Step(routine))
                routines.Add(routine);
        }

        static bool Step(Routine routine)
        {
            routine.frame = Time.frameCount;
            if (!routine.body.MoveNext())
                return false;
            routine.resumeAt = routine.body.Current is WaitForSeconds wait ? time + wait.seconds : 0;
            return true;
        }
    }
}
