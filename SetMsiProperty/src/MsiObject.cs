/*
 * Edits the Property table of an MSI database through the Windows Installer automation interop
 * types rather than raw handles. The constructor opens the file in direct mode. SetProperty
 * queries for the name and then runs an UPDATE or an INSERT, and Commit must be called afterwards
 * to write the edits. Each query builds a fresh view and parameter record, filling the fields in
 * the order of the query's ? markers. Dispose only clears the held references.
 */
using System;

namespace SetMsiProperty 
{
	public class MsiObject : IDisposable
	{
        private CWindowsInstaller _installerObject;
        private Interop.Msi.Installer _installer;
        private Interop.Msi.Database _databaseObject;

        public MsiObject(string fileName)
        {
            _installerObject = new CWindowsInstaller();
            _installer = new CWindowsInstaller() as Interop.Msi.Installer;
            _databaseObject = _installer.OpenDatabase(fileName, Interop.Msi.MsiOpenDatabaseMode.msiOpenDatabaseModeDirect);
        }
        public void Dispose()
        {
            if (_databaseObject != null)
            {
                _databaseObject = null;
            }
            if (_installer != null)
            {
                _installer = null;
            }
            if (_installerObject != null)
            {
                _installerObject = null;
            }
        }
        public void Commit()
        {
            _databaseObject.Commit();
        }
        /// <summary>
        /// The SELECT result picks UPDATE for an existing name and INSERT for a new one; nothing is
        /// written to the file until Commit.
        /// </summary>
        public void SetProperty(string name, string value)
        {
            if (PropertyExists(name))
            {
                UpdateProperty(name, value);
            }
            else
            {
                InsertProperty(name, value);
            }
        }
        private bool PropertyExists(string name)
        {
            Interop.Msi.View view = null;
            try
            {
                view = _databaseObject.OpenView("SELECT Value FROM Property WHERE Property = ?");
                Interop.Msi.Record record = _installer.CreateRecord(1);
                record.StringData[1] = name;
                view.Execute(record);
                // Fetch yields null when the result set is empty, so any matching row makes this
                // true.
                return view.Fetch() !=null;
            }
            finally
            {
                view = null;
            }
        }
        private void InsertProperty(string name, string value)
        {
            Interop.Msi.View view = null;
            try
            {
                view = _databaseObject.OpenView("INSERT INTO Property (Property, Value) VALUES (?, ?)");
                Interop.Msi.Record record = _installer.CreateRecord(2);
                record.StringData[1] = name;
                record.StringData[2] = value;
                view.Execute(record);
            }
            finally
            {
                view = null;
            }
        }
        private void UpdateProperty(string name, string value)
        {
            Interop.Msi.View view = null;
            try
            {
                view = _databaseObject.OpenView("UPDATE Property SET Value = ? WHERE Property = ?");
                Interop.Msi.Record record = _installer.CreateRecord(2);
                // Field 1 fills SET Value = ? and field 2 fills WHERE Property = ?, matching the
                // marker order; swapping them would target the wrong row or none.
                record.StringData[1] = value;
                record.StringData[2] = name;
                view.Execute(record);
            }
            finally
            {
                view = null;
            }
        }
	}
}
