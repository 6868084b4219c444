/*
 * Manages player profiles through the header XML document. Its root holds one child per profile,
 * with the profile name as the child's text, plus a selected-player attribute. Selecting a profile
 * updates that attribute and saves the header at once, while the selected profile's own data is
 * read from the root of playerDoc.
 */
#define UNITY

using UnityEngine;
using System.Xml;
using System.IO;

// Система управления профилями игроков
public class ProfilerSystems : ProfilerData {

    public static bool fHasProfiles() {
        if (fGetProfileCount() > 0) {
            return true;
        }
        return false;
    }

    public static int fGetProfileCount() {
        // Counts every child of the header root as a profile.
        return headerDoc.FirstChild.ChildNodes.Count;
    }

    public static bool fIsExsistProfile(string name) {
        XmlNodeList list = headerDoc.FirstChild.ChildNodes;
        for (int i = 0; i < list.Count; i++) {
            if (list[i].InnerText == name) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The caller must size names to at least fGetProfileCount().
    /// </summary>
    public static void fSetProfileNames(ref string[] names) {
        XmlNodeList list = headerDoc.FirstChild.ChildNodes;
        for (int i = 0; i < list.Count; i++) {
            names[i] = list[i].InnerText;
        }
    }

    // При смене выбранного профиля
    public static void fSetSelectProfile(string name) {
        selectProfile = name;
        XmlElement element = (XmlElement)headerDoc.FirstChild;
        element.SetAttribute(ProfilerConstants.selectPlayer_AttributeName, name);
        headerDoc.Save(fGetSavePath(ProfilerConstants.fileName));
    }

    // Execute in awake. Call when select profile doesn't exsist.
    public static void fSetSelectProfile() {
        if (fHasProfiles()) {
            // Falls back to the first listed profile, or to an empty name when none exist.
            fSetSelectProfile(headerDoc.FirstChild.FirstChild.InnerText);
        } else {
            fSetSelectProfile(string.Empty);
        }
    }

    public static XmlNode fGetNodeOfSelectProfile() {
        return playerDoc.FirstChild;
    }

    // Удаление текущего профиля
    public static void fDeleteCurrentProfile() {
        // Removes only the first header entry whose text matches, then deletes the profile's file.
        // The header change stays in memory until the header is saved.
        XmlNodeList list = headerDoc.FirstChild.ChildNodes;
        for (int i = 0; i < list.Count; i++) {
            if (list[i].InnerText == selectProfile) {
                headerDoc.FirstChild.RemoveChild(list[i]);
                break;
            }
        }
        File.Delete(fGetSavePath(selectProfile));
    }
}
