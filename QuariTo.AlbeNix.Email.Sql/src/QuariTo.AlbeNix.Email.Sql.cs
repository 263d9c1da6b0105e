using System;
using System.Data.OleDb;
using System.Data;

namespace QuariTo.AlbeNix.Email.Sql
{
    //General utilities to make work with SQL easier.
    public class SqlUtils
    {
        //Gets the first matching string
        public static bool GetString(OleDbConnection conn, string query, string retCol, out string val)
        {
            // An out parameter must be assigned before returning false on the no-row path.
            val = "";

            using(OleDbCommand cmd = new OleDbCommand(query, conn))
            {
                using(OleDbDataReader reader = cmd.ExecuteReader())
                {
                    if(reader.Read())
                    {
                        // A NULL column still returns true, with val set to an empty string.
                        val = reader[retCol].ToString();
                        return true;
                    }
                }
            }

            return false;
        }

        //Gets the first matching integer
        public static bool GetInt(OleDbConnection conn, string query, string retCol, out int val)
        {
            val = 0;
            string tmpVal = "";

            if(SqlUtils.GetString(conn, query, retCol, out tmpVal) && tmpVal.Length > 0)
            {
                // A NULL column arrives as an empty string and returns false above; Convert.ToInt32
                // throws FormatException for any non-numeric text.
                val = Convert.ToInt32(tmpVal);
                return true;
            }

            return false;
        }

        //Gets the id value from a just-executed insert statement.  Only works when the table has an IDENTITY PK.
        public static int GetLastId(OleDbConnection conn, OleDbTransaction trans)
        {
            // Stays 0 when the query returns no row.
            int ret = 0;

            //Get the LastID value.
            using (OleDbCommand cmd = new OleDbCommand("SELECT @@IDENTITY as ID", conn, trans))
            {
                using (OleDbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        // @@IDENTITY yields a decimal, or DBNull when no insert ran on this
                        // connection. Convert.ToInt32 throws on DBNull.
                        ret = Convert.ToInt32(reader["ID"]);
                    }
                }
            }

            return ret;
        }
    }
}
