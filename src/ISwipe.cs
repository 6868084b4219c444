/// <summary>
/// Page turner driven by Swipe on mobile (HelpController, TrophiesRoom).
/// </summary>
public interface ISwipe {
    void fNextPage();
    void fPreviousPage();
}
