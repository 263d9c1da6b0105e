using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Email.Tests.Migration
{
    /// <summary>Writes FoxPro 2.x tables (.dbf with a .fpt memo file) as version 6/7 kept its data.
    /// A field is "NAME:type:length" (C, N or M); a row starting with "*" is a deleted row.</summary>
    internal static class Dbf
    {
        public static void Write(string dir, string table, string[] fields, params object[][] rows)
        {
            string[][] f = fields.Select(x => x.Split(':')).ToArray();
            var memo = new List<byte>(new byte[512]);
            var dbf = new List<byte> { 0xF5, 124, 1, 1 };
            dbf.AddRange(BitConverter.GetBytes(rows.Length));
            dbf.AddRange(BitConverter.GetBytes((short)(33 + 32 * f.Length)));
            dbf.AddRange(BitConverter.GetBytes((short)(1 + f.Sum(x => int.Parse(x[2])))));
            dbf.AddRange(new byte[17]); dbf.Add(0x03); dbf.AddRange(new byte[2]);
            foreach (string[] x in f)
            {
                dbf.AddRange(Encoding.ASCII.GetBytes(x[0].PadRight(11, '\0')));
                dbf.Add((byte)x[1][0]); dbf.AddRange(new byte[4]); dbf.Add(byte.Parse(x[2])); dbf.AddRange(new byte[15]);
            }
            dbf.Add(0x0D);
            foreach (object[] r in rows)
            {
                bool deleted = "*".Equals(r[0]);
                object[] values = deleted ? r.Skip(1).ToArray() : r;
                dbf.Add((byte)(deleted ? '*' : ' '));
                for (int i = 0; i < f.Length; i++)
                {
                    int len = int.Parse(f[i][2]);
                    string s = Convert.ToString(values[i]);
                    if (f[i][1] == "M")
                    {
                        byte[] text = Encoding.GetEncoding(1252).GetBytes(s);
                        s = (memo.Count / 64).ToString();
                        memo.AddRange(new byte[] { 0, 0, 0, 1 }); memo.AddRange(Enumerable.Reverse(BitConverter.GetBytes(text.Length))); memo.AddRange(text);
                        memo.AddRange(new byte[(64 - memo.Count % 64) % 64]);
                    }
                    s = f[i][1] == "C" ? s.PadRight(len) : s.PadLeft(len);
                    dbf.AddRange(Encoding.GetEncoding(1252).GetBytes(s.Substring(0, len)));
                }
            }
            dbf.Add(0x1A);
            File.WriteAllBytes(Path.Combine(dir, table + ".dbf"), dbf.ToArray());
            if (f.Any(x => x[1] == "M"))
            {
                memo[6] = 0; memo[7] = 64;
                byte[] next = Enumerable.Reverse(BitConverter.GetBytes(memo.Count / 64)).ToArray();
                for (int i = 0; i < 4; i++) memo[i] = next[i];
                File.WriteAllBytes(Path.Combine(dir, table + ".fpt"), memo.ToArray());
            }
        }
    }
}
