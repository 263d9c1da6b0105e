/*
 * Script object kinds. Many unset-style names collapse to Unknown, which is 0, the default value,
 * and View has no alias.
 */
namespace QuariTo.AlbeNix.Archiver
{
	public enum XmlScriptObjectTypeEnum
	{
		Unknown,
		Procedure,
		Function,
		Table,
		View,
		DEFAULT = Unknown, NA = Unknown, NOTSET = Unknown, UNDEFINED = Unknown, XMLDS_OBJ_UNDEFINED = Unknown, User = Unknown, statement = Unknown, SPROC = Procedure, StoredProcedure = Procedure, procedure = Procedure, FUNCTION = Function, function = Function, TABLE = Table, table = Table,
	}
}
