using UnityEngine;

/// <summary>
/// One inspector entry of AudioManager.soundsUse: a sound key and its clip.
/// </summary>
[System.Serializable]
public class AudioSound {
    public AudioKey key;
    public AudioClip clip;
}
