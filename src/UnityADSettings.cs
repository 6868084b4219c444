/// <summary>
/// Unity Ads settings from Ad_Settings, passed to Ad_UnityAD.fPrepare.
/// </summary>
[System.Serializable]
public class UnityADSettings {
    public string gameId;
    public string zoneId;
    public bool enableTestMode;
}
