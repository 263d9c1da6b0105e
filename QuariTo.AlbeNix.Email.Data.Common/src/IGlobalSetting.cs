/*
 * Read-only table record for a named global setting, with untyped Data alongside a type and
 * version value.
 */
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
	{
	public interface IGlobalSetting : ITableRecord
		{
		GlobalSettingTypeEnum Type { get; }
		string Name { get; }
		GlobalSettingVersionEnum Version { get; }
		object Data { get; }
		IUserModification LastModified { get; }
		}
	}
