using System;
using System.Collections.Generic;

using QuariTo.Common;
using QuariTo.Data;
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Signatures.Data.Common
{
    /// <summary>
    /// Name and value pairs of an installation (SYS_* system parameters).
    /// </summary>
    [Serializable]
    public class TableSystemParameter : BaseTable
    {
        [Serializable]
        public class SystemParameter : ISystemParameter
        {
            private IInstallation _installation;
            private int _id;
            private string _name;
            private string _value;
            private IUserModification _created;
            private IUserModification _lastModified;
            private bool _newRecord;
            private bool _changedRecord;
            private bool _deleteRecord;

            public SystemParameter(IInstallation installation, int id, string name, string value, IUserModification created, IUserModification lastModified)
            {
                _installation = installation;
                _id = id;
                _name = name;
                _value = value;
                _created = created;
                _lastModified = lastModified;
            }

            public IInstallation Installation { get { return _installation; } }
            public int Id { get { return _id; } }
            public string Name { get { return _name; } set { _name = value; } }
            public string Value { get { return _value; } set { _value = value; } }
            public IUserModification Created { get { return _created; } }
            public IUserModification LastModified { get { return _lastModified; } }
            public bool NewRecord { get { return _newRecord; } set { _newRecord = value; } }
            public bool ChangedRecord { get { return _changedRecord; } set { _changedRecord = value; } }
            public bool DeleteRecord { get { return _deleteRecord; } set { _deleteRecord = value; } }
        }

        private const string constTableName = "SystemParameters";

        public TableSystemParameter(IInstallation installation, string pipe) : base(installation, pipe, constTableName) { }
        public TableSystemParameter(IInstallation installation, IDataSessionManager dsm) : base(installation, dsm, constTableName) { }

        public ISystemParameter AddSystemParameter(IUser user, string name, string value)
        {
            Dictionary<string, object> row = new Dictionary<string, object>();
            row["InstallationId"] = CurrentInstallation.Id;
            row["Name"] = name;
            row["Value"] = value;
            row["CDate"] = DateTime.Now;
            row["CUser"] = user.Name;
            row["LMDate"] = DateTime.Now;
            row["LMUser"] = user.Name;

            int? id = AddRow(row);
            if (!id.HasValue)
                throw new DataAccessException(String.Format("Failed to create record in table '{0}'", constTableName));
            return GetSystemParameterByName(name);
        }

        public bool UpdateSystemParameter(IUser user, ISystemParameter systemParameter)
        {
            Dictionary<string, object> row = new Dictionary<string, object>();
            row["Name"] = systemParameter.Name;
            row["Value"] = systemParameter.Value;
            row["LMDate"] = DateTime.Now;
            row["LMUser"] = user.Name;
            return UpdateRow(systemParameter.Id, row);
        }

        public bool DeleteSystemParameter(ISystemParameter systemParameter)
        {
            return DeleteRow(systemParameter.Id);
        }

        /// <summary>
        /// The parameter of this installation with the name (case ignored), or null.
        /// </summary>
        public ISystemParameter GetSystemParameterByName(string name)
        {
            foreach (ISystemParameter systemParameter in SystemParameters)
                if (String.Compare(systemParameter.Name, name, true) == 0)
                    return systemParameter;
            return null;
        }

        public List<ISystemParameter> SystemParameters
        {
            get
            {
                List<ISystemParameter> list = new List<ISystemParameter>();
                foreach (Dictionary<string, object> row in Rows)
                {
                    if ((int)row["InstallationId"] != CurrentInstallation.Id)
                        continue;
                    list.Add(new SystemParameter(CurrentInstallation, (int)row["SystemParameterId"], (string)row["Name"], row["Value"] as string,
                        new UserModification(new User((string)row["CUser"]), (DateTime)row["CDate"]),
                        new UserModification(new User((string)row["LMUser"]), (DateTime)row["LMDate"])));
                }
                return list;
            }
        }
    }
}
