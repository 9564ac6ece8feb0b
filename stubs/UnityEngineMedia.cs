// Stand-in for Unity's engine, written for this project: sound, animation and rendering. Nothing is
// drawn or heard here: a sound that plays writes a line naming its clip, and the rest keeps the
// state the scripts set.
namespace UnityEngine
{
    public class AudioClip : Object { }

    public static class AudioListener
    {
        public static bool pause;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1f;
        public float pitch = 1f;
        public Audio.AudioMixerGroup outputAudioMixerGroup;

        public void Play() { EngineHost.output.WriteLine("sound: " + (clip != null ? clip.name : name) + (loop ? " (loop)" : "")); }
        public void Stop() { }
        public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1f); }
        public void PlayOneShot(AudioClip clip, float volumeScale) { EngineHost.output.WriteLine("sound: " + clip.name); }
    }

    public class Animator : Behaviour
    {
        public void SetBool(string name, bool value) { }
        public void SetTrigger(string name) { }
    }

    public class Material : Object { }

    public class MeshRenderer : Behaviour
    {
        public Material material;
    }

    public class ParticleSystem : Component
    {
        public void Play() { }
    }

    public class Light : Behaviour
    {
        public float range = 10f;
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixerGroup : Object { }
}
