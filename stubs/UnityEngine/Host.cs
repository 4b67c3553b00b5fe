// Stand-in for the Unity player loop: the host (the example or a test) drives frames, keys and
// pointer clicks through this class. There is no renderer; the example prints the screen instead.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>One frame of dt seconds: Starts, Updates, animations, then scene loads.</summary>
        public static void Frame(float dt)
        {
            Time.unscaledDelta = dt;
            List<GameObject> live = GameObject.All.Where(g => g.activeInHierarchy).ToList();
            foreach (MonoBehaviour mb in live.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
            {
                if (!mb || !mb.gameObject.activeInHierarchy) continue;
                if (!mb.started)
                {
                    mb.started = true;
                    mb.Call("Start");
                }
                mb.Call("Update");
            }
            foreach (Animation anim in live.SelectMany(g => g.components.OfType<Animation>()).ToList())
                if (anim && anim.gameObject.activeInHierarchy) anim.Advance(Time.deltaTime);
            SceneManager.Advance();
            Input.down.Clear();
            Input.up.Clear();
        }

        /// <summary>Presses a key: it is down for one frame and released in the next.</summary>
        public static void Press(KeyCode key)
        {
            Input.down.Add(key);
            Frame(0);
            Input.up.Add(key);
            Frame(0);
        }

        /// <summary>Clicks as a pointer would: only an active button under no blocking CanvasGroup.</summary>
        public static bool Click(Button button)
        {
            if (!button || !button.gameObject.activeInHierarchy) return false;
            for (Transform t = button.transform; t != null; t = t.parent)
            {
                CanvasGroup group = t.GetComponent<CanvasGroup>();
                if (group != null && !group.blocksRaycasts) return false;
            }
            button.onClick.Invoke();
            return true;
        }

        /// <summary>A fresh engine: every object destroyed, saved prefs gone, time and scene reset.</summary>
        public static void Reset()
        {
            foreach (GameObject go in GameObject.All.ToList()) go.DestroyTree();
            PlayerPrefs.DeleteAll();
            PlayerPrefs.Save();
            Time.timeScale = 1;
            Application.quitRequested = false;
            SceneManager.Reset();
        }
    }
}
