using System;
using UnityEngine;

/// <summary>
/// The console start: `dotnet run --project example [premium|freemium|mobile] [editor]`, then
/// typed commands (help lists them) until quit; editor plays as in Unity's editor, where the cheats work.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Application.isEditor = Array.IndexOf(args, "editor") >= 0;
        Console.WriteLine(Host.fStart(args.Length > 0 ? args[0] : "premium"));
        Console.WriteLine("type help for the commands");
        string line;
        while (!Player.quit && (line = Console.ReadLine()) != null)
            Console.WriteLine(Host.fCommand(line));
    }
}
