// Stand-in for Unity's scene manager. Scenes are not written: a load only changes the active scene
// index and raises sceneLoaded; an asynchronous load completes over a few frames.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AsyncOperation
    {
        internal int sceneIndex;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }

    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        private static readonly List<AsyncOperation> _loading = new List<AsyncOperation>();
        internal static int activeIndex;

        public static event System.Action<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() { return new Scene { buildIndex = activeIndex }; }

        public static void LoadScene(int sceneBuildIndex)
        {
            activeIndex = sceneBuildIndex;
            if (sceneLoaded != null) sceneLoaded(GetActiveScene(), LoadSceneMode.Single);
        }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            AsyncOperation op = new AsyncOperation { sceneIndex = sceneBuildIndex };
            _loading.Add(op);
            return op;
        }

        /// <summary>Each frame takes a quarter of every pending load; a finished one loads its scene.</summary>
        internal static void Advance()
        {
            foreach (AsyncOperation op in _loading.ToArray())
            {
                op.progress = System.Math.Min(op.progress + 0.25f, 1f);
                if (op.progress < 1f) continue;
                _loading.Remove(op);
                op.isDone = true;
                LoadScene(op.sceneIndex);
            }
        }

        internal static void Reset()
        {
            _loading.Clear();
            activeIndex = 0;
            sceneLoaded = null;
        }
    }
}
