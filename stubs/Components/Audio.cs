// Stand-in for Unity's engine: AudioClip, AudioSource (playing for the clip's length on the simulated clock) and Animator (records the state played).
namespace UnityEngine
{
    public class AudioClip : Object
    {
        float len;
        public float length { get { return len; } }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            AudioClip clip = new AudioClip();
            clip.name = name;
            clip.len = lengthSamples / (float)frequency;
            return clip;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        float playedAt = float.NegativeInfinity;

        // Plays the clip from the start.
        public void Play() { playedAt = Time.time; }
        // Until the clip's length has passed since Play, while active and enabled.
        public bool isPlaying { get { return clip != null && isActiveAndEnabled && Time.time < playedAt + clip.length; } }
    }

    public class RuntimeAnimatorController : Object { }

    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController;
        // No animation runs.
        public void Play(string stateName) { }
    }
}
