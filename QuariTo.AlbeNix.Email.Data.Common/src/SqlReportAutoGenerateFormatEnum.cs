/*
 * Report formats numbered 0–3 by position; inserting one shifts those after.
 */
namespace QuariTo.AlbeNix.Email.Data.Common
{
	public enum SqlReportAutoGenerateFormatEnum
	{
		Pdf = 0,
		Xls,
		Doc,
		Rtf,
	}
}
