// Stand-in for the Unity engine's animation part (UnityEngine): Animation, AnimationState, AnimationClip
// and Animator, written for this project so that its scripts run on .NET; not Unity's code. No pose is
// computed: each state keeps its time, speed, weight and whether it runs, so a caller can see what plays.
#nullable disable
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

    public class AnimationClip : Object
    {
        public AnimationClip() { }
        public AnimationClip(string name, float length) { this.name = name; this.length = length; }
        public float length { get; set; }
    }

    public class AnimationState
    {
        internal float targetWeight, fadeRate;
        internal bool stopWhenFaded;
        internal AnimationState(AnimationClip clip, string name) { this.clip = clip; this.name = name; }

        public string name { get; }
        public AnimationClip clip { get; }
        public float length => clip != null ? clip.length : 0f;
        public float time, speed = 1f, weight;
        public bool enabled;
        public int layer;
        /// <summary>Default: follow the Animation's wrapMode.</summary>
        public WrapMode wrapMode;

        internal AnimationState Copy() => (AnimationState)MemberwiseClone();
    }

    public class Animation : Behaviour
    {
        List<AnimationState> states = new List<AnimationState>();
        /// <summary>The clip Play() plays.</summary>
        public AnimationClip clip;
        /// <summary>How states with WrapMode.Default wrap; Default and Once stop a state at its end.</summary>
        public WrapMode wrapMode;

        public void AddClip(AnimationClip clip, string newName)
        {
            states.RemoveAll(s => s.name == newName);
            states.Add(new AnimationState(clip, newName));
        }
        public AnimationState this[string name] => states.Find(s => s.name == name);

        /// <summary>Whether any state runs.</summary>
        public bool isPlaying => states.Any(s => s.enabled);
        public bool IsPlaying(string name) => this[name]?.enabled == true;

        public bool Play()
        {
            if (clip == null) return false;
            var s = states.Find(x => x.clip == clip);
            if (s == null) { AddClip(clip, clip.name); s = this[clip.name]; }
            return Play(s.name);
        }
        /// <summary>Plays the state at full weight at once (not rewound if already running) and stops the others of its layer, or all.</summary>
        public bool Play(string name, PlayMode mode = PlayMode.StopSameLayer)
        {
            var s = this[name];
            if (s == null) return false;
            foreach (var o in Others(s, mode)) Halt(o);
            if (!s.enabled) { s.enabled = true; s.time = 0f; }
            s.weight = s.targetWeight = 1f; s.fadeRate = 0f; s.stopWhenFaded = false;
            return true;
        }

        public void Stop() { foreach (var s in states) Halt(s); }
        public void Stop(string name) { var s = this[name]; if (s != null) Halt(s); }

        /// <summary>Moves the state's weight to targetWeight over fadeLength seconds, starting it if it was stopped; others are untouched.</summary>
        public void Blend(string name, float targetWeight = 1f, float fadeLength = 0.3f)
        {
            var s = this[name];
            if (s == null || (!s.enabled && targetWeight <= 0f)) return;
            Begin(s);
            Fade(s, targetWeight, fadeLength);
        }

        /// <summary>Fades the state in to weight 1 and the other running states of its layer (or all) out, stopping each once faded.</summary>
        public void CrossFade(string name, float fadeLength = 0.3f, PlayMode mode = PlayMode.StopSameLayer)
        {
            var s = this[name];
            if (s == null) return;
            foreach (var o in Others(s, mode).Where(o => o.enabled))
            {
                Fade(o, 0f, fadeLength); o.stopWhenFaded = true;
                if (o.weight <= 0f) Halt(o);
            }
            Begin(s);
            Fade(s, 1f, fadeLength);
        }

        /// <summary>Advances running states by dt × speed, wraps or stops them at their end, and moves weights toward their targets.</summary>
        internal void Tick(float dt)
        {
            foreach (var s in states)
            {
                if (!s.enabled) continue;
                if (s.weight != s.targetWeight) s.weight = Mathf.MoveTowards(s.weight, s.targetWeight, s.fadeRate * dt);
                if (s.stopWhenFaded && s.weight <= 0f) { Halt(s); continue; }
                s.time += dt * s.speed;
                var wrap = s.wrapMode != WrapMode.Default ? s.wrapMode : wrapMode;
                float length = s.length;
                if (wrap == WrapMode.Loop) { if (length > 0f) s.time = Mathf.Repeat(s.time, length); }
                else if (wrap == WrapMode.ClampForever) s.time = Mathf.Clamp(s.time, 0f, length);
                else if (wrap != WrapMode.PingPong && (s.time >= length || s.time < 0f)) Halt(s);
            }
        }

        IEnumerable<AnimationState> Others(AnimationState s, PlayMode mode) => states.Where(o => o != s && (mode == PlayMode.StopAll || o.layer == s.layer)).ToList();

        static void Begin(AnimationState s)
        {
            if (!s.enabled) { s.enabled = true; s.time = 0f; s.weight = 0f; }
            s.stopWhenFaded = false;
        }

        static void Fade(AnimationState s, float target, float fadeLength)
        {
            s.targetWeight = target;
            if (fadeLength <= 0f) { s.weight = target; s.fadeRate = 0f; }
            else s.fadeRate = Mathf.Abs(target - s.weight) / fadeLength;
        }

        static void Halt(AnimationState s) { s.enabled = false; s.time = 0f; s.weight = s.targetWeight = 0f; s.stopWhenFaded = false; }

        internal override void AfterClone() { states = states.Select(s => s.Copy()).ToList(); }
    }

    public class Animator : Behaviour
    {
        Dictionary<string, float> floats = new Dictionary<string, float>();
        Dictionary<string, int> integers = new Dictionary<string, int>();

        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out var v) ? v : 0f;
        public void SetInteger(string name, int value) => integers[name] = value;
        public int GetInteger(string name) => integers.TryGetValue(name, out var v) ? v : 0;
        internal override void AfterClone() { floats = new Dictionary<string, float>(floats); integers = new Dictionary<string, int>(integers); }
    }
}
