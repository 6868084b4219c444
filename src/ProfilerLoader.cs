/*
 * Loads the selected profile's file into a new playerDoc and copies each section into runtime
 * state. Shop values, hints, mini-game and dialogue flags and level data go to LVL.gate, settings
 * go to Options, and trophy counts, flags and used hints go to TrophiesController. Each reader
 * looks up child elements by name and converts attribute text. A missing element gives a null
 * indexer result, and a missing attribute gives empty text that fails conversion, so either error
 * throws out of fLoadAllData, which GUI_Profiler.Start catches. Array lengths and pack and level
 * counts come from the runtime objects, so the file must hold at least that many entries.
 */
using System;
using System.Xml;
using System.Xml.XPath;
using UnityEngine.UI;
using UnityEngine;
public class ProfilerLoader : ProfilerData
{
    #region //PlayerProfile

    public static void fLoadAllData()
    {

        ProfilerData.playerDoc = new XmlDocument();
        // With no resolver, external resources referenced by the file are not fetched while it
        // loads.
        ProfilerData.playerDoc.XmlResolver = null;
        // The file is named after the selected profile, so selectProfile must be set before this
        // call.
        ProfilerData.playerDoc.Load(ProfilerData.fGetSavePath(ProfilerData.selectProfile));
        XmlNode player = ProfilerSystems.fGetNodeOfSelectProfile();

        #region //Shop
        fLoadShop(player);

        #endregion
        #region //Settings
        fLoadSettings(player);

        #endregion

        #region //MiniGame
        fLoadMiniGame(player);
        #endregion

        #region //Dialogues
        fLoadDialogues(player);
        #endregion

        #region //Trophies
        fLoadTrophies(player);
        #endregion

        #region //Levels
        fLoadLevels(player);
        #endregion

    }
    private static void fLoadShop(XmlNode player)
    {

        XmlElement shop = player[shop_NodeName];
        // Encrypted shop fields are decrypted before conversion. The new-life time is parsed in
        // the current culture, as fCreateShop wrote it.
        LVL.gate.Money = System.Convert.ToInt32(Decrypter.fDecrypt(shop.GetAttribute(shop_Money_AttributeName)));
        LVL.gate.Lifes = System.Convert.ToInt32(Decrypter.fDecrypt(shop.GetAttribute(shop_Lifes_AttributeName)));
        LVL.gate.Mistakes = System.Convert.ToInt32(Decrypter.fDecrypt(shop.GetAttribute(shop_Mistakes_AttributeName)));
        LVL.gate.NewLife = DateTime.Parse(Decrypter.fDecrypt(shop.GetAttribute(shop_NewLife_AttributeName)));
        LVL.gate.tutorialDone = System.Convert.ToBoolean(Decrypter.fDecrypt(shop.GetAttribute(shop_Tutorial_AttributeName)));
        for (int i = 0; i < LVL.gate.Hints.Length; i++)
        {
            LVL.gate.Hints[i] = System.Convert.ToInt32(Decrypter.fDecrypt(shop.GetAttribute(shop_Hints_AttributeName + i)));
        }
    }
    public static void fLoadSettings(XmlNode player)
    {

        XmlElement settings = player[settings_NodeName];
        // The Sound attribute is read into MusicVolume and Music into SoundVolume, as
        // ProfilerSaver.fSaveOptions writes them.
        Options.MusicVolume = System.Convert.ToSingle(settings.GetAttribute(settings_Sound_AttributeName));
        Options.SoundVolume = System.Convert.ToSingle(settings.GetAttribute(settings_Music_AttributeName));
        // The flags are stored as "TRUE" or "FALSE", which Convert.ToBoolean accepts regardless of
        // case.
        Options.FullScreen = System.Convert.ToBoolean(settings.GetAttribute(settings_Screen_AttributeName));
        Options.GameCursor = System.Convert.ToBoolean(settings.GetAttribute(settings_Cursor_AttributeName));
        // The cursor is applied only after both flags are set.
        Options.fLoadCursor();
    }
    private static void fLoadMiniGame(XmlNode player)
    {

        XmlElement minigame = player[minigame_NodeName];
        for (int i = 0; i < LVL.gate.MiniGame.Length; i++)
        {
            LVL.gate.MiniGame[i] = System.Convert.ToBoolean(Decrypter.fDecrypt(minigame.GetAttribute(minigame_AttributeName + i)));
        }
    }
    private static void fLoadDialogues(XmlNode player)
    {
        XmlElement dialogues = player[dialogues_NodeName];
        for (int i = 0; i < LVL.gate.Dialogues.Length; i++)
        {
            // Dialogue flags are read as plain text, while mini-game flags are decrypted first.
            LVL.gate.Dialogues[i] = System.Convert.ToBoolean(dialogues.GetAttribute(dialogues_AttributeName + i));
        }
    }
    private static void fLoadTrophies(XmlNode player)
    {
        // All three trophy children must exist, or the indexer returns null and the loops below
        // throw.
        XmlElement count = player[trophies_NodeName][trophies_Count_NodeName];
        XmlElement showed = player[trophies_NodeName][trophies_Showed_NodeName];
        XmlElement hints = player[trophies_NodeName][trophies_Hints_NodeName];
        for (int i = 0; i < TrophiesController.trophies.Length; i++)
        {
            TrophiesController.trophies[i].amount = System.Convert.ToInt32(Decrypter.fDecrypt(count.GetAttribute(trophies_AttributeName + i)));
            TrophiesController.trophies[i].showed = System.Convert.ToBoolean(Decrypter.fDecrypt(showed.GetAttribute(trophies_AttributeName + i)));
        }
        for (int p = 0; p < LVL.gate.PackCount; p++)
            for (int l = 0; l < LVL.gate.LevelsInPack; l++)
                TrophiesController.usedHints[p, l] = System.Convert.ToInt32(hints.GetAttribute("p" + p + "_l" + l));
    }

    private static void fLoadLevels(XmlNode player)
    {
        XmlNode lvls = player[levels_NodeName];
        // Selection attributes are read from the levels node itself. Each per-level child is then
        // found by its composed name.
        XmlElement curLevel = (XmlElement)lvls;
        LVL.gate.LevelSelect = System.Convert.ToInt32(curLevel.GetAttribute(levels_levelSelect));
        LVL.gate.PackSelect = System.Convert.ToInt32(curLevel.GetAttribute(levels_packSelect));

        for (int p = 0; p < LVL.gate.PackCount; p++)
            for (int l = 0; l < LVL.gate.LevelsInPack; l++)
            {
                // For pack 1, level 3 the name is the pack header, 1, the level header and 3, as
                // fCreateLevels wrote it.
                curLevel = lvls[levels_packHeader + p + levels_levelHeader + l];
                LVL.gate.LevelBuyed[p, l] = System.Convert.ToBoolean(Decrypter.fDecrypt(curLevel.GetAttribute(levels_Buy_AttributeName)));
                LVL.gate.LevelOpen[p, l] = System.Convert.ToBoolean(Decrypter.fDecrypt(curLevel.GetAttribute(levels_Status_AttributeName)));
                LVL.gate.LevelStars[p, l] = System.Convert.ToInt32(Decrypter.fDecrypt(curLevel.GetAttribute(levels_Stars_AttributeName)));
                LVL.gate.LevelBestTime[p, l] = System.Convert.ToInt32(Decrypter.fDecrypt(curLevel.GetAttribute(levels_BestTime_AttributeName)));
            }
    }
    public static void fLoadTutorial()
    {
        // Reads from the playerDoc already in memory, without reloading the file, so a profile
        // must have been loaded first.
        XmlNode player = ProfilerSystems.fGetNodeOfSelectProfile();
        XmlElement lvls = player[levels_NodeName];
        Tutorial_Controller.getPage = System.Convert.ToInt32(lvls.GetAttribute(levels_tutorialPage));
        Tutorial_Controller.getPage2 = System.Convert.ToInt32(lvls.GetAttribute(levels_tutorialPage2));
        Tutorial_Controller.getPage3 = System.Convert.ToInt32(lvls.GetAttribute(levels_tutorialPage3));
    }
    public static int fLoadTutorialHint()
    {
        XmlNode player = ProfilerSystems.fGetNodeOfSelectProfile();
        XmlElement lvls = player[levels_NodeName];
        // The tutorial hint is plain text; an empty or missing attribute makes the conversion
        // throw.
        return System.Convert.ToInt32(lvls.GetAttribute(levels_tutorialHint));
    }
    #endregion
}
