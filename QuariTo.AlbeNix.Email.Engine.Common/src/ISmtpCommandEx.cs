/*
 * Three read-only string properties, OrgFrom, OrgTo and OrgCc, separate from ISmtpCommand.
 */
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Engine.Common
{
	public interface ISmtpCommandEx
	{
		string OrgFrom
		{
			get;
		}
		string OrgTo
		{
			get;
		}
		string OrgCc
		{
			get;
		}
	}
}
