/*
 * Plays the menu music for the map, main menu and trophies scenes, cycling through Clips in order.
 * It tracks Options.MusicVolume unless the app has lost focus. The object survives scene loads,
 * and its sceneLoaded handler destroys it when any other scene loads. GUI_MainMenu creates one
 * when gate is null.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Audio_MainMusick : MonoBehaviour
{
	public static Audio_MainMusick gate;
	public AudioSource MainTeme;
	public AudioClip[] Clips;
	/// <summary>
	/// Index of the next clip to play. fPlayNextClip wraps it to 0 past the end, so with 3 clips
	/// the order is 0, 1, 2, 0.
	/// </summary>
	public int clip;
	private bool mute;

	private void Awake()
	{
		Audio_MainMusick.gate = this;
		Object.DontDestroyOnLoad(base.gameObject);
	}

	private void Start()
	{
		this.MainTeme.volume = Options.MusicVolume;
		this.fPlayNextClip();
	}

	private void Update()
	{
		if (this.MainTeme.volume != Options.MusicVolume && !this.mute)
		{
			this.MainTeme.volume = Options.MusicVolume;
		}
	}

	private void fPlayNextClip()
	{
		if (this.clip >= this.Clips.Length)
		{
			this.clip = 0;
		}
		this.MainTeme.clip = this.Clips[this.clip];
		this.MainTeme.Play();
		base.Invoke("fPlayNextClip", this.MainTeme.clip.length);
		this.clip++;
	}

	private void OnApplicationFocus(bool focus)
	{
		this.MainTeme.volume = focus ? Options.MusicVolume : 0f;
		this.mute = !focus;
	}

	public void OnLevelFinishedLoading(Scene scene, LoadSceneMode mode)
	{
		string currentLevel = LVL.gate.CurrentLevel;
		if (currentLevel == Scenes.map || currentLevel == Scenes.mainMenu || currentLevel == Scenes.trophies)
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
