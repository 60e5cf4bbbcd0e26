/// <summary>
/// Quest filters 1 to 6 follow GP_QuestState's numbering, and the two extra filters are 101 and
/// 102.
/// </summary>
public enum GP_QuestsSelect
{
    SELECT_UPCOMING = 1,
    SELECT_OPEN,
    SELECT_ACCEPTED,
    SELECT_COMPLETED,
    SELECT_EXPIRED,
    SELECT_FAILED,
    SELECT_COMPLETED_UNCLAIMED = 101,
    SELECT_ENDING_SOON
}
