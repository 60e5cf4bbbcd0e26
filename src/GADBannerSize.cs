/// <summary>
/// Banner sizes numbered from 1, BANNER up to MEDIUM_RECTANGLE at 5.
/// </summary>
public enum GADBannerSize
{
    BANNER = 1,
    SMART_BANNER,
    FULL_BANNER,
    LEADERBOARD,
    MEDIUM_RECTANGLE
}
