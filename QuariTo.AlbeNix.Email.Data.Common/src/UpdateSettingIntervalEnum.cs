/*
 * Hourly is 0, and Daily follows implicitly as 1.
 */
namespace QuariTo.AlbeNix.Email.Data.Common
{
	public enum UpdateSettingIntervalEnum
	{
		Hourly = 0,
		Daily,
	}
}
