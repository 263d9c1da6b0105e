namespace QuariTo.AlbeNix.Archiver
{
	using System;
    using System.Xml;
	using System.Collections.Generic;

	/// <summary>
	/// Decides whether Load also brings in scripts or loads the component alone.
	/// </summary>
	public enum ComponentLoadMode
	{
		LoadScripts,
		DoNotLoadScripts,
		// Modes under which a component hands back its install scripts
		Normal = LoadScripts, Open = LoadScripts, NewInstall = LoadScripts, preDataVaultCreation = LoadScripts, Web = LoadScripts, Extracting = LoadScripts, MODE_INITIAL = LoadScripts, StartAdding = LoadScripts, SQL_INSTALLATION = LoadScripts, Monitoring = LoadScripts,
		// Modes that only create the component
		ByFilename = DoNotLoadScripts, CreateObject = DoNotLoadScripts, FullOrNameAndNamespaceMatch = DoNotLoadScripts, Local = DoNotLoadScripts, NoLoad = DoNotLoadScripts, ObjectOnly = DoNotLoadScripts,
	}

	/// <summary>
	/// Picks the database dialect for Load; the default value is MSSQL.
	/// </summary>
	public enum ComponentStorageDriveType
	{
		/// <summary>
		/// MSSQL Database Type
		/// </summary>
		MSSQL,
		/// <summary>
		/// MySQL Database Type
		/// </summary>
		MYSQL,
		// SQL Server, and the drivers that take bare (MySQL style) object names
		MS_SQL = MSSQL, MSSQLSERVER = MSSQL, SQLServer = MSSQL, TSQL = MSSQL, MySQL = MYSQL, Oracle = MYSQL, ODBC = MYSQL, TSQLCLR = MYSQL,
	}


	/// <summary>
	/// One configurable setting; the Is flags tell the UI how to show and mask the value.
	/// </summary>
	public interface IComponentParameter
	{
		string Constant{get;}

		/// <summary>
		/// Display text is looked up per language, so callers pass the UI language code.
		/// </summary>
		string Name(string language);

		string Description(string language);


		string ParameterType {get;}


		bool IsDatabaseName{get;}

		bool IsDatabaseServer{get;}

		bool IsPassword{get;}

		bool IsFolder{get;}

		bool IsReadOnly{get;}

		/// <summary>
		/// Typed as object, so ParameterType has to be checked before casting.
		/// </summary>
		object ParameterValue
		{
			get;
			set;
		}

		/// <summary>
		/// Validates outgoing data
		/// </summary>
		bool Validate(string language,out string errorMessage);
	}


	public interface IComponentParameterCollection:IList<IComponentParameter>
	{
		/// <summary>
		/// Checks the whole set and returns true with a message when the values are valid but
		/// questionable.
		/// </summary>
		bool Warn(string language,out string warningMessage);
	}


	/// <summary>
	///  Interface that all configurable components must implement.
	/// </summary>
	public interface IComponent
	{
		string Name{get;}

		string Description(string language);

		/// <summary>
		/// Load this component as an xml doc
		/// </summary>
		/// <param name="loadMode">Mode of loading this component. It's further contents has to be loaded or not.</param>
		/// <returns>Bool flag indicating whether the component was loaded successfully or not.</returns>
		bool Load(ComponentLoadMode loadMode,out XmlDocument xmlLoadData);

		/// <summary>
		/// Load this component as an xml doc
		/// </summary>
		/// <param name="loadMode">Mode of loading this component. It's further contents has to be loaded or not.</param>
		/// <param name="driverType">Type of driver with which this component needs to be loaded.</param>
		/// <returns>Bool flag indicating whether the component was loaded successfully or not.</returns>
		bool Load(ComponentLoadMode loadMode,ComponentStorageDriveType driverType,out XmlDocument xmlLoadData);

		/// <summary>
		/// Unloads this component
		/// </summary>
		/// <returns>Bool flag indicating whether the component was unloaded successfully or not.</returns>
		bool Unload();
	}



}
