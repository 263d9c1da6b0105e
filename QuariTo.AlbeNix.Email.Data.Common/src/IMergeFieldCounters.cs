/*
 * Holds eleven settable IMergeFieldCounter slots: Daily, Month and Year pairs plus Unique1 to
 * Unique5, so each merge field type can reach its own counter.
 */
namespace QuariTo.AlbeNix.Email.Data.Common
	{
	public interface IMergeFieldCounters
		{
		IMergeFieldCounter Daily1 { get; set; }
		IMergeFieldCounter Daily2 { get; set; }
		IMergeFieldCounter Month1 { get; set; }
		IMergeFieldCounter Month2 { get; set; }
		IMergeFieldCounter Year1 { get; set; }
		IMergeFieldCounter Year2 { get; set; }
		IMergeFieldCounter Unique1 { get; set; }
		IMergeFieldCounter Unique2 { get; set; }
		IMergeFieldCounter Unique3 { get; set; }
		IMergeFieldCounter Unique4 { get; set; }
		IMergeFieldCounter Unique5 { get; set; }
		}
	}
