/*
 * Writes the configured game constants into LVL.gate and resets progress to a fresh-profile state.
 * This includes the pack and level counts, costs, mini-game and dialogue packs, and life recovery
 * times. Per-level arrays are allocated as packCount × levelsInPack. Money starts at zero, lives
 * start at the maximum, and the tutorial is marked not done.
 */
using System;
using UnityEngine;

/// <summary>
/// Initialization of start params
/// </summary>
public class LoadStats : MonoBehaviour
{
    public int[] worldCosts;
    public int packCount;
    public int levelsInPack;
    public int packsInWorld;
    public int backsInWorld;
    public int[] lifesRecovery;
    public int lifesMax;
    public int mistakesMax;
    public int startMistakes;
    public int hintsCount;
    public int[] packsOfMiniGame;
    public DialogueTime[] packsOfDialogues;

    void Start()
    {
        fLoadLvlStats();
    }

    void fLoadLvlStats()
    {
        // Each per-level table is indexed [pack, level], matching how the map code reads LevelOpen
        // and LevelStars.
        LVL.gate.LevelBuyed = new bool[packCount, levelsInPack];
        LVL.gate.LevelOpen = new bool[packCount, levelsInPack];
        LVL.gate.LevelStars = new int[packCount, levelsInPack];
        LVL.gate.LevelBestTime = new int[packCount, levelsInPack];
        LVL.gate.WorldCost = worldCosts;
        LVL.gate.PackCount = packCount;
        LVL.gate.LevelsInPack = levelsInPack;
        LVL.gate.PacksInWorld = packsInWorld;
        LVL.gate.PackSelect = 0;
        LVL.gate.LevelSelect = 0;
        LVL.gate.BacksInWorld = backsInWorld;
        LVL.gate.NextPackAnim = false;
        LVL.gate.Money = 0;
        LVL.gate.Lifes = lifesMax;
        LVL.gate.LifesMax = lifesMax;
        // A start value of zero or less is raised to 1.
        LVL.gate.Mistakes = startMistakes > 0 ? startMistakes : 1;
        LVL.gate.StartMistakes = startMistakes > 0 ? startMistakes : 1;
        LVL.gate.Hints = new int[hintsCount];
        // The flag arrays line up index for index with packsOfMiniGame and packsOfDialogues.
        LVL.gate.MiniGame = new bool[packsOfMiniGame.Length];
        LVL.gate.Dialogues = new bool[packsOfDialogues.Length];
        LVL.gate.PacksOfMiniGame = packsOfMiniGame;
        LVL.gate.PacksOfDialogues = packsOfDialogues;
        LVL.gate.NewLifeConst = new TimeSpan[lifesRecovery.Length];
        for (int i = 0; i < lifesRecovery.Length; i++)
        {
            // Each entry is in minutes, so 30 becomes a 00:30:00 span.
            LVL.gate.NewLifeConst[i] = new TimeSpan(0, lifesRecovery[i], 0);
        }
        LVL.gate.tutorialDone = false;
    }
}
