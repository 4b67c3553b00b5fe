// Stand-in for Unity's legacy Animation component. Nothing is drawn: a playing clip only advances
// its time with the frames, fires its events and stops at its end.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AnimationEvent
    {
        public float time;
        public string functionName;
        public int intParameter;
    }

    public class AnimationClip : Object
    {
        public float length;
        internal readonly List<AnimationEvent> events = new List<AnimationEvent>();
        public void AddEvent(AnimationEvent evt) { events.Add(evt); }
    }

    public class Animation : Behaviour
    {
        internal readonly Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
        private AnimationClip _current;
        private float _time;
        private int _plays;

        public AnimationClip GetClip(string clipName)
        {
            AnimationClip clip;
            return clips.TryGetValue(clipName, out clip) ? clip : null;
        }

        public bool Play(string clipName)
        {
            _current = GetClip(clipName);
            _time = 0;
            _plays++;
            return _current != null;
        }

        public void Stop() { _current = null; }

        /// <summary>Advances the playing clip; each event whose time is reached fires once, as SendMessage.</summary>
        internal void Advance(float dt)
        {
            if (_current == null) return;
            AnimationClip clip = _current;
            int plays = _plays;
            float from = _time;
            _time += dt;
            foreach (AnimationEvent evt in clip.events.OrderBy(e => e.time).ToList())
            {
                if (evt.time <= from || evt.time > _time) continue;
                foreach (MonoBehaviour mb in gameObject.components.OfType<MonoBehaviour>().ToList())
                    mb.Call(evt.functionName, evt.intParameter);
                if (plays != _plays) return; // an event started another clip
            }
            if (_time >= clip.length) _current = null;
        }
    }
}
