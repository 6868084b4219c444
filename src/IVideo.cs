/// <summary>
/// Listener of Ad_VideoMediator, told when a rewarded video was watched to the end.
/// </summary>
public interface IVideo {
    void OnVideoSuccess();
}
