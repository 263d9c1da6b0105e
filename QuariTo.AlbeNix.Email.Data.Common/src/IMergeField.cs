/*
 * Table record for a named merge field in an installation, with a type and code string plus
 * creation and modification stamps.
 */
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
	{
	public interface IMergeField : ITableRecord
		{
		IInstallation Installation { get; }
		string Name { get; set; }
		MergeFieldTypeEnum Type { get; set; }
		string Code { get; set; }
		IUserModification Created { get; }
		IUserModification LastModified { get; }
		}
	}
