/// <summary>
/// Status codes: SUCCESS 0, SERVICE_MISSING 1, and the rest set explicitly to 18, 2, 3 and 9.
/// </summary>
public enum GP_PlayServicesStatus
{
    SUCCESS,
    SERVICE_MISSING,
    SERVICE_UPDATING = 18,
    SERVICE_VERSION_UPDATE_REQUIRED = 2,
    SERVICE_DISABLED = 3,
    SERVICE_INVALID = 9
}
