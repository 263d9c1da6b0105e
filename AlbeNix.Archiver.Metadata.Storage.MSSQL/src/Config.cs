/*
 * Holds the constant settings of the SQL Server metadata driver as read-only static properties:
 * the driver name, the bracketed names of three audit search procedures, two audit sort settings
 * and two audit ID numbers.
 */
namespace QuariTo.AlbeNix.Archiver.Metadata.Storage
{
	internal static class Config
	{
		/// <summary>
		/// Driver returns this as its Name, and Store and Query put it at the start of their error
		/// log lines.
		/// </summary>
		public static string DriverName
		{
			get
			{
				return "AlbeNix.Archiver.Metadata.Storage.MSSQL";
			}
		}

		public static string AuditSimpleSearchStoredProcedureName
		{
			get
			{
				return "[dbo].[AlbeNix.Archiver.Audit.Search.Simple]";
			}
		}

		public static string AuditAdvSearchStoredProcedureName
		{
			get
			{
				return "[dbo].[AlbeNix.Archiver.Audit.Search.Advanced]";
			}
		}

		public static string AuditGetChildrenStoredProcedureName
		{
			get
			{
				return "[dbo].[AlbeNix.Archiver.Audit.Search.GetDetails]";
			}
		}

		public static string AuditSortColumnTableSource
		{
			get
			{
				return "";
			}
		}

		public static string AuditSortColumnTableSourceCondition
		{
			get
			{
				return "";
			}
		}

		public static int AuditIconID
		{
			get
			{
				return 2;
			}
		}

		public static int AuditImageID
		{
			get
			{
				return 1;
			}
		}
	}
}
