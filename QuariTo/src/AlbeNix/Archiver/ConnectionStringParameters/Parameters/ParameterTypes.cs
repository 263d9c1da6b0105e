/*
 * Names the connection-string parameter kinds, ending with None; Database aliases DatabaseName.
 */
namespace QuariTo.AlbeNix.Archiver.ConnectionStringParameters.Parameters
{
	public enum ParameterTypes
	{
		DatabaseName,
		DatabaseServer,
		Username,
		Password,
		Folder,
		None,
		Database = DatabaseName, NONE = None,
	}
}
