/// <summary>
/// Invitation kinds: real-time is 0 and turn-based is 1.
/// </summary>
public enum GP_InvitationType
{
    INVITATION_TYPE_REAL_TIME,
    INVITATION_TYPE_TURN_BASED
}
