// Stand-in for the CodeBase (c4dll) .NET wrapper, which no registry serves: a memo field, whose
// record slot holds the block number (10 digits, or 4 binary bytes in Visual FoxPro tables) of
// its text in the memo file.
using System;
using System.Text;

namespace CodeBase
{
    public class Field4memo : Field4
    {
        public Field4memo(Data4 data, string name) : base(data, name) { }

        private byte[] contents()
        {
            byte[] b = field == null ? null : d4.FieldBytes(field);
            if (b == null) return new byte[0];
            int block;
            if (b.Length == 4) block = BitConverter.ToInt32(b, 0);
            else int.TryParse(Encoding.ASCII.GetString(b).Trim(), out block);
            return d4.MemoBytes(block);
        }

        public new string str() { return d4.encoding.GetString(contents()); }

        /// <summary>The memo as UTF-16 text (templates stored with the "unicode" code page).</summary>
        public override string strUnicode() { return Encoding.Unicode.GetString(contents()); }
    }
}
