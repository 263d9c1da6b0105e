// Stand-in for Interop.Msi, the COM wrapper of the Windows Installer automation objects (no COM
// here): the members MsiObject calls, done through msi.dll (the stubs/msi stand-in off Windows).
using System;
using System.Runtime.InteropServices;

/// <summary>The Windows Installer automation coclass.</summary>
public class CWindowsInstaller : Interop.Msi.Installer
{
}

namespace Interop.Msi
{
	public enum MsiOpenDatabaseMode
	{
		msiOpenDatabaseModeDirect = 2
	}

	public class Installer
	{
		public Database OpenDatabase(string path, MsiOpenDatabaseMode mode)
		{
			IntPtr handle;
			Native.Check(Native.MsiOpenDatabase(path, new IntPtr((int)mode), out handle), "OpenDatabase");
			return new Database(handle);
		}

		public Record CreateRecord(int count)
		{
			return new Record(Native.MsiCreateRecord((uint)count));
		}
	}

	public class Database
	{
		private readonly IntPtr _handle;

		internal Database(IntPtr handle) { _handle = handle; }

		public View OpenView(string sql)
		{
			IntPtr view;
			Native.Check(Native.MsiDatabaseOpenViewW(_handle, sql, out view), "OpenView");
			return new View(view);
		}

		public void Commit()
		{
			Native.Check(Native.MsiDatabaseCommit(_handle), "Commit");
		}
	}

	public class View
	{
		private readonly IntPtr _handle;

		internal View(IntPtr handle) { _handle = handle; }

		public void Execute(Record parameters)
		{
			Native.Check(Native.MsiViewExecute(_handle, parameters == null ? IntPtr.Zero : parameters.Handle), "Execute");
		}

		/// <summary>The next matching row, or null when there is none.</summary>
		public Record Fetch()
		{
			IntPtr record;
			int result = Native.MsiViewFetch(_handle, out record);
			if (result == Native.ERROR_NO_MORE_ITEMS)
				return null;
			Native.Check(result, "Fetch");
			return new Record(record);
		}
	}

	public class Record
	{
		internal readonly IntPtr Handle;

		internal Record(IntPtr handle) { Handle = handle; }

		public Fields StringData { get { return new Fields(this); } }

		public class Fields
		{
			private readonly Record _record;

			internal Fields(Record record) { _record = record; }

			public string this[int field]
			{
				set { Native.Check(Native.MsiRecordSetStringW(_record.Handle, field, value), "StringData"); }
			}
		}
	}

	internal static class Native
	{
		internal const int ERROR_NO_MORE_ITEMS = 259;

		internal static void Check(int result, string member)
		{
			if (result != 0)
				throw new COMException(member + " failed with error " + result + ".", result);
		}

		[DllImport("msi.dll")]
		internal static extern int MsiOpenDatabase(string path, IntPtr persist, out IntPtr database);
		[DllImport("msi.dll", ExactSpelling = true)]
		internal static extern IntPtr MsiCreateRecord(uint count);
		[DllImport("msi.dll", ExactSpelling = true, CharSet = CharSet.Unicode)]
		internal static extern int MsiDatabaseOpenViewW(IntPtr database, string query, out IntPtr view);
		[DllImport("msi.dll", ExactSpelling = true)]
		internal static extern int MsiDatabaseCommit(IntPtr database);
		[DllImport("msi.dll", ExactSpelling = true)]
		internal static extern int MsiViewExecute(IntPtr view, IntPtr record);
		[DllImport("msi.dll", ExactSpelling = true)]
		internal static extern int MsiViewFetch(IntPtr view, out IntPtr record);
		[DllImport("msi.dll", ExactSpelling = true, CharSet = CharSet.Unicode)]
		internal static extern int MsiRecordSetStringW(IntPtr record, int field, string value);
	}
}
