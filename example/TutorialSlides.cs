/*
 * Fills the slides of four tutorial components with Tutorial_Settings built by three helpers: Ok
 * makes a page closed with its OK button, Line makes a page that opens one board line for painting
 * or crossing, and Hint turns an Ok page into one without the OK button. Ui makes an arrow placed
 * in screen units. Each public method replaces the whole slides array of the component it gets, so
 * entry order is page order.
 */
using UnityEngine;

// Inspector data of the four tutorial components: one slide for each page of Tutorial_Controller.
// Cells are [x, y] of the 10x10 board as the level files hold them. Hiders (Tutorial_Data.hiders):
// 0 board, 1 clue panels, 2 shop button, 3 hint buttons; a slide switches off those it lights.
public static class TutorialSlides {
    // mobile, pack 0 level 0: 23 pages
    public static void FreeLevel0(Tutorial_Free_Level0 t) {
        // In each Line call exactly one of x and y is -1: the other picks the line, so (4, -1)
        // opens the cells with x 4 and (-1, 9) those with y 9.
        t.slides = new Tutorial_Settings[] {
            Ok("tutorial_txt_welcome", 0),
            Ok("tutorial_txt_clues", 1, Ui(-300, 0), Ui(0, 250)),
            Line("tutorial_txt_tap", 4, -1, true, false),
            Ok("tutorial_txt_drag", 0),
            Line("tutorial_txt_full_line", 5, -1, true, false),
            Line("tutorial_txt_full_line", -1, 9, true, false),
            Ok("tutorial_txt_tap_cross", 0),
            Line("tutorial_txt_cross_tap", 0, -1, false, true),
            Ok("tutorial_txt_tap_clear", 0),
            Line("tutorial_txt_line", 0, -1, true, false),
            Line("tutorial_txt_line", 1, -1, true, true),
            Ok("tutorial_txt_zoom", -1, Ui(300, -200)),
            Line("tutorial_txt_line", 2, -1, true, true),
            Line("tutorial_txt_line", 3, -1, true, true),
            Ok("tutorial_txt_cancel", 0, Ui(300, 0)),
            Line("tutorial_txt_line", -1, 1, true, true),
            Line("tutorial_txt_line", 6, -1, true, true),
            Ok("tutorial_txt_bonus", -1, Ui(0, -250)),
            Line("tutorial_txt_line", 7, -1, true, true),
            Line("tutorial_txt_line", 8, -1, true, true),
            Ok("tutorial_txt_menu", -1, Ui(300, 250)),
            Ok("tutorial_txt_stars", -1),
            Ok("tutorial_txt_done", 0),
        };
    }

    // desktop, pack 0 level 0: 20 pages
    public static void PremLevel0(Tutorial_Prem_Level0 t) {
        t.slides = new Tutorial_Settings[] {
            Ok("tutorial_txt_welcome", 0),
            Ok("tutorial_txt_clues", 1, Ui(-300, 0), Ui(0, 250)),
            Ok("tutorial_txt_paint", 0),
            Line("tutorial_txt_full_line", 4, -1, true, false),
            Line("tutorial_txt_full_line", 5, -1, true, false),
            Line("tutorial_txt_full_line", -1, 9, true, false),
            Line("tutorial_txt_cross", 0, -1, false, true),
            Line("tutorial_txt_line", 0, -1, true, false),
            Line("tutorial_txt_line", 1, -1, true, true),
            Ok("tutorial_txt_switch", -1, Ui(-300, -250)),
            Line("tutorial_txt_line", 2, -1, true, true),
            Line("tutorial_txt_line", 3, -1, true, true),
            Ok("tutorial_txt_cancel", 0, Ui(300, 0)),
            Line("tutorial_txt_line", -1, 1, true, true),
            Line("tutorial_txt_line", 6, -1, true, true),
            Ok("tutorial_txt_bonus", -1, Ui(0, -250)),
            Line("tutorial_txt_line", 7, -1, true, true),
            Line("tutorial_txt_line", 8, -1, true, true),
            Ok("tutorial_txt_menu", -1, Ui(300, 250)),
            Ok("tutorial_txt_done", 0),
        };
    }

    // pack 0 level 1: 10 pages on desktop, 12 on mobile (the last two)
    public static void FreeLevel1(Tutorial_Free_Level1 t) {
        // Entries run in page order, so the last two entries hold the two pages that the header
        // gives only to mobile.
        t.slides = new Tutorial_Settings[] {
            Hint("tutorial_txt_shop_hint"),
            Ok("tutorial_txt_hint", 3, Ui(300, -100)),
            Line("tutorial_txt_full_line", -1, 2, true, false),
            Line("tutorial_txt_full_line", -1, 3, true, false),
            Line("tutorial_txt_line", 4, -1, true, true),
            Line("tutorial_txt_line", 5, -1, true, true),
            Ok("tutorial_txt_bonus", -1, Ui(0, -250)),
            Line("tutorial_txt_line", 1, -1, true, true),
            Line("tutorial_txt_line", 8, -1, true, true),
            Ok("tutorial_txt_done", 0),
            Ok("tutorial_txt_zoom", -1, Ui(300, -200)),
            Ok("tutorial_txt_stars", -1),
        };
    }

    // desktop, pack 1 level 0: 3 pages
    public static void FreeLevel6(Tutorial_Free_Level6 t) {
        t.slides = new Tutorial_Settings[] {
            Ok("tutorial_txt_mistakes", -1, Ui(-300, -250)),
            Ok("tutorial_txt_cancel", 0, Ui(300, 0)),
            Line("tutorial_txt_full_line", -1, 9, true, false),
        };
    }

    // a slide read with OK; lit is the hider it switches off (-1 none)
    static Tutorial_Settings Ok(string key, int lit, params Arrow[] arrows) {
        Tutorial_Settings s = new Tutorial_Settings();
        s.okButton = true;
        s.textKey = key;
        s.A = arrows;
        // A negative lit leaves every hider as the new Tutorial_Settings holds it.
        if (lit >= 0)
            s.offHider[lit] = true;
        return s;
    }

    // a slide asking for the line x (or column y): paint allows painting, cross allows crosses
    static Tutorial_Settings Line(string key, int x, int y, bool paint, bool cross) {
        Tutorial_Settings s = new Tutorial_Settings();
        s.textKey = key;
        // Cell x sits at x - 4.5, so x 4 gives points (-0.5, 5.5) and (-0.5, 6.5), one unit apart
        // above the board; y 9 gives (-5.5, -4.5) and (-6.5, -4.5), left of it. The empty UI point
        // list means the arrow has no screen-unit part.
        s.A = new Arrow[] { new Arrow() { arrowPoints = x >= 0 ? new Vector3[] { new Vector3(x - 4.5f, 5.5f, 0), new Vector3(x - 4.5f, 6.5f, 0) } : new Vector3[] { new Vector3(-5.5f, 4.5f - y, 0), new Vector3(-6.5f, 4.5f - y, 0) }, arrowUIPoints = new Vector2[0] } };
        // Cell i is [i / 10, i % 10], so i 47 is x 4, y 7. A -1 never matches either part, so only
        // the given line counts and exactly ten of the hundred cells are on.
        for (int i = 0; i < 100; i++) {
            bool on = i / 10 == x || i % 10 == y;
            // Avaliable opens the line's cells, while the paint and cross flags only allow those
            // two actions on the same cells; Line("…", 0, -1, false, true) opens column 0 for
            // crosses only.
            s.OkAvaliable[i] = on && paint;
            s.CrossAvaliable[i] = on && cross;
            s.Avaliable[i] = on;
        }
        // Switches off hiders 0 and 1 (board and clue panels) on every line page, so both stay
        // visible while the player works the line.
        s.offHider[0] = s.offHider[1] = true;
        return s;
    }

    // the slide asking for the free hint from the shop
    static Tutorial_Settings Hint(string key) {
        // Lights hider 2, the shop button, with an arrow at (-300, 250), then clears the OK button
        // that Ok set, so OK does not close this page.
        Tutorial_Settings s = Ok(key, 2, Ui(-300, 250));
        s.okButton = false;
        return s;
    }

    static Arrow Ui(float x, float y) {
        // Both points share x and lie 30 units apart, so Ui(300, -200) gives (300, -200) and (300,
        // -170).
        return new Arrow() { arrowPoints = new Vector3[0], arrowUIPoints = new Vector2[] { new Vector2(x, y), new Vector2(x, y + 30) } };
    }
}
