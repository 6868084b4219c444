/*
 * Renames numbered level files and then starts the scene load. When a Resources/Levels folder sits
 * beside the data folder, every "N.lvl" from 1 to 40 in it and its subfolders becomes
 * "Level_(N-1).xml". The load through LoaderBar starts whether or not the folder exists.
 */
using UnityEngine;
using System.IO;

/// <summary>
/// Loads scene.
/// </summary>
public class LevelRename : MonoBehaviour {

    private const int LEVELS = 40;

    public LoaderBar LB;

    private int count;

	void Start () {
        fCheckLevels();
    }

    void fCheckLevels()
    {
        if (!Directory.Exists(Application.dataPath + "/../Resources/Levels"))
        {
            LB.fLoadLevel();
            return;
        }
        fRename(Application.dataPath + "/../Resources/Levels");
        LB.fLoadLevel();
    }

    void fRename(string dir)
    {
        DirectoryInfo directory = new DirectoryInfo(dir);
        // This check skips the 40 lookups in folders with no .lvl files; subfolders are searched
        // either way.
        FileInfo[] files = directory.GetFiles("*.lvl");
        if (files.Length > 0)
        {
            for (int i = 0; i < LEVELS ; i++)
            {
                files = directory.GetFiles(i + 1 + ".lvl");
                if (files.Length > 0)
                {
                    // Names are shifted down by one, so "5.lvl" becomes "Level_4.xml"; other .lvl
                    // names are not touched.
                    files[0].MoveTo(files[0].DirectoryName + "/Level_" + i + ".xml");
                    count++;
                }
            }
        }
        DirectoryInfo[] dirs = directory.GetDirectories();
        foreach (DirectoryInfo d in dirs)
            fRename(d.FullName);
    }
}
