// Stand-in for the Unity engine's audio part (UnityEngine): AudioSource, AudioClip and AudioListener,
// written for this project so that its scripts run on .NET; not Unity's code. No sound is mixed: a source
// keeps its settings and a playback position that follows Time.time, so a caller can see what plays.
#nullable disable
using System;
using System.Text;

namespace UnityEngine
{
    public enum AudioRolloffMode { Logarithmic, Linear }

    public class AudioClip : Object
    {
        public AudioClip(string name, float length, int frequency = 44100) { this.name = name; this.length = length; this.frequency = frequency; }
        public float length { get; }
        public int frequency { get; }
        public int samples => (int)(length * frequency);

        /// <summary>A clip as long as the PCM data of a RIFF/WAVE file (its fmt and data chunks).</summary>
        public static AudioClip FromWav(string name, byte[] wav)
        {
            if (wav == null || wav.Length < 12 || Encoding.ASCII.GetString(wav, 0, 4) != "RIFF" || Encoding.ASCII.GetString(wav, 8, 4) != "WAVE")
                throw new ArgumentException(name + " is not a WAVE file");
            int channels = 0, rate = 0, bits = 0, dataBytes = -1;
            for (int at = 12; at + 8 <= wav.Length; )
            {
                string id = Encoding.ASCII.GetString(wav, at, 4);
                int size = BitConverter.ToInt32(wav, at + 4);
                if (id == "fmt " && at + 24 <= wav.Length) { channels = BitConverter.ToInt16(wav, at + 10); rate = BitConverter.ToInt32(wav, at + 12); bits = BitConverter.ToInt16(wav, at + 22); }
                else if (id == "data") dataBytes = Math.Min(size, wav.Length - at - 8);
                at += 8 + size + (size & 1);
            }
            if (channels <= 0 || rate <= 0 || bits <= 0 || dataBytes < 0) throw new ArgumentException(name + " has no PCM format or data chunk");
            return new AudioClip(name, dataBytes / (channels * bits / 8) / (float)rate, rate);
        }
    }

    public class AudioListener : Behaviour
    {
        static float masterVolume = 1f;
        /// <summary>Master volume, kept within 0..1.</summary>
        public static float volume { get => masterVolume; set => masterVolume = Mathf.Clamp01(value); }
    }

    public class AudioSource : Behaviour
    {
        AudioClip clipValue;
        float volumeValue = 1f, pitchValue = 1f, position, seenAt;
        bool loopValue, playing;

        public float minDistance = 1f, maxDistance = 500f, dopplerLevel = 1f;
        public AudioRolloffMode rolloffMode;
        public bool bypassEffects;

        /// <summary>Changing the clip stops the source.</summary>
        public AudioClip clip { get => clipValue; set { Advance(); if (value != clipValue) { clipValue = value; playing = false; position = 0f; } } }
        public float volume { get => volumeValue; set => volumeValue = Mathf.Clamp01(value); }
        public float pitch { get => pitchValue; set { Advance(); pitchValue = value; } }
        public bool loop { get => loopValue; set { Advance(); loopValue = value; } }

        /// <summary>Playback position in seconds of the clip.</summary>
        public float time { get { Advance(); return position; } set { Advance(); position = clipValue == null ? 0f : Mathf.Clamp(value, 0f, clipValue.length); } }
        /// <summary>Playback position in samples: clip frequency × seconds.</summary>
        public int timeSamples
        {
            get { Advance(); return clipValue == null ? 0 : (int)(position * clipValue.frequency); }
            set => time = clipValue == null ? 0f : (float)value / clipValue.frequency;
        }
        public bool isPlaying { get { Advance(); return playing; } }

        /// <summary>Plays the clip from the current position (from the start if it was already playing); a source without a clip, disabled or on an inactive object stays silent.</summary>
        public void Play()
        {
            Advance();
            if (!CanPlay) return;
            if (playing) position = 0f;
            playing = true;
        }
        public void Stop() { Advance(); playing = false; position = 0f; }

        bool CanPlay => clipValue != null && !destroyed && enabled && owner != null && owner.activeInHierarchy;

        /// <summary>Moves the position by the time passed × pitch; a clip that runs out wraps when looping, else stops.</summary>
        void Advance()
        {
            float now = Time.time, elapsed = now - seenAt;
            seenAt = now;
            if (!playing) return;
            if (!CanPlay) { playing = false; position = 0f; return; }
            position += elapsed * pitchValue;
            float length = clipValue.length;
            if (position < length && position >= 0f) return;
            if (loopValue && length > 0f) position = Mathf.Repeat(position, length);
            else { playing = false; position = 0f; }
        }

        internal override void AfterClone() { playing = false; position = 0f; }
    }
}
