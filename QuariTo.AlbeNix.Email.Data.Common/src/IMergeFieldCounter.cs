/*
 * Counter with a settable StartAt value, where GetNextValue returns a long.
 */
namespace QuariTo.AlbeNix.Email.Data.Common
	{
	public interface IMergeFieldCounter
		{
		long StartAt { get; set; }
		long GetNextValue();
		}
	}
