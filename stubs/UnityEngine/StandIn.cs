// A plain stand-in for the Unity engine, which cannot run here: the player loop and scene loading.
// StandIn holds what is not Unity's API: running one frame with given keys held, registering the
// code that builds a scene (scene files are not written), and the loaded scene's name.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class StandIn
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> destroying = new List<GameObject>();
        internal static readonly List<(MonoBehaviour target, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static string loading;
        internal static int frameCount;
        internal static double now;

        public static string SceneName { get; private set; }

        public static void AddScene(string name, Action build) => scenes[name] = build;

        public static void Frame(params KeyCode[] held)
        {
            frameCount++;
            now += Time.deltaTime;
            Input.Advance(held);
            foreach (var script in Scripts().Where(s => !s.started).ToList())
                if (Runs(script))
                {
                    script.started = true;
                    script.Send("Start");
                }
            foreach (var script in Scripts().Where(s => s.started).ToList())
                if (Runs(script)) script.Send("Update");
            foreach (var audio in objects.SelectMany(g => g.components.OfType<AudioSource>()).Where(a => a.isPlaying)) audio.time += Time.deltaTime;
            var due = invokes.Where(i => i.due <= now + 1e-6).OrderBy(i => i.due).ToList();
            invokes.RemoveAll(i => i.due <= now + 1e-6);
            foreach (var call in due.Where(i => !i.target.destroyed)) call.target.Send(call.method);
            Physics2D.Simulate();
            foreach (var gameObject in destroying) Kill(gameObject);
            destroying.Clear();
            if (loading != null)
            {
                foreach (var gameObject in objects.ToList()) Kill(gameObject);
                invokes.Clear();
                Physics2D.contacts.Clear();
                SceneName = loading;
                loading = null;
                scenes[SceneName]();
            }
        }

        static IEnumerable<MonoBehaviour> Scripts() => objects.SelectMany(g => g.components.OfType<MonoBehaviour>());

        static bool Runs(MonoBehaviour script) => !script.destroyed && script.enabled && script.gameObject.activeInHierarchy;

        // Destroys the object with its children and components.
        static void Kill(GameObject gameObject)
        {
            if (gameObject.destroyed) return;
            gameObject.destroyed = true;
            gameObject.components.ForEach(c => c.destroyed = true);
            gameObject.transform.children.ToList().ForEach(t => Kill(t.gameObject));
            gameObject.transform.parent?.children.Remove(gameObject.transform);
            objects.Remove(gameObject);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scene is loaded at the end of the frame.
        public static void LoadScene(string sceneName)
        {
            if (StandIn.scenes.ContainsKey(sceneName)) StandIn.loading = sceneName;
            else Debug.Log("Scene '" + sceneName + "' is not registered, so it cannot be loaded.");
        }
    }
}
