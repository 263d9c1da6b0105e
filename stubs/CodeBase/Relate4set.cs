// Stand-in for the CodeBase (c4dll) .NET wrapper, which no registry serves: a relation over one
// table, filtered by a query. Queries of the form FIELD='text' or UPPER(FIELD)='text' are
// understood; as in dBase without SET EXACT, a value matches when it starts with the text.
using System;
using System.Text.RegularExpressions;

namespace CodeBase
{
    public class Relate4set : Error4
    {
        public const int e4expr = -400;
        private Data4 _data;
        private Field4 _field;
        private bool _upper;
        private string _value;

        public Relate4set(Data4 master) { _data = master; }

        public int querySet(string query)
        {
            Match m = Regex.Match(query ?? "", @"^\s*(?:(UPPER)\(\s*(\w+)\s*\)|(\w+))\s*=\s*'([^']*)'\s*$", RegexOptions.IgnoreCase);
            if (!m.Success) return throwError(e4expr, 0);
            _upper = m.Groups[1].Success;
            _field = new Field4(_data, m.Groups[1].Success ? m.Groups[2].Value : m.Groups[3].Value);
            _value = m.Groups[4].Value;
            return 0;
        }

        private bool Matches()
        {
            if (_field == null) return true;
            string v = _field.str();
            return (_upper ? v.ToUpper() : v).StartsWith(_value, StringComparison.Ordinal);
        }

        private int Seek()
        {
            while (_data.eof() == 0 && !Matches()) _data.skip(1);
            return 0;
        }

        public int top() { _data.top(); return Seek(); }
        public int skip(int n) { for (int i = 0; i < n && _data.eof() == 0; i++) { _data.skip(1); Seek(); } return 0; }
        public int eof() { return _data.eof(); }
        public void free() { _field = null; _data = null; }
    }
}
