/*
 * Table record for a language rule in an installation's folder, with a name, description, type and
 * dynamic update guid, plus creation and modification stamps.
 */
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
	{
	public interface ILanguage : ITableRecord
		{
		IInstallation Installation { get; }
		IAdminFolder Folder { get; set; }
		string Name { get; set; }
		string Description { get; set; }
		LanguageTypeEnum Type { get; set; }
		System.Guid DynamicUpdateGuid { get; set; }
		IUserModification Created { get; }
		IUserModification LastModified { get; }
		}
	}
