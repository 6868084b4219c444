using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Plays the Unity player's part: builds the scenes (HostScenes.cs), runs the player loop and turns
/// typed lines into input; each command answers with what the screen shows.
/// </summary>
public static partial class Host
{
    public const string usage =
@"press <Component>.<method> [args]  call the method of a button on the screen, on the active component (Component#n: the n-th one; an object name works too)
cell <x> <y> [0|1] [down|up]       the board cell under the pointer: click it with mouse button 0 or 1, or only press/release
drag <x1> <y1> <x2> <y2> [0|1]     paint (0) or cross (1) the line of cells from the first to the second
mouse <button> down|up [x y]       press or release a mouse button where the pointer is, or at x y
                                   (down again at another x y while held drags: swipes, map, board pan)
scroll <amount>                    turn the mouse wheel (map, board zoom)
key <KeyCode> [down|up]            press (and release) a key, e.g. key Return (any key), key Keypad1
type <text>                        type into the active input field
wait <seconds>                     let the game run
show                               print the screen
help                               this text
quit                               quit the game";

    /// <summary>
    /// Seconds the game runs after each action, so that its animations and scene loads end.
    /// </summary>
    public static float settle = 2f;

    /// <summary>
    /// Root objects that the host built, in order; the screen and press look under them.
    /// </summary>
    public static List<GameObject> roots = new List<GameObject>();

    /// <summary>
    /// Starts the player as a build: premium (default), freemium or mobile.
    /// </summary>
    public static string fStart(string build)
    {
        Player.Reset();
        roots.Clear();
        // A new start of the game in the same process: the banners of the last one go.
        Ad_AdMob.banners.Clear();
        GoogleMobileAds.Api.BannerView.views.Clear();
        Player.resourceTexts["Platform"] = build == "freemium" ? "windows_mpc_freemium" : build == "mobile" ? "android_mpc_freemium" : "windows_mpc_premium";
        Application.platform = build == "mobile" ? RuntimePlatform.Android : RuntimePlatform.WindowsPlayer;
        Player.sceneBuilder = fBuild;
        Input.mousePosition = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
        UnityEngine.SceneManagement.SceneManager.LoadScene("Splash");
        Player.Frame();
        return fScreen();
    }

    /// <summary>
    /// Runs one typed line and returns the screen after it.
    /// </summary>
    public static string fCommand(string line)
    {
        string[] w = line.Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0)
            return fScreen();
        try
        {
            switch (w[0])
            {
                case "help": return usage;
                case "show": return fScreen();
                case "wait": Player.Wait(fFloat(w[1])); return fScreen();
                case "quit":
                    Application.Quit();
                    for (int i = 0; i < 10 && !Player.quit; i++)
                        Player.Frame();
                    return "bye";
                case "press":
                    if (fDisabled(line.Trim().Substring(6).Trim()))
                        return "the button is disabled\n" + fScreen();
                    if (!fOnScreen(line.Trim().Substring(6).Trim()))
                        return "no button on the screen makes that call\n" + fScreen();
                    fPointer(line.Trim().Substring(6).Trim());
                    // a button whose onClick makes several calls is named after them, joined by " + "
                    foreach (string call in line.Trim().Substring(6).Split('+'))
                    {
                        string[] c = ("press " + call).Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                        fPress(c[1], c);
                    }
                    break;
                case "cell": fCell(w); break;
                case "drag": fDrag(w); break;
                case "mouse":
                    if (w.Length > 4)
                        Input.mousePosition = new Vector3(fFloat(w[3]), fFloat(w[4]), 0f);
                    Input.SetMouseButton(int.Parse(w[1]), w[2] == "down");
                    Player.Frame();
                    break;
                case "scroll":
                    Input.SetAxis("Mouse ScrollWheel", fFloat(w[1]));
                    Player.Frame();
                    break;
                case "key": fKey(w); break;
                case "type": fType(line.Trim().Substring(5)); break;
                default: return "unknown command, type help";
            }
        }
        catch (Exception e)
        {
            return "error: " + (e is TargetInvocationException ? e.InnerException : e).Message + "\n" + fScreen();
        }
        Player.Wait(settle);
        return fScreen();
    }

    static float fFloat(string s)
    {
        return float.Parse(s, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Every live behaviour under the host's roots, active ones only.
    /// </summary>
    static List<MonoBehaviour> fBehaviours()
    {
        roots.RemoveAll(r => r == null);
        List<MonoBehaviour> all = new List<MonoBehaviour>();
        foreach (GameObject r in roots)
            all.AddRange(r.GetComponentsInChildren<MonoBehaviour>());
        return all;
    }

    /// <summary>
    /// A button that shows but cannot be clicked refuses the press, as in Unity.
    /// </summary>
    static bool fDisabled(string call)
    {
        foreach (GameObject r in roots)
            foreach (Button b in r.GetComponentsInChildren<Button>())
                if (b.name == call && !b.interactable)
                    return true;
        return false;
    }

    /// <summary>
    /// A press makes only a call that the screen offers: a button or clickable object named after it (a held
    /// button makes both its pointer down and up), a slider or toggle named after the call its value makes, a
    /// card on the table by its place.
    /// </summary>
    static bool fOnScreen(string call)
    {
        string held = call.Replace("OnPointerUp", "OnPointerDown");
        foreach (GameObject r in roots)
            foreach (Component c in r.GetComponentsInChildren<Component>())
                if ((c is Button || c is BoxCollider) && c.name.Replace("OnPointerUp", "OnPointerDown") == held || (c is Slider || c is Toggle) && call.StartsWith(c.name + " ")
                    || c is MiniGame_Card && call == "MiniGame_Card#" + fPlace((MonoBehaviour)c) + ".OnMouseDown")
                    return true;
        return false;
    }

    /// <summary>
    /// What the player's click does before the calls, as in Unity: a button named after its onClick gets the pointer
    /// down and up on its object's handlers (GUI_ButtonState shows the pressed sprite and plays the click); a slider
    /// or toggle takes the typed value.
    /// </summary>
    static void fPointer(string call)
    {
        foreach (GameObject r in roots)
            foreach (Component c in r.GetComponentsInChildren<Component>())
            {
                if (c is Button && c.name == call && !call.EndsWith(".OnPointerDown") && !call.EndsWith(".OnPointerUp"))
                {
                    foreach (IPointerDownHandler h in c.GetComponentsInChildren<IPointerDownHandler>())
                        if (((Component)h).gameObject == c.gameObject)
                            h.OnPointerDown(new PointerEventData());
                    foreach (IPointerUpHandler h in c.GetComponentsInChildren<IPointerUpHandler>())
                        if (((Component)h).gameObject == c.gameObject)
                            h.OnPointerUp(new PointerEventData());
                    return;
                }
                if (c is Slider && call.StartsWith(c.name + " "))
                    ((Slider)c).value = fFloat(call.Substring(c.name.Length));
                if (c is Toggle && call.StartsWith(c.name + " "))
                    ((Toggle)c).isOn = bool.Parse(call.Substring(c.name.Length).Trim());
            }
    }

    /// <summary>
    /// Calls the method as a button's onClick would; "Type#n" picks the n-th active one (a card: the one at place n).
    /// </summary>
    static void fPress(string target, string[] w)
    {
        int dot = target.LastIndexOf('.');
        string who = target.Substring(0, dot), name = target.Substring(dot + 1);
        int index = 0, hash = who.IndexOf('#');
        if (hash >= 0)
        {
            index = int.Parse(who.Substring(hash + 1));
            who = who.Substring(0, hash);
        }
        int args = w.Length - 2;
        foreach (MonoBehaviour mb in fBehaviours())
        {
            if (mb.GetType().Name != who && mb.name != who)
                continue;
            MethodInfo m = null;
            foreach (MethodInfo mi in mb.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                if (mi.Name == name && (m == null || mi.GetParameters().Length == args))
                    m = mi;
            if (m == null || (mb is MiniGame_Card ? fPlace(mb) != index : index-- > 0))
                continue;
            ParameterInfo[] ps = m.GetParameters();
            object[] values = new object[ps.Length];
            for (int i = 0; i < ps.Length; i++)
                values[i] = i < args ? Convert.ChangeType(w[i + 2], ps[i].ParameterType, CultureInfo.InvariantCulture) : ps[i].HasDefaultValue ? ps[i].DefaultValue : null;
            object r = m.Invoke(mb, values);
            if (r is IEnumerator)
                mb.StartCoroutine((IEnumerator)r);
            return;
        }
        throw new Exception("no active " + who + " with " + name);
    }

    /// <summary>
    /// The pointer goes over the cell; without down/up it clicks there.
    /// </summary>
    static void fCell(string[] w)
    {
        int button = w.Length > 3 && char.IsDigit(w[3][0]) ? int.Parse(w[3]) : 0;
        string mode = w[w.Length - 1];
        Input.pointerObject = Griddle.gate.cellsScript[int.Parse(w[1]), int.Parse(w[2])].gameObject;
        if (mode != "up")
            Input.SetMouseButton(button, true);
        Player.Frame();
        if (mode == "down")
            return;
        Input.SetMouseButton(button, false);
        Player.Frame();
    }

    /// <summary>
    /// Press on the first cell, hold (a tap on mobile needs it to become a drag), move, release.
    /// </summary>
    static void fDrag(string[] w)
    {
        string b = w.Length > 5 ? w[5] : "0";
        fCell(new string[] { "cell", w[1], w[2], b, "down" });
        Player.Wait(0.4f);
        fCell(new string[] { "cell", w[3], w[4], b, "down" });
        fCell(new string[] { "cell", w[3], w[4], b, "up" });
    }

    static void fKey(string[] w)
    {
        KeyCode k = (KeyCode)Enum.Parse(typeof(KeyCode), w[1], true);
        if (w.Length < 3 || w[2] == "down")
        {
            Input.SetKey(k, true);
            Player.Frame();
        }
        if (w.Length < 3 || w[2] == "up")
        {
            Input.SetKey(k, false);
            Player.Frame();
        }
    }

    /// <summary>
    /// Types into the first active input field and fires its events, as typing would.
    /// </summary>
    static void fType(string text)
    {
        foreach (GameObject r in roots)
            foreach (InputField f in r.GetComponentsInChildren<InputField>())
            {
                f.text = text;
                f.onValueChanged.Invoke(f.text);
                f.onEndEdit.Invoke(f.text);
                return;
            }
        throw new Exception("no active input field");
    }

    /// <summary>
    /// What the screen shows: the scene, the visible texts, what OnGUI drew, the board, the buttons, money and
    /// lives.
    /// </summary>
    public static string fScreen()
    {
        StringBuilder s = new StringBuilder("== " + SceneManager.fGetActiveSceneName() + " ==\n");
        List<MonoBehaviour> all = fBehaviours();
        StringBuilder buttons = new StringBuilder();
        foreach (GameObject r in roots)
            foreach (Component c in r.GetComponentsInChildren<Component>())
            {
                string text = fShown(c);
                if (!string.IsNullOrEmpty(text))
                    s.Append(c.name + ": " + text.Replace("\n", " / ") + "\n");
                if (c is Button && ((Button)c).interactable || c is BoxCollider && !c.name.EndsWith("(Clone)"))
                    buttons.Append("[" + c.name + "] ");
            }
        // what OnGUI drew: labels without their rich-text tags, buttons with the screen point that clicks them
        foreach (KeyValuePair<Rect, string> g in GUI.drawn)
            s.Append("OnGUI: " + Regex.Replace(g.Value, "<[^>]*>", "") + (g.Value.StartsWith("[") ? " at " + (int)(g.Key.x + g.Key.width / 2f) + " " + (int)(Screen.height - g.Key.y - g.Key.height / 2f) : "") + "\n");
        foreach (MonoBehaviour mb in all)
        {
            if (mb is GUI_Map_Level)
            {
                GUI_Map_Level l = (GUI_Map_Level)mb;
                int stars = 0;
                foreach (Image i in l.StarSprite)
                    stars += i.enabled && i.sprite == l.GMD.LevelStar ? 1 : 0;
                s.Append("Level " + (l.Level + 1) + ": " + (l.status.sprite == l.GMD.LevelOpen ? "open, stars " + stars : "locked") + "\n");
            }
            if (mb is HelpController)
            {
                Pagin[] dots = Array.FindAll(((HelpController)mb).paginations, p => p.obj.activeSelf);
                s.Append("Page: " + (Array.FindIndex(dots, p => p.img.sprite == ((HelpController)mb).paginationsOn) + 1) + "/" + dots.Length + "\n");
            }
            if (mb is GriddleSaveLevel)
                s.Append("Stars: " + Array.FindAll(((GriddleSaveLevel)mb).starAnim, o => o.activeSelf).Length + "\n");
        }
        // the cards on the table by their place, each showing its number while it faces the player
        List<MonoBehaviour> cards = all.FindAll(o => o is MiniGame_Card && fPlace(o) >= 0);
        cards.Sort((a, b) => fPlace(a) - fPlace(b));
        foreach (MonoBehaviour c in cards)
            s.Append("Card #" + fPlace(c) + ": " + ((c.transform.rotation * Vector3.forward).z < 0f ? ((MiniGame_Card)c).Number + "" : "?") + "\n");
        fBoard(s);
        foreach (GoogleMobileAds.Api.BannerView b in GoogleMobileAds.Api.BannerView.views)
            if (b.shown)
                s.Append("banner: " + b.position + "\n");
        s.Append("buttons: " + buttons + "\n");
        if (LVL.gate.Hints != null)
            s.Append("money " + LVL.gate.Money + " | lives " + LVL.gate.Lifes + "/" + LVL.gate.LifesMax + " | hints " + string.Join(" ", LVL.gate.Hints) + " | mistakes " + LVL.gate.Mistakes + "\n");
        return s.ToString();
    }

    /// <summary>
    /// A card's place on the table, row by row in the slots that MiniGame_Controller deals into; -1 once it has
    /// left its slot (a pair flies away).
    /// </summary>
    public static int fPlace(MonoBehaviour card)
    {
        MiniGame_Controller mc = MiniGame_Controller.gate;
        Vector3 p = card.transform.position;
        int i = (int)Math.Round((p.x - mc.startPos.x) / mc.step.x), j = (int)Math.Round((p.y - mc.startPos.y) / mc.step.y);
        return i >= 0 && i < mc.cardPerLine && j >= 0 && j < mc.cardPerColum && p == new Vector3(mc.startPos.x + mc.step.x * i, mc.startPos.y + mc.step.y * j, 0f) ? j * mc.cardPerLine + i : -1;
    }

    static string fShown(Component c)
    {
        if (c is Text)
            return ((Text)c).enabled ? ((Text)c).text : null;
        if (c is TMPro.TextMeshPro)
            return c.name.EndsWith("(Clone)") ? null : ((TMPro.TextMeshPro)c).text;
        if (c is InputField)
            return "[" + ((InputField)c).text + "]";
        if (c is Slider)
            return ((Slider)c).value.ToString("0.##", CultureInfo.InvariantCulture);
        if (c is Toggle)
            return ((Toggle)c).isOn ? "on" : "off";
        return null;
    }

    /// <summary>
    /// The board of the Griddle scene: column clues on top, row clues on the left, solved clues
    /// with *, painted cells #, crosses x.
    /// </summary>
    static void fBoard(StringBuilder s)
    {
        Griddle g = Griddle.gate;
        if (!SceneManager.fActiveSceneIs(Scenes.level) || gna == null || g.cellsScript == null || g.cellsScript[0, 0] == null)
            return;
        int w = g.girdSize[0], h = g.girdSize[1], depth = 0, width = 0;
        List<string>[] cols = new List<string>[w], rows = new List<string>[h];
        for (int i = 0; i < w; i++)
            depth = Math.Max(depth, (cols[i] = fClues(0, i, h)).Count);
        for (int j = 0; j < h; j++)
            width = Math.Max(width, string.Join(" ", rows[j] = fClues(1, j, w)).Length);
        for (int d = 0; d <= depth; d++)
        {
            s.Append(new string(' ', width + 4));
            for (int i = 0; i < w; i++)
            {
                int n = d - depth + cols[i].Count;
                s.Append((d == depth ? "" + i : n >= 0 ? cols[i][n] : "").PadLeft(3));
            }
            s.Append(d == depth ? "  x\n" : "\n");
        }
        for (int j = 0; j < h; j++)
        {
            s.Append(string.Join(" ", rows[j]).PadLeft(width) + j.ToString().PadLeft(3) + " ");
            for (int i = 0; i < w; i++)
                s.Append(g.paintedCells[i, j] == Griddle.paint ? "  #" : g.paintedCells[i, j] == Griddle.cross ? "  x" : "  .");
            s.Append("\n");
        }
        s.Append("time " + g.fTimeToString(g.playTime) + " | errors " + g.errors + " | coins " + g.money + (g.finish ? " | solved" : "") + "\n");
    }

    static List<string> fClues(int axis, int line, int length)
    {
        List<string> c = new List<string>();
        for (int n = 0; n < length; n++)
        {
            SpriteRenderer lit = gna.animImage[axis][line][n];
            if (Griddle.gate.nums[axis][line][n] > 0)
                c.Add(Griddle.gate.nums[axis][line][n] + (lit != null && lit.enabled ? "*" : ""));
        }
        if (c.Count == 0)
            c.Add("0");
        return c;
    }
}
