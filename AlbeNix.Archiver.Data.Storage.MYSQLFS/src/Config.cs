/*
 * Supplies fixed strings for the MySQL storage driver: its name, parameter prefixes, and
 * connection-string format patterns.
 */
using MySql.Data;
using MySql.Data.MySqlClient;

namespace QuariTo.AlbeNix.Archiver.Data.Storage
{        
    internal static class Config
    {
        public static string DriverName
        {
            get
            {
                return "AlbeNix.Archiver.Data.Storage.MYSQLFS";
            }
        }

        public static string PrefixUsedInCode
        {
            get
            {
                return "@";
            }
        }

        public static string VariablePrefix
        {
            get
            {
                return "?l_";
            }
        }

        public static string MySQLConnectionStringPattern
        {
            get
            {
                // Placeholders {0}-{3} take server, database, user id and password; Allow User
                // Variables lets SQL text use @-prefixed user variables.
                return "server={0};database={1};uid={2};password={3};Allow User Variables=True;";
            }
        }

        public static string MySQLFileConnectionStringPattern
        {
            get
            {
                // Uses only index {4}, so string.Format needs five arguments here.
                return "FileSystem={4};";
            }
        }

        public static string ConnectionStringPattern
        {
            get
            {
                // Joins the two patterns above into one format string.
                return "server={0};database={1};uid={2};password={3};Allow User Variables=True;FileSystem={4};";
            }
        }
    }
}
