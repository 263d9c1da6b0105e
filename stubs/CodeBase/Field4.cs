// Stand-in for the CodeBase (c4dll) .NET wrapper, which no registry serves: a field of a Data4,
// read from its current record. Character contents end at a NUL and come without trailing blanks.
using System;
using System.Globalization;
using System.Text;

namespace CodeBase
{
    public class Field4 : Error4
    {
        public const int e4fieldName = -210;
        protected readonly Data4 d4;
        protected readonly int[] field;

        public Field4(Data4 data, string name)
        {
            d4 = data;
            // A field of a table that is not open reads as empty (the open already failed).
            if (data.dat() == 0) return;
            if (!data.fields.TryGetValue(name, out field))
            {
                errorCode = e4fieldName;
                throw new ArgumentException("Field not found: " + name, "name");
            }
        }

        public string str()
        {
            byte[] b = field == null ? null : d4.FieldBytes(field);
            return b == null ? "" : d4.encoding.GetString(b).Split('\0')[0].TrimEnd(' ');
        }

        /// <summary>The contents as UTF-16 text (values stored with the "unicode" code page).</summary>
        public virtual string strUnicode()
        {
            byte[] b = field == null ? null : d4.FieldBytes(field);
            return b == null ? "" : Encoding.Unicode.GetString(b).Split('\0')[0].TrimEnd(' ');
        }

        /// <summary>The value as an integer: numbers are truncated, a logical field gives 1 for
        /// true, anything that is not a number gives 0.</summary>
        public int getInt()
        {
            string s = str().Trim();
            if (field != null && field[2] == 'L') return "TtYy".IndexOf(s.Length > 0 ? s[0] : ' ') >= 0 ? 1 : 0;
            double v;
            return double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? (int)v : 0;
        }
    }
}
