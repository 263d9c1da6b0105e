/*
 * Returns one statistics entry for an instance id and statistics type.
 */
namespace QuariTo.AlbeNix.Email.Data.Common
	{
	public interface IHistoryStatistics
		{
		IHistoryStatisticsEntry GetStatistics(int instanceId, HistoryStatisticsTypeEnum type);
		}
	}
