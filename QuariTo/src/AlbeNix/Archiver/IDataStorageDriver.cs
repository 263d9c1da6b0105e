/*
 * Contract for a storage driver, a component that writes, queries, deletes and checks content and
 * creates or removes data vaults. Most operations take the connection string on each call. Results
 * come back as DataStorageResult codes, or as bool flags with out values for details such as
 * sizes, error text and compression or encryption methods.
 */
namespace QuariTo.AlbeNix.Archiver
{
	using System.Data;
	using System.Collections.Generic;
	using System.Xml;
	using QuariTo.AlbeNix.Archiver.XML;
	using QuariTo.AlbeNix.Archiver.ConnectionStringParameters.Parameters;
	using QuariTo.AlbeNix.Archiver.Enums;

	public interface IDataStorageDriver: IComponent
	{
		DataStorageResult Store(string connectionString,XmlDocument xmlData);

		DataStorageResult Store(string connectionString,XmlDocument xmlData,out XmlDocument xmlOutput);

		bool Query(string connectionString,XmlDocument xmlData,out DataSet ds);

		/// <summary>
		/// Reports the stored size through sizeStored, and the caller passes in the default
		/// compression and encryption.
		/// </summary>
		DataStorageResult StoreData(string connectionString,XmlDocument xmlData, CompressionMethod defaultCompression, EncryptionMethod defaultEncryption, out long sizeStored);

		bool QueryData(string connectionString,string contentId,string encryptionId,string dataFileName, out CompressionMethod compressionMethod, out EncryptionMethod encryptionMethod);

		bool DeleteData(string connectionString, string contentId, string locationId, string encryptionId, out long sizeDeleted);

		string CreateFilePath(string connectionString,string contentid,string encryptionId);

		bool VerifyIntegrity(string connectionString, string contentId, string encryptionId);
		
		bool CreateDataVault(Dictionary<string,object> dataVaultParameterValues, out string connectionString, out string errorMessage);
		bool RemoveDataVault(int dataVaultID, string connectionString, out string errorMessage);
		bool Test(string connectionString, out string errorMessage);

		List<IComponentParameter> GetDataVaultParameters(string language);
		ParameterValues GetParameterValuesFromConnStr(string connectionString);

		/// <summary>
		/// Returns a ParameterTypes value next to the error text.
		/// </summary>
		bool Connect(string language, string connectionString, out string errorMessage,out ParameterTypes paramTypeError);

		List<IComponentParameter> GetConnectionStringParameters(string connectionString);

		Parameters GetDataVaultParametersW(string language);

		Parameters GetConnectionStringParametersW(string connectionString);

		/// <summary>
		/// Three overloads build a connection string: from values alone, from ParameterValues
		/// together with old values and a withFolder switch, or from values plus an existing
		/// connection string.
		/// </summary>
		bool CreateConnectionString(Dictionary<string, object> dataVaultParameterValues,out string connectionString);

		bool CreateConnectionString(ParameterValues dataVaultParameterValues, ParameterValues oldValues , out string connectionString, bool withFolder);

		bool CreateConnectionString(Dictionary<string, object> dataVaultParameterValues, string oldConnectionString, out string connectionString);

		/// <summary>
		/// The five Has flags match the five ParameterTypes kinds other than None.
		/// </summary>
		bool HasDatabaseName{get;}
		bool HasDatabaseServer{get;}
		bool HasPassword{get;}
		bool HasUsername{get;}
		bool HasFolder { get; }
	}


}
