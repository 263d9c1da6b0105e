using System;
using System.Collections;
using System.Data;
using System.Text;
using System.IO;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
    /// <summary>
    /// Parses a tab-separated value list into a DataTable.
    /// </summary>
    public class CsvParse
    {
        /// <summary>
        /// Parses a tab-separated stream (TextReader) to a DataTable object.
        /// </summary>
        /// <param name="stream">The data stream.</param>
        /// <param name="headers">True if the data has a first row of column headers.</param>
        public static DataTable Parse(TextReader stream, bool headers)
        {
            // Every column is a string. With headers set, the first row names the columns; empty
            // or duplicate names get generated "ColumnN" names instead.
            DataTable table = new DataTable();
            CsvStream csv = new CsvStream(stream);

            string[] row = csv.GetNextRow();
            // A stream with no rows at all yields null, not an empty table.
            if (row == null)
                return null;

            if (headers)
            {
                foreach (string column in row)
                {
                    if (column != null && column.Length > 0 &&
                        !table.Columns.Contains(column))
                        table.Columns.Add(column, typeof(string));
                    else
                        table.Columns.Add(GetNextColumnHeader(table), typeof(string));
                }

                row = csv.GetNextRow();
            }

            while (row != null)
            {
                // A row longer than the header row adds generated columns instead of failing.
                while (row.Length > table.Columns.Count)
                    table.Columns.Add(GetNextColumnHeader(table), typeof(string));

                table.Rows.Add(row);
                row = csv.GetNextRow();
            }

            return table;

        }

        private static string GetNextColumnHeader(DataTable table)
        {

            // Returns the lowest "ColumnN" name, counting from 1, that is not already taken in the
            // table.
            int i = 1;
            string s;

            do
            {
                s = "Column" + (i++).ToString();
            } while (table.Columns.Contains(s));

            return s;
        }
    }

    /// <summary>
    /// Reads tab-separated values row by row from a stream.
    /// </summary>
    public class CsvStream
    {
        TextReader stream;
        private char[] buffer = new char[4096];
        bool EOS, EOL;
        int pos, length;

        /// <summary>
        /// Creates a new parser for a stream.
        /// </summary>
        public CsvStream(TextReader s)
        {
            stream = s;
        }

        /// <summary>
        /// Gets the next row in the file. Returns null if we have EOS.
        /// </summary>
        public string[] GetNextRow()
        {

            // An empty line yields one empty item, so GetNextRow returns a one-element row, not
            // null. Only the end of the stream returns null.
            ArrayList row = new ArrayList();

            while (true)
            {
                string s = GetNextItem();
                if (s == null)
                    return (row.Count == 0 ? null : (string[])row.ToArray(typeof(string)));
                row.Add(s);

            }
        }

        /// <summary>
        /// Gets the next value and returns it, or null if EOS.
        /// </summary>
        private string GetNextItem()
        {
            // EOL marks that the previous item ended its line, so this call returns null to close
            // the row and clears the flag.
            if (EOL)
            {
                EOL = false;
                return null;
            }

            bool quoted = false;
            bool first = true;
            bool finished = false;

            StringBuilder sb = new StringBuilder();

            while (true)
            {
                char c = GetNextChar(true);
                // At end of stream, a trailing value without a newline is still returned; an empty
                // one ends the row with null.
                if (EOS)
                    return (sb.Length > 0 ? sb.ToString() : null);

                if (!quoted || finished)
                {
                    // Check for a tab character to yield the current cell.
                    if (c == '\t')
                        return sb.ToString();
                }

                if (!quoted || finished)
                {
                    // '\n' is always the last character in a line.
                    if (c == '\n' || c == '\r')
                    {
                        EOL = true;
                        if (c == '\r' && GetNextChar(false) == '\n')
                            GetNextChar(true);
                        return sb.ToString();
                    }
                }
                // Leading spaces before a value are dropped, so a quote after them still opens a
                // quoted value.
                if (first && c == ' ')
                {
                    continue;
                }

                if (first && c == '"')
                {
                    quoted = true;
                    first = false;
                    continue;
                }

                if (first)
                {
                    first = false;
                    sb.Append(c);
                    continue;
                }

                // Tentatively mark finished - we'll set it back to false if 
                // we hit a double quote.
                if (c == '"' && quoted != false)
                {
                    // Inside quotes, a doubled "" gives one literal quote. A single quote ends the
                    // quoted part, and later characters are still appended until a tab or line
                    // end.
                    if (GetNextChar(false) == '"')
                        sb.Append(GetNextChar(true));
                    else
                        finished = true;
                }
                else
                    sb.Append(c);
            }
        }

        /// <summary>
        /// Returns the next character, refilling the 4096-character buffer as needed. It consumes
        /// the character only when eat is true, so it can also be used to peek. At end of stream it
        /// sets EOS and returns '\0'.
        /// </summary>
        private char GetNextChar(bool eat)
        {
            if (pos >= length)
            {
                length = stream.ReadBlock(buffer, 0, buffer.Length);
                if (length == 0)
                {
                    EOS = true;
                    return '\0';
                }
                pos = 0;
            }

            return (eat ? buffer[pos++] : buffer[pos]);
        }
    }
}
