/*
 * Greylisting settings for one computer: an enable flag and a nullable generic action id.
 */
namespace QuariTo.AlbeNix.Email.Data.Common
	{
	public interface IGreylist
		{
		QuariTo.Common.IComputer Computer { get; set; }
		bool Enable { get; set; }
		int? GenericActionId { get; set; }
		}
	}
