/*
 * Aggregate figures: maximum and average size in KB, message count, and maximum and average
 * processing time.
 */
namespace QuariTo.AlbeNix.Email.Data.Common
	{
	public interface IHistoryStatisticsEntry
		{
		int MaxSizeKB { get; }
		int AvgSizeKB { get; }
		int NoMessages { get; }
		System.TimeSpan MaxProcessingTime { get; }
		System.TimeSpan AverageProcessingTime { get; }
		}
	}
