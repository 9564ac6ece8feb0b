using UnityEngine;

/// <summary>
/// One named clip for AudioManager; volume and pitch vary around their values by the variances on
/// every Play.
/// </summary>
[System.Serializable]
public class Sound
{
    public string name;
    public AudioClip clip;

    public float volume = 1f;
    public float volumeVariance;

    public float pitch = 1f;
    public float pitchVariance;

    public bool loop;

    // Given by AudioManager in Awake.
    [HideInInspector]
    public AudioSource source;
}
