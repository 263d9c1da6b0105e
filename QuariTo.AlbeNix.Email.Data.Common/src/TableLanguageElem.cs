using System;
using System.Collections.Generic;
using System.Text;
using QuariTo.Common;
using QuariTo.Data;
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// The character sets that make up a spam language: a message written in one of them is
    /// taken to be in that language.
    /// </summary>
    [Serializable]
    public class TableLanguageElem : BaseTable
    {
        private const string constTableName = "LanguageElem";

        [Serializable]
        public class LanguageElem : ILanguageElem
        {
            private int _id;
            private ILanguage _language;

            public LanguageElem(int id, ILanguage language, LanguageElemTypeEnum type, Encoding charset, Guid dynamicUpdateGuid)
            {
                _id = id;
                _language = language;
                Type = type;
                Charset = charset;
                DynamicUpdateGuid = dynamicUpdateGuid;
            }

            public int Id { get { return _id; } }
            public ILanguage Language { get { return _language; } }
            public LanguageElemTypeEnum Type { get; set; }
            public Encoding Charset { get; set; }
            public Guid DynamicUpdateGuid { get; set; }
            public bool NewRecord { get; set; }
            public bool ChangedRecord { get; set; }
            public bool DeleteRecord { get; set; }

            /// <summary>True when the name is a character set this machine knows.</summary>
            public static bool ValidateCharset(string charset)
            {
                if (String.IsNullOrEmpty(charset)) return false;
                try { Encoding.GetEncoding(charset.Trim()); return true; }
                catch (ArgumentException) { return false; }
            }
        }

        public TableLanguageElem(IInstallation installation, string pipe) : base(installation, pipe, constTableName) { }
        public TableLanguageElem(BaseTable bt) : base(bt, constTableName) { }
        public TableLanguageElem(IInstallation installation, IDataSessionManager dsm) : base(installation, dsm, constTableName) { }

        public ILanguageElem AddLanguageElem(IUser user, ILanguage language, LanguageElemTypeEnum type, Encoding charset, Guid dynamicUpdateGuid)
        {
            Dictionary<string, object> row = ToRow(user, type, charset, dynamicUpdateGuid);
            row["LanguageId"] = language.Id;
            int? id = AddRow(row);
            if (!id.HasValue)
                throw new DataAccessException(String.Format("Failed to create record in table '{0}'", constTableName));
            return new LanguageElem(id.Value, language, type, charset, dynamicUpdateGuid);
        }

        public bool UpdateLanguageElem(IUser user, ILanguageElem elem)
        {
            return UpdateRow(elem.Id, ToRow(user, elem.Type, elem.Charset, elem.DynamicUpdateGuid));
        }

        public bool DeleteLanguageElem(ILanguageElem elem)
        {
            return DeleteRow(elem.Id);
        }

        public bool DeleteAllLanguageElems(ILanguage language)
        {
            foreach (ILanguageElem elem in LanguageElems(language)) DeleteRow(elem.Id);
            return true;
        }

        public List<ILanguageElem> LanguageElems(ILanguage language)
        {
            List<ILanguageElem> list = new List<ILanguageElem>();
            foreach (Dictionary<string, object> row in GetByIndex("LANGUAGE", language.Id))
                list.Add(new LanguageElem((int)row["LanguageElemId"], language, (LanguageElemTypeEnum)(short)row["Type"],
                    CharsetEncoding.GetEncodingSafe((string)row["Charset"]), new Guid((string)row["DynamicUpdateGuid"])));
            return list;
        }

        /// <summary>The element of the language for the given character set, or null.</summary>
        public ILanguageElem GetLanguageElemByIdAndEncoding(ILanguage language, Encoding encoding)
        {
            foreach (ILanguageElem elem in LanguageElems(language))
                if (elem.Charset != null && elem.Charset.CodePage == encoding.CodePage) return elem;
            return null;
        }

        private static Dictionary<string, object> ToRow(IUser user, LanguageElemTypeEnum type, Encoding charset, Guid dynamicUpdateGuid)
        {
            Dictionary<string, object> row = new Dictionary<string, object>();
            row["Type"] = (short)type;
            row["Charset"] = charset.WebName;
            row["DynamicUpdateGuid"] = dynamicUpdateGuid.ToString();
            row["LMDate"] = DateTime.Now;
            row["LMUser"] = user.Name;
            return row;
        }
    }
}
