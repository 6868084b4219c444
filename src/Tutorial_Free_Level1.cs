/// <summary>
/// Туториал Free Level 1: the free hint from the shop, then lines; on mobile two more slides.
/// </summary>
public class Tutorial_Free_Level1 : Tutorial_Free_Level0 {
    protected override void fAnimate() {
        // page 0: the free hint, taken once per profile
        if (shown == 0) {
            Shop_ButtonEngine.hintBuyed = ProfilerLoader.fLoadTutorialHint() == 1;
            Shop_ButtonEngine.hintClicked = Shop_ButtonEngine.hintBuyed;
        }

        if (shown == 10) {
            Tutorial_Static.enableZoom = true;
            Griddle_Scaler.gate.fCheckButton();
        }
    }

    // page 0 goes on when the hint is taken and its thank-you window closed
    protected override bool fDone() {
        return shown == 0 ? Shop_ButtonEngine.hintClicked : base.fDone();
    }
}
