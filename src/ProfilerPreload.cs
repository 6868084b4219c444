/*
 * Prepares the save documents at start-up. fFirstLoad resets both documents and the selection,
 * then loads the header and, through it, the selected profile's file. If the header fails to load,
 * the error is logged and a new empty header is written. fCreateHeaderFile also makes sure the
 * save folder exists.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.XPath;
using UnityEngine.UI;
using UnityEngine;

public class ProfilerPreload : ProfilerData
{
    #region //Load/Start
    public static void fFirstLoad()
    {
        fRefresh();
        try { fLoadFile(); }
        catch (Exception e)
        {
            Debug.LogError("Error load=" + e.Message + "|OnMethod=" + e.TargetSite);
            fCreateHeaderFile();//главный save
        }
    }
    private static void fLoadFile()
    {
        headerDoc.Load(fGetSavePath(fileName));
        XmlElement header = (XmlElement)headerDoc.FirstChild;
        // The header root's attribute gives the selected profile's name, which is also that
        // profile's file name.
        selectProfile = header.GetAttribute(selectPlayer_AttributeName);
        try
        {
            // A missing or unreadable profile file is ignored here, which leaves playerDoc empty.
            playerDoc.Load(fGetSavePath(selectProfile));
        }
        catch { }
    }
    #endregion

    #region //Create General
    public static void fCreateHeaderFile()
    {
        // Creates the save folder if it is missing before writing. The new header selects no
        // profile and lists no entries.
        Directory.CreateDirectory(path);
        fRefresh();

        headerDoc = new XmlDocument();
        XmlElement header = headerDoc.CreateElement(generalNodeName);

        header.SetAttribute(selectPlayer_AttributeName, string.Empty);
        headerDoc.AppendChild(header);
        headerDoc.Save(fGetSavePath(fileName));

    }
    private static void fRefresh()
    {
        headerDoc = new XmlDocument();
        headerDoc.XmlResolver = null;
        playerDoc = new XmlDocument();
        playerDoc.XmlResolver = null;
        selectProfile = string.Empty;
    }
    #endregion
}
