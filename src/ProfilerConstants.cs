/*
 * Holds the shared constants of the save format: the profile limit, the file name and extension,
 * the folder suffix added to the application-data path, and the element and attribute names used
 * in the header and profile XML documents. Every ProfilerData subclass builds and reads nodes with
 * these names. Changing a value here means files written earlier no longer match that node or
 * attribute, and the loaders then throw.
 */
using System.Xml.XPath;
using UnityEngine.UI;
using UnityEngine;

public class ProfilerConstants
{
    #region //Paths
    protected static readonly int profilesCount = 6;
    /// <summary>
    /// This is the header's file name. Each profile's own file uses the profile name in its place,
    /// with the same extension and folder.
    /// </summary>
    protected static readonly string fileName = "Save";
    protected static readonly string fileExt = ".save";
    protected static readonly string generalNodeName = "p456";
    protected static readonly string selectPlayer_AttributeName = "p426345";

    /// <summary>
    /// Prefix for the header's child elements that hold profile names. fCreateProfile appends the
    /// entry's index.
    /// </summary>
    protected static readonly string player_FileName = "p4263452";
    protected static readonly string playerNodeName = "p45455";
    protected static readonly string playerNodeAttributeName = "p002";

    protected static readonly string shop_NodeName = "p777";
    protected static readonly string shop_Money_AttributeName = "p4562";
    protected static readonly string shop_Lifes_AttributeName = "p113";
    protected static readonly string shop_Mistakes_AttributeName = "p4657";
    protected static readonly string shop_NewLife_AttributeName = "p7788";
    protected static readonly string shop_Tutorial_AttributeName = "p008";
    /// <summary>
    /// One attribute per hint slot, with the hint index appended to this prefix.
    /// </summary>
    protected static readonly string shop_Hints_AttributeName = "p1112";

    protected static readonly string settings_NodeName = "p346";
    protected static readonly string settings_Sound_AttributeName = "p1234";
    protected static readonly string settings_Music_AttributeName = "p36546";
    protected static readonly string settings_Screen_AttributeName = "p1242354";
    protected static readonly string settings_Cursor_AttributeName = "p54788";

    protected static readonly string minigame_NodeName = "p573454";
    protected static readonly string minigame_AttributeName = "p789";

    protected static readonly string dialogues_NodeName = "p88543";
    protected static readonly string dialogues_AttributeName = "p6456";

    protected static readonly string trophies_NodeName = "p777h";
    protected static readonly string trophies_Count_NodeName = "p123";
    protected static readonly string trophies_Showed_NodeName = "p67";
    protected static readonly string trophies_Hints_NodeName = "p34r";
    /// <summary>
    /// Shared attribute prefix under the count and shown trophy nodes, followed by the trophy
    /// index.
    /// </summary>
    protected static readonly string trophies_AttributeName = "p12";

    protected static readonly string levels_NodeName = "p161";
    /// <summary>
    /// Each level element's name is this prefix, the pack index, the level header and the level
    /// index.
    /// </summary>
    protected static readonly string levels_packHeader = "pQ";
    protected static readonly string levels_levelHeader = "_pQ";
    protected static readonly string levels_levelSelect = "p7u";
    protected static readonly string levels_packSelect = "p1s";
    /// <summary>
    /// The three tutorial page values and the tutorial hint are attributes of the levels node
    /// itself.
    /// </summary>
    protected static readonly string levels_tutorialPage = "p1x";
    protected static readonly string levels_tutorialPage2 = "p7";
    protected static readonly string levels_tutorialPage3 = "p4";
    protected static readonly string levels_tutorialHint = "p11";
    protected static readonly string levels_Buy_AttributeName = "p3";
    protected static readonly string levels_Status_AttributeName = "x";
    protected static readonly string levels_Stars_AttributeName = "p5";
    protected static readonly string levels_BestTime_AttributeName = "p1";

    /// <summary>
    /// Progress elements append the pack, an underscore and the level to this name, and sit
    /// directly under the player node.
    /// </summary>
    protected static readonly string progress_NodeName = "pe3ty55";
    protected static readonly string progress_Mistakes_AttributeName = "p55673";
    protected static readonly string progress_Gold_AttributeName = "p7974";
    protected static readonly string progress_MoneyNum_AttributeName = "p700";
    protected static readonly string progress_DropSeed_AttributeName = "p7001";
    protected static readonly string progress_Time_AttributeName = "p6789";
    #endregion
    /// <summary>
    /// Appended to the roaming application-data folder to form the save directory in
    /// ProfilerData.path.
    /// </summary>
    protected static readonly string pathPC = "/solrozo/Fairytale Griddlers - Red Riding Hood secret";
}
