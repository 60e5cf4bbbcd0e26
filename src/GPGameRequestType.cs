/// <summary>
/// Request types with explicit values: gift is 1, wish is 2, and nothing uses 0.
/// </summary>
public enum GPGameRequestType
{
    TYPE_GIFT = 1,
    TYPE_WISH = 2
}
