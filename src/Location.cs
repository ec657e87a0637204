/// <summary>
/// The game locations at which AdsManager.ShowAds decides which ad to show.
/// </summary>
public enum Location
{
    MainMenu,
    Garage,
    Preview,
    Pause,
    MissionEnd,
    Quit,
    MoreGames
}
