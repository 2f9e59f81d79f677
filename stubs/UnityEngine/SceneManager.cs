// Stands in for Unity's scene manager: not Unity. The host adds its scenes in build order, each with
// the code that makes its objects; a load happens at the end of the current frame, as in Unity.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }

    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        static readonly List<(string name, Action make)> build = new();
        static Scene active;
        internal static int? pending;

        public static void AddToBuild(string name, Action makeObjects) => build.Add((name, makeObjects));
        public static Scene GetActiveScene() => active;
        public static void LoadScene(string sceneName, LoadSceneMode mode) => LoadScene(build.FindIndex(s => s.name == sceneName));
        public static void LoadScene(int sceneBuildIndex) => pending = sceneBuildIndex;

        /// <summary>Removes all but the objects kept by DontDestroyOnLoad, makes the next scene, wakes and starts it.</summary>
        internal static void LoadPending()
        {
            if (pending is not int index) return;
            pending = null;
            foreach (var old in Engine.objects.Where(g => !g.kept).ToList()) Object.Destroy(old);
            active = new Scene { name = build[index].name, buildIndex = index };
            build[index].make();
            foreach (var behaviour in Object.FindObjectsOfType<MonoBehaviour>().Where(b => !b.gameObject.kept)) behaviour.Call("Awake");
            Engine.StartNew();
        }
    }
}
