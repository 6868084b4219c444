/// <summary>
/// Туториал Free Level 6: pack 1 level 0 on desktop, where wrong cells count as mistakes.
/// </summary>
public class Tutorial_Free_Level6 : Tutorial_Free_Level0 {
    protected override void fAnimate() {
        if (shown == 1)
            fCancelDemo(0, TC.TD.mouse, TC.TD.mouseRender);
    }
}
