/*
 * Builds a level when the scene starts. It reads the level XML, resets every field of
 * `Griddle.gate`, fills the solution grid and cell colors, and derives the clue numbers. Only then
 * does it spawn the board, props and numbers, scale the board and validate. The order matters
 * because the spawners and the validator read the arrays `fLoadLevel` fills. `doc` holds the
 * parsed file only while loading.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using TMPro;

public class GriddleLoader : MonoBehaviour
{
    /// <summary>
    /// Bit offsets of each channel inside a 32-bit ARGB value: alpha in the top byte, then red,
    /// green, blue.
    /// </summary>
    private const int ARGBRedShift = 16;
    private const int ARGBGreenShift = 8;
    private const int ARGBBlueShift = 0;
    private const int ARGBAlphaShift = 24;

    public GriddleAnimation GA;
    public GriddleSpawnBoard GSB;
    public GriddleSpawnProops GSP;
    public GriddleSpawnNumbers GSN;
    public GriddleValidation GV;
    public GameObject MainTeme;
    private XmlDocument doc;

    private void Awake()
    {
        Ad_AdMob.fHide("Top");
        fLoadLevel();
        GSB.fSpawn();
        GSP.fSpawn();
        GSN.fSpawn();
        GSB.fScaleBoard();
        GV.fValidate();
        Anal.gate.fSendScene();
        if(Audio_GriddleMusick.gate == null)
            Instantiate(MainTeme); 
    }
    private void fLoadLevel()
    { 
        fLoadDocumentByWay(LVL.gate.LevelWay);
        fPrepareData();
        fFillPointsArray();
        fPrepareNumbers();
        // The document is released once parsing is done; nothing later reads it.
        doc = null;
        // A failure while loading saved progress is swallowed so the level still opens without it.
        try
        {
            ProfilerLevelProgress.fLoadProgress();
        }
        catch{}
        SpecialMoney.fSetDrop();
    }
    private void fLoadDocumentByWay(string path)
    {
        doc = new XmlDocument();
        doc.XmlResolver = null;
        // When a Resources/Levels folder exists beside the data path, the level is read from disk;
        // otherwise the same path is loaded as a built-in TextAsset. A null resolver stops the
        // parser fetching external resources.
        if (System.IO.Directory.Exists(Application.dataPath + "/../Resources/Levels"))
            doc.Load(Application.dataPath + "/../Resources/" + path + ".xml");
        else
        {
            TextAsset levelAsset = Resources.Load(path) as TextAsset;
            doc.LoadXml(levelAsset.text);
        } 
    }
    private void fPrepareData()
    {
        Griddle.gate.girdSize[0] = System.Convert.ToInt32(doc.SelectSingleNode("gLevel/settings/gird0").InnerText);
        Griddle.gate.girdSize[1] = System.Convert.ToInt32(doc.SelectSingleNode("gLevel/settings/gird1").InnerText);
        // Integer division, so any rows beyond a whole multiple of `Const.ROWS_IN_DESK` do not
        // make an extra sector.
        Griddle.gate.sectorCount[0] = Griddle.gate.girdSize[0] / Const.ROWS_IN_DESK;
        Griddle.gate.sectorCount[1] = Griddle.gate.girdSize[1] / Const.ROWS_IN_DESK;
        Griddle.gate.girdLength = new Vector2(0, 0);
        Griddle.gate.girdStartPoint = new Vector2(0, 0);
        Griddle.gate.controlCells = new int[Griddle.gate.girdSize[0], Griddle.gate.girdSize[1]];
        Griddle.gate.coloredCells = new Color[Griddle.gate.girdSize[0], Griddle.gate.girdSize[1]];        
        Griddle.gate.controlCellsCount = 0;               
        Griddle.gate.paintedCells = new int[Griddle.gate.girdSize[0], Griddle.gate.girdSize[1]];
        Griddle.gate.paintedTrueCells = new int[Griddle.gate.girdSize[0], Griddle.gate.girdSize[1]];
        Griddle.gate.cellsScript = new GriddleCell[Griddle.gate.girdSize[0], Griddle.gate.girdSize[1]];
        // Difficulty defaults to 1 when the level file has no difficulty node.
        Griddle.gate.difficulty = doc.SelectSingleNode("gLevel/settings/difficulty") == null ? 1 : System.Convert.ToInt32(doc.SelectSingleNode("gLevel/settings/difficulty").InnerText);
        Griddle.gate.isPaint = false;
        Griddle.gate.isTypeCross = false;
        Griddle.gate.startPoint = new int[2];
        Griddle.gate.endPoint = new int[2];
        Griddle.gate.paintType = new int[2];
        Griddle.gate.paintType[0] = 0;
        Griddle.gate.paintType[1] = 1;
        Griddle.gate.typeCellHover = null;
        Griddle.gate.onMoved = false;
        Griddle.gate.isShifted = false;
        Griddle.gate.isStartPaint = false;
        Griddle.gate.isCellClicked = false;
        Griddle.gate.errors = 0;
        Griddle.gate.money = 0;
        Griddle.gate.usedHints = 0;
        Griddle.gate.playTime = 0;
        Griddle.gate.finish = false;
        // Fresh lists, so images and numbers from a previous level are not kept.
        GA.griddleShowedImages = new List<SpriteRenderer>();
        GA.griddleHidedImages = new List<SpriteRenderer>();
        GA.griddleNumbers = new List<TextMeshPro>();
        SpecialMoney.fSetMoneyMax();
    }
    private void fFillPointsArray()
    {
        for (int i = 0; i < Griddle.gate.girdSize[0]; i++)
            for (int j = 0; j < Griddle.gate.girdSize[1]; j++)
            {
                // Nodes are named like "x3y7"; a missing node makes `SelectSingleNode` return null
                // and this line throw. Only cells equal to `paint` are counted as solution cells.
                Griddle.gate.controlCells[i, j] = System.Convert.ToInt32(doc.SelectSingleNode("gLevel/UnColor_True/x" + i + "y" + j).InnerText);
                if (Griddle.gate.controlCells[i, j] == Griddle.paint)
                    Griddle.gate.controlCellsCount++;
                int val = System.Convert.ToInt32(doc.SelectSingleNode("gLevel/UnColor_False/x" + i + "y" + j).InnerText);
                // Masking the sign-extended int keeps its 32 bits as a non-negative value, e.g.
                // -16777216 becomes 4278190080 (0xFF000000), which `fGetColor` reads as opaque
                // black.
                long argb = val & 0xffffffff;
                Griddle.gate.coloredCells[i, j] = fGetColor(argb);
            }
    }
    private Color32 fGetColor(long argb)
    {
        return new Color32((byte)((argb >> ARGBRedShift) & 0xff), (byte)((argb >> ARGBGreenShift) & 0xff), (byte)((argb >> ARGBBlueShift) & 0xff), (byte)((argb >> ARGBAlphaShift) & 0xff));
    }
    private void fPrepareNumbers()
    {
        Griddle.gate.nums = new int[2][][];
        // `i` walks both axes while `j` is the other one: `nums[0]` has `girdSize[0]` lines of
        // length `girdSize[1]`, and `nums[1]` the reverse.
        for (int i = 0, j = 1; i < 2; i++, j--)
        {
            Griddle.gate.nums[i] = new int[Griddle.gate.girdSize[i]][];
            for (int n = 0; n < Griddle.gate.nums[i].Length; n++)
                Griddle.gate.nums[i][n] = new int[Griddle.gate.girdSize[j]];
        }
        // Run-length counting. `k[i]` picks the line and `k[j]` walks along it. Every non-empty
        // cell adds to slot `n`, and an empty cell moves `n` to the next index, so each run's
        // length lands at the index of its first cell with zeros elsewhere. Line [P,P,0,P] gives
        // [2,0,0,1].
        for (int i = 0, j = 1; i < 2; i++, j--)
        {
            int[] k = new int[2];
            while (k[i] < Griddle.gate.girdSize[i])
            {
                k[j] = 0;
                int n = 0;
                while (k[j] < Griddle.gate.girdSize[j])
                { 
                    // `k[0]`, `k[1]` always index the grid as x, y, whichever axis is being
                    // scanned; any value other than `notPaint` counts as filled.
                    if (Griddle.gate.controlCells[k[0], k[1]] != Griddle.notPaint)
                        Griddle.gate.nums[i][k[i]][n]++;
                    else
                        n = k[j] + 1;
                    k[j]++;
                }
                k[i]++; 
            }
        }
    }
}
