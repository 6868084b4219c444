/*
 * Runs the options panel. It loads the static Options values into the controls and writes slider
 * and toggle changes back to Options. It switches the shadow strength of ShadowController between
 * panel, credits and closed states. On OK it saves the options to the profile file.
 */
using UnityEngine;
using UnityEngine.UI;

    public class GUI_Option : MonoBehaviour
    {
        public GameObject options, menu;
        public GameObject Help;
        public GameObject Credits, creditsShadow;
        public Slider MusicVolume;
        public Slider SoundVolume;
        public Toggle SysCursor;
        public Image FullScreen;
        public Sprite fullScreenOn, fullScreenOff;
        public GameObject copyright;
        public ShadowController SC;
        public float shadowPower;
        public float shadowDoublePower;
        private bool playSound;

        public void fOptions()
        {
            MusicVolume.value = Options.MusicVolume;
            SoundVolume.value = Options.SoundVolume;
            SysCursor.isOn = Options.GameCursor;
            // The shadow uses shadowPower while the panel or help is up, shadowDoublePower over
            // credits, and 1 after fOK.
            SC.fSetShadowOf(shadowPower);
            options.SetActive(true);
        }

        void Update()
        {
            if(!Status.isMobile)
                FullScreen.sprite = Screen.fullScreen ? fullScreenOn : fullScreenOff;

            // playSound is set by the sound slider, so the sample plays once when the mouse is
            // released instead of on every drag step.
            if (Input.GetMouseButtonUp(0) && playSound)
            {
                AudioManager.gate.fPlaySound(AudioKeys.slider);
                playSound = false;
            }
        }

        public void fMusicSlider(float volume)
        {
            Options.MusicVolume = volume;
        }

        public void fSoundSlider(float volume)
        {
            Options.SoundVolume = volume;
            playSound = true;
        }

        public void fFullScreen()
        {
            Options.fFullScreen(!Screen.fullScreen);
            AudioManager.gate.fPlaySound(AudioKeys.click);
        }

        public void fCursor(bool mode)
        {
            Options.GameCursor = mode;
            Options.fLoadCursor();
            // The click plays only while the panel is active; fOptions sets SysCursor.isOn before
            // it activates the panel.
            if (options.activeInHierarchy)
                AudioManager.gate.fPlaySound(AudioKeys.click);
        }

        public void fHelp()
        {
            Help.SetActive(true);
        }

        public void fCredits()
        {
            Credits.SetActive(true);
            menu.SetActive(false);
            SC.fSetShadowOf(shadowDoublePower);
        }

        public void fClose()
        {
            Help.SetActive(false);
            Credits.SetActive(false);
            menu.SetActive(true);
            SC.fSetShadowOf(shadowPower);
        }

        public void fOK()
        {
            // The options go into the profile data first, then the file is written.
            ProfilerSaver.fSaveOptions();
            ProfilerSaver.fSaveFile();
            SC.fSetShadowOf(1);
            options.SetActive(false);
        }
    }
