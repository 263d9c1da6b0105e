/*
 * Builds the ESENT schema for two database files: a main file with installation, administration,
 * licensing, parameter, settings, update, merge-field, template and rule tables, and a separate
 * file that holds only events. Both methods follow one path: create the file if it is absent, then
 * for each table check whether it exists. Only when a table is missing do they create it, add its
 * columns and then its indexes through the Database helper, passing the file name on every call.
 * Existing tables are skipped, so either method can run again on a populated file. The exception
 * is Template, which CreateDatabase drops and rebuilds on every call.
 */
using System;
using System.IO;

using Microsoft.Isam.Esent.Interop;
using QuariTo.Data;

namespace QuariTo.AlbeNix.Signatures.Data.Common
{
    /// <summary>
    /// Holds no fields, so each call works only on the file named by its argument and shares
    /// nothing with other calls. Most tables carry an InstallationId column that scopes a row to
    /// one installation; Installation, AdminPermissions and GlobalSettings do not. ESENT has no
    /// foreign keys, so nothing here makes an InstallationId match a real Installation row.
    /// Inserting code has to keep that link consistent.
    /// </summary>
    public static class AlbeNixDB
    {        

        /// <summary>
        /// Creates the main file when it is missing, then creates each of its thirteen tables that
        /// is not yet present. A table that already exists is left untouched. A column or index
        /// added to one of the blocks below therefore appears only in files where that table is
        /// created fresh, and older files keep their earlier layout. There is no try block, so an
        /// exception from any helper call ends the method at that step and later tables are not
        /// attempted. Template is deleted and rebuilt on every call, so its rows do not survive.
        /// </summary>
        public static void CreateDatabase(string fileName)
        {
            // Reassigned at the start of each block. Every call inside a block must see that
            // block's name, so a new block must set it before its existence check.
            string tableName;

            // The file has to exist before anything else, because every later call is addressed to
            // it by name. An existing file is reused as is, which lets this method run on a
            // database that already holds data.
            if(!Database.Exists(fileName))
                Database.Create(fileName);            

            /// Installation
            tableName = "Installation";
            // The whole block is guarded by the table check alone. An existing Installation table
            // is therefore taken as complete, even if it lacks a column or index defined below.
            if(!Database.TableExists(fileName, tableName))
            {
                Database.CreateTable(fileName, tableName, 16, 0);

                // The engine fills autoincrement columns on insert, so callers never supply
                // InstallationId. ESENT accepts autoincrement only on Long or Currency columns, so
                // changing this column's type away from Long would be rejected.
                Database.CreateTableColumn(fileName, tableName, "InstallationId",
                    Database.CreateColumnDefinition(JET_coltyp.Long, 0, 0, ColumndefGrbit.ColumnAutoincrement), null);

                // ColumnNotNULL makes ESENT refuse an insert or update that leaves the column
                // without a value. Name, Language, LocalNamedPipe, Guid and the four audit columns
                // must all be set on every new Installation row.
                Database.CreateTableColumn(fileName, tableName, "Name",
                    Database.CreateColumnDefinition(JET_coltyp.Text, 100, JET_CP.Unicode, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "Description",
                    Database.CreateColumnDefinition(JET_coltyp.Text, 255, JET_CP.Unicode, ColumndefGrbit.None), null);

                // Language, LocalNamedPipe and Guid use the ASCII code page and hold single-byte
                // text. Name, Description and the user columns use Unicode.
                Database.CreateTableColumn(fileName, tableName, "Language",
                    Database.CreateColumnDefinition(JET_coltyp.Text, 10, JET_CP.ASCII, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "LocalNamedPipe",
                    Database.CreateColumnDefinition(JET_coltyp.Text, 100, JET_CP.ASCII, ColumndefGrbit.ColumnNotNULL), null);

                // A length of 36 fits a Guid in its hyphenated string form: 32 hex digits plus 4
                // hyphens.
                Database.CreateTableColumn(fileName, tableName, "Guid",
                    Database.CreateColumnDefinition(JET_coltyp.Text, 36, JET_CP.ASCII, ColumndefGrbit.ColumnNotNULL), null);

                // The CDate, CUser, LMDate and LMUser audit group repeats on almost every table
                // below, always as NotNULL. Code that inserts into any of these tables has to
                // supply all four.
                Database.CreateTableColumn(fileName, tableName, "CDate",
                    Database.CreateColumnDefinition(JET_coltyp.DateTime, 0, 0, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "CUser",
                    Database.CreateColumnDefinition(JET_coltyp.Text, 100, JET_CP.Unicode, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "LMDate",
                    Database.CreateColumnDefinition(JET_coltyp.DateTime, 0, 0, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "LMUser",
                    Database.CreateColumnDefinition(JET_coltyp.Text, 100, JET_CP.Unicode, ColumndefGrbit.ColumnNotNULL), null);

                // The key string uses ESENT's key description format. Each column is prefixed with
                // + for ascending order and ended by a null character, and the list closes with
                // one more null, hence the trailing \0\0. IndexPrimary makes this the table's
                // clustered order, and ESENT requires a primary index to be unique. The index must
                // come after the column it names, because a key can only refer to columns already
                // on the table.
                Database.CreateTableIndex(fileName, tableName,
                    "PK",
                    "+InstallationId\0\0",
                    CreateIndexGrbit.IndexPrimary, 100);

                // Unique on Name alone, across the whole table. Once one installation is named
                // "Main", a second row with that name fails whatever its other values are.
                Database.CreateTableIndex(fileName, tableName,
                    "NAME",
                    "+Name\0\0",
                    CreateIndexGrbit.IndexUnique, 100);
            }

            /// AdminFolder
            tableName = "AdminFolder";
            // Folders belong to an installation through InstallationId and may point to another
            // folder through ParentAdminFolderId.
            if(!Database.TableExists(fileName, tableName))
            {
                Database.CreateTable(fileName, tableName, 16, 0);

                Database.CreateTableColumn(fileName, tableName, "AdminFolderId",
                    Database.CreateColumnDefinition(JET_coltyp.Long, 0, 0, ColumndefGrbit.ColumnAutoincrement), null);

                Database.CreateTableColumn(fileName, tableName, "InstallationId",
                    Database.CreateColumnDefinition(JET_coltyp.Long, 0, 0, ColumndefGrbit.ColumnNotNULL), null);

                // The one nullable Long in this table, so a folder row can be stored without a
                // parent value.
                Database.CreateTableColumn(fileName, tableName, "ParentAdminFolderId",
                    Database.CreateColumnDefinition(JET_coltyp.Long, 0, 0, ColumndefGrbit.None), null);

                // Component is optional ASCII text. Rows without it still appear in
                // INSTALLATION_COMPONENT below, because that index has no ignore-null flag.
                Database.CreateTableColumn(fileName, tableName, "Component",
                    Database.CreateColumnDefinition(JET_coltyp.Text, 100, JET_CP.ASCII, ColumndefGrbit.None), null);
                
                Database.CreateTableColumn(fileName, tableName, "Name",
                    Database.CreateColumnDefinition(JET_coltyp.Text, 200, JET_CP.Unicode, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "Description",
                    Database.CreateColumnDefinition(JET_coltyp.Text, 500, JET_CP.Unicode, ColumndefGrbit.None), null);

                // Bit columns marked NotNULL must be given true or false on insert; ESENT supplies
                // no default for them here.
                Database.CreateTableColumn(fileName, tableName, "CreateSubFolder",
                    Database.CreateColumnDefinition(JET_coltyp.Bit, 0, 0, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "CDate",
                    Database.CreateColumnDefinition(JET_coltyp.DateTime, 0, 0, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "CUser",
                    Database.CreateColumnDefinition(JET_coltyp.Text, 100, JET_CP.Unicode, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "LMDate",
                    Database.CreateColumnDefinition(JET_coltyp.DateTime, 0, 0, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "LMUser",
                    Database.CreateColumnDefinition(JET_coltyp.Text, 100, JET_CP.Unicode, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableIndex(fileName, tableName,
                    "PK",
                    "+AdminFolderId\0\0",
                    CreateIndexGrbit.IndexPrimary, 100);

                // Serves lookups by installation alone. The two composite indexes below begin with
                // the same column and add a second key, for example (7, parent 12) or (7,
                // component "x"). None of the three is unique, so several folders may share one
                // parent or one component.
                Database.CreateTableIndex(fileName, tableName,
                    "INSTALLATION",
                    "+InstallationId\0\0",
                    CreateIndexGrbit.None, 100);

                // No ignore-null flag is set, so folders whose ParentAdminFolderId is null are
                // still indexed here. A walk of this index for one installation therefore reaches
                // top-level folders as well as child folders.
                Database.CreateTableIndex(fileName, tableName,
                    "INSTALLATION_PARENT",
                    "+InstallationId\0+ParentAdminFolderId\0\0",
                    CreateIndexGrbit.None, 100);

                Database.CreateTableIndex(fileName, tableName,
                    "INSTALLATION_COMPONENT",
                    "+InstallationId\0+Component\0\0",
                    CreateIndexGrbit.None, 100);
            }            

            /// AdminUser
            tableName = "AdminUser";
            // AdminUser has no unique index besides the primary key. The same Descriptor value can
            // appear on several rows, even within one installation.
            if(!Database.TableExists(fileName, tableName))
            {
                Database.CreateTable(fileName, tableName, 16, 0);

                Database.CreateTableColumn(fileName, tableName, "AdminUserId",
                    Database.CreateColumnDefinition(JET_coltyp.Long, 0, 0, ColumndefGrbit.ColumnAutoincrement), null);

                Database.CreateTableColumn(fileName, tableName, "InstallationId",
                    Database.CreateColumnDefinition(JET_coltyp.Long, 0, 0, ColumndefGrbit.ColumnNotNULL), null);

                // Descriptor is required ASCII text of up to 200 in length. The RuleUser table
                // stores a nullable column of the same name and size.
                Database.CreateTableColumn(fileName, tableName, "Descriptor",
                    Database.CreateColumnDefinition(JET_coltyp.Text, 200, JET_CP.ASCII, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "CDate",
                    Database.CreateColumnDefinition(JET_coltyp.DateTime, 0, 0, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "CUser",
                    Database.CreateColumnDefinition(JET_coltyp.Text, 100, JET_CP.Unicode, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "LMDate",
                    Database.CreateColumnDefinition(JET_coltyp.DateTime, 0, 0, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "LMUser",
                    Database.CreateColumnDefinition(JET_coltyp.Text, 100, JET_CP.Unicode, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableIndex(fileName, tableName,
                    "PK",
                    "+AdminUserId\0\0",
                    CreateIndexGrbit.IndexPrimary , 100);

                Database.CreateTableIndex(fileName, tableName,
                    "INSTALLATION",
                    "+InstallationId\0\0",
                    CreateIndexGrbit.None, 100);
            }

            /// AdminPermission
            tableName = "AdminPermissions";
            // The table is named "AdminPermissions". Code that opens it has to use that exact
            // plural string. Each row ties an AdminUserId to an AdminFolderId and carries no
            // InstallationId of its own.
            if(!Database.TableExists(fileName, tableName))
            {
                Database.CreateTable(fileName, tableName, 16, 0);

                Database.CreateTableColumn(fileName, tableName, "AdminPermissionId",
                    Database.CreateColumnDefinition(JET_coltyp.Long, 0, 0, ColumndefGrbit.ColumnAutoincrement), null);

                Database.CreateTableColumn(fileName, tableName, "AdminUserId",
                    Database.CreateColumnDefinition(JET_coltyp.Long, 0, 0, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "AdminFolderId",
                    Database.CreateColumnDefinition(JET_coltyp.Long, 0, 0, ColumndefGrbit.ColumnNotNULL), null);

                // Permission is required ASCII text. Because USER_FOLDER below is unique, whatever
                // a user holds on one folder has to fit in this single value.
                Database.CreateTableColumn(fileName, tableName, "Permission",
                    Database.CreateColumnDefinition(JET_coltyp.Text, 200, JET_CP.ASCII, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "CDate",
                    Database.CreateColumnDefinition(JET_coltyp.DateTime, 0, 0, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "CUser",
                    Database.CreateColumnDefinition(JET_coltyp.Text, 100, JET_CP.Unicode, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "LMDate",
                    Database.CreateColumnDefinition(JET_coltyp.DateTime, 0, 0, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "LMUser",
                    Database.CreateColumnDefinition(JET_coltyp.Text, 100, JET_CP.Unicode, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableIndex(fileName, tableName,
                    "PK",
                    "+AdminPermissionId\0\0",
                    CreateIndexGrbit.IndexPrimary, 100);

                // Allows at most one row per user and folder pair. A second row for (user 3,
                // folder 5) is rejected, while (user 3, folder 6) is allowed. AdminUserId leads
                // this key, so it also serves lookups by user alone.
                Database.CreateTableIndex(fileName, tableName,
                    "USER_FOLDER",
                    "+AdminUserId\0+AdminFolderId\0\0",
                    CreateIndexGrbit.IndexUnique, 100);

                // Covers lookups by folder across all users, which USER_FOLDER cannot serve
                // because AdminFolderId is only its second column.
                Database.CreateTableIndex(fileName, tableName,
                    "FOLDER",
                    "+AdminFolderId\0\0",
                    CreateIndexGrbit.None , 100);
            }

            /// Licenses
            tableName = "Licenses";
            // Licenses keeps serial strings per installation, with the same audit group as the
            // other tables.
            if(!Database.TableExists(fileName, tableName))
            {
                Database.CreateTable(fileName, tableName, 16, 0);

                Database.CreateTableColumn(fileName, tableName, "LicenseId",
                    Database.CreateColumnDefinition(JET_coltyp.Long, 0, 0, ColumndefGrbit.ColumnAutoincrement), null);

                Database.CreateTableColumn(fileName, tableName, "InstallationId",
                    Database.CreateColumnDefinition(JET_coltyp.Long, 0, 0, ColumndefGrbit.ColumnNotNULL), null);

                // Required ASCII text with a length of 25.
                Database.CreateTableColumn(fileName, tableName, "Serial",
                    Database.CreateColumnDefinition(JET_coltyp.Text, 25, JET_CP.ASCII, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "CDate",
                    Database.CreateColumnDefinition(JET_coltyp.DateTime, 0, 0, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "CUser",
                    Database.CreateColumnDefinition(JET_coltyp.Text, 100, JET_CP.Unicode, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "LMDate",
                    Database.CreateColumnDefinition(JET_coltyp.DateTime, 0, 0, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "LMUser",
                    Database.CreateColumnDefinition(JET_coltyp.Text, 100, JET_CP.Unicode, ColumndefGrbit.ColumnNotNULL), null);
                
                Database.CreateTableIndex(fileName, tableName,
                    "PK",
                    "+LicenseId\0\0",
                    CreateIndexGrbit.IndexPrimary, 100);

                Database.CreateTableIndex(fileName, tableName,
                    "INSTALLATION",
                    "+InstallationId\0\0",
                    CreateIndexGrbit.None, 100);

                // Unique per installation, not globally. Serial "X" may be stored once for
                // installation 1 and once for installation 2, but a second "X" for installation 1
                // fails.
                Database.CreateTableIndex(fileName, tableName,
                    "INSTALLATION_SERIAL",
                    "+InstallationId\0+Serial\0\0",
                    CreateIndexGrbit.IndexUnique , 100);
            }

            /// SystemParameters
            tableName = "SystemParameters";
            // SystemParameters holds named values per installation. The INSTALLATION_NAME index
            // below allows one Name per InstallationId.
            if(!Database.TableExists(fileName, tableName))
            {
                Database.CreateTable(fileName, tableName, 16, 0);

                Database.CreateTableColumn(fileName, tableName, "SystemParameterId",
                    Database.CreateColumnDefinition(JET_coltyp.Long, 0, 0, ColumndefGrbit.ColumnAutoincrement), null);

                Database.CreateTableColumn(fileName, tableName, "InstallationId",
                    Database.CreateColumnDefinition(JET_coltyp.Long, 0, 0, ColumndefGrbit.ColumnNotNULL), null);

                // Name is ASCII and required. Value uses the Unicode code page and may be null, so
                // a parameter can exist without a value.
                Database.CreateTableColumn(fileName, tableName, "Name",
                    Database.CreateColumnDefinition(JET_coltyp.Text, 100, JET_CP.ASCII, ColumndefGrbit.ColumnNotNULL), null);

                // LongText makes Value a long-value column, unlike the plain Text columns used for
                // short strings elsewhere.
                Database.CreateTableColumn(fileName, tableName, "Value",
                    Database.CreateColumnDefinition(JET_coltyp.LongText, 1000, JET_CP.Unicode, ColumndefGrbit.None), null);

                Database.CreateTableColumn(fileName, tableName, "CDate",
                    Database.CreateColumnDefinition(JET_coltyp.DateTime, 0, 0, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "CUser",
                    Database.CreateColumnDefinition(JET_coltyp.Text, 100, JET_CP.Unicode, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "LMDate",
                    Database.CreateColumnDefinition(JET_coltyp.DateTime, 0, 0, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "LMUser",
                    Database.CreateColumnDefinition(JET_coltyp.Text, 100, JET_CP.Unicode, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableIndex(fileName, tableName,
                    "PK",
                    "+SystemParameterId\0\0",
                    CreateIndexGrbit.IndexPrimary, 100);

                Database.CreateTableIndex(fileName, tableName,
                    "INSTALLATION",
                    "+InstallationId\0\0",
                    CreateIndexGrbit.None, 100);

                // A second row for (installation 1, "Timeout") is rejected, while installation 2
                // may have its own "Timeout". The example name is illustrative only.
                Database.CreateTableIndex(fileName, tableName,
                    "INSTALLATION_NAME",
                    "+InstallationId\0+Name\0\0",
                    CreateIndexGrbit.IndexUnique, 100); 
            }

            /// Settings
            tableName = "Settings";
            // Settings has only the LMDate and LMUser audit pair, with no CDate or CUser. Inserts
            // supply just those two audit values.
            if(!Database.TableExists(fileName, tableName))
            {
                Database.CreateTable(fileName, tableName, 16, 0);

                Database.CreateTableColumn(fileName, tableName, "SettingId",
                    Database.CreateColumnDefinition(JET_coltyp.Long, 0, 0, ColumndefGrbit.ColumnAutoincrement), null);

                Database.CreateTableColumn(fileName, tableName, "InstallationId",
                    Database.CreateColumnDefinition(JET_coltyp.Long, 0, 0, ColumndefGrbit.ColumnNotNULL), null);

                // Type and Version are required Short values stored beside the Data payload.
                Database.CreateTableColumn(fileName, tableName, "Type",
                    Database.CreateColumnDefinition(JET_coltyp.Short, 0, 0, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "Name",
                    Database.CreateColumnDefinition(JET_coltyp.Text, 100, JET_CP.ASCII, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "Version",
                    Database.CreateColumnDefinition(JET_coltyp.Short, 0, 0, ColumndefGrbit.ColumnNotNULL), null);

                // Data is a nullable long binary column, so a setting row can exist before any
                // payload is written.
                Database.CreateTableColumn(fileName, tableName, "Data",
                    Database.CreateColumnDefinition(JET_coltyp.LongBinary, 10000, 0, ColumndefGrbit.None), null);

                Database.CreateTableColumn(fileName, tableName, "LMDate",
                    Database.CreateColumnDefinition(JET_coltyp.DateTime, 0, 0, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "LMUser",
                    Database.CreateColumnDefinition(JET_coltyp.Text, 100, JET_CP.Unicode, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableIndex(fileName, tableName,
                    "PK",
                    "+SettingId\0\0",
                    CreateIndexGrbit.IndexPrimary, 100);

                Database.CreateTableIndex(fileName, tableName,
                    "INSTALLATION",
                    "+InstallationId\0\0",
                    CreateIndexGrbit.None, 100);

                // Limits each installation to one setting per Name. Lookups by installation alone
                // can use either this index or INSTALLATION, since InstallationId leads both keys.
                Database.CreateTableIndex(fileName, tableName,
                    "INSTALLATION_NAME",
                    "+InstallationId\0+Name\0\0",
                    CreateIndexGrbit.IndexUnique, 100); 
            }

            /// GlobalSettings
            tableName = "GlobalSettings";
            // GlobalSettings has the same layout as Settings but no InstallationId. Its rows
            // belong to the whole file rather than to one installation.
            if(!Database.TableExists(fileName, tableName))
            {
                Database.CreateTable(fileName, tableName, 16, 0);

                Database.CreateTableColumn(fileName, tableName, "GlobalSettingId",
                    Database.CreateColumnDefinition(JET_coltyp.Long, 0, 0, ColumndefGrbit.ColumnAutoincrement), null);

                Database.CreateTableColumn(fileName, tableName, "Type",
                    Database.CreateColumnDefinition(JET_coltyp.Short, 0, 0, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "Name",
                    Database.CreateColumnDefinition(JET_coltyp.Text, 100, JET_CP.ASCII, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "Version",
                    Database.CreateColumnDefinition(JET_coltyp.Short, 0, 0, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "Data",
                    Database.CreateColumnDefinition(JET_coltyp.LongBinary, 10000, 0, ColumndefGrbit.None), null);

                Database.CreateTableColumn(fileName, tableName, "LMDate",
                    Database.CreateColumnDefinition(JET_coltyp.DateTime, 0, 0, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "LMUser",
                    Database.CreateColumnDefinition(JET_coltyp.Text, 100, JET_CP.Unicode, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableIndex(fileName, tableName,
                    "PK",
                    "+GlobalSettingId\0\0",
                    CreateIndexGrbit.IndexPrimary, 100);

                // Unique on Name across the whole file, so there is exactly one global setting per
                // name.
                Database.CreateTableIndex(fileName, tableName,
                    "NAME",
                    "+Name\0\0",
                    CreateIndexGrbit.IndexUnique, 100); 
            }

            /// DynamicUpdate
            tableName = "DynamicUpdate";
            // DynamicUpdate rows carry an InstallationId, yet only a primary key and a unique NAME
            // index are built, with no index on InstallationId.
            if(!Database.TableExists(fileName, tableName))
            {
                Database.CreateTable(fileName, tableName, 16, 0);

                Database.CreateTableColumn(fileName, tableName, "DynamicUpdateId",
                    Database.CreateColumnDefinition(JET_coltyp.Long, 0, 0, ColumndefGrbit.ColumnAutoincrement), null);

                Database.CreateTableColumn(fileName, tableName, "InstallationId",
                    Database.CreateColumnDefinition(JET_coltyp.Long, 0, 0, ColumndefGrbit.ColumnNotNULL), null);

                // Name is required Unicode text and is unique across all installations, per the
                // NAME index below.
                Database.CreateTableColumn(fileName, tableName, "Name",
                    Database.CreateColumnDefinition(JET_coltyp.Text, 200, JET_CP.Unicode, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "Description",
                    Database.CreateColumnDefinition(JET_coltyp.Text, 500, JET_CP.Unicode, ColumndefGrbit.None), null);

                Database.CreateTableColumn(fileName, tableName, "Type",
                    Database.CreateColumnDefinition(JET_coltyp.Short, 0, 0, ColumndefGrbit.ColumnNotNULL), null);

                // Enable, Component, Host, ProxyType and UpdateIntervalMin are all NotNULL and
                // must be supplied when a row is created. ProxyDescriptor may stay empty.
                Database.CreateTableColumn(fileName, tableName, "Enable",
                    Database.CreateColumnDefinition(JET_coltyp.Bit, 0, 0, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "Component",
                    Database.CreateColumnDefinition(JET_coltyp.Text, 100, JET_CP.ASCII, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "Host",
                    Database.CreateColumnDefinition(JET_coltyp.Text, 200, JET_CP.Unicode, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "ProxyType",
                    Database.CreateColumnDefinition(JET_coltyp.Short, 0, 0, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "ProxyDescriptor",
                    Database.CreateColumnDefinition(JET_coltyp.Text, 200, JET_CP.ASCII, ColumndefGrbit.None), null);

                // UpdateIntervalMin is a required 32-bit Long.
                Database.CreateTableColumn(fileName, tableName, "UpdateIntervalMin",
                    Database.CreateColumnDefinition(JET_coltyp.Long, 0, 0, ColumndefGrbit.ColumnNotNULL), null);

                // LastUpdate, LastResult and LastError are the only nullable columns in this
                // group. They can stay null on a new row, so code reading them has to handle a
                // missing value.
                Database.CreateTableColumn(fileName, tableName, "LastUpdate",
                    Database.CreateColumnDefinition(JET_coltyp.DateTime, 0, 0, ColumndefGrbit.None), null);

                Database.CreateTableColumn(fileName, tableName, "LastResult",
                    Database.CreateColumnDefinition(JET_coltyp.Short, 0, 0, ColumndefGrbit.None), null);

                Database.CreateTableColumn(fileName, tableName, "LastError",
                    Database.CreateColumnDefinition(JET_coltyp.Text, 500, JET_CP.Unicode, ColumndefGrbit.None), null);

                Database.CreateTableColumn(fileName, tableName, "CDate",
                    Database.CreateColumnDefinition(JET_coltyp.DateTime, 0, 0, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "CUser",
                    Database.CreateColumnDefinition(JET_coltyp.Text, 100, JET_CP.Unicode, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "LMDate",
                    Database.CreateColumnDefinition(JET_coltyp.DateTime, 0, 0, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "LMUser",
                    Database.CreateColumnDefinition(JET_coltyp.Text, 100, JET_CP.Unicode, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableIndex(fileName, tableName,
                    "PK",
                    "+DynamicUpdateId\0\0",
                    CreateIndexGrbit.IndexPrimary, 100);

                // The key has Name alone, so two installations cannot each have an update with the
                // same Name.
                Database.CreateTableIndex(fileName, tableName,
                    "NAME",
                    "+Name\0\0",
                    CreateIndexGrbit.IndexUnique, 100);
            }

            /// MergeField
            tableName = "MergeField";
            // MergeField gives each installation a set of named codes.
            if(!Database.TableExists(fileName, tableName))
            {
                Database.CreateTable(fileName, tableName, 16, 0);

                Database.CreateTableColumn(fileName, tableName, "MergeFieldId",
                    Database.CreateColumnDefinition(JET_coltyp.Long, 0, 0, ColumndefGrbit.ColumnAutoincrement), null);

                Database.CreateTableColumn(fileName, tableName, "InstallationId",
                    Database.CreateColumnDefinition(JET_coltyp.Long, 0, 0, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "Name",
                    Database.CreateColumnDefinition(JET_coltyp.Text, 200, JET_CP.Unicode, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "Type",
                    Database.CreateColumnDefinition(JET_coltyp.Short, 0, 0, ColumndefGrbit.ColumnNotNULL), null);

                // Code is required ASCII text, while Name is Unicode.
                Database.CreateTableColumn(fileName, tableName, "Code",
                    Database.CreateColumnDefinition(JET_coltyp.Text, 100, JET_CP.ASCII, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "CDate",
                    Database.CreateColumnDefinition(JET_coltyp.DateTime, 0, 0, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "CUser",
                    Database.CreateColumnDefinition(JET_coltyp.Text, 100, JET_CP.Unicode, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "LMDate",
                    Database.CreateColumnDefinition(JET_coltyp.DateTime, 0, 0, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "LMUser",
                    Database.CreateColumnDefinition(JET_coltyp.Text, 100, JET_CP.Unicode, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableIndex(fileName, tableName,
                    "PK",
                    "+MergeFieldId\0\0",
                    CreateIndexGrbit.IndexPrimary, 100);

                Database.CreateTableIndex(fileName, tableName,
                    "INSTALLATION",
                    "+InstallationId\0\0",
                    CreateIndexGrbit.None, 100);

                // Not unique: installation 1 may have two fields both named "Total".
                Database.CreateTableIndex(fileName, tableName,
                    "INSTALLATION_NAME",
                    "+InstallationId\0+Name\0\0",
                    CreateIndexGrbit.None, 100);

                // Unique per installation: those two "Total" fields must still have different Code
                // values, and a repeated (1, "T1") is rejected.
                Database.CreateTableIndex(fileName, tableName,
                    "INSTALLATION_CODE",
                    "+InstallationId\0+Code\0\0",
                    CreateIndexGrbit.IndexUnique, 100); 
            }

            /// Delete Template table if it exists in this database
            tableName = "Template";

            // Dropping Template whenever it exists means each call rebuilds it empty. Template
            // rows written before CreateDatabase runs are gone afterwards, so template data has to
            // be written again after this method.
            if(Database.TableExists(fileName, tableName))
            {
                Database.DeleteTable(fileName, tableName);
            }

            /// Template
            if(!Database.TableExists(fileName, tableName))
            {
                // tableName still holds "Template". After the delete above, the check before this
                // block finds no table, so the block runs on every call.
                Database.CreateTable(fileName, tableName, 16, 0);

                Database.CreateTableColumn(fileName, tableName, "TemplateId",
                    Database.CreateColumnDefinition(JET_coltyp.Long, 0, 0, ColumndefGrbit.ColumnAutoincrement), null);

                Database.CreateTableColumn(fileName, tableName, "InstallationId",
                    Database.CreateColumnDefinition(JET_coltyp.Long, 0, 0, ColumndefGrbit.ColumnNotNULL), null);

                // FolderId is a required Long. ESENT enforces no link between it and any other
                // table.
                Database.CreateTableColumn(fileName, tableName, "FolderId",
                    Database.CreateColumnDefinition(JET_coltyp.Long, 0, 0, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "Name",
                    Database.CreateColumnDefinition(JET_coltyp.Text, 200, JET_CP.Unicode, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "Description",
                    Database.CreateColumnDefinition(JET_coltyp.Text, 500, JET_CP.Unicode, ColumndefGrbit.None), null);

                Database.CreateTableColumn(fileName, tableName, "Type",
                    Database.CreateColumnDefinition(JET_coltyp.Short, 0, 0, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "Format",
                    Database.CreateColumnDefinition(JET_coltyp.Short, 0, 0, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "Orientation",
                    Database.CreateColumnDefinition(JET_coltyp.Short, 0, 0, ColumndefGrbit.ColumnNotNULL), null);

                // The four nullable Codepage columns match the Subject, Html, Rtf and Plain
                // columns below by name, each being ASCII text with a length of 10.
                Database.CreateTableColumn(fileName, tableName, "CodepageSubject",
                    Database.CreateColumnDefinition(JET_coltyp.Text, 10, JET_CP.ASCII, ColumndefGrbit.None), null);

                Database.CreateTableColumn(fileName, tableName, "CodepageHtml",
                    Database.CreateColumnDefinition(JET_coltyp.Text, 10, JET_CP.ASCII, ColumndefGrbit.None), null);

                Database.CreateTableColumn(fileName, tableName, "CodepageRtf",
                    Database.CreateColumnDefinition(JET_coltyp.Text, 10, JET_CP.ASCII, ColumndefGrbit.None), null);

                Database.CreateTableColumn(fileName, tableName, "CodepagePlain",
                    Database.CreateColumnDefinition(JET_coltyp.Text, 10, JET_CP.ASCII, ColumndefGrbit.None), null);

                // All four content columns are nullable LongText in Unicode, so a template row can
                // carry any subset of subject and bodies.
                Database.CreateTableColumn(fileName, tableName, "Subject",
                    Database.CreateColumnDefinition(JET_coltyp.LongText, 1000, JET_CP.Unicode, ColumndefGrbit.None), null);

                Database.CreateTableColumn(fileName, tableName, "Html",
                    Database.CreateColumnDefinition(JET_coltyp.LongText, 1073741823, JET_CP.Unicode, ColumndefGrbit.None), null);

                Database.CreateTableColumn(fileName, tableName, "Rtf",
                    Database.CreateColumnDefinition(JET_coltyp.LongText, 1073741823, JET_CP.Unicode, ColumndefGrbit.None), null);

                Database.CreateTableColumn(fileName, tableName, "Plain",
                    Database.CreateColumnDefinition(JET_coltyp.LongText, 1073741823, JET_CP.Unicode, ColumndefGrbit.None), null);

                // Unlike the content columns, all five font columns are NotNULL. FontSize is a
                // 32-bit IEEESingle float and FontColor a Long, so every insert must set them.
                Database.CreateTableColumn(fileName, tableName, "FontOptions",
                    Database.CreateColumnDefinition(JET_coltyp.Short, 0, 0, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "FontName",
                    Database.CreateColumnDefinition(JET_coltyp.Text, 255, JET_CP.Unicode, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "FontSize",
                    Database.CreateColumnDefinition(JET_coltyp.IEEESingle, 0, 0, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "FontStyle",
                    Database.CreateColumnDefinition(JET_coltyp.Short, 0, 0, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "FontColor",
                    Database.CreateColumnDefinition(JET_coltyp.Long, 0, 0, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "CDate",
                    Database.CreateColumnDefinition(JET_coltyp.DateTime, 0, 0, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "CUser",
                    Database.CreateColumnDefinition(JET_coltyp.Text, 100, JET_CP.Unicode, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "LMDate",
                    Database.CreateColumnDefinition(JET_coltyp.DateTime, 0, 0, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "LMUser",
                    Database.CreateColumnDefinition(JET_coltyp.Text, 100, JET_CP.Unicode, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableIndex(fileName, tableName,
                    "PK",
                    "+TemplateId\0\0",
                    CreateIndexGrbit.IndexPrimary, 100);

                Database.CreateTableIndex(fileName, tableName,
                    "FOLDER",
                    "+FolderId\0\0",
                    CreateIndexGrbit.None, 100);

                Database.CreateTableIndex(fileName, tableName,
                    "INSTALLATION",
                    "+InstallationId\0\0",
                    CreateIndexGrbit.None, 100);

                Database.CreateTableIndex(fileName, tableName,
                    "INSTALLATION_FOLDER",
                    "+InstallationId\0+FolderId\0\0",
                    CreateIndexGrbit.None, 100);

                // Unique within one folder of one installation. A second (1, folder 4, "Reply") is
                // rejected, while "Reply" in folder 5 is allowed.
                Database.CreateTableIndex(fileName, tableName,
                    "INSTALLATION_FOLDER_NAME",
                    "+InstallationId\0+FolderId\0+Name\0\0",
                    CreateIndexGrbit.IndexUnique, 100);
            }

            /// Rule
            tableName = "Rule";
            // Rule has no unique index besides its primary key, so two rules in the same folder
            // may share a Name.
            if(!Database.TableExists(fileName, tableName))
            {
                Database.CreateTable(fileName, tableName, 16, 0);

                Database.CreateTableColumn(fileName, tableName, "RuleId",
                    Database.CreateColumnDefinition(JET_coltyp.Long, 0, 0, ColumndefGrbit.ColumnAutoincrement), null);

                Database.CreateTableColumn(fileName, tableName, "InstallationId",
                    Database.CreateColumnDefinition(JET_coltyp.Long, 0, 0, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "FolderId",
                    Database.CreateColumnDefinition(JET_coltyp.Long, 0, 0, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "Type",
                    Database.CreateColumnDefinition(JET_coltyp.Short, 0, 0, ColumndefGrbit.ColumnNotNULL), null);

                // Enable and HasUserExclude are required Bit flags.
                Database.CreateTableColumn(fileName, tableName, "Enable",
                    Database.CreateColumnDefinition(JET_coltyp.Bit, 0, 0, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "Name",
                    Database.CreateColumnDefinition(JET_coltyp.Text, 255, JET_CP.Unicode, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "Description",
                    Database.CreateColumnDefinition(JET_coltyp.Text, 500, JET_CP.Unicode, ColumndefGrbit.None), null);

                Database.CreateTableColumn(fileName, tableName, "HasUserExclude",
                    Database.CreateColumnDefinition(JET_coltyp.Bit, 0, 0, ColumndefGrbit.ColumnNotNULL), null);

                // NewTemplateId and ReplyTemplateId are nullable Longs, so a rule can be stored
                // with neither, one or both set. The engine does not check them against Template
                // rows.
                Database.CreateTableColumn(fileName, tableName, "NewTemplateId",
                    Database.CreateColumnDefinition(JET_coltyp.Long, 0, 0, ColumndefGrbit.None), null);

                Database.CreateTableColumn(fileName, tableName, "ReplyTemplateId",
                    Database.CreateColumnDefinition(JET_coltyp.Long, 0, 0, ColumndefGrbit.None), null);

                Database.CreateTableColumn(fileName, tableName, "LastUpdated",
                    Database.CreateColumnDefinition(JET_coltyp.DateTime, 0, 0, ColumndefGrbit.None), null);

                // UpdateSettings is nullable long binary and may stay empty.
                Database.CreateTableColumn(fileName, tableName, "UpdateSettings",
                    Database.CreateColumnDefinition(JET_coltyp.LongBinary, 10000, 0, ColumndefGrbit.None), null);

                Database.CreateTableColumn(fileName, tableName, "CDate",
                    Database.CreateColumnDefinition(JET_coltyp.DateTime, 0, 0, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "CUser",
                    Database.CreateColumnDefinition(JET_coltyp.Text, 100, JET_CP.Unicode, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "LMDate",
                    Database.CreateColumnDefinition(JET_coltyp.DateTime, 0, 0, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "LMUser",
                    Database.CreateColumnDefinition(JET_coltyp.Text, 100, JET_CP.Unicode, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableIndex(fileName, tableName,
                    "PK",
                    "+RuleId\0\0",
                    CreateIndexGrbit.IndexPrimary, 100);

                Database.CreateTableIndex(fileName, tableName,
                    "INSTALLATION",
                    "+InstallationId\0\0",
                    CreateIndexGrbit.None, 100);

                // Lists one installation's rules of a given Type, for example all Type 2 rules of
                // installation 1, without scanning the rest of that installation.
                Database.CreateTableIndex(fileName, tableName,
                    "INSTALLATION_TYPE",
                    "+InstallationId\0+Type\0\0",
                    CreateIndexGrbit.None, 100);

                Database.CreateTableIndex(fileName, tableName,
                    "FOLDER",
                    "+FolderId\0\0",
                    CreateIndexGrbit.None, 100);

                Database.CreateTableIndex(fileName, tableName,
                    "INSTALLATION_FOLDER",
                    "+InstallationId\0+FolderId\0\0",
                    CreateIndexGrbit.None, 100); 
            }

            /// RuleUser
            tableName = "RuleUser";
            // RuleUser stores both RuleId and RuleType on each row. The three unique indexes below
            // key on RuleType, not on RuleId.
            if(!Database.TableExists(fileName, tableName))
            {
                Database.CreateTable(fileName, tableName, 16, 0);

                Database.CreateTableColumn(fileName, tableName, "RuleUserId",
                    Database.CreateColumnDefinition(JET_coltyp.Long, 0, 0, ColumndefGrbit.ColumnAutoincrement), null);

                Database.CreateTableColumn(fileName, tableName, "InstallationId",
                    Database.CreateColumnDefinition(JET_coltyp.Long, 0, 0, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "RuleId",
                    Database.CreateColumnDefinition(JET_coltyp.Long, 0, 0, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "RuleType",
                    Database.CreateColumnDefinition(JET_coltyp.Short, 0, 0, ColumndefGrbit.ColumnNotNULL), null);  
              
                Database.CreateTableColumn(fileName, tableName, "Type",
                    Database.CreateColumnDefinition(JET_coltyp.Short, 0, 0, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "Scope",
                    Database.CreateColumnDefinition(JET_coltyp.Short, 0, 0, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "Name",
                    Database.CreateColumnDefinition(JET_coltyp.Text, 255, JET_CP.Unicode, ColumndefGrbit.ColumnNotNULL), null);

                // Guid is NotNULL, while Email and Account are nullable. That difference decides
                // how the three unique indexes below behave.
                Database.CreateTableColumn(fileName, tableName, "Guid",
                    Database.CreateColumnDefinition(JET_coltyp.Text, 36, JET_CP.ASCII, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "Email",
                    Database.CreateColumnDefinition(JET_coltyp.Text, 255, JET_CP.Unicode, ColumndefGrbit.None), null);

                Database.CreateTableColumn(fileName, tableName, "Account",
                    Database.CreateColumnDefinition(JET_coltyp.Text, 100, JET_CP.Unicode, ColumndefGrbit.None), null);

                Database.CreateTableColumn(fileName, tableName, "PathType",
                    Database.CreateColumnDefinition(JET_coltyp.Short, 0, 0, ColumndefGrbit.ColumnNotNULL), null);

                // Path and Filter are nullable Unicode LongText. Their companions PathType and
                // PathScope are required Shorts.
                Database.CreateTableColumn(fileName, tableName, "Path",
                    Database.CreateColumnDefinition(JET_coltyp.LongText, 2000, JET_CP.Unicode, ColumndefGrbit.None), null);

                Database.CreateTableColumn(fileName, tableName, "Filter",
                    Database.CreateColumnDefinition(JET_coltyp.LongText, 2000, JET_CP.Unicode, ColumndefGrbit.None), null);

                Database.CreateTableColumn(fileName, tableName, "PathScope",
                    Database.CreateColumnDefinition(JET_coltyp.Short, 0, 0, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "Descriptor",
                    Database.CreateColumnDefinition(JET_coltyp.Text, 200, JET_CP.ASCII, ColumndefGrbit.None), null);

                // Options is a required 32-bit Long.
                Database.CreateTableColumn(fileName, tableName, "Options",
                    Database.CreateColumnDefinition(JET_coltyp.Long, 0, 0, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "CDate",
                    Database.CreateColumnDefinition(JET_coltyp.DateTime, 0, 0, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "CUser",
                    Database.CreateColumnDefinition(JET_coltyp.Text, 100, JET_CP.Unicode, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "LMDate",
                    Database.CreateColumnDefinition(JET_coltyp.DateTime, 0, 0, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "LMUser",
                    Database.CreateColumnDefinition(JET_coltyp.Text, 100, JET_CP.Unicode, ColumndefGrbit.ColumnNotNULL), null);                
                
                Database.CreateTableIndex(fileName, tableName,
                    "PK",
                    "+RuleUserId\0\0",
                    CreateIndexGrbit.IndexPrimary, 100);
                
                Database.CreateTableIndex(fileName, tableName,
                    "INSTALLATION",
                    "+InstallationId\0\0",
                    CreateIndexGrbit.None, 100);

                Database.CreateTableIndex(fileName, tableName,
                    "INSTALLATION_RULE",
                    "+InstallationId\0+RuleId\0\0",
                    CreateIndexGrbit.None, 100);

                // With IndexIgnoreAnyNull, ESENT leaves a row out of the index when any key column
                // is null. Here all three columns are NotNULL, so every row is indexed. A second
                // (1, RuleType 2, guid g) is rejected, while (1, RuleType 3, g) is allowed.
                Database.CreateTableIndex(fileName, tableName,
                    "INSTALLATION_RULETYPE_GUID",
                    "+InstallationId\0+RuleType\0+Guid\0\0",
                    CreateIndexGrbit.IndexUnique | CreateIndexGrbit.IndexIgnoreAnyNull, 100);

                // Email is nullable, so rows without an Email are left out of this index, and any
                // number of them may exist. Once Email is set, only one row per installation,
                // RuleType and Email is allowed.
                Database.CreateTableIndex(fileName, tableName,
                    "INSTALLATION_RULETYPE_EMAIL",
                    "+InstallationId\0+RuleType\0+Email\0\0",
                    CreateIndexGrbit.IndexUnique | CreateIndexGrbit.IndexIgnoreAnyNull, 100);

                // Account behaves the same way: uniqueness applies only to rows where Account is
                // set, and rows without one are not indexed here.
                Database.CreateTableIndex(fileName, tableName,
                    "INSTALLATION_RULETYPE_ACCOUNT",
                    "+InstallationId\0+RuleType\0+Account\0\0",
                    CreateIndexGrbit.IndexUnique | CreateIndexGrbit.IndexIgnoreAnyNull, 100); 
            }
        }

        /// <summary>
        /// Builds a separate events file using the same create-if-missing steps. Nothing is deleted
        /// first, so existing events survive repeated calls.
        /// </summary>
        public static void CreateEventDatabase(string fileName)
        {
            string tableName;

            if(!Database.Exists(fileName))
                Database.Create(fileName);

            /// Events
            tableName = "Events";
            if(!Database.TableExists(fileName, tableName))
            {
                Database.CreateTable(fileName, tableName, 16, 0);

                // EventId has no autoincrement flag, so callers assign it. The primary key below
                // is (EventId, InstallationId), so the same EventId may be used once per
                // installation: event 10 for installations 1 and 2 is allowed, but a second (10,
                // 1) is rejected.
                Database.CreateTableColumn(fileName, tableName, "EventId",
                    Database.CreateColumnDefinition(JET_coltyp.Long, 0, 0, ColumndefGrbit.None), null);

                Database.CreateTableColumn(fileName, tableName, "InstallationId",
                    Database.CreateColumnDefinition(JET_coltyp.Long, 0, 0, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "Date",
                    Database.CreateColumnDefinition(JET_coltyp.DateTime, 0, 0, ColumndefGrbit.ColumnNotNULL), null);

                // Component here is a Short, while the main file stores Component as ASCII text.
                // Values moved between the two files need converting.
                Database.CreateTableColumn(fileName, tableName, "Component",
                    Database.CreateColumnDefinition(JET_coltyp.Short, 0, 0, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "Type",
                    Database.CreateColumnDefinition(JET_coltyp.Short, 0, 0, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableColumn(fileName, tableName, "Description",
                    Database.CreateColumnDefinition(JET_coltyp.Text, 255, JET_CP.Unicode, ColumndefGrbit.ColumnNotNULL), null);

                // Data is nullable long binary, so an event may carry no payload.
                Database.CreateTableColumn(fileName, tableName, "Data",
                    Database.CreateColumnDefinition(JET_coltyp.LongBinary, 0, 0, ColumndefGrbit.None), null);

                // Every event must carry a 36-length ASCII value, the hyphenated Guid string
                // length.
                Database.CreateTableColumn(fileName, tableName, "DynamicUpdateGuid",
                    Database.CreateColumnDefinition(JET_coltyp.Text, 36, JET_CP.ASCII, ColumndefGrbit.ColumnNotNULL), null);

                Database.CreateTableIndex(fileName, tableName,
                    "PK",
                    "+EventId\0+InstallationId\0\0",
                    CreateIndexGrbit.IndexPrimary, 100);

                // Not unique, so events may share a timestamp. InstallationId is not in this key,
                // so a walk in date order passes events of every installation.
                Database.CreateTableIndex(fileName, tableName,
                    "DATE",
                    "+Date\0\0",
                    CreateIndexGrbit.None, 100);
            }
        }

    }
}
