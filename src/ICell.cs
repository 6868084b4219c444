/// <summary>
/// Painting behaviour of a board cell: GriddleCellPainter on desktop, GriddleCellPainterMobile on
/// mobile; GriddleCell picks one.
/// </summary>
public interface ICell {
    void fLoadProgress();
    void OnMouseOver();
    void fLetsPaint(float timeout);
    void fLetsPaintToltip(float timeout);
    void fCheck();
}
