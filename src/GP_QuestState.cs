/// <summary>
/// Quest states numbered 1 to 6, from upcoming to failed, with nothing at 0.
/// </summary>
public enum GP_QuestState
{
    STATE_UPCOMING = 1,
    STATE_OPEN,
    STATE_ACCEPTED,
    STATE_COMPLETED,
    STATE_EXPIRED,
    STATE_FAILED
}
