using System;
using System.Collections.Generic;
using System.Text;
using QuariTo.Common;
using QuariTo.Data;
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// The countries (ISO code and name) that GeoIP blocks and country conditions refer to.
    /// </summary>
    [Serializable]
    public class TableCountry : BaseTable
    {
        private const string constTableName = "Country";

        [Serializable]
        public class Country : ICountry
        {
            private int _id;
            private string _name;
            private string _code;
            private Guid _dynamicUpdateGuid;

            public Country(int id, string name, string code, Guid dynamicUpdateGuid)
            {
                _id = id;
                _name = name;
                _code = code;
                _dynamicUpdateGuid = dynamicUpdateGuid;
            }

            public int Id { get { return _id; } }
            public string Name { get { return _name; } }
            public string Code { get { return _code; } }
            public Guid DynamicUpdateGuid { get { return _dynamicUpdateGuid; } }
            public bool NewRecord { get; set; }
            public bool ChangedRecord { get; set; }
            public bool DeleteRecord { get; set; }
        }

        public class FindCountry
        {
            private int _findId;

            public FindCountry(ICountry country) { _findId = country.Id; }
            public bool FindCountryPredicate(ICountry c) { return c.Id == _findId; }
        }

        public TableCountry(IInstallation installation, string pipe) : base(installation, pipe, constTableName) { }
        public TableCountry(BaseTable bt) : base(bt, constTableName) { }
        public TableCountry(IInstallation installation, IDataSessionManager dsm) : base(installation, dsm, constTableName) { }

        public ICountry AddCountry(IUser user, string name, string code, Guid dynamicUpdateGuid)
        {
            Dictionary<string, object> row = new Dictionary<string, object>();
            row["Name"] = name;
            row["Code"] = code.ToUpperInvariant();
            row["DynamicUpdateGuid"] = dynamicUpdateGuid.ToString();
            row["LMDate"] = DateTime.Now;
            row["LMUser"] = user.Name;
            int? id = AddRow(row);
            if (!id.HasValue)
                throw new DataAccessException(String.Format("Failed to create record in table '{0}'", constTableName));
            return GetCountryByID(id.Value);
        }

        public ICountry GetCountryByID(int id)
        {
            Dictionary<string, object> row = GetByID(id);
            return row == null ? null : ToObject(row);
        }

        /// <summary>The code match ignores case; an unknown code gives null.</summary>
        public ICountry GetCountryByCode(string code)
        {
            if (String.IsNullOrEmpty(code)) return null;
            List<Dictionary<string, object>> rows = GetByIndex("CODE", code.ToUpperInvariant(), Encoding.ASCII);
            return rows.Count == 0 ? null : ToObject(rows[0]);
        }

        public List<ICountry> Countries
        {
            get
            {
                List<ICountry> list = new List<ICountry>();
                foreach (Dictionary<string, object> row in Rows) list.Add(ToObject(row));
                list.Sort(delegate(ICountry a, ICountry b) { return String.Compare(a.Name, b.Name); });
                return list;
            }
        }

        private static ICountry ToObject(Dictionary<string, object> row)
        {
            return new Country((int)row["CountryId"], (string)row["Name"], (string)row["Code"], new Guid((string)row["DynamicUpdateGuid"]));
        }
    }
}
