// Stand-in for the Unity engine (not Unity's code): Animator clips with timed events, and sound
// that only logs; AudioClip is a blank placeholder with a name.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AnimationEvent
    {
        public string functionName;
        public float time;
    }

    public class AnimationClip
    {
        public string name;
        public float length;
        public AnimationEvent[] events = new AnimationEvent[0];
    }

    public class Animator : Component
    {
        // Not Unity's: the clips of the animator's controller, set by the host.
        public readonly List<AnimationClip> clips = new List<AnimationClip>();
        // Not Unity's: the state that plays, for the host.
        public string state { get { return clip == null ? null : clip.name; } }
        AnimationClip clip;
        float at;
        int plays;

        // An unknown state leaves the current clip playing.
        public void Play(string stateName, int layer, float normalizedTime)
        {
            AnimationClip found = clips.Find(c => c.name == stateName);
            if (found == null)
                return;
            clip = found;
            at = normalizedTime * found.length;
            plays++;
        }

        // Fires the events passed in this frame, until one of them plays another clip.
        internal void Step()
        {
            if (clip == null)
                return;
            float from = at;
            int play = plays;
            at += Time.deltaTime;
            foreach (AnimationEvent e in clip.events)
                if (e.time > from && e.time <= at && play == plays)
                    gameObject.SendMessage(e.functionName);
        }
    }

    public class AudioClip
    {
        public string name;
    }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip) { Debug.Log("sound " + clip.name); }
    }
}
