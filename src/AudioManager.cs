/*
 * Plays named sound effects through one shared mixer group, using a single instance that survives
 * scene loads. Awake gives each Sound its own AudioSource. Play looks a Sound up by name and adds
 * random volume and pitch jitter before playing it.
 */
using UnityEngine;
using UnityEngine.Audio;
using System;
using TMPro;

public class AudioManager : MonoBehaviour
{
    public AudioMixerGroup mixerGroup;
    public Sound[] sounds;
    public static AudioManager instance;

    void Awake() 
    {
        if (instance != null)
        {
            Destroy(gameObject);
        }
        else 
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }

        foreach (Sound s in sounds) 
        {
            s.source = gameObject.AddComponent<AudioSource>();
            s.source.clip = s.clip;
            s.source.loop = s.loop;
            s.source.outputAudioMixerGroup = mixerGroup;
        }
    }
    public void Play (string sound)
    {
        Sound s = Array.Find(sounds, item => item.name == sound);
        if (s == null) 
        {
            Debug.LogWarning("Sound: " + sound + " not found!");
            return;
        }

        // The jitter is centred on the base value. For example, volume 0.8 with variance 0.2 draws
        // a factor offset from -0.1 to 0.1, giving a volume between 0.72 and 0.88.
        s.source.volume = s.volume * (1f + UnityEngine.Random.Range(-s.volumeVariance / 2f, s.volumeVariance / 2f));
       s.source.pitch = s.pitch * (1f + UnityEngine.Random.Range(-s.pitchVariance / 2f, s.pitchVariance / 2f));
       
       s.source.Play();
    }

}
