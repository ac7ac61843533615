// Stand-in for Unity's Animator and AudioSource: nothing is drawn or heard; each remembers what was
// fired or played for the start's printout. A trigger that starts a clip with animation events
// calls those methods on the animated object's scripts at their times in the clip.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        // What the Animator Controller holds in Unity: the clip each trigger starts.
        public readonly Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();

        public void SetTrigger(string name)
        {
            EngineLoop.Report($"trigger {gameObject.name}: {name}");
            if (clips.TryGetValue(name, out var clip))
                foreach (var e in clip.events)
                    EngineLoop.ScheduleAnimationEvent(gameObject, e.functionName, e.time);
        }
    }

    public class AnimationClip : Object
    {
        public float length;
        public readonly List<AnimationEvent> events = new List<AnimationEvent>();
    }

    public class AnimationEvent
    {
        public float time;
        public string functionName;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;
        public float pitch = 1f;

        public void PlayOneShot(AudioClip clip) => Sound(clip);

        public void Play() => Sound(clip);

        public void Stop() => EngineLoop.Report($"sound {gameObject.name}: stop");

        void Sound(AudioClip played)
        {
            if (!mute) EngineLoop.Report($"sound {gameObject.name}: {played?.name}");
        }
    }
}
