/*
 * Licensed user extended with its organizational unit name.
 */
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
	{
	public interface ILicensedUserEx : ILicensedUser, ITableRecord
		{
		string OrganizationalUnit { get; }
		}
	}
