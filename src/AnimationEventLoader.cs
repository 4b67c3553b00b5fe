using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Adds events to an Animation's clips from code: each event runs its callback when the clip
/// reaches its time.
/// </summary>
public class AnimationEventLoader : MonoBehaviour
{
    private List<UnityAction> _callbacks = new List<UnityAction>();

    public static AnimationEventLoader BuildBind(Animation anim)
    {
        AnimationEventLoader loader = anim.GetComponent<AnimationEventLoader>();
        if (loader == null)
        {
            loader = anim.gameObject.AddComponent<AnimationEventLoader>();
        }
        return loader;
    }

    public void AddAnimationEvent(AnimationClip clip, float time, UnityAction callback)
    {
        AnimationEvent animEvent = new AnimationEvent();
        animEvent.time = time;
        animEvent.functionName = "OnAnimationEvent";
        animEvent.intParameter = _callbacks.Count;
        _callbacks.Add(callback);
        clip.AddEvent(animEvent);
    }

    private void OnAnimationEvent(int index)
    {
        _callbacks[index]();
    }
}
