/*
 * Holds the state shared by the profile classes: the header and current player XML documents, the
 * selected profile's name, and the save folder under the user's application-data directory. Each
 * file path is built from that folder, a file name and the shared extension.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.XPath;
using UnityEngine.UI;
using UnityEngine;
public class ProfilerData : ProfilerConstants
{

    protected static XmlDocument headerDoc;
    protected static XmlDocument playerDoc;
    public static string selectProfile;

#region DERECTORY
    protected static string path { get { return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + pathPC; } }
    public static bool saveExist { get { return Directory.Exists(path); } }
    protected static string fGetSavePath(string fileName) { return path + "/" + fileName + fileExt; }
#endregion
}
