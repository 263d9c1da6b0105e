/*
 * Builds the schema of an ESENT database file: it creates the file if it is absent, then creates
 * two tables, MonitoringFolder and MonitoringFolderItems, each only when that table is not already
 * there. Every step goes through the static Database helper keyed by the file name, so the method
 * can run on each start and add only what is absent. A table that already exists is left as it is,
 * so a column added to this code appears only in tables created afterwards. Item rows refer to a
 * folder by MonitoringFolderId, but no key or index here links the two tables.
 */
using System.IO;
using Microsoft.Isam.Esent.Interop;
using QuariTo.Data;


namespace QuariTo.AlbeNix.Email.Data.Common
{
    public static class AlbeNixMonitoringFolderDB
    {
        /// <summary>
        /// The same file name goes to every Database call, and no handle or session is kept between
        /// the calls in this method.
        /// </summary>
        public static void CreateDatabase(string fileName)
        {
            if (!Database.Exists(fileName))
                Database.Create(fileName);

            // Reused for both tables; each block sets it before its existence check so that the
            // column and index calls name the right table.
            string tableName;

            tableName = "MonitoringFolder";
            if (!Database.TableExists(fileName, tableName))
            {
                // Columns are added one at a time once the empty table exists, and the primary
                // index comes last, after its key column is present.
                Database.CreateTable(fileName, tableName, 16, 0);

                // ESENT gives an autoincrement column a rising value on each insert, so callers
                // leave MonitoringFolderId unset; it is the key of the primary index below.
                Database.CreateTableColumn(fileName, tableName, "MonitoringFolderId", Database.CreateColumnDefinition(JET_coltyp.Long, 0, 0, ColumndefGrbit.ColumnAutoincrement), null);
                // The ASCII length of 36 fits a GUID in its usual hyphenated text form: 8+4+4+4+12
                // hex digits plus 4 hyphens is 36 characters.
                Database.CreateTableColumn(fileName, tableName, "InstallationGuid", Database.CreateColumnDefinition(JET_coltyp.Text, 36, JET_CP.ASCII, ColumndefGrbit.ColumnNotNULL), null);

                // No NotNULL flag is set, so a folder row may leave this empty; the same holds for
                // every column below whose flags argument is 0.
                Database.CreateTableColumn(fileName, tableName, "ParentMonitoringFolderId", Database.CreateColumnDefinition(JET_coltyp.Long, 0, 0, 0), null);

                // ESENT rejects an insert that leaves a ColumnNotNULL column unset; here that
                // covers InstallationGuid, Type, Name, every Bit column and the four audit columns
                // at the end.
                Database.CreateTableColumn(fileName, tableName, "Type", Database.CreateColumnDefinition(JET_coltyp.Short, 0, 0, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "Name", Database.CreateColumnDefinition(JET_coltyp.Text, 200, JET_CP.Unicode, ColumndefGrbit.ColumnNotNULL), null);
                Database.CreateTableColumn(fileName, tableName, "Description", Database.CreateColumnDefinition(JET_coltyp.Text, 500, JET_CP.Unicode, 0), null);

                // Each Bit column from here on is required and is followed by nullable Long or
                // text columns, so a row can set a flag to false and leave the columns after it
                // empty.
                Database.CreateTableColumn(fileName, tableName, "AutoClean", Database.CreateColumnDefinition(JET_coltyp.Bit, 0, 0, (ColumndefGrbit.ColumnNotNULL)), null);
                Database.CreateTableColumn(fileName, tableName, "AutoSpan", Database.CreateColumnDefinition(JET_coltyp.Text, 15, JET_CP.ASCII, 0), null);
                Database.CreateTableColumn(fileName, tableName, "AutoAction", Database.CreateColumnDefinition(JET_coltyp.Long, 0, 0, 0), null);
                Database.CreateTableColumn(fileName, tableName, "AutoMoveToId", Database.CreateColumnDefinition(JET_coltyp.Long, 0, 0, 0), null);

                Database.CreateTableColumn(fileName, tableName, "HasNotification", Database.CreateColumnDefinition(JET_coltyp.Bit, 0, 0, (ColumndefGrbit.ColumnNotNULL)), null);
                Database.CreateTableColumn(fileName, tableName, "NotificationFrom", Database.CreateColumnDefinition(JET_coltyp.Text, 200, JET_CP.Unicode, 0), null);
                Database.CreateTableColumn(fileName, tableName, "NotificationReplyTo", Database.CreateColumnDefinition(JET_coltyp.Text, 200, JET_CP.Unicode, 0), null);

                Database.CreateTableColumn(fileName, tableName, "NotificationToSender", Database.CreateColumnDefinition(JET_coltyp.Bit, 0, 0, (ColumndefGrbit.ColumnNotNULL)), null);
                Database.CreateTableColumn(fileName, tableName, "NotificationToSenderId", Database.CreateColumnDefinition(JET_coltyp.Long, 0, 0, 0), null);
                Database.CreateTableColumn(fileName, tableName, "NotificationToSenderManager", Database.CreateColumnDefinition(JET_coltyp.Bit, 0, 0, (ColumndefGrbit.ColumnNotNULL)), null);
                Database.CreateTableColumn(fileName, tableName, "NotificationToSenderManagerId", Database.CreateColumnDefinition(JET_coltyp.Long, 0, 0, 0), null);

                Database.CreateTableColumn(fileName, tableName, "NotificationToRecipient", Database.CreateColumnDefinition(JET_coltyp.Bit, 0, 0, (ColumndefGrbit.ColumnNotNULL)), null);
                Database.CreateTableColumn(fileName, tableName, "NotificationToRecipientId", Database.CreateColumnDefinition(JET_coltyp.Long, 0, 0, 0), null);
                Database.CreateTableColumn(fileName, tableName, "NotificationToRecipientManager", Database.CreateColumnDefinition(JET_coltyp.Bit, 0, 0, (ColumndefGrbit.ColumnNotNULL)), null);
                Database.CreateTableColumn(fileName, tableName, "NotificationToRecipientManagerId", Database.CreateColumnDefinition(JET_coltyp.Long, 0, 0, 0), null);

                Database.CreateTableColumn(fileName, tableName, "NotificationToAdministrator", Database.CreateColumnDefinition(JET_coltyp.Bit, 0, 0, (ColumndefGrbit.ColumnNotNULL)), null);
                Database.CreateTableColumn(fileName, tableName, "NotificationToAdministratorId", Database.CreateColumnDefinition(JET_coltyp.Long, 0, 0, 0), null);

                Database.CreateTableColumn(fileName, tableName, "NotificationToOther", Database.CreateColumnDefinition(JET_coltyp.Bit, 0, 0, (ColumndefGrbit.ColumnNotNULL)), null);
                Database.CreateTableColumn(fileName, tableName, "NotificationToOtherEmail", Database.CreateColumnDefinition(JET_coltyp.Text, 500, JET_CP.Unicode, 0), null);
                Database.CreateTableColumn(fileName, tableName, "NotificationToOtherId", Database.CreateColumnDefinition(JET_coltyp.Long, 0, 0, 0), null);

                Database.CreateTableColumn(fileName, tableName, "DeliveryConfirmation", Database.CreateColumnDefinition(JET_coltyp.Bit, 0, 0, (ColumndefGrbit.ColumnNotNULL)), null);
                Database.CreateTableColumn(fileName, tableName, "DeliveryMessage", Database.CreateColumnDefinition(JET_coltyp.Text, 1000, JET_CP.Unicode, 0), null);

                Database.CreateTableColumn(fileName, tableName, "MoveConfirmation", Database.CreateColumnDefinition(JET_coltyp.Bit, 0, 0, (ColumndefGrbit.ColumnNotNULL)), null);
                Database.CreateTableColumn(fileName, tableName, "MoveMessage", Database.CreateColumnDefinition(JET_coltyp.Text, 1000, JET_CP.Unicode, 0), null);

                Database.CreateTableColumn(fileName, tableName, "DeleteConfirmation", Database.CreateColumnDefinition(JET_coltyp.Bit, 0, 0, (ColumndefGrbit.ColumnNotNULL)), null);
                Database.CreateTableColumn(fileName, tableName, "DeleteMessage", Database.CreateColumnDefinition(JET_coltyp.Text, 1000, JET_CP.Unicode, 0), null);

                // Both tables end with the same two DateTime and two text columns, all required,
                // so every insert into either table has to supply them.
                Database.CreateTableColumn(fileName, tableName, "CDate", Database.CreateColumnDefinition(JET_coltyp.DateTime, 0, 0, ColumndefGrbit.ColumnNotNULL), null);
                Database.CreateTableColumn(fileName, tableName, "CUser", Database.CreateColumnDefinition(JET_coltyp.Text, 100, JET_CP.Unicode, ColumndefGrbit.ColumnNotNULL), null);
                Database.CreateTableColumn(fileName, tableName, "LMDate", Database.CreateColumnDefinition(JET_coltyp.DateTime, 0, 0, ColumndefGrbit.ColumnNotNULL), null);
                Database.CreateTableColumn(fileName, tableName, "LMUser", Database.CreateColumnDefinition(JET_coltyp.Text, 100, JET_CP.Unicode, ColumndefGrbit.ColumnNotNULL), null);

                // The key string uses the ESENT index format, with a leading + for an ascending
                // column and a double null terminator closing the list; IndexPrimary makes this
                // autoincrement column the clustered order of the table.
                Database.CreateTableIndex(fileName, tableName, "PK", "+MonitoringFolderId" + "\0\0", CreateIndexGrbit.IndexPrimary, 100);
            }

            // This check is separate from the first table's, so a file that already has
            // MonitoringFolder still gains MonitoringFolderItems.
            tableName = "MonitoringFolderItems";
            if (!Database.TableExists(fileName, tableName))
            {

                Database.CreateTable(fileName, tableName, 16, 0);

                Database.CreateTableColumn(fileName, tableName, "MonitoringFolderItemId", Database.CreateColumnDefinition(JET_coltyp.Long, 0, 0, ColumndefGrbit.ColumnAutoincrement), null);
                // A required Long holding a MonitoringFolderId value; ESENT has no foreign keys,
                // so nothing here checks that a matching folder row exists.
                Database.CreateTableColumn(fileName, tableName, "MonitoringFolderId", Database.CreateColumnDefinition(JET_coltyp.Long, 0, 0, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "Type", Database.CreateColumnDefinition(JET_coltyp.Short, 0, 0, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "IsRead", Database.CreateColumnDefinition(JET_coltyp.Bit, 0, 0, (ColumndefGrbit.ColumnNotNULL)), null);

                Database.CreateTableColumn(fileName, tableName, "DateSent", Database.CreateColumnDefinition(JET_coltyp.DateTime, 0, 0, ColumndefGrbit.ColumnNotNULL), null);
                Database.CreateTableColumn(fileName, tableName, "DateProcessed", Database.CreateColumnDefinition(JET_coltyp.DateTime, 0, 0, ColumndefGrbit.ColumnNotNULL), null);

                // LongText and LongBinary are long-value columns, so Sender, Recipient, Subject,
                // Content and Report can hold larger values than the Text columns above.
                Database.CreateTableColumn(fileName, tableName, "Sender", Database.CreateColumnDefinition(JET_coltyp.LongText, 500, JET_CP.Unicode, ColumndefGrbit.ColumnNotNULL), null);
                Database.CreateTableColumn(fileName, tableName, "Recipient", Database.CreateColumnDefinition(JET_coltyp.LongText, 10000, JET_CP.Unicode, ColumndefGrbit.ColumnNotNULL), null);
                Database.CreateTableColumn(fileName, tableName, "Subject", Database.CreateColumnDefinition(JET_coltyp.LongText, 2000, JET_CP.Unicode, 0), null);

                // Content and Report are both required, so an item row cannot be inserted without
                // values for them.
                Database.CreateTableColumn(fileName, tableName, "Content", Database.CreateColumnDefinition(JET_coltyp.LongBinary, 0, 0, (ColumndefGrbit.ColumnNotNULL)), null);

                Database.CreateTableColumn(fileName, tableName, "Report", Database.CreateColumnDefinition(JET_coltyp.LongText, 5000, JET_CP.Unicode, (ColumndefGrbit.ColumnNotNULL)), null);

                Database.CreateTableColumn(fileName, tableName, "CDate", Database.CreateColumnDefinition(JET_coltyp.DateTime, 0, 0, ColumndefGrbit.ColumnNotNULL), null);
                Database.CreateTableColumn(fileName, tableName, "CUser", Database.CreateColumnDefinition(JET_coltyp.Text, 100, JET_CP.Unicode, ColumndefGrbit.ColumnNotNULL), null);
                Database.CreateTableColumn(fileName, tableName, "LMDate", Database.CreateColumnDefinition(JET_coltyp.DateTime, 0, 0, ColumndefGrbit.ColumnNotNULL), null);
                Database.CreateTableColumn(fileName, tableName, "LMUser", Database.CreateColumnDefinition(JET_coltyp.Text, 100, JET_CP.Unicode, ColumndefGrbit.ColumnNotNULL), null);

                // Same key layout as the folder table's primary index, here on the item's own
                // autoincrement id.
                Database.CreateTableIndex(fileName, tableName, "PK", "+MonitoringFolderItemId" + "\0\0", CreateIndexGrbit.IndexPrimary, 100);
            }
        }
    }
}
