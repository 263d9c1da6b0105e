using System;
using System.Collections.Generic;
using System.Globalization;

using QuariTo.Common;
using QuariTo.Data;
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Signatures.Data.Common
{
    /// <summary>
    /// The installations held in the Signatures database; every engine and the console start from
    /// this list.
    /// </summary>
    [Serializable]
    public class TableInstallation : BaseTable
    {
        /// <summary>
        /// Predicate for List.Find by installation id.
        /// </summary>
        public class FindInstallation
        {
            private int _findId;

            public FindInstallation(int findId) { _findId = findId; }

            public bool FindInstallationPredicate(IInstallation i) { return i.Id == _findId; }
        }

        [Serializable]
        public class Installation : IInstallation
        {
            private IComputer _computer;
            private int _id;
            private string _name;
            private string _description;
            private Guid _guid;
            private CultureInfo _culture;
            private IUserModification _created;
            private IUserModification _lastModified;
            private bool _newRecord;
            private bool _changedRecord;
            private bool _deleteRecord;

            public Installation(IComputer computer, int id, string name, string description, Guid guid, CultureInfo culture, IUserModification created, IUserModification lastModified)
            {
                _computer = computer;
                _id = id;
                _name = name;
                _description = description;
                _guid = guid;
                _culture = culture;
                _created = created;
                _lastModified = lastModified;
            }

            public IComputer Computer { get { return _computer; } }
            public int Id { get { return _id; } }
            public string Name { get { return _name; } }
            public string Description { get { return _description; } }
            public Guid Guid { get { return _guid; } }
            public CultureInfo Culture { get { return _culture; } }
            public IUserModification Created { get { return _created; } }
            public IUserModification LastModified { get { return _lastModified; } }
            public bool NewRecord { get { return _newRecord; } set { _newRecord = value; } }
            public bool ChangedRecord { get { return _changedRecord; } set { _changedRecord = value; } }
            public bool DeleteRecord { get { return _deleteRecord; } set { _deleteRecord = value; } }
        }

        private const string constTableName = "Installation";

        public TableInstallation(IComputer computer, string pipe) : base(computer, pipe, constTableName) { }
        public TableInstallation(IComputer computer, IDataSessionManager dsm) : base(computer, dsm, constTableName) { }

        /// <summary>
        /// Every installation; the records carry this table's computer.
        /// </summary>
        public List<IInstallation> Installations
        {
            get
            {
                List<IInstallation> installations = new List<IInstallation>();
                foreach (Dictionary<string, object> row in Rows)
                {
                    installations.Add(new Installation(Computer, (int)row["InstallationId"], (string)row["Name"], row["Description"] as string,
                        new Guid((string)row["Guid"]), new CultureInfo((string)row["Language"]),
                        new UserModification(new User((string)row["CUser"]), (DateTime)row["CDate"]),
                        new UserModification(new User((string)row["LMUser"]), (DateTime)row["LMDate"])));
                }
                return installations;
            }
        }
    }
}
