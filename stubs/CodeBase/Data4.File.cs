// Stand-in for the CodeBase (c4dll) .NET wrapper, which no registry serves: a dBase/FoxPro table
// read from its .dbf file (header, 32-byte field descriptors, fixed-length records with a
// deletion flag), with its memo file (.fpt or .dbt) beside it. A file that can't be opened sets
// the error code e4open and reads as a table with no records, as the wrapper does with errOff.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace CodeBase
{
    public partial class Data4
    {
        public const int e4open = -60;
        internal readonly Dictionary<string, int[]> fields = new Dictionary<string, int[]>(StringComparer.OrdinalIgnoreCase); // offset, length, type
        internal Encoding encoding = Encoding.Default;
        private Code4 _code;
        private byte[] _dbf, _memo;
        private bool _memoFpt;
        private int _count, _headerLength, _recordLength, _rec;

        public Data4(Code4 code, string name)
        {
            _code = code;
            if (!File.Exists(name)) { errorCode = e4open; return; }
            _dbf = File.ReadAllBytes(name);
            _count = BitConverter.ToInt32(_dbf, 4);
            _headerLength = BitConverter.ToUInt16(_dbf, 8);
            _recordLength = BitConverter.ToUInt16(_dbf, 10);
            int ldid = _dbf[29];
            if (ldid == 0x03 || ldid == 0x57) encoding = Encoding.GetEncoding(1252);
            else if (ldid == 0x01) encoding = Encoding.GetEncoding(437);
            else if (ldid == 0x02) encoding = Encoding.GetEncoding(850);
            int offset = 1;
            for (int p = 32; p + 32 <= _headerLength && _dbf[p] != 0x0D; p += 32)
            {
                string fieldName = Encoding.ASCII.GetString(_dbf, p, 11).TrimEnd('\0', ' ');
                fields[fieldName] = new int[] { offset, _dbf[p + 16], _dbf[p + 11] };
                offset += _dbf[p + 16];
            }
            string memo = Path.ChangeExtension(name, ".fpt");
            _memoFpt = File.Exists(memo);
            if (!_memoFpt) memo = Path.ChangeExtension(name, ".dbt");
            if (File.Exists(memo)) _memo = File.ReadAllBytes(memo);
            data = 1;
            code.opened.Add(this);
        }

        public int top() { _rec = 0; return 0; }
        public int skip() { return skip(1); }
        public int skip(int n) { _rec = Math.Max(0, _rec + n); return 0; }
        public int eof() { return _dbf == null || _rec >= _count ? 1 : 0; }
        public int deleted() { return eof() == 0 && _dbf[RecordOffset] == (byte)'*' ? 1 : 0; }

        public int close()
        {
            _dbf = null;
            _memo = null;
            data = 0;
            if (_code != null) _code.opened.Remove(this);
            return 0;
        }

        internal int RecordOffset { get { return _headerLength + _rec * _recordLength; } }

        /// <summary>The raw bytes of a field in the current record (null past the end).</summary>
        internal byte[] FieldBytes(int[] field)
        {
            if (eof() != 0) return null;
            byte[] b = new byte[field[1]];
            Buffer.BlockCopy(_dbf, RecordOffset + field[0], b, 0, b.Length);
            return b;
        }

        /// <summary>The contents of memo block <paramref name="block"/>: FoxPro (.fpt: block size at
        /// 6, big-endian type and length per block) or dBase (.dbt: 512-byte blocks, dBase IV
        /// blocks start FF FF 08 00 and a length, dBase III text ends with 1A).</summary>
        internal byte[] MemoBytes(int block)
        {
            if (_memo == null || block <= 0) return new byte[0];
            if (_memoFpt)
            {
                int size = (_memo[6] << 8) | _memo[7];
                int p = block * size;
                int len = (_memo[p + 4] << 24) | (_memo[p + 5] << 16) | (_memo[p + 6] << 8) | _memo[p + 7];
                byte[] r = new byte[len];
                Buffer.BlockCopy(_memo, p + 8, r, 0, len);
                return r;
            }
            int blockSize = _memo[16] == 0x03 || BitConverter.ToUInt16(_memo, 20) == 0 ? 512 : BitConverter.ToUInt16(_memo, 20);
            int start = block * blockSize;
            if (_memo[start] == 0xFF && _memo[start + 1] == 0xFF)
            {
                byte[] r = new byte[BitConverter.ToInt32(_memo, start + 4) - 8];
                Buffer.BlockCopy(_memo, start + 8, r, 0, r.Length);
                return r;
            }
            int end = start;
            while (end < _memo.Length && _memo[end] != 0x1A) end++;
            byte[] t = new byte[end - start];
            Buffer.BlockCopy(_memo, start, t, 0, t.Length);
            return t;
        }
    }
}
