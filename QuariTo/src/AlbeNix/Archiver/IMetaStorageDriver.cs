/*
 * Contract for a metadata storage driver whose Store, Query and Test mirror IDataStorageDriver's,
 * except that Store returns MetaStorageResult.
 */
namespace QuariTo.AlbeNix.Archiver
{
	using System.Data;
	using System.Xml;
	public interface IMetaStorageDriver: IComponent
	{
		MetaStorageResult Store(string connectionString,XmlDocument xmlData);
		MetaStorageResult Store(string connectionString,XmlDocument xmlData,out XmlDocument xmlOutput);
		bool Query(string connectionString, XmlDocument xmlData, out DataSet ds);
		bool Test(string connectionString, out string errorMessage);
	}
}
