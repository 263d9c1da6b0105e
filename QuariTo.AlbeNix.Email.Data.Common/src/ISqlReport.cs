/*
 * A stored SQL report with its folder, type and licence type, a report file, display and filter
 * options, and automatic generation settings.
 */
using System;
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Data.Common {
	public interface ISqlReport: ITableRecord {
		#region Properties

		IInstallation Installation { get; }
		IAdminFolder Folder { get; }
		string Name { get; }
		string Description { get; }
		SqlReportTypeEnum Type { get; }

		LicenseApplicationTypeEnum LicenseType { get; }

		SqlReportAutoGenerateIntervalEnum AutoGenerateInterval { get; }
		ISqlReportAutoGenerate AutoGenerate { get; set; }

		string Filename { get; }
		ISqlReportDisplay Display { get; }

		bool CanFilter { get; }
		ISqlReportFilter Filter { get; }

		IUserModification Created { get; }
		IUserModification LastModified { get; }
		#endregion

		/// <summary>
		/// IsLicenseValid tests the report against a given application type; RunNow and
		/// AutoGenerate are the only settable properties.
		/// </summary>
		bool IsLicenseValid(LicenseApplicationTypeEnum app);

		bool RunNow { get; set; }
	}
}
