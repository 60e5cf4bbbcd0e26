/// <summary>
/// Resolution outcomes numbered 0 to 3: success, failure, invalid product, cancelled.
/// </summary>
public enum GADInAppResolution
{
    RESOLUTION_SUCCESS,
    RESOLUTION_FAILURE,
    RESOLUTION_INVALID_PRODUCT,
    RESOLUTION_CANCELLED
}
