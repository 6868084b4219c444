/*
 * Plays background music in the level, dialogue and mini-game scenes, picking random clips and
 * following Options.MusicVolume. Awake stores the instance in the static gate. It keeps the object
 * across scene loads only when it starts in one of those scenes. The sceneLoaded handler destroys
 * it once any other scene loads. Dialogues_Controller creates one from its prefab when gate is
 * null.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Audio_GriddleMusick : MonoBehaviour
{
	public static Audio_GriddleMusick gate;
	public AudioSource MainTeme;
	public AudioClip[] Clips;
	/// <summary>
	/// Set while the app is unfocused, so Update does not put the volume back to
	/// Options.MusicVolume.
	/// </summary>
	private bool mute;

	private void Awake()
	{
		Audio_GriddleMusick.gate = this;
		if (this.fLevelValid())
		{
			Object.DontDestroyOnLoad(base.gameObject);
		}
	}

	private bool fLevelValid()
	{
		string currentLevel = LVL.gate.CurrentLevel;
		return currentLevel == Scenes.level || currentLevel == Scenes.dialogue || currentLevel == Scenes.miniGame;
	}

	private void Start()
	{
		this.MainTeme.volume = Options.MusicVolume;
		this.fPlayRandomClip();
	}

	private void Update()
	{
		if (this.MainTeme.volume != Options.MusicVolume && !this.mute)
		{
			this.MainTeme.volume = Options.MusicVolume;
		}
	}

	/// <summary>
	/// Picks a clip that differs from the current one, retrying recursively; a single clip plays
	/// again.
	/// </summary>
	private void fPlayRandomClip()
	{
		int index = Random.Range(0, this.Clips.Length);
		// With a single clip, the inequality fails once that clip is playing, so the length check
		// stops the recursion from running forever.
		if (this.MainTeme.clip != this.Clips[index] || this.Clips.Length == 1)
		{
			this.MainTeme.clip = this.Clips[index];
			// Schedules the next pick for when this clip ends. Invoke finds the method by name, so
			// renaming fPlayRandomClip stops the cycle.
			base.Invoke("fPlayRandomClip", this.MainTeme.clip.length);
			this.MainTeme.Play();
		}
		else
		{
			this.fPlayRandomClip();
		}
	}

	private void OnApplicationFocus(bool focus)
	{
		this.MainTeme.volume = focus ? Options.MusicVolume : 0f;
		this.mute = !focus;
	}

	public void OnLevelFinishedLoading(Scene scene, LoadSceneMode mode)
	{
		if (this.fLevelValid())
		{
			return;
		}
		Object.Destroy(base.gameObject);
	}

	private void OnEnable()
	{
		UnityEngine.SceneManagement.SceneManager.sceneLoaded += this.OnLevelFinishedLoading;
	}

	private void OnDisable()
	{
		UnityEngine.SceneManagement.SceneManager.sceneLoaded -= this.OnLevelFinishedLoading;
	}
}
