/// <summary>
/// Two procedure codes starting at 1, so the default 0 matches no member.
/// </summary>
public enum ProcedureEnum
{
	None = 1,
	queueMonitor_NewQueueEntry = 2,
}
