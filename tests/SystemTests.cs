/*
 * Tests audio, the log, loose level files, localization, screen resolution and the mobile camera,
 * zoom and pan. Most tests write files under Play.folder (sounds, levels, localization strings)
 * and then start the game so it reads them, or check the files it writes, such as the logs.
 * Component state is read through SystemFind.fFind, which searches Host.roots, including inactive
 * objects. Changes to CurrentUICulture and Player.resourceTexts are undone in finally blocks, so
 * later starts see the earlier culture and built-in texts.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;
using Xunit;

public class SystemTests
{
    [Fact]
    public void SystemAudioPlaysSoundsByKeyAtTheSetVolumeAndMusic()
    {
        Play.fNewProfile();
        // An empty clip named for the click key is written under Resources/Sounds before the
        // start; after the wait, the manager's click clip must be a different object from the one
        // it held while the loader scene loaded.
        Directory.CreateDirectory(Play.folder + "/Resources/Sounds");
        File.WriteAllText(Play.folder + "/Resources/Sounds/sound_click_btn.ogg", "");
        Host.fStart("premium");
        // the inspector's click, as the loader scene is loaded
        AudioClip inspector = null;
        // The handler keeps only the first click clip seen once AudioManager.gate exists, because
        // the null check stops later scene loads from overwriting it.
        UnityEngine.SceneManagement.SceneManager.sceneLoaded += (s, m) => { if (inspector == null && AudioManager.gate != null) inspector = Array.Find(AudioManager.gate.soundsUse, a => a.key == AudioKeys.click).clip; };
        Play.f("wait 10");
        AudioManager am = AudioManager.gate;
        AudioClip click = Array.Find(am.soundsUse, a => a.key == AudioKeys.click).clip;
        Assert.NotNull(inspector);
        Assert.NotSame(inspector, click);

        // the click of the OK button, played by its pointer down
        Play.f("press GUI_Option.fOptions", "press GUI_Option.fSoundSlider 0.3", "press GUI_Option.fMusicSlider 0.2", "press GUI_Option.fOK");
        // The source playing the click clip has the volume of the sound slider, 0.3, which is
        // separate from the music slider's 0.2.
        AudioSource played = Array.Find(am.sourcesUse, a => a.clip == click);
        Assert.Equal(0.3f, played.volume);
        AudioSource music = Audio_MainMusick.gate.MainTeme;
        Assert.True(music.isPlaying);
        Assert.Equal("MainMusic0", music.clip.name);
        Assert.Equal(0.2f, music.volume);

        // Entering a level replaces the menu music (its gate is null) with level music at the same
        // music volume.
        Play.f("press GUI_MainMenu.fPlay", "press GUI_Map_Buttons.fPlay");
        Assert.True(Audio_MainMusick.gate == null);
        Assert.True(Audio_GriddleMusick.gate.MainTeme.isPlaying);
        Assert.Equal(0.2f, Audio_GriddleMusick.gate.MainTeme.volume);
        Play.f("press Tutorial_Controller.fShowCloseWindow", "press Tutorial_Controller.fTutorialClose");
        // a level's only clip plays again when it ends
        Audio_GriddleMusick.gate.Clips = new AudioClip[] { Audio_GriddleMusick.gate.MainTeme.clip };
        Play.f("wait 130");
        Assert.True(Audio_GriddleMusick.gate.MainTeme.isPlaying);
    }

    [Fact]
    public void SystemLogSavesEntriesAndEngineMessagesAsXml()
    {
        Play.fNewProfile();
        // An engine message sent through Debug.Log is recorded too, and the quit writes the log
        // files.
        Debug.Log("engine says <hi>");
        Play.f("quit");
        StringBuilder all = new StringBuilder();
        // Every LogOf_*.xml file is read and joined, so the check does not depend on a file's
        // name.
        foreach (string f in Directory.GetFiles(Play.folder + "/Resources/Logs", "LogOf_*.xml"))
            all.Append(File.ReadAllText(f));
        Assert.Contains("key=\"LoadStatus\" item=\"LoadProfile_Done\"", all.ToString());
        // The message's angle brackets are escaped as XML entities, and four '|' characters follow
        // the text.
        Assert.Contains("key=\"UnityLog\" item=\"engine says &lt;hi&gt;||||\"", all.ToString());
    }

    [Fact]
    public void SystemLooseLevelFilesAreRenamedAndLoaded()
    {
        Play.fNewProfile();
        // a 10x10 level: the first column and the first row painted
        StringBuilder x = new StringBuilder("<gLevel><settings><gird0>10</gird0><gird1>10</gird1></settings><UnColor_True>");
        for (int i = 0; i < 100; i++)
            x.Append("<x" + i / 10 + "y" + i % 10 + ">" + (i / 10 == 0 || i % 10 == 0 ? -1 : 0) + "</x" + i / 10 + "y" + i % 10 + ">");
        x.Append("</UnColor_True><UnColor_False>");
        for (int i = 0; i < 100; i++)
            x.Append("<x" + i / 10 + "y" + i % 10 + ">-16777216</x" + i / 10 + "y" + i % 10 + ">");
        string dir = Play.folder + "/Resources/Levels/Pack_0";
        Directory.CreateDirectory(dir);
        // A loose file named 3.lvl, not in the Level_N.xml form.
        File.WriteAllText(dir + "/3.lvl", x + "</UnColor_False></gLevel>");

        Play.fStart("premium", false);
        // On start the file is renamed to Level_2.xml, so the number 3 maps to index 2, and the
        // .lvl file is gone.
        Assert.True(File.Exists(dir + "/Level_2.xml"));
        Assert.False(File.Exists(dir + "/3.lvl"));
        LVL.gate.LevelOpen[0, 1] = LVL.gate.LevelOpen[0, 2] = true;
        string s = Play.f("press GUI_MainMenu.fPlay", "press GUI_Map_Buttons.fPlay");
        Assert.StartsWith("== Griddle ==", s);
        // The clue line shows 10 for the fully painted line and 1 for each of the nine others, as
        // the file's cells were set.
        Assert.Contains("  10  1  1  1  1  1  1  1  1  1\n", s);
        Assert.Contains("10  0   .", s);
    }

    [Fact]
    public void SystemLocalizationFillsStringsSpritesLogoAndCopyrightPerPlatform()
    {
        string s = Play.fNewProfile("premium", "Ann");
        Assert.Contains("Welcome: Hello, Ann!", s);
        Assert.Contains("Copyright: " + Localizator.fGetText("copyrights_txt_mpc"), s);
        LogoController logo = SystemFind.fFind<LogoController>();
        Assert.Same(logo.logotypes[0].logoEn, logo.logoImage.sprite);
        GUI_ButtonState_Localizator play = SystemFind.fFind<GUI_ButtonState_Localizator>();
        Assert.Same(play.normal[1], play.GUIB.buttonImage.sprite);
        Assert.Same(play.pressed[1], play.GUIB.pressed);

        s = Play.fNewProfile("freemium", "Ann");
        Assert.False(SystemFind.fFind<Copyright_Controller>().copyrightText.enabled);
        logo = SystemFind.fFind<LogoController>();
        Assert.Same(logo.logotypes[1].logoEn, logo.logoImage.sprite);
    }

    [Fact]
    public void SystemLocalizationReplacesMarkersReadsStringsBesideTheDataAndTakesTheSystemLanguage()
    {
        Play.fNewProfile("premium", "Ann");
        // "%s" in the text is replaced by "50".
        Assert.Equal("or open it now for 50 coins.", Localizator.fGetRegexText("map_dlg_lock_currency_virtual_1", "%s", "50"));
        // An unknown key returns "IExeption" and not the key.
        Assert.Equal("IExeption", Localizator.fGetText("no_such_key"));

        string dir = Play.folder + "/Resources/Localization/en";
        Directory.CreateDirectory(dir);
        // Both rows use the same key, and the welcome shows the first row's text, not "second".
        File.WriteAllText(dir + "/strings.xml", "<Workbook><Row><Cell><Data>title_txt_hello_profile</Data></Cell><Cell><Data>Hi %s. Again</Data></Cell></Row>"
            + "<Row><Cell><Data>title_txt_hello_profile</Data></Cell><Cell><Data>second</Data></Cell></Row></Workbook>");
        Assert.Contains("Welcome: Hi Ann Again", Play.fStart("premium", false));
        Assert.Equal("IExeption", Localizator.fGetText("copyrights_txt_mpc"));

        // a German system takes German strings where they ship
        CultureInfo ui = CultureInfo.CurrentUICulture;
        CultureInfo.CurrentUICulture = new CultureInfo("de-DE");
        // The German text is supplied as a resource under the de path, and it is removed in the
        // finally block along with the culture.
        Player.resourceTexts["Localization/de/strings"] = "<Workbook><Row><Cell><Data>title_txt_hello_profile</Data></Cell><Cell><Data>Hallo, %s!</Data></Cell></Row></Workbook>";
        try { Assert.Contains("Welcome: Hallo, Ann!", Play.fStart("premium", false)); }
        finally { CultureInfo.CurrentUICulture = ui; Player.resourceTexts.Remove("Localization/de/strings"); }

        // a Russian system takes the Russian strings beside the data, where none are built in
        Directory.CreateDirectory(Play.folder + "/Resources/Localization/ru");
        File.WriteAllText(Play.folder + "/Resources/Localization/ru/strings.xml", "<Workbook><Row><Cell><Data>title_txt_hello_profile</Data></Cell><Cell><Data>Privet, %s!</Data></Cell></Row></Workbook>");
        CultureInfo.CurrentUICulture = new CultureInfo("ru-RU");
        try { Assert.Contains("Welcome: Privet, Ann!", Play.fStart("premium", false)); }
        finally { CultureInfo.CurrentUICulture = ui; }
    }

    [Fact]
    public void SystemDisplaySetsTheResolutionForFullScreen()
    {
        Play.fNewProfile();
        // A full-screen request for 1366x768 ends at width 1920, while a windowed request for
        // 1920x1080 below ends at height 768; Options.FullScreen follows the mode.
        Screen.SetResolution(1366, 768, true);
        Play.f("wait 0.1");
        Assert.Equal(1920, Screen.width);
        Assert.True(Options.FullScreen);
        Screen.SetResolution(1920, 1080, false);
        Play.f("wait 0.1");
        Assert.Equal(768, Screen.height);
        Assert.False(Options.FullScreen);
        // a start sets the resolution for the window's mode
        Play.f("quit");
        Host.fStart("premium");
        // After a fresh start, a windowed 1024x768 request ends at width 1366.
        Screen.SetResolution(1024, 768, false);
        Play.f("wait 10");
        Assert.Equal(1366, Screen.width);
    }

    [Fact]
    public void SystemDisplayFitsTheCameraAndZoomsAndPansTheMobileBoard()
    {
        Play.fStart("mobile");
        // A mobile start gives a camera size of 5.
        Assert.Equal(5f, SystemFind.fFind<Zoomer>().cam.orthographicSize);
        // a 4:3 screen keeps the board's width with a taller view
        Screen.SetResolution(1024, 768, false);
        Play.f("press GUI_MainMenu.fPlay", "press GUI_Map_Buttons.fExit");
        // At 4:3 the size is 5 × 4 / 3 ≈ 6.667, and going to the map and back to the menu applies
        // it.
        Assert.Equal(6.667f, SystemFind.fFind<Zoomer>().cam.orthographicSize, 3);

        string screen = Play.f("press GUI_MainMenu.fPlay", "press GUI_Map_Buttons.fPlay", "press Tutorial_Controller.fShowCloseWindow", "press Tutorial_Controller.fTutorialClose");
        Assert.Equal(6.667f, Cameroid.gate.mainCamera.orthographicSize, 3);
        // the clue panels' buttons show once a panel is past the screen's edge
        Assert.DoesNotContain("Griddle_ZoomerNumberButton", screen);
        Transform board = SystemFind.fFind<Griddle_ScreenData>().board;
        // the zoom buttons take the press but do nothing while the level menu pauses the game
        Assert.DoesNotContain("no button", Play.f("press Griddle_Button_Menu.fShowMenu true", "press Griddle_Scaler_Pointer#0.OnPointerUp"));
        Assert.Equal(1f, board.localScale.x);
        Play.f("press Griddle_Button_Menu.fShowMenu false");
        // Four presses of scaler #0 take the scale from 1 to 3, 0.5 per press; scaler #1 later
        // zooms out by the same step (3 to 2.5).
        Play.f("press Griddle_Scaler_Pointer#0.OnPointerUp", "press Griddle_Scaler_Pointer#0.OnPointerUp", "press Griddle_Scaler_Pointer#0.OnPointerUp", "press Griddle_Scaler_Pointer#0.OnPointerUp");
        Assert.Equal(3f, board.localScale.x);

        // the top clue panel slides into view while its button is held, with the board's border behind it
        Griddle_ZoomerNumberDesk desk = SystemFind.fFind<Griddle_ZoomerNumberDesk>();
        // The first SpriteRenderer under desk.GZNR is taken as the board's border.
        SpriteRenderer border = desk.GZNR.GetComponentsInChildren<SpriteRenderer>()[0];
        Play.f("press Griddle_ZoomerNumberButton#1.OnPointerDown");
        // While the button is held, the top panel lies within the camera's half-height of ±6.667,
        // isNumberBoard is set and the border is drawn behind it (order -1); release puts the
        // panel back at local zero and the order back to 1.
        Assert.InRange(desk.up.position.y, -6.667f, 6.667f);
        Assert.True(Griddle.gate.isNumberBoard);
        Assert.Equal(-1, border.sortingOrder);
        Play.f("press Griddle_ZoomerNumberButton#1.OnPointerUp");
        Assert.Equal(Vector3.zero, desk.up.localPosition);
        Assert.False(Griddle.gate.isNumberBoard);
        Assert.Equal(1, border.sortingOrder);
        Play.f("press Griddle_Scaler_Pointer#1.OnPointerUp");
        Assert.Equal(2.5f, board.localScale.x);

        // a drag pans the zoomed board, within bounds that narrow as it zooms out
        Input.mousePosition = new Vector3(500f, 300f, 0f);
        Play.f("mouse 0 down");
        Input.mousePosition = new Vector3(1000f, 300f, 0f);
        Play.f("wait 0.1", "mouse 0 up");
        Assert.Equal(3.75f, board.localPosition.x, 3);
        Play.f("press Griddle_Scaler_Pointer#1.OnPointerUp", "press Griddle_Scaler_Pointer#1.OnPointerUp");
        Assert.Equal(1.25f, board.localPosition.x, 3);
        Play.f("press Griddle_Scaler_Pointer#1.OnPointerUp");
        Assert.Equal(1f, board.localScale.x);
        Assert.Equal(0f, board.localPosition.x);
    }
}

/// <summary>
/// Looks up the game's objects and save folder for the tests.
/// </summary>
static class SystemFind
{
    /// <summary>
    /// Returns the first T in the first root that holds one, searching inactive children too; null
    /// roots are skipped, and null is returned when no root holds a T.
    /// </summary>
    public static T fFind<T>() where T : Component
    {
        foreach (GameObject r in Host.roots)
            if (r != null && r.GetComponentsInChildren<T>(true).Length > 0)
                return r.GetComponentsInChildren<T>(true)[0];
        return null;
    }

    public static string fSaveDir()
    {
        // Searches config and all its subfolders for Save.save and returns the folder of the first
        // match; with no match, indexing the empty array throws.
        return Path.GetDirectoryName(Directory.GetFiles(Play.folder + "/config", "Save.save", SearchOption.AllDirectories)[0]);
    }
}
