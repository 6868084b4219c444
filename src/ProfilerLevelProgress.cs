/*
 * Keeps an unfinished puzzle and the last visited scene inside the selected profile's node.
 * Progress for each pack and level is one element named from LVL.gate.PackSelect and LevelSelect.
 * It holds the Griddle counters as plain attributes and, for each index of the first grid
 * dimension, an x child with one y attribute per cell. fLoadProgress reads every x and y entry for
 * the current grid size without checks, so it needs data saved with that same size.
 * fDeleteProgress and fSaveLastScene write the file at once; fSaveProgress only changes playerDoc.
 */
using System;
using System.Xml;
using System.Xml.XPath;
using UnityEngine.UI;
using UnityEngine;

public class ProfilerLevelProgress : ProfilerData
{

    public static void fDeleteProgress()
    {
        XmlNode saveingNode = ProfilerSystems.fGetNodeOfSelectProfile();
        // With no stored progress for the current level, nothing is removed or saved.
        XmlNode progress = saveingNode.SelectSingleNode(progress_NodeName + LVL.gate.PackSelect + "_" + LVL.gate.LevelSelect);
        if (progress == null)
            return;
        saveingNode.RemoveChild(progress);
        ProfilerSaver.fSaveFile();
    }

    public static void fSaveProgress()
    {
        XmlNode saveingNode = ProfilerSystems.fGetNodeOfSelectProfile();
        string nodeName = progress_NodeName + LVL.gate.PackSelect + "_" + LVL.gate.LevelSelect;
        // An existing node is updated in place and its x children are reused. A new node is filled
        // first and attached at the end.
        bool isExsist = saveingNode.SelectSingleNode(nodeName) != null;

        XmlNode progress = isExsist ? saveingNode[nodeName] :
            playerDoc.CreateElement(nodeName);
        XmlElement curProgress = (XmlElement)progress;

        curProgress.SetAttribute(progress_Mistakes_AttributeName, Griddle.gate.errors + "");
        curProgress.SetAttribute(progress_Gold_AttributeName, Griddle.gate.money + "");
        curProgress.SetAttribute(progress_MoneyNum_AttributeName, SpecialMoney.moneyNum + "");
        curProgress.SetAttribute(progress_DropSeed_AttributeName, SpecialMoney.dropSeed + "");

        curProgress.SetAttribute(progress_Time_AttributeName, Griddle.gate.playTime + "");
        // For example, a 5 by 10 grid gives children x0 to x4, each with attributes y0 to y9
        // holding the painted-cell integers.
        for (int i = 0; i < Griddle.gate.girdSize[0]; i++)
        {
            curProgress = !isExsist ? (XmlElement)progress.AppendChild(playerDoc.CreateElement("x" + i)) :
                progress["x" + i];
            for (int j = 0; j < Griddle.gate.girdSize[1]; j++)
                curProgress.SetAttribute("y" + j, Griddle.gate.paintedCells[i, j] + "");
        }
        if (!isExsist)
            saveingNode.AppendChild(progress);
    }

    public static void fLoadProgress()
    {
        XmlNode savingNode = ProfilerSystems.fGetNodeOfSelectProfile();
        string nodeName = progress_NodeName + LVL.gate.PackSelect + "_" + LVL.gate.LevelSelect;
        // Without saved progress, the Griddle values are left as they are.
        if (savingNode.SelectSingleNode(nodeName) == null)
        { return; }
        savingNode = savingNode[nodeName];
        XmlElement curProgress = (XmlElement)savingNode;

        Griddle.gate.errors = System.Convert.ToInt32(
            curProgress.GetAttribute(progress_Mistakes_AttributeName));
        // Gold and the special money count are restored only on desktop; on mobile the current
        // values are kept.
        if (!Status.isMobile)
        {
            Griddle.gate.money = System.Convert.ToInt32(
                curProgress.GetAttribute(progress_Gold_AttributeName));
            SpecialMoney.moneyNum = System.Convert.ToInt32(
                curProgress.GetAttribute(progress_MoneyNum_AttributeName));
        }
        SpecialMoney.dropSeed = System.Convert.ToInt32(
                curProgress.GetAttribute(progress_DropSeed_AttributeName));

        Griddle.gate.playTime = System.Convert.ToInt32(
            curProgress.GetAttribute(progress_Time_AttributeName));

        for (int i = 0; i < Griddle.gate.girdSize[0]; i++)
        {
            curProgress = savingNode["x" + i];

            for (int j = 0; j < Griddle.gate.girdSize[1]; j++)
            {
                Griddle.gate.paintedCells[i, j] = System.Convert.ToInt32(
                    curProgress.GetAttribute("y" + j));
            }
        }
    }
    public static void fSaveLastScene(string type)
    {
        XmlNode savingNode = ProfilerSystems.fGetNodeOfSelectProfile();
        string nodeName = "LastScene";
        // A single LastScene node is created on first use and overwritten after that. It records
        // the scene type with the current pack and level.
        bool isExsist = savingNode.SelectSingleNode(nodeName) != null;

        XmlElement curProgress = isExsist ? savingNode[nodeName] :
            (XmlElement)savingNode.AppendChild(playerDoc.CreateElement(nodeName));

        curProgress.SetAttribute("type", type);
        curProgress.SetAttribute("pack", LVL.gate.PackSelect + "");
        curProgress.SetAttribute("level", LVL.gate.LevelSelect + "");
        ProfilerSaver.fSaveFile();
    }
    public static int fLoadLastScene()
    {
        XmlNode savingNode = ProfilerSystems.fGetNodeOfSelectProfile();
        string nodeName = "LastScene";
        if (savingNode.SelectSingleNode(nodeName) == null)
        {
            // With no record, the result is 0, the same as for an unknown type, and the selection
            // is unchanged.
            return 0;
        }
        XmlElement curProgress = savingNode[nodeName];
        string type = curProgress.GetAttribute("type");
        // Pack and level are restored before the type is mapped: MiniGame returns 1, Dialogue
        // returns 2, and any other type returns 0.
        LVL.gate.PackSelect = System.Convert.ToInt32(curProgress.GetAttribute("pack"));
        LVL.gate.LevelSelect = System.Convert.ToInt32(curProgress.GetAttribute("level"));
        switch (type)
        {
            case "MiniGame": return 1;
            case "Dialogue": return 2;
            default:return 0;
        }
    }

}
