/*
 * Writes the in-memory game state from LVL.gate, Options and TrophiesController into the selected
 * profile's XML document, then writes that document and the header document to disk. Each fSave*
 * method only updates attributes on existing child elements of the profile root. Nothing reaches
 * disk until fSaveFile runs, and fSaveAll calls it last. Shop, mini game, trophy and per-level
 * values pass through Encrypter.fEncrypt, while options, dialogue flags, used hints, the selection
 * and the tutorial pages are stored as plain text. A one-shot flag set by fUnsaveTutorial makes
 * only the next fSaveTutorial call reset pages instead of storing them.
 */
#define UNITY

using UnityEngine;
using System;
using System.Xml;
using System.IO;

public class ProfilerSaver : ProfilerData {

    /// <summary>
    /// One-shot switch read by fSaveTutorial and set back to true after every call.
    /// </summary>
    private static bool saveTutorial = true;

    public static void fSaveAll() {
        // Сохранить данные игрока
        fSaveShop();
        fSaveOptions();
        fSaveDialogues();
        fSaveMiniGame();
        fSaveTrophies();
        fSaveLevels();
        // Сохраняем файлы
        fSaveFile();
    }

    public static void fSaveFile() {
        // Saves the profile file, named after the selected profile, and the header file under
        // fGetSavePath.
        try {
            playerDoc.Save(fGetSavePath(selectProfile));
            headerDoc.Save(fGetSavePath(ProfilerConstants.fileName));
        } catch (Exception e) {
            Debug.LogError("Error load=" + e.Message + "|OnMethod=" + e.TargetSite);
            // создаем каталог, если его нет на старых Android
            Directory.CreateDirectory(path);
            // The retry has no guard of its own, so a second failure propagates to the caller.
            playerDoc.Save(fGetSavePath(selectProfile));
            headerDoc.Save(fGetSavePath(ProfilerConstants.fileName));
        }
    }

    public static void fSaveShop() {
        XmlElement element = ProfilerSystems.fGetNodeOfSelectProfile()[ProfilerConstants.shop_NodeName];
        // Each value is turned into text by concatenating string.Empty and is then encrypted;
        // NewLife and tutorialDone are stored in their default ToString form.
        element.SetAttribute(ProfilerConstants.shop_Money_AttributeName, Encrypter.fEncrypt(LVL.gate.Money + string.Empty));
        element.SetAttribute(ProfilerConstants.shop_Lifes_AttributeName, Encrypter.fEncrypt(LVL.gate.Lifes + string.Empty));
        element.SetAttribute(ProfilerConstants.shop_Mistakes_AttributeName, Encrypter.fEncrypt(LVL.gate.Mistakes + string.Empty));
        element.SetAttribute(ProfilerConstants.shop_NewLife_AttributeName, Encrypter.fEncrypt(LVL.gate.NewLife + string.Empty));
        element.SetAttribute(ProfilerConstants.shop_Tutorial_AttributeName, Encrypter.fEncrypt(LVL.gate.tutorialDone + string.Empty));
        // Запоминаем Hints
        for (int i = 0; i < LVL.gate.Hints.Length; i++) {
            // Writes one attribute per hint type, named by the base name plus the index, e.g.
            // suffixes 0, 1 and 2 for a three-element array.
            element.SetAttribute(ProfilerConstants.shop_Hints_AttributeName + i, Encrypter.fEncrypt(LVL.gate.Hints[i] + string.Empty));
        }
    }

    public static void fSaveOptions() {
        XmlElement element = ProfilerSystems.fGetNodeOfSelectProfile()[ProfilerConstants.settings_NodeName];
        // Settings are stored as plain text, without encryption.
        element.SetAttribute(ProfilerConstants.settings_Sound_AttributeName, Options.MusicVolume + string.Empty);
        element.SetAttribute(ProfilerConstants.settings_Music_AttributeName, Options.SoundVolume + string.Empty);
        element.SetAttribute(ProfilerConstants.settings_Screen_AttributeName, Options.FullScreen + string.Empty);
        element.SetAttribute(ProfilerConstants.settings_Cursor_AttributeName, Options.GameCursor + string.Empty);
    }

    public static void fSaveMiniGame() {
        XmlElement element = ProfilerSystems.fGetNodeOfSelectProfile()[ProfilerConstants.minigame_NodeName];
        for (int i = 0; i < LVL.gate.MiniGame.Length; i++) {
            // Attribute names carry the index, so the number of flags saved follows
            // MiniGame.Length.
            element.SetAttribute(ProfilerConstants.minigame_AttributeName + i, Encrypter.fEncrypt(LVL.gate.MiniGame[i] + string.Empty));
        }
    }

    public static void fSaveDialogues() {
        XmlElement element = ProfilerSystems.fGetNodeOfSelectProfile()[ProfilerConstants.dialogues_NodeName];
        for (int i = 0; i < LVL.gate.Dialogues.Length; i++) {
            // Stored unencrypted, unlike the mini game flags.
            element.SetAttribute(ProfilerConstants.dialogues_AttributeName + i, LVL.gate.Dialogues[i] + string.Empty);
        }
    }

    public static void fSaveTrophies() {
        // Three child elements of the trophies node hold the amounts, the shown flags and the
        // per-level hint use.
        XmlElement EAmounts = ProfilerSystems.fGetNodeOfSelectProfile()[ProfilerConstants.trophies_NodeName][ProfilerConstants.trophies_Count_NodeName];
        XmlElement EShowed  = ProfilerSystems.fGetNodeOfSelectProfile()[ProfilerConstants.trophies_NodeName][ProfilerConstants.trophies_Showed_NodeName];
        XmlElement EHints   = ProfilerSystems.fGetNodeOfSelectProfile()[ProfilerConstants.trophies_NodeName][ProfilerConstants.trophies_Hints_NodeName];
        for (int i = 0; i < TrophiesController.trophies.Length; i++) {
            EAmounts.SetAttribute(ProfilerConstants.trophies_AttributeName + i, Encrypter.fEncrypt(TrophiesController.trophies[i].amount + string.Empty));
            EShowed.SetAttribute (ProfilerConstants.trophies_AttributeName + i, Encrypter.fEncrypt(TrophiesController.trophies[i].showed + string.Empty));
        }
        for (int j = 0; j < LVL.gate.PackCount; j++) {
            for (int k = 0; k < LVL.gate.LevelsInPack; k++) {
                // Used hints are keyed by pack and level, e.g. p2_l5, and stored unencrypted.
                // usedHints must cover PackCount by LevelsInPack.
                EHints.SetAttribute("p" + j + "_l" + k, TrophiesController.usedHints[j, k] + string.Empty);
            }
        }
    }

    public static void fSaveLevels() {
        var levels = ProfilerSystems.fGetNodeOfSelectProfile()[ProfilerConstants.levels_NodeName];
            XmlElement element = levels;
            // The current selection is written as plain attributes on the levels node itself,
            // separate from the per-level children.
            element.SetAttribute(ProfilerConstants.levels_levelSelect, LVL.gate.LevelSelect + string.Empty);
            element.SetAttribute(ProfilerConstants.levels_packSelect, LVL.gate.PackSelect + string.Empty);
            for (int i = 0; i < LVL.gate.PackCount; i++) {
                for (int j = 0; j < LVL.gate.LevelsInPack; j++) {
                    // Each pack and level has its own child element, named from the pack header,
                    // pack index, level header and level index. A missing child makes this lookup
                    // yield null and the SetAttribute below throws.
                    element = levels[ProfilerConstants.levels_packHeader + i + ProfilerConstants.levels_levelHeader + j];
                    // Each level stores its bought, open, stars and best-time values, all
                    // encrypted.
                    element.SetAttribute(ProfilerConstants.levels_Buy_AttributeName, Encrypter.fEncrypt(LVL.gate.LevelBuyed[i, j] + string.Empty));
                    element.SetAttribute(ProfilerConstants.levels_Status_AttributeName, Encrypter.fEncrypt(LVL.gate.LevelOpen[i, j] + string.Empty));
                    element.SetAttribute(ProfilerConstants.levels_Stars_AttributeName, Encrypter.fEncrypt(LVL.gate.LevelStars[i, j] + string.Empty));
                    element.SetAttribute(ProfilerConstants.levels_BestTime_AttributeName, Encrypter.fEncrypt(LVL.gate.LevelBestTime[i, j] + string.Empty));
                }
            }
    }

    public static void fSaveTutorial() {
        XmlElement element = ProfilerSystems.fGetNodeOfSelectProfile()[ProfilerConstants.levels_NodeName];
        // In normal mode, the three tutorial page values are copied from Tutorial_Controller.
        if (saveTutorial) {
            element.SetAttribute(ProfilerConstants.levels_tutorialPage,  Tutorial_Controller.getPage  + string.Empty);
            element.SetAttribute(ProfilerConstants.levels_tutorialPage2, Tutorial_Controller.getPage2 + string.Empty);
            element.SetAttribute(ProfilerConstants.levels_tutorialPage3, Tutorial_Controller.getPage3 + string.Empty);
        } else {

            // After fUnsaveTutorial, only the page tied to the selected level is reset to 0. Pack
            // 0 level 0 resets the first page, pack 0 level 1 the second, and pack 1 level 0 the
            // third; any other level changes nothing.
            if (LVL.gate.PackSelect == 0 && LVL.gate.LevelSelect == 0) {
                element.SetAttribute(ProfilerConstants.levels_tutorialPage,  "0");
            }
            if (LVL.gate.PackSelect == 0 && LVL.gate.LevelSelect == 1) {
                element.SetAttribute(ProfilerConstants.levels_tutorialPage2, "0");
            }
            if (LVL.gate.PackSelect == 1 && LVL.gate.LevelSelect == 0) {
                element.SetAttribute(ProfilerConstants.levels_tutorialPage3, "0");
            }
        
        }
        // Restores normal saving, so the reset applies to one call only.
        saveTutorial = true;
    }

    public static void fUnsaveTutorial() {
        saveTutorial = false;
    }

    public static void fSaveTutorialHint() {
        XmlElement element = ProfilerSystems.fGetNodeOfSelectProfile()[ProfilerConstants.levels_NodeName];
        // Marks the tutorial hint as given in the document only; fSaveFile must run for it to
        // reach disk.
        element.SetAttribute(ProfilerConstants.levels_tutorialHint, "1");    
    }
}
