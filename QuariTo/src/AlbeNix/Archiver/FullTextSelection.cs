/*
 * Holds a set of regular-expression replacements and applies them to text. Process runs each
 * pattern in dictionary enumeration order, case-insensitively and with '.' matching newlines,
 * feeding each result into the next. A replacement that throws, such as one with an invalid
 * pattern, is skipped. The selection class round-trips through BinaryFormatter, and
 * deserialization is limited by RestrictedSerializationBinder.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace QuariTo.AlbeNix.Archiver
{
    public static class FullTextContentFilterUtils
    {
        /// <summary>
        /// Replacement values may use regex substitutions such as $1. Example: the entry
        /// ('&lt;b&gt;(.*?)&lt;/b&gt;', '$1') turns 'x&lt;B&gt;y&lt;/B&gt;' into 'xy'.
        /// </summary>
        public static string Process(string inputVal, FullTextContentFilterSelection filter)
        {
            string output = inputVal;
            foreach (KeyValuePair<string, string> rep in filter.ReplaceList)
            {
                try
                {
                    output = Regex.Replace(output, rep.Key, rep.Value, RegexOptions.IgnoreCase | RegexOptions.Singleline);
                }
                catch
                {
                    //Quietnessness
                }
            }

            return output;
        }

    }


    [Serializable]
    public class FullTextContentFilterSelection
    {
        /// <summary>
        /// Keys are regex patterns and values are their replacement strings; as dictionary keys,
        /// the patterns are unique.
        /// </summary>
        private Dictionary<string, string> _replace;

        public FullTextContentFilterSelection()
        {
            _replace = new Dictionary<string, string>();
        }

        public Dictionary<string, string> ReplaceList
        {
            get { return _replace; }
            set { _replace = value; }
        }

        public byte[] Serialize()
        {
            byte[] result = null;

            System.Runtime.Serialization.IFormatter formatter =
               new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            System.IO.MemoryStream f = new System.IO.MemoryStream();
            formatter.Serialize(f, this);
            f.Position = 0;
            result = new byte[f.Length];
            f.Read(result, 0, result.Length);
            f.Close();

            return result;
        }

        /// <summary>
        /// Throws SerializationException when the bytes name a type outside the binder's
        /// allow-list.
        /// </summary>
        public static FullTextContentFilterSelection Deserialize(byte[] buf)
        {
            FullTextContentFilterSelection result = null;

            System.Runtime.Serialization.IFormatter formatter =
               new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            formatter.Binder = new Utils.RestrictedSerializationBinder();
            System.IO.MemoryStream f = new System.IO.MemoryStream(buf);
            result = (FullTextContentFilterSelection)formatter.Deserialize(f);

            return result;
        }

    }
        
}
