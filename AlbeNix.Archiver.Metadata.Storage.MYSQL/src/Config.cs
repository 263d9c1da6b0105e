/*
 * Holds the fixed values the MySQL metadata storage driver reads: its own name, the audit
 * stored-procedure names, the two prefixes that are swapped when XML variable names become MySQL
 * parameter names, and the format pattern for connection strings.
 */
namespace QuariTo.AlbeNix.Archiver.Metadata.Storage
{
    static class Config
    {

        public static string DriverName
        {
            get { return "AlbeNix.Archiver.Metadata.Storage.MYSQL"; }
        }
        public static string AuditSimpleSearchStoredProcedureName
        {
            get { return "AlbeNix.Archiver.Audit.Search.Simple"; }
        }
        public static string AuditAdvSearchStoredProcedureName
        {
            get { return "AlbeNix.Archiver.Audit.Search.Advanced"; }
        }
        public static string AuditGetChildrenStoredProcedureName
        {
            get { return "AlbeNix.Archiver.Audit.Search.GetDetails"; }
        }
        public static string AuditSortColumnTableSource
        {
            get { return ""; }
        }
        public static string AuditSortColumnTableSourceCondition
        {
            get { return ""; }
        }

        public static int AuditIconID
        {
            get { return 2; }
        }
        public static int AuditImageID
        {
            get { return 1; }
        }
        public static string PrefixUsedInCode
        {
            get { return "@"; }
        }

        public static string VariablePrefix
        {
            get { return "l_"; }
        }

        /// <summary>
        /// The format slots are server, database, user id and password, in that order.
        /// </summary>
        public static string ConnectionStringPattern
        {
            get { return "server={0};database={1};uid={2};password={3};Allow User Variables=True;Allow User Variables=True;"; }
        }

    }
}
