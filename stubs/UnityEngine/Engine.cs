// A plain stand-in for the Unity engine, which cannot run here: input, time, logging, and the audio,
// animation, sprite, UI and text components, which keep their settings and draw or play nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { A, D, LeftArrow, RightArrow, LeftShift, RightShift, Space, Return, KeypadEnter, Escape, Mouse0 }

    public static class Input
    {
        static HashSet<KeyCode> held = new HashSet<KeyCode>(), before = new HashSet<KeyCode>();

        internal static void Advance(KeyCode[] keys)
        {
            before = held;
            held = new HashSet<KeyCode>(keys);
        }

        public static bool anyKey => held.Count > 0;
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !before.Contains(key);
        public static bool GetKeyUp(KeyCode key) => !held.Contains(key) && before.Contains(key);
        public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);
    }

    public static class Time
    {
        /// <summary>
        /// This stub always returns 1/60 s, whereas Unity's deltaTime is the measured length of the
        /// last frame.
        /// </summary>
        public static float deltaTime => 1f / 60;
        public static float time => (float)StandIn.now;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static int targetFrameRate { get; set; } = -1;
    }

    public class AudioSource : Behaviour
    {
        public bool loop { get; set; }
        public bool isPlaying { get; private set; }
        // The playback position in seconds: Play starts the clip from the beginning.
        public float time { get; set; }
        public void Play() { isPlaying = true; time = 0; }
    }

    public class Animator : Behaviour
    {
        public float speed { get; set; } = 1;
        /// <summary>
        /// SetTrigger does nothing in this stub, while Unity sets the named trigger parameter of
        /// the Animator.
        /// </summary>
        public void SetTrigger(string name) { }
    }

    public class ParticleSystem : Component
    {
        public void Play() { }
    }

    public class SpriteRenderer : Component
    {
        public bool enabled { get; set; } = true;
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        float fill = 1;
        public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0f, 1f); }
    }
}

namespace UnityEngine.Animations
{
    public enum Axis { None }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Behaviour
    {
        public string text { get; set; }
    }
}
