using UnityEngine;

/// <summary>
/// Туториал Free Level 0: the first level on mobile. It also holds the slide work that the other
/// tutorials inherit: a slide shows its text, OK button, arrows, hiders and the cells it allows; a
/// slide without OK goes on by itself once the player has done what it asks.
/// </summary>
public class Tutorial_Free_Level0 : MonoBehaviour {
    public Tutorial_Controller TC;

    /// <summary>
    /// Слайды, по одному на страницу контроллера
    /// </summary>
    public Tutorial_Settings[] slides;

    // показанный слайд и его страница
    protected Tutorial_Settings slide;
    protected int shown;

    /// <summary>
    /// Показать слайд текущей страницы и сдвинуть страницу
    /// </summary>
    public void fNextSlide() {
        shown = TC.page;
        slide = slides[shown];
        fShowSlide();
        fAnimate();
        TC.page++;
    }

    private void fShowSlide() {
        Tutorial_Data TD = TC.TD;

        // the last slide's animations and their marks on free cells go
        TC.TA.StopAllCoroutines();
        GriddleCellController.gate.fClearAll();
        TD.hand.gameObject.SetActive(false);
        TD.mouse.gameObject.SetActive(false);
        TD.mouse2.gameObject.SetActive(false);

        TD.text.text = Localizator.fGetText(slide.textKey);
        TD.ok.SetActive(slide.okButton);

        for (int i = 0; i < TD.hiders.Length; i++) {
            TD.hiders[i].SetActive(!slide.offHider[i]);
        }

        // разрешенные клетки слайда, они же мигают на доске
        slide.fToArray();
        Tutorial_Static.okAvaliable = slide.okAvaliable;
        Tutorial_Static.crossAvaliable = slide.crossAvaliable;
        Tutorial_Static.avaliable = slide.avaliable;

        int[,] asked = new int[10, 10];
        for (int i = 0; i < 10; i++) {
            for (int j = 0; j < 10; j++) {
                Griddle.gate.cellsScript[i, j].fResetBoard();
                if (Griddle.gate.paintedCells[i, j] == Griddle.notPaint)
                    Griddle.gate.cellsScript[i, j].fResetSprites();
                asked[i, j] = slide.okAvaliable[i, j] || slide.crossAvaliable[i, j] ? 1 : 0;
            }
        }

        for (int i = 0; i < TD.arrows.Length; i++) {
            bool on = i < slide.A.Length && slide.A[i].arrowPoints.Length > 1;
            TD.arrows[i].gameObject.SetActive(on);
            if (on)
                TC.TA.StartCoroutine(TC.TA.fArrowAnim(new Transform[] { TD.arrows[i] }, new Vector3[] { slide.A[i].arrowPoints[0] }, new Vector3[] { slide.A[i].arrowPoints[1] }));
        }

        for (int i = 0; i < TD.arrowsUI.Length; i++) {
            bool on = i < slide.A.Length && slide.A[i].arrowUIPoints.Length > 1;
            TD.arrowsUI[i].gameObject.SetActive(on);
            if (on)
                TC.TA.StartCoroutine(TC.TA.fArrowAnim(new RectTransform[] { TD.arrowsUI[i] }, slide.A[i].arrowUIPoints[0], slide.A[i].arrowUIPoints[1]));
        }

        // a slide that asks for an action releases the input (the level's start animation leaves the pause on)
        if (!slide.okButton) {
            Status.onPause = false;
            TC.TA.StartCoroutine(TC.TA.fBlinkBoard(asked));
        }
    }

    protected void Update() {
        if (Tutorial_Static.enable && slide != null && !slide.okButton && fDone()) {
            slide = null;
            TC.fNextSlide();
        }
    }

    /// <summary>
    /// Сделано ли: allowed cells to paint are painted, and cells allowed only a cross are crossed
    /// </summary>
    protected virtual bool fDone() {
        for (int i = 0; i < 10; i++) {
            for (int j = 0; j < 10; j++) {
                bool must = Griddle.gate.controlCells[i, j] == Griddle.paint;
                int cell = Griddle.gate.paintedCells[i, j];
                if (slide.okAvaliable[i, j] && must && cell != Griddle.paint)
                    return false;
                if (!slide.okAvaliable[i, j] && slide.crossAvaliable[i, j] && !must && cell != Griddle.cross)
                    return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Анимация слайда (mobile set)
    /// </summary>
    protected virtual void fAnimate() {
        switch (shown) {
            case 0: TC.TA.StartCoroutine(TC.TA.fCellBlinked()); break;
            case 3: fPaintDemo(5); break;
            case 6: TC.TA.StartCoroutine(TC.TA.fShowHowCross(9, 0, fShow(TC.TD.hand), fHandRender(), fCell(9, 0))); break;
            case 8: TC.TA.StartCoroutine(TC.TA.fShowHowUseCanceler(9, 0, fShow(TC.TD.hand), fHandRender(), fCell(9, 0))); break;
            case 11: Tutorial_Static.enableZoom = true; Griddle_Scaler.gate.fCheckButton(); break;
            case 14: fCancelDemo(9, TC.TD.mouse2, null); break;
        }
    }

    // рука ведет линию закраски по ряду x
    protected void fPaintDemo(int x) {
        int[] xx = new int[10];
        int[] yy = new int[10];
        for (int i = 0; i < 10; i++) {
            xx[i] = x;
            yy[i] = i;
        }
        Vector3 a = fCell(x, 0);
        Vector3 b = fCell(x, 9);
        TC.TA.StartCoroutine(TC.TA.fShowHowPaint(xx, yy, fShow(TC.TD.hand), fHandRender(), new Vector3[] { a + Vector3.up, a, b, b + Vector3.up }));
    }

    // курсор тянет 4 клетки ряда x и уводит их на отмену
    protected void fCancelDemo(int x, Transform t, SpriteRenderer render) {
        Vector3[] steps = new Vector3[] { fCell(x, 0), fCell(x, 3), TC.TA.GCP.transform.position };
        TC.TA.StartCoroutine(TC.TA.fShowHowUseCancelerPC(x, new int[] { 0, 1, 2, 3 }, fShow(t), steps, render, TC.TD.mouseSprites));
    }

    protected Transform fShow(Transform t) {
        t.gameObject.SetActive(true);
        return t;
    }

    protected SpriteRenderer fHandRender() {
        return TC.TD.hand.GetComponent<SpriteRenderer>();
    }

    protected Vector3 fCell(int x, int y) {
        return Griddle.gate.cellsScript[x, y].transform.position;
    }
}
