/*
 * Checks profile creation, selection, deletion, name rules and saving through the profile screen,
 * and reads the folder that SystemFind.fSaveDir names. Save.save there lists the profiles and the
 * selected name. Each profile has its own <name>.save file, with values encoded by Encrypter.
 * Round trips set state in memory, save it, overwrite it, then restart in the same temporary
 * folder with Play.fStart(build, false), so the asserts see what the files hold.
 */
using System.Globalization;
using System.IO;
using System.Xml;
using UnityEngine;
using Xunit;

public class ProfileTests
{
    [Fact]
    public void ProfilesAreCreatedUpToSixSelectedDeletedAndSaved()
    {
        // A first start with no profile shows the name field filled with Player.
        Assert.Contains("NameField: [Player]", Play.fStart());
        // banned symbols cut the name
        string s = Play.f("type Al/b?c", "press GUI_Profiler.fCreate");
        // The name is cut at the first banned symbol, not stripped of it: "Al/b?c" gives "Al".
        Assert.Contains("Welcome: Hello, Al!", s);
        // Five more profiles make six. The sixth is listed as Profile5, counting from 0, and at
        // six profiles the create button is hidden.
        for (int i = 2; i <= 6; i++)
            s = Play.f("press GUI_Profiler.fEditProfile true", "press GUI_Profiler.fCreateShow true", "type P" + i, "press GUI_Profiler.fCreate");
        Assert.Contains("Welcome: Hello, P6!", s);
        Assert.Contains("Profile5: P6", s);
        Assert.DoesNotContain("[GUI_Profiler.fCreateShow true]", s);

        s = Play.f("press GUI_Profiler.fSelectProfile 1", "press GUI_Profiler.fEditProfile false");
        Assert.Contains("Welcome: Hello, P2!", s);
        s = Play.f("press GUI_Profiler.fEditProfile true", "press GUI_Profiler.fDeleteShow true");
        Assert.Contains("SureDeleteText: Delete the profile / P2?", s);
        // Deleting the selected P2 selects Al, moves P3 up to slot 1, and brings the create button
        // back now that five are left.
        s = Play.f("press GUI_Profiler.fDelete");
        Assert.Contains("Welcome: Hello, Al!", s);
        Assert.Contains("Profile1: P3", s);
        Assert.Contains("[GUI_Profiler.fCreateShow true]", s);

        // the header lists the names and the selected one; values in a profile file are encoded
        string dir = SystemFind.fSaveDir();
        Assert.False(File.Exists(dir + "/P2.save"));
        XmlDocument header = new XmlDocument();
        header.Load(dir + "/Save.save");
        // The header's first element holds the selected name as an attribute, and one child for
        // each profile: five after the delete.
        Assert.Equal("Al", ((XmlElement)header.FirstChild).GetAttribute("p426345"));
        Assert.Equal(5, header.FirstChild.ChildNodes.Count);
        LVL.gate.Money = 77;
        ProfilerSaver.fSaveAll();
        string file = File.ReadAllText(dir + "/Al.save");
        // Money is saved as the quoted output of Encrypter.fEncrypt, not as the plain number.
        Assert.Contains("\"" + Encrypter.fEncrypt("77") + "\"", file);
        Assert.DoesNotContain("\"77\"", file);
    }

    [Fact]
    public void ProfileNameIsRefusedWhenEmptyOrTaken()
    {
        Play.fNewProfile("premium", "Ann");
        string s = Play.f("press GUI_Profiler.fEditProfile true", "press GUI_Profiler.fCreateShow true", "type Ann");
        // A name already in use hides the create button, and pressing it anyway adds no profile.
        Assert.DoesNotContain("[GUI_Profiler.fCreate]", s);
        s = Play.f("press GUI_Profiler.fCreate");
        Assert.DoesNotContain("Profile1:", s);
        // a name of banned symbols only is empty
        s = Play.f("type ?/", "press GUI_Profiler.fCreate");
        // A name made only of banned symbols is left empty, and the profile count stays 1.
        Assert.Contains("NameField: []", s);
        Assert.DoesNotContain("Profile1:", s);
        Assert.Equal(1, ProfilerSystems.fGetProfileCount());
        s = Play.f("type Bob");
        Assert.Contains("[GUI_Profiler.fCreate]", s);
    }

    [Fact]
    public void ProfileDeletingTheLastOneAsksForANewName()
    {
        Play.fNewProfile("premium", "Ann");
        // Deleting the only profile goes back to the first-start name field.
        string s = Play.f("press GUI_Profiler.fEditProfile true", "press GUI_Profiler.fDeleteShow true", "press GUI_Profiler.fDelete");
        Assert.Contains("NameField: [Player]", s);
        Assert.False(ProfilerSystems.fHasProfiles());
        s = Play.f("type Bob", "press GUI_Profiler.fCreate");
        Assert.Contains("Welcome: Hello, Bob!", s);
        Assert.Equal(1, ProfilerSystems.fGetProfileCount());
    }

    [Fact]
    public void ProfileSaveAndLoadRoundTrip()
    {
        Play.fNewProfile("premium", "Ann");
        LVL.gate.Money = 321;
        LVL.gate.Hints[2] = 4;
        LVL.gate.Mistakes = 5;
        LVL.gate.LevelOpen[1, 2] = true;
        LVL.gate.LevelStars[1, 2] = 2;
        LVL.gate.LevelBestTime[1, 2] = 77;
        LVL.gate.MiniGame[1] = true;
        LVL.gate.Dialogues[0] = true;
        TrophiesController.trophies[3].amount = 9;
        Options.MusicVolume = 0.25f;
        Options.SoundVolume = 0.75f;
        ProfilerSaver.fSaveAll();

        // The values are zeroed in memory after the save, so the restart has to load them from the
        // files.
        LVL.gate.Money = LVL.gate.Hints[2] = LVL.gate.Mistakes = LVL.gate.LevelStars[1, 2] = LVL.gate.LevelBestTime[1, 2] = 0;
        LVL.gate.LevelOpen[1, 2] = LVL.gate.MiniGame[1] = LVL.gate.Dialogues[0] = false;
        TrophiesController.trophies[3].amount = 0;
        Options.MusicVolume = Options.SoundVolume = 0.5f;
        Assert.Contains("Welcome: Hello, Ann!", Play.fStart("premium", false));
        Assert.Equal(321, LVL.gate.Money);
        Assert.Equal(4, LVL.gate.Hints[2]);
        Assert.Equal(5, LVL.gate.Mistakes);
        Assert.True(LVL.gate.LevelOpen[1, 2]);
        Assert.Equal(2, LVL.gate.LevelStars[1, 2]);
        Assert.Equal(77, LVL.gate.LevelBestTime[1, 2]);
        Assert.True(LVL.gate.MiniGame[1]);
        Assert.True(LVL.gate.Dialogues[0]);
        Assert.Equal(9, TrophiesController.trophies[3].amount);
        Assert.Equal(0.25f, Options.MusicVolume);
        Assert.Equal(0.75f, Options.SoundVolume);
    }

    [Fact]
    public void ProfileCreatedUnderACommaCultureReadsBack()
    {
        CultureInfo culture = CultureInfo.CurrentCulture;
        // de-DE writes decimals with a comma, and the default volumes of 0.5 must still read back
        // as 0.5.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            Assert.Contains("Welcome: Hello, Ann!", Play.fNewProfile("premium", "Ann"));
            Assert.Equal(0.5f, Options.MusicVolume);
            Assert.Equal(0.5f, Options.SoundVolume);
        }
        finally { CultureInfo.CurrentCulture = culture; }
    }

    [Fact]
    public void ProfileWithoutItsFileIsRebuiltAsTheDefaultProfile()
    {
        Play.fNewProfile("premium", "Ann");
        // Only the profile's own file is removed. On restart the game falls back to one default
        // profile named Player and writes its file.
        File.Delete(SystemFind.fSaveDir() + "/Ann.save");
        Assert.Contains("Welcome: Hello, Player!", Play.fStart("premium", false));
        Assert.Equal(1, ProfilerSystems.fGetProfileCount());
        Assert.True(File.Exists(SystemFind.fSaveDir() + "/Player.save"));
    }
}
