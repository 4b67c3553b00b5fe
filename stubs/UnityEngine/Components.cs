// Stand-in for the Unity engine's UI, camera, audio and asset components (UnityEngine.UI and
// friends). Unity is not rebuilt: there is no renderer and no sound device; the fields keep what
// the game sets, and the example prints them.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Sprite : Object { }
    public class AudioClip : Object { }
    public class TextAsset : Object { public string text; }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1;
        public bool blocksRaycasts = true;
    }

    public class Camera : Behaviour
    {
        public int cullingMask = -1;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool isPlaying { get; private set; }

        // No sound device: playing writes a line that says what is played.
        public void Play()
        {
            isPlaying = true;
            Console.WriteLine("[sound] play " + (clip ? clip.name : "nothing") + (loop ? " (loop)" : ""));
        }

        public void Stop()
        {
            if (isPlaying) Console.WriteLine("[sound] stop " + (clip ? clip.name : "nothing"));
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            Console.WriteLine("[sound] play once " + (oneShot ? oneShot.name : "nothing"));
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private readonly List<UnityAction> _listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { _listeners.Add(call); }
        public void RemoveAllListeners() { _listeners.Clear(); }
        public void Invoke() { foreach (UnityAction call in _listeners.ToArray()) call(); }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public class Image : MonoBehaviour
    {
        private float _fillAmount = 1;
        public Sprite sprite;
        public Color color = Color.white;
        public float fillAmount { get { return _fillAmount; } set { _fillAmount = Math.Clamp(value, 0f, 1f); } }
        public RectTransform rectTransform { get { return (RectTransform)transform; } }
    }

    public class Button : MonoBehaviour
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        public static EventSystem current { get; } = new EventSystem();

        // The host has no pointer, so it is never over a UI object.
        public bool IsPointerOverGameObject() { return false; }
    }
}
