using System;
using System.IO;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the example does, with its saves and logs in a new temporary folder, and
/// plays typed lines.
/// </summary>
public static class Play
{
    public static string folder;

    /// <summary>
    /// A new start of the build; the same folder keeps the saves of the start before.
    /// </summary>
    public static string fStart(string build = "premium", bool newFolder = true)
    {
        if (newFolder || folder == null)
            folder = Directory.CreateTempSubdirectory("griddle").FullName;
        Directory.CreateDirectory(folder + "/config");
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", folder + "/config");
        Application.dataPath = folder + "/Data";
        Host.settle = 2f;
        Host.fStart(build);
        return Host.fCommand("wait 10");
    }

    /// <summary>
    /// Runs the lines and returns the screen after the last.
    /// </summary>
    public static string f(params string[] lines)
    {
        string screen = null;
        foreach (string line in lines)
            screen = Host.fCommand(line);
        return screen;
    }

    /// <summary>
    /// A new game on a new profile, in the main menu.
    /// </summary>
    public static string fNewProfile(string build = "premium", string name = "Ann")
    {
        string screen = fStart(build);
        // on mobile the game makes its profile itself
        return build == "mobile" ? screen : f("type " + name, "press GUI_Profiler.fCreate");
    }
}
