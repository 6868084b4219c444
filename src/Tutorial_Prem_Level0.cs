/// <summary>
/// Туториал Premium Level 0: the first level on desktop, with the slide work of Tutorial_Free_Level0.
/// </summary>
public class Tutorial_Prem_Level0 : Tutorial_Free_Level0 {
    protected override void fAnimate() {
        switch (shown) {
            case 0: TC.TA.StartCoroutine(TC.TA.fCellBlinked()); break;
            case 2: fPaintDemo(4); break;
            case 12: fCancelDemo(9, TC.TD.mouse, TC.TD.mouseRender); break;
        }
    }
}
