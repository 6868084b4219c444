/*
 * Builds a new profile. It registers the name in the in-memory header document and marks it
 * selected. It then replaces playerDoc with a fresh document whose root holds shop, settings,
 * mini-game, dialogue, trophy and level sections at their starting values, and ends by calling
 * ProfilerSaver.fSaveFile. headerDoc must already be loaded or created, because its first child is
 * used as the header root. Most values go through Encrypter.fEncrypt. Settings, dialogue flags,
 * trophy hint counters and the selection and tutorial attributes are written as plain text,
 * matching how the loader reads them.
 */
using System;
using System.Xml;
using System.Xml.XPath;
using UnityEngine.UI;
using UnityEngine;

public class ProfilerCreator : ProfilerData
{
    public static void fCreateProfile(string name)
    {
        LVL.gate.NewLife = DateTime.Now;
        #region //Header
        ProfilerData.selectProfile = name;
        //При создании - присваиваем имя выбранному профилю
        XmlElement header = (XmlElement)headerDoc.FirstChild;
        // The new name becomes the header's selected player, matching ProfilerData.selectProfile.
        header.SetAttribute(selectPlayer_AttributeName, name);

        //Добавляем выбранному профилю имя по индексу
        XmlNode profileEntry = headerDoc.CreateElement(player_FileName + headerDoc.FirstChild.ChildNodes.Count);
        // The entry's element name is the prefix plus the child count taken before appending. For
        // example, with two entries present, the new one gets suffix 2.
        headerDoc.FirstChild.AppendChild(profileEntry);
        profileEntry.InnerText = name;
        #endregion

        #region //Player
        // The previously loaded profile document is dropped, and every section is built into this
        // new one.
        ProfilerData.playerDoc = new XmlDocument();
        XmlElement playerElement = playerDoc.CreateElement(playerNodeName);
        playerElement.SetAttribute(playerNodeAttributeName, name);
        XmlNode player = playerDoc.AppendChild(playerElement);

        #region //Shop
        //Инициализация Shop
        fCreateShop(player);
        #endregion
        #region //Settings
        fCreateSettings(player);

        #endregion

        #region //MiniGame
        fCreateMiniGame(player);
        #endregion

        #region //Dialogues
        fCreateDialogues(player);
        #endregion

        #region //Trophies
        fCreateTrophies(player);
        #endregion

        #region //Levels
        fCreateLevels(player);
        #endregion

        #endregion
        ProfilerSaver.fSaveFile();
    }

    private static void fCreateShop(XmlNode player)
    {
        XmlElement shop = playerDoc.CreateElement(shop_NodeName);
        shop.SetAttribute(shop_Money_AttributeName, Encrypter.fEncrypt("0"));
        shop.SetAttribute(shop_Lifes_AttributeName, Encrypter.fEncrypt("5"));//MAX_HEARTS_COUNT
        // The new-life time is written with DateTime's current-culture string form, and fLoadShop
        // reads it back with DateTime.Parse.
        shop.SetAttribute(shop_Mistakes_AttributeName, Encrypter.fEncrypt(LVL.gate.StartMistakes + ""));
        shop.SetAttribute(shop_NewLife_AttributeName, Encrypter.fEncrypt(DateTime.Now + ""));
        shop.SetAttribute(shop_Tutorial_AttributeName, Encrypter.fEncrypt("FALSE"));
        // One zeroed counter per LVL.gate.Hints slot, with attribute suffixes 0, 1, 2 and so on.
        for (int i = 0; i < LVL.gate.Hints.Length; i++)
        {
            shop.SetAttribute(shop_Hints_AttributeName + i, Encrypter.fEncrypt("0"));
        }
        player.AppendChild(shop);
    }
    private static void fCreateSettings(XmlNode player)
    {
        XmlElement settings = playerDoc.CreateElement(settings_NodeName);
        // Volumes start at 0.5 and are written in the current culture's number format, which
        // fLoadSettings parses the same way.
        settings.SetAttribute(settings_Sound_AttributeName, 0.5f + string.Empty);
        settings.SetAttribute(settings_Music_AttributeName, 0.5f + string.Empty);
        // Mobile starts full-screen without the game cursor; desktop starts windowed with it.
        settings.SetAttribute(settings_Screen_AttributeName, Status.isMobile ? "TRUE" : "FALSE");
        settings.SetAttribute(settings_Cursor_AttributeName, Status.isMobile ? "FALSE" : "TRUE");
        player.AppendChild(settings);
    }
    private static void fCreateMiniGame(XmlNode player)
    {
        XmlElement minigame = playerDoc.CreateElement(minigame_NodeName);
        for (int i = 0; i < LVL.gate.MiniGame.Length; i++)
        {
            minigame.SetAttribute(minigame_AttributeName + i, Encrypter.fEncrypt("FALSE"));
        }
        player.AppendChild(minigame);
    }
    private static void fCreateDialogues(XmlNode player)
    {
        XmlElement dialogues = playerDoc.CreateElement(dialogues_NodeName);
        for (int i = 0; i < LVL.gate.Dialogues.Length; i++)
        {
            // Dialogue flags stay unencrypted, because fLoadDialogues reads them without
            // decrypting.
            dialogues.SetAttribute(dialogues_AttributeName + i, "FALSE");
        }
        player.AppendChild(dialogues);
    }
    private static void fCreateTrophies(XmlNode player)
    {
        // The trophies node holds three children: counts and shown flags, one attribute per
        // trophy, and used-hint counters, one per level.
        XmlNode trophies = player.AppendChild(playerDoc.CreateElement(trophies_NodeName));
        XmlElement count = (XmlElement)trophies.AppendChild(playerDoc.CreateElement(trophies_Count_NodeName));
        XmlElement showed = (XmlElement)trophies.AppendChild(playerDoc.CreateElement(trophies_Showed_NodeName));
        XmlElement hints = (XmlElement)trophies.AppendChild(playerDoc.CreateElement(trophies_Hints_NodeName));

        for (int i = 0; i < TrophiesController.trophies.Length; i++)
        {
            count.SetAttribute(trophies_AttributeName + i, Encrypter.fEncrypt("0"));
            showed.SetAttribute(trophies_AttributeName + i, Encrypter.fEncrypt("FALSE"));
        }
        for (int p = 0; p < LVL.gate.PackCount; p++)
            for (int l = 0; l < LVL.gate.LevelsInPack; l++)
                hints.SetAttribute("p" + p + "_l" + l, "0");
    }
    private static void fCreateLevels(XmlNode player)
    {
        XmlElement levels = playerDoc.CreateElement(levels_NodeName);
        XmlNode lvls = player.AppendChild(levels);
        // The levels node itself carries the selection and tutorial attributes. curLevel is then
        // reused for each per-level child.
        XmlElement curLevel = (XmlElement)lvls;

        curLevel.SetAttribute(levels_levelSelect, "0");
        curLevel.SetAttribute(levels_packSelect, "0");
        curLevel.SetAttribute(levels_tutorialPage, "0");
        curLevel.SetAttribute(levels_tutorialPage2, "0");
        curLevel.SetAttribute(levels_tutorialPage3, "0");
        curLevel.SetAttribute(levels_tutorialHint, "0");

        for (int p = 0; p < LVL.gate.PackCount; p++)
            for (int l = 0; l < LVL.gate.LevelsInPack; l++)
            {
                curLevel = playerDoc.CreateElement(levels_packHeader + p + levels_levelHeader + l);

                // Packs below PacksInWorld start bought; with PacksInWorld 2, packs 0 and 1 are
                // bought and pack 2 is not. Only pack 0, level 0 starts open.
                curLevel.SetAttribute(levels_Buy_AttributeName, Encrypter.fEncrypt(
                     p < LVL.gate.PacksInWorld ? "TRUE" : "FALSE"));
                curLevel.SetAttribute(levels_Status_AttributeName, Encrypter.fEncrypt(
                    p == 0 && l == 0 ? "TRUE" : "FALSE"));
                curLevel.SetAttribute(levels_Stars_AttributeName, Encrypter.fEncrypt("0"));
                curLevel.SetAttribute(levels_BestTime_AttributeName, Encrypter.fEncrypt("9999"));

                lvls.AppendChild(curLevel);
            }
    }
}
