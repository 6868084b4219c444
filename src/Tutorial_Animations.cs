using System.Collections;
using UnityEngine;

/// <summary>
/// Мои кастомные анимации для туторла, в основном это движение разных объектов.
/// </summary>
public class Tutorial_Animations : MonoBehaviour {
    /// <summary>
    /// Последняя закрашенная клетка в туторе(для того чтобы каждый раз бралась другая)
    /// </summary>
    private int savedX, savedY, x, y;
    /// <summary>
    /// Спрайт руки без клика
    /// </summary>
    public Sprite handCrossNormal;

    /// <summary>
    /// Спрайт руки с кликом
    /// </summary>
    public Sprite handCrossClicked;

    /// <summary>
    /// Отмена закраски
    /// </summary>
    public Griddle_CancelPaint GCP;

    /// <summary>
    /// Контроллер клеток с этой анимации
    /// </summary>
    public GriddleCellController GCC;




    //Мигание 10 клеток на доске
    public IEnumerator fCellBlinked() {
        // Ten blinks 0.15 s apart, so the sequence lasts about 1.5 s, and each blink picks a cell
        // different from the one before.
        for (int i = 0; i < 10; i++) {
            fBlink();
            yield return new WaitForSeconds(0.15f);
        }
    }

    //Мигает, каждый раз новая клетка
    private void fBlink() {
        // After the first call x, y still equal savedX, savedY, so this always draws again until a
        // different cell comes up. On the first call all four are 0, so a draw also happens.
        while(savedX == x && savedY == y) {
            x = Random.Range(0, Griddle.gate.girdSize[0]);
            y = Random.Range(0, Griddle.gate.girdSize[1]);
        }

        savedX = x;
        savedY = y;

        // The blink runs on the cell's own MonoBehaviour, so only that cell's StopAllCoroutines
        // (as in fTutorialEnd) stops it, not this component's.
        Griddle.gate.cellsScript[x, y].StartCoroutine(Griddle.gate.cellsScript[x, y].fBlink());
    }


    //Просто анимация стрелки
    public IEnumerator fArrowAnim(Transform[] arrow, Vector3[] min, Vector3[] max) {
        // время движения в 1 сторону
        float time = 1.0f;

        // скорость от min до max
        Value[] V = new Value[min.Length];

        // arrow, min and max are indexed together, so arrow and max must be at least as long as
        // min.
        for (int i = 0; i < min.Length; i++) {
            V[i] = new Value();
            V[i].fSetSpeed(min[i], max[i], time);
            arrow[i].localPosition = min[i];
        }

        // target holds the array reference itself; the swap below compares references with min,
        // not contents.
        Vector3[] target = max;

        int timer = 0;

        while (true) {
            // While paused the loop yields one frame without advancing timer, so a pause stretches
            // the cycle instead of skipping part of it.
            if (Status.onPause) {
                yield return null;
                continue;
            }

            for (int i = 0; i < min.Length; i++) {
                arrow[i].localPosition = V[i].fMoveTowards(arrow[i].localPosition, target[i]);
            }

            timer++;

            // timer counts ticks, not seconds: with time 1 and frameRate 25 the direction flips
            // every 25 unpaused ticks.
            if (timer >= time * Const.frameRate) {
                if (target == min) {
                    target = max;
                } else {
                    target = min;
                }

                timer = 0;
            }

            // One tick per Const.timeStep; timeStep and frameRate must match for "time" to be in
            // seconds.
            yield return new WaitForSeconds(Const.timeStep);
        }
    }

    /// <summary>
    /// UI variant for a single arrow: only arrow[0] moves, and min/max are values, so target == min
    /// compares vectors.
    /// </summary>
    public IEnumerator fArrowAnim(RectTransform[] arrow, Vector2 min, Vector2 max) {
        float time = 1.0f;

        Value[] V = new Value[1];

        for (int i = 0; i < 1; i++) {
            V[i] = new Value();
            V[i].fSetSpeed(min, max, time);
            arrow[i].anchoredPosition = min;
        }

        Vector2 target = max;

        int timer = 0;

        while (true) {
            if (Status.onPause) {
                yield return null;
                continue;
            }

            for (int i = 0; i < 1; i++) {
                arrow[i].anchoredPosition = V[i].fMoveTowards(arrow[i].anchoredPosition, target);
            }

            timer++;

            if (timer >= time * Const.frameRate) {
                if (target == min) {
                    target = max;
                } else {
                    target = min;
                }

                timer = 0;
            }

            yield return new WaitForSeconds(Const.timeStep);
        }
    }


    //Мигают клетки, которые надо закрасить(только что появился таймер)
    public IEnumerator fBlinkBoard(int[,] array) {
        // Walks a fixed 10x10 area, so array and cellsScript must cover at least 10x10; any value
        // above 0 marks a cell to blink.
        for (int i = 0; i < 10; i++) {
            for (int j = 0; j < 10; j++) {
                if (array[i, j] > 0) {
                    Griddle.gate.cellsScript[i, j].fBlinkBoard();
                }
            }
        }

        // All blinks start in the same frame; the one yield only makes this usable as a coroutine.
        yield return null;
    }

    //Показываем формат закраски(квадрат) с анимацией
    public IEnumerator fShowHowPaint(int[] xx, int[] yy, Transform t, SpriteRenderer r, Vector3[] steps) {
        // Cells shown in an earlier run are reset before the first pass.
        for(int i = 0; i < xx.Length; i++) {
            Griddle.gate.cellsScript[xx[i], yy[i]].fResetSprites();
        }

        //спрайт руки без клика
        r.sprite = handCrossNormal;

        float time = 1.0f;

        Value V = new Value();
        // steps needs at least four points: the hand goes 0 to 1, 1 to 2, 2 to 3, then jumps back
        // to 0.
        V.fSetSpeed(steps[0], steps[1], time);
        t.localPosition = steps[0];

        //цель - индекс 1(от 2 нулевой)
        Vector3 target = steps[1];

        //индекс
        int cellIndex = 0;
        //шаг
        int timer = 0;

        while (true) {
            if (Status.onPause) {
                yield return null;
                continue;
            }

            t.localPosition = V.fMoveTowards(t.localPosition, target);

            /*
             * Каждый раз на 0.1 сек добавляется 1 клетка
             */
            if(target == steps[2] && timer >= (1.0f + cellIndex * 0.1f) * Const.frameRate) {
                if (cellIndex < xx.Length) {
                    Griddle.gate.cellsScript[xx[cellIndex], yy[cellIndex]].fTutorailShowCell(true);
                }

                cellIndex++;
            }

            /*
             * Просто анимация:
             * 
             * 0 сек - рука в 0 точке
             * 0 -> 1+0.5сек - рука в 1 точке
             * 1 + 0.5 -> 2+0.5 сек - рука в 2 точке
             * 2 + 0.5 -> 2.5+0.5 сек - рука в 1 точке
             */

            if(timer >= 0.5f * Const.frameRate && t.localPosition == target && target == steps[1]) {
                r.sprite = handCrossClicked;
                Griddle.gate.cellsScript[xx[0], yy[0]].fTutorailShowCell(true);
            }

            // Each leg starts only when its time has passed and the hand has actually reached its
            // target, so a slow move delays the rest of the cycle.
            if (timer >= time * 1.0f * Const.frameRate && t.localPosition == target && target == steps[1]) {
                target = steps[2];
                V.fSetSpeed(t.localPosition, target, time);
            }

            if (timer >= time * 2.0f * Const.frameRate && t.localPosition == target && target == steps[2]) {
                target = steps[3];
                V.fSetSpeed(t.localPosition, target, time);
            }

            // Cycle restart: the hand jumps back, timer and cellIndex go to 0 and the revealed cells are
            // reset, so the reveal repeats.
            if (timer >= time * 2.5f * Const.frameRate && t.localPosition == target && target == steps[3]) {
                t.localPosition = steps[0];
                target = steps[1];
                V.fSetSpeed(steps[0], target, time);
                timer = 0;
                cellIndex = 0;

                //сброс спрайта клеток
                for (int i = 0; i < xx.Length; i++) {
                    Griddle.gate.cellsScript[xx[i], yy[i]].fResetSprites();
                }

                r.sprite = handCrossNormal;
            }

            timer++;

            yield return new WaitForSeconds(Const.timeStep);
        }
    }

    //Анимация формата закраски кресты
    public IEnumerator fShowHowCross(int xx, int yy, Transform t, SpriteRenderer r, Vector3 steps) {
        //сбрасываем спрайты
        Griddle.gate.cellsScript[xx, yy].fResetSprites();

        //таймер
        float time = 1.0f;

        t.localPosition = steps;

        //шаг и таймер
        int step = 0;
        int timer = 0;

        while (true) {
            if (Status.onPause) {
                yield return null;
                continue;
            }


            /*
             * Через 1 секунду клик, Х1 на клетке
             * Через 2 секунды рука улетает наверх
             * Через 3 секунды рука появляется без клика
             * Через 4 секунды клин
             * Через 5 секунд улетает наверх
             * Через 5.5 сек убирает крест
             * Через 6 секунд повтор
             */
            if (timer >= time * 1.0f * Const.frameRate && step == 0) {
                r.sprite = handCrossClicked;
                Griddle.gate.cellsScript[xx, yy].fTutorailShowCell(true);

                step = 1;
            }

            if (timer >= time * 2.0f * Const.frameRate && step == 1) {
                // Moves the hand to local (0, 20, 0), away from the cell, between clicks.
                t.localPosition = Vector3.up * 20;

                step = 2;
            }

            if (timer >= time * 3.0f * Const.frameRate && step == 2) {
                r.sprite = handCrossNormal;
                t.localPosition = steps;
                step = 3;
            }

            if (timer >= time * 4.0f * Const.frameRate && step == 3) {
                r.sprite = handCrossClicked;
                // The second click passes false, unlike the first.
                Griddle.gate.cellsScript[xx, yy].fTutorailShowCell(false);

                step = 4;
            }

            if (timer >= time * 5.0f * Const.frameRate && step == 4) {
                t.localPosition = Vector3.up * 20;

                step = 5;
            }

            if (timer >= time * 5.5f * Const.frameRate && step == 5) {
                Griddle.gate.cellsScript[xx, yy].fResetSprites();

                step = 6;
            }

            if (timer >= time * 6.0f * Const.frameRate && step == 6) {
                t.localPosition = steps;
                r.sprite = handCrossNormal;
                step = 0;
                // The full cycle is 6 s of unpaused ticks.
                timer = 0;
            }

            timer++;

            yield return new WaitForSeconds(Const.timeStep);
        }
    }

    //Анимация возможности отмены закраски(канцелер на Х5)
    public IEnumerator fShowHowUseCanceler(int xx, int yy, Transform t, SpriteRenderer r, Vector3 steps) {
        //сбрасываем спрайты
        Griddle.gate.cellsScript[xx, yy].fResetSprites();

        float time = 1.0f;

        t.localPosition = steps;

        //шаг таймер
        int step = 0;
        int timer = 0;

        while (true) {
            if (Status.onPause) {
                yield return null;
                continue;
            }

            /*
             * Тоже просто:
             * 1сек клик, 2сек выход, 3сек рука без клика, 4сек клик,
             * 5сек выход, 6сек рука без клика, 7сек клик, 8сек выход, 9сек рука без клика
             */
            if (timer >= time * 1.0f * Const.frameRate && step == 0) {
                // Same pattern as fShowHowCross, but nine one-second stages with three clicks.
                r.sprite = handCrossClicked;
                Griddle.gate.cellsScript[xx, yy].fTutorailShowCell(true);

                step = 1;
            }

            if (timer >= time * 2.0f * Const.frameRate && step == 1) {
                t.localPosition = Vector3.up * 20;

                step = 2;
            }

            if (timer >= time * 3.0f * Const.frameRate && step == 2) {
                r.sprite = handCrossNormal;
                t.localPosition = steps;
                step = 3;
            }

            if (timer >= time * 4.0f * Const.frameRate && step == 3) {
                r.sprite = handCrossClicked;
                Griddle.gate.cellsScript[xx, yy].fTutorailShowCell(false);

                step = 4;
            }

            if (timer >= time * 5.0f * Const.frameRate && step == 4) {
                t.localPosition = Vector3.up * 20;

                step = 5;
            }

            if (timer >= time * 6.0f * Const.frameRate && step == 5) {
                t.localPosition = steps;
                r.sprite = handCrossNormal;

                step = 6;
            }

            if(timer >= time * 7.0f * Const.frameRate && step == 6) {
                r.sprite = handCrossClicked;
                // The third click resets the cell's sprites instead of showing it.
                Griddle.gate.cellsScript[xx, yy].fResetSprites();

                step = 7;
            }

            if (timer >= time * 8.0f * Const.frameRate && step == 7) {
                t.localPosition = Vector3.up * 20;

                step = 8;
            }

            if (timer >= time * 9.0f * Const.frameRate && step == 8) {
                t.localPosition = steps;
                r.sprite = handCrossNormal;
                step = 0;
                // The full cycle is 9 s of unpaused ticks.
                timer = 0;
            }

            timer++;

            yield return new WaitForSeconds(Const.timeStep);
        }
    }

    //Анимация возможности отмены закраски для ПК
    public IEnumerator fShowHowUseCancelerPC(int x, int[] y, Transform t, Vector3[] steps, SpriteRenderer render, Sprite[] mouses) {
        float time = 1.0f;

        Value V = new Value();
        V.fSetSpeed(steps[0], steps[1], time);
        t.localPosition = steps[0];

        //цель - индекс 1(от 2 нулевой)
        Vector3 target = steps[1];

        //индекс
        int cellIndex = 0;
        //шаг
        int timer = 0;

        while (true) {
            if (Status.onPause) {
                yield return null;
                continue;
            }

            /*
             * 0 -> 1 сек - двигаем мышку к верхней конечной точке
             * 1 -> 1.5 - ожидание, закрашиваем =LINE=
             * 1.5 -> 2.5 - печатаем мышку вниз и когда доходим до конечной - курсорИнит
             * 2.5 -> 3 - ожидание
             * 3 -> 3.25 - переходим с закраски
             * 3.25 - мышка вверх, сброс.
             * 
             * LINE = fSetEndPoint на каждой клетке(всего 4)
             * курсорИнит = fOnEnter(только чтобы курсор появился)
             */
            t.localPosition = V.fMoveTowards(t.localPosition, target);

            timer++;

            // Cells are marked at even steps over one second: with 4 cells and frameRate 25 the
            // modulus is 6, so ticks 6, 12, 18 and 24. fSetEndPoint gets a 1-based index.
            if(target == steps[1] && timer % (int)(time / y.Length * Const.frameRate) == 0) {
                if (cellIndex < y.Length) {
                    Griddle.gate.cellsScript[x, y[cellIndex]].fSetEndPoint(cellIndex + 1);
                }

                cellIndex++;
            }

            if (timer >= (time + 0.5f) * Const.frameRate && t.localPosition == target && target == steps[1]) {
                target = steps[2];
                V.fSetSpeed(t.localPosition, target, time);
                // mouses needs at least two sprites. With render null only the position is
                // animated.
                if (render != null)
                    render.sprite = mouses[1];
            }

            // No step guard: fOnEnter is called on every tick from 2.4 s until the reset at 2.75
            // s.
            if (timer >= (time * 2.0f + 0.4f) * Const.frameRate) {
                GCP.fOnEnter();
            }

            if(timer >= (time * 2.0f + 0.5f + 0.25f) * Const.frameRate) {
                t.localPosition = steps[0];
                target = steps[1];
                V.fSetSpeed(steps[0], target, time);
                timer = 0;
                cellIndex = 0;

                if(render != null)
                    render.sprite = mouses[0];

                // isPaint is cleared before the cells are cleared and the canceller exits.
                Griddle.gate.isPaint = false;
                GCC.fClearAll();
                GCP.fOnExit();
            }

            yield return new WaitForSeconds(Const.timeStep);
        }
    }
}
