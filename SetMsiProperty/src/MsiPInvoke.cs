/*
 * Sets one property in an MSI file's Property table by calling msi.dll directly through P/Invoke.
 * SetMSIProperty first tries an INSERT and discards any failure from it, then always runs an
 * UPDATE, so the value is written whether or not the property already existed. Each of the two
 * steps opens the database in direct mode and binds a two-field record. It then opens, executes
 * and closes a view, commits, and releases its handles in a finally block. Any non-success return
 * code becomes an MsiInstallationSupportException that carries the enum name of the code.
 */
using System;
using System.Runtime.InteropServices;
using System.Globalization;

namespace SetMsiProperty
{
	public class MsiPInvoke
	{
		/// <summary>
		/// Predefined persist modes for MsiOpenDatabase; only DIRECT is used, and it is passed as a
		/// pointer value instead of an output path.
		/// </summary>
		private const int MSIDBOPEN_READONLY = 0;
		private const int MSIDBOPEN_TRANSACT = 1;
		private const int MSIDBOPEN_DIRECT = 2;
		private const int MSIDBOPEN_CREATE = 3;
		private const int MSIDBOPEN_CREATEDIRECT = 4;

		/// <summary>
		/// Win32 and Windows Installer return codes. Casting a raw result to this enum lets
		/// ToString print a name, and an unlisted code prints as its number; for example, 1627
		/// prints ERROR_FUNCTION_FAILED while 5 prints 5.
		/// </summary>
		private enum WINDOWS_MESSAGE_CODES: int
		{
			ERROR_SUCCESS = 0,
			ERROR_INVALID_PARAMETER = 87,
			ERROR_NO_MORE_ITEMS = 259,
			ERROR_INSTALL_USEREXIT = 1602,
			ERROR_INSTALL_FAILURE = 1603,
			ERROR_BAD_CONFIGURATION = 1610,
			ERROR_INSTALL_IN_PROGRESS = 1618,
			ERROR_INSTALL_SOURCE_ABSENT = 1612,
			ERROR_UNKNOWN_PRODUCT = 1605,
			ERROR_FUNCTION_FAILED = 1627,
			ERROR_INVALID_HANDLE_STATE = 1609,
			ERROR_MORE_DATA = 234,
			ERROR_UNKNOWN_PROPERTY = 1608,
			ERROR_CREATE_FAILED = 1631,
			ERROR_OPEN_FAILED = 110,
			ERROR_BAD_QUERY_SYNTAX = 1615
		}

		/// <summary>
		/// Each import except MsiCreateRecord returns a status code where 0 means success;
		/// MsiCreateRecord returns the record handle itself.
		/// </summary>
		[DllImport("msi.dll", SetLastError = true)]
		static extern Int32 MsiOpenDatabase(string szDatabasePath, IntPtr phPersist, out IntPtr phDatabase);
		[DllImport("msi.dll", ExactSpelling=true)]
		static extern IntPtr MsiCreateRecord( uint cParams );
		[DllImport("msi.dll", ExactSpelling=true)]
		static extern Int32 MsiCloseHandle(IntPtr hAny);
		[DllImport("msi.dll",CharSet=CharSet.Unicode)]
		static extern Int32 MsiDatabaseOpenViewW (
			IntPtr hDatabase, [MarshalAs(UnmanagedType.LPWStr)] string szQuery, out IntPtr phView);
		[DllImport("msi.dll",CharSet=CharSet.Unicode)]
		static extern Int32 MsiViewExecute(IntPtr hView, IntPtr hRecord);
		[DllImport("msi.dll", CharSet = CharSet.Unicode)]
		static extern Int32 MsiDatabaseCommit(IntPtr hDatabase);
		[DllImport("msi.dll", CharSet = CharSet.Unicode)]
		static extern Int32 MsiRecordSetString(IntPtr hRecord, Int32 iField, string szValue);
		[DllImport("msi.dll", EntryPoint = "MsiViewClose")]
		private static extern int MsiViewClose(IntPtr viewhandle);

		/// <summary>
		/// If MYPROPERTY is absent, the insert adds the row and the update rewrites the same value.
		/// If it is present, the insert fails on the table's Property key, the empty catch drops
		/// that exception, and the update replaces the value. Errors from the update are not caught
		/// and reach the caller.
		/// </summary>
		public static void SetMSIProperty(string path, string property, string value)
		{
			try
			{
				InsertMSIProperty(path,property,value);
			}
			catch {}

			UpdateMSIProperty(path,property,value);
		}

		/// <summary>
		/// Opens its own database handle and commits on its own, so nothing stays open between this
		/// call and UpdateMSIProperty.
		/// </summary>
		static void InsertMSIProperty(string path, string property, string value)
		{
			string query = "INSERT INTO Property (Property, Value) VALUES (?, ?)";
			IntPtr database = IntPtr.Zero;
			IntPtr record = IntPtr.Zero;
			IntPtr view = IntPtr.Zero;

			// MSIDBOPEN_DIRECT is passed as the pointer value itself, which MsiOpenDatabase
			// accepts for its predefined modes.
			IntPtr ptrMSI_OPEN_MODE = new IntPtr(MSIDBOPEN_DIRECT);
			try
			{
				// Open the db
				WINDOWS_MESSAGE_CODES retVal = (WINDOWS_MESSAGE_CODES) MsiOpenDatabase(path, ptrMSI_OPEN_MODE, out database);
				if (retVal!=WINDOWS_MESSAGE_CODES.ERROR_SUCCESS)
				{
					throw new MsiInstallationSupportException(string.Format(CultureInfo.InvariantCulture, "MsiOpenDatabase returned error code {0}.", retVal.ToString()));
				}

				// Create the record to fill in the query parameters
				record = MsiCreateRecord( 2 );
				if (database == IntPtr.Zero)
				{
					throw new MsiInstallationSupportException(string.Format(CultureInfo.InvariantCulture, "MsiCreateRecord failed to return a valid record handle."));
				}

				//Set the record fields to the property name and the value we were passed
				retVal = (WINDOWS_MESSAGE_CODES) MsiRecordSetString(record, 1, property);
				if(retVal!=WINDOWS_MESSAGE_CODES.ERROR_SUCCESS)
				{
					throw new MsiInstallationSupportException(string.Format(CultureInfo.InvariantCulture, "MsiRecordSetString returned error code {0}.", retVal.ToString()));
				}
				retVal = (WINDOWS_MESSAGE_CODES) MsiRecordSetString(record, 2, value);
				if(retVal!=WINDOWS_MESSAGE_CODES.ERROR_SUCCESS)
				{
					throw new MsiInstallationSupportException(string.Format(CultureInfo.InvariantCulture, "MsiRecordSetString returned error code {0}.", retVal.ToString()));
				}

				//Open a view of the database
				retVal = (WINDOWS_MESSAGE_CODES) MsiDatabaseOpenViewW(database, query, out view);
				if(retVal!=WINDOWS_MESSAGE_CODES.ERROR_SUCCESS) 
				{
					throw new MsiInstallationSupportException(string.Format(CultureInfo.InvariantCulture, "MsiDatabaseOpenViewW returned error code {0}.", retVal.ToString()));
				}

				//Execute the query
				retVal = (WINDOWS_MESSAGE_CODES) MsiViewExecute( view, record );
				if(retVal!=WINDOWS_MESSAGE_CODES.ERROR_SUCCESS)
				{
					throw new MsiInstallationSupportException(string.Format(CultureInfo.InvariantCulture, "MsiViewExecute returned error code {0}.", retVal.ToString()));
				}

				//Closes the view object
				retVal = (WINDOWS_MESSAGE_CODES) MsiViewClose(view);
				if (retVal == WINDOWS_MESSAGE_CODES.ERROR_SUCCESS)
				{

					retVal = (WINDOWS_MESSAGE_CODES) MsiDatabaseCommit( database );
					if(retVal!=WINDOWS_MESSAGE_CODES.ERROR_SUCCESS)
					{
						throw new MsiInstallationSupportException(string.Format(CultureInfo.InvariantCulture, "MsiDatabaseCommit returned error code {0}.", retVal.ToString()));
					}
				}
				else if (retVal!=WINDOWS_MESSAGE_CODES.ERROR_SUCCESS)
				{
					throw new MsiInstallationSupportException(string.Format(CultureInfo.InvariantCulture, "MsiViewClose returned error code {0}.",retVal.ToString()));
				}
			}
			finally
			{
				// Handles are released in reverse order of dependency and only if they were
				// assigned, so a failure at any step still closes what was opened; the results of
				// MsiCloseHandle are not checked.
				if(record!=IntPtr.Zero)
				{
					//Close the record object
					MsiCloseHandle(record);
				}
				if(view!=IntPtr.Zero)
				{
					//Close the view object 
					MsiCloseHandle(view);
				}
				if(database!=IntPtr.Zero)
				{
					//Close the database object
					MsiCloseHandle( database );
				}
			}
		}

		/// <summary>
		/// Follows the same open, bind, execute, close, commit and release sequence as
		/// InsertMSIProperty, differing only in the query and the field order.
		/// </summary>
		static void UpdateMSIProperty(string path, string property, string value)
		{
			string query = "UPDATE Property SET Value = ? WHERE Property = ?";
			IntPtr database = IntPtr.Zero;
			IntPtr record = IntPtr.Zero;
			IntPtr view = IntPtr.Zero;

			IntPtr ptrMSI_OPEN_MODE = new IntPtr(MSIDBOPEN_DIRECT);
			try
			{
				// Open the db
				WINDOWS_MESSAGE_CODES retVal = (WINDOWS_MESSAGE_CODES) MsiOpenDatabase(path, ptrMSI_OPEN_MODE, out database);
				if (retVal!=WINDOWS_MESSAGE_CODES.ERROR_SUCCESS)
				{
					throw new MsiInstallationSupportException(string.Format(CultureInfo.InvariantCulture, "MsiOpenDatabase returned error code {0}.", retVal.ToString()));
				}

				// Create the record to fill in the query parameters
				record = MsiCreateRecord( 2 );
				if (database == IntPtr.Zero)
				{
					throw new MsiInstallationSupportException(string.Format(CultureInfo.InvariantCulture, "MsiCreateRecord failed to return a valid record handle."));
				}

				//Set the record fields to the value we were passed and the property name
				retVal = (WINDOWS_MESSAGE_CODES) MsiRecordSetString(record, 1, value);
				if(retVal!=WINDOWS_MESSAGE_CODES.ERROR_SUCCESS)
				{
					throw new MsiInstallationSupportException(string.Format(CultureInfo.InvariantCulture, "MsiRecordSetString returned error code {0}.", retVal.ToString()));
				}
				retVal = (WINDOWS_MESSAGE_CODES) MsiRecordSetString(record, 2, property);
				if(retVal!=WINDOWS_MESSAGE_CODES.ERROR_SUCCESS)
				{
					throw new MsiInstallationSupportException(string.Format(CultureInfo.InvariantCulture, "MsiRecordSetString returned error code {0}.", retVal.ToString()));
				}

				//Open a view of the database
				retVal = (WINDOWS_MESSAGE_CODES) MsiDatabaseOpenViewW(database, query, out view);
				if(retVal!=WINDOWS_MESSAGE_CODES.ERROR_SUCCESS) 
				{
					throw new MsiInstallationSupportException(string.Format(CultureInfo.InvariantCulture, "MsiDatabaseOpenViewW returned error code {0}.", retVal.ToString()));
				}

				//Execute the query
				retVal = (WINDOWS_MESSAGE_CODES) MsiViewExecute( view, record );
				if(retVal!=WINDOWS_MESSAGE_CODES.ERROR_SUCCESS)
				{
					throw new MsiInstallationSupportException(string.Format(CultureInfo.InvariantCulture, "MsiViewExecute returned error code {0}.", retVal.ToString()));
				}

				//Closes the view object
				retVal = (WINDOWS_MESSAGE_CODES) MsiViewClose(view);
				if (retVal == WINDOWS_MESSAGE_CODES.ERROR_SUCCESS)
				{

					retVal = (WINDOWS_MESSAGE_CODES) MsiDatabaseCommit( database );
					if(retVal!=WINDOWS_MESSAGE_CODES.ERROR_SUCCESS)
					{
						throw new MsiInstallationSupportException(string.Format(CultureInfo.InvariantCulture, "MsiDatabaseCommit returned error code {0}.", retVal.ToString()));
					}
				}
				else if (retVal!=WINDOWS_MESSAGE_CODES.ERROR_SUCCESS)
				{
					throw new MsiInstallationSupportException(string.Format(CultureInfo.InvariantCulture, "MsiViewClose returned error code {0}.",retVal.ToString()));
				}
			}
			finally
			{
				// Released even when an earlier call threw, since the finally runs on every exit
				// path.
				if(record!=IntPtr.Zero)
				{
					//Close the record object
					MsiCloseHandle(record);
				}
				if(view!=IntPtr.Zero)
				{
					//Close the view object 
					MsiCloseHandle(view);
				}
				if(database!=IntPtr.Zero)
				{
					//Close the database object
					MsiCloseHandle( database );
				}
			}
		}
	}
}
