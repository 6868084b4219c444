/*
 * Plays sound effects by key from a list of clips through a fixed pool of audio sources. On start
 * it can replace each clip with an .ogg file of the same name from a Resources/Sounds folder
 * beside the data path. Playback reuses the first free source or the one already holding the clip.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class AudioManager : MonoBehaviour
{
    public AudioSound[] soundsUse;
    public AudioSource[] sourcesUse;

    public static AudioManager gate;
	
	void Awake () {
        gate = this;
		DontDestroyOnLoad (gameObject);
    }
	
	IEnumerator Start () {

        if (Directory.Exists(Application.dataPath + "/../Resources/Sounds"))
        {
            for (int i = 0; i < soundsUse.Length; i++)
            {
                // The file name comes from the existing clip's name, so every entry needs a clip
                // assigned in the inspector.
                string way = Application.dataPath + "/../Resources/Sounds/" + soundsUse[i].clip.name + ".ogg";
                WWW www = new WWW("file:///" + way);
                // Loads one file per frame step; the coroutine waits for each before the next.
                yield return www;

                // If reading the clip throws, the exception is swallowed and the original clip is
                // kept.
                try
                {
                    soundsUse[i].clip = www.audioClip;
                }
                catch
                {
                    ;
                }

            }
        }
    }

    public void fPlaySound(AudioKey key)
    {
        fPlaySound( fGetClip(key) );
    }

    /// <summary>
    /// Returns the first clip whose key matches, or logs and returns null, which fPlaySound then
    /// ignores.
    /// </summary>
    AudioClip fGetClip(AudioKey key)
    {
        foreach (AudioSound sound in soundsUse)
        {
            if (sound.key == key)
            {
                return sound.clip;
            }
        }
        Debug.Log("Sound '" + key + "' Not Found");
        return null;
    }

    void fPlaySound(AudioClip clip) {
		if (clip == null ){
			return;
        }
		
		for ( int i=0; i<sourcesUse.Length; i++){
			// Skips only sources busy with a different clip. For example, with A playing this clip
			// and B idle, A is restarted; if all sources play other clips, the sound is dropped.
			if ( sourcesUse[i].clip != clip && sourcesUse[i].isPlaying ){
				continue;
            }
				
			sourcesUse[i].clip = clip;
			// Volume is read from Options on every play, so changes apply to the next sound.
			sourcesUse[i].volume = Options.SoundVolume;
			sourcesUse[i].Play();
			break;
		}
	}
}
