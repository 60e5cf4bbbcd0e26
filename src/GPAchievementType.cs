/// <summary>
/// Achievement kinds: standard is 0 and incremental is 1.
/// </summary>
public enum GPAchievementType
{
    TYPE_STANDARD,
    TYPE_INCREMENTAL
}
