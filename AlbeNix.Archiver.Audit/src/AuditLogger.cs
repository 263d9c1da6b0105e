/*
 * Queues audit records onto the thread pool and writes them to the database through
 * stored-procedure commands built as ArchiverSProc objects and sent by the static
 * metaStorageDriver. Each public WriteAuditLog overload packs its arguments into an
 * AuditLogThreadInformation plus a logChildren flag. WriteSPAuditLogThread unpacks them on a pool
 * thread and calls Audit.Store. If storage reports success and logChildren is true, it reads the
 * returned @AUDITLOGID and stores one Audit.Item.Store row per item-table row. The three static
 * fields are read only when a work item runs, so they must be set before anything is queued.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Data;
using System.Data.SqlClient;
using System.Threading;

using QuariTo.Utils;
using QuariTo.AlbeNix.Archiver;
using QuariTo.AlbeNix.Archiver.XML;

namespace AlbeNix.Archiver.Audit
{
    // A class to pass information to the threads that write the audit log information
    public class AuditLogThreadInformation 
    {
        public AuditLogThreadInformation() { }

        /// <summary>
        /// Keeps the references as given, and the worker reads them later on a pool thread, so
        /// changing the XmlDocument or DataTable after queuing changes what gets written.
        /// </summary>
        public AuditLogThreadInformation(string auditLogTypeID, AuditDetails auditDetails, XmlDocument xmlData, DataTable itemTable)
        {
            _auditLogTypeID = auditLogTypeID;
            _auditDetails = auditDetails;
            _xmlData = xmlData;
            _itemTable = itemTable;
        }
        
        /// <summary>
        /// Starts as an empty string so an object made with the parameterless constructor still has
        /// a non-null type ID.
        /// </summary>
        private string _auditLogTypeID = "";
        public string auditLogTypeID
        {
            get {return _auditLogTypeID;}
            set {_auditLogTypeID = value;}
        }

        private AuditDetails _auditDetails;
        public AuditDetails auditDetails
        {
            get {return _auditDetails;}
            set {_auditDetails = value;}
        }

        private XmlDocument _xmlData;
        public XmlDocument xmlData
        {
            get {return _xmlData;}
            set {_xmlData = value;}
        }

        private DataTable _itemTable;
        public DataTable itemTable
        {
            get {return _itemTable;}
            set {_itemTable = value;}
        }
    }

    public static class AuditLogger
    {
        // Need to get the connection string up here so its easier to use with the threads
        public static IMetaStorageDriver metaStorageDriver;
        /// <summary>
        /// Passed unchanged to every Store call, for both the main record and each child row.
        /// </summary>
        public static string MetaDataStorageConnectionString;
        /// <summary>
        /// Written into the component field of every command this class builds.
        /// </summary>
        public static string FullNameAssembly;

        static AuditLogger()
        {
        }

        // Updated write audit log. Sending the StorageLocationID as an item table
        public static bool WriteAuditLog(string auditLogTypeID, AuditDetails auditDetails, XmlDocument xmlData, int metaDataSourceLocationID)
        {
            // If the metaDataSourceLocationID is valid, then create a new datatable to send that value to the WriteAuditLog function
            // Otherwise we'll just send null for the datatable. Null is tested for from within the WriteAudiLog thread where the childlogger
            // Is created
            DataTable dataTable = null;

            // Only a positive ID builds a table; 0 or a negative ID leaves it null, and the
            // worker's null check then skips child logging. For example, 42 gives a one-row table
            // holding 42.
            if (metaDataSourceLocationID > 0)
            {                
                dataTable = new DataTable();
                // The column must be named "ID", because the worker checks Columns.Contains("ID")
                // and the child writer reads drow["ID"].
                dataTable.Columns.Add("ID", System.Type.GetType("System.Int32"));
                DataRow drow = dataTable.NewRow();
                drow["ID"] = metaDataSourceLocationID;
                dataTable.Rows.Add(drow);
            }

            // Passes logChildren as true so the single location ID is linked to the new audit
            // record.
            return WriteAuditLog(auditLogTypeID, auditDetails, xmlData, dataTable, true);
        }
        
        // Queue a writting of the audit log information into the database
        public static bool WriteAuditLog(string auditLogTypeID, AuditDetails auditDetails, XmlDocument xmlData, DataTable itemTable)
        {
            // Passes logChildren as false, so the worker stores only the main record and never
            // reads itemTable for child rows.
            return WriteAuditLog(auditLogTypeID, auditDetails, xmlData, itemTable, false);
        }

        // Set to call the correct thread
        public static bool WriteAuditLog(string auditLogTypeID, AuditDetails auditDetails, XmlDocument xmlData, DataTable itemTable, bool logChildren)
        {
            AuditLogThreadInformation ali = new AuditLogThreadInformation(auditLogTypeID, auditDetails, xmlData, itemTable);
            // The worker unpacks this by position: index 0 must be the information object and
            // index 1 the boxed flag.
            object[] param = { ali, logChildren };
            // The returned value only says whether the work item was queued, not whether the
            // database write succeeded.
            return ThreadPool.QueueUserWorkItem(new WaitCallback(WriteSPAuditLogThread), param);
        }

        // Overload for xmlData only. Can't index to parameters below if no parameters are specified
        public static bool WriteAuditLog(string auditLogTypeID, AuditDetails auditDetails, XmlDocument xmlData)
        {
            // Behaves the same as passing a null item table with logChildren false.
            AuditLogThreadInformation ali = new AuditLogThreadInformation(auditLogTypeID, auditDetails, xmlData, null);
            object[] param = { ali, false};
            return ThreadPool.QueueUserWorkItem(new WaitCallback(WriteSPAuditLogThread), param);
        }

        // Thread to write the logging to the database, and see if the auditLogItems should be logged as well.
        private static void WriteSPAuditLogThread(Object param)
        {
            object[] aryParam = (object[])param;
            AuditLogThreadInformation ali = (AuditLogThreadInformation)aryParam[0];
            bool logChildren = true;
            // A boxed bool's ToString gives "True" or "False", which TryParse reads back. On a
            // failed parse the out value becomes false, not the initial true.
            Boolean.TryParse(aryParam[1].ToString(), out logChildren);


            try
            {
                // Call Audit.Store with 7x @Values
                ArchiverSProc sp = new ArchiverSProc();
                // Records the time the worker ran, which can differ from auditDetails.Date sent in
                // @AUDITDATE.
                sp.date = DateTime.Now;
                sp.component = FullNameAssembly;

                sp.COMMAND.name = "AlbeNix.Archiver.Audit.Store";
                sp.COMMAND.type = XmlCommandTypeEnum.StoredProc;                        

                List<ArchiverSProc.Variable> lv = new List<ArchiverSProc.Variable>();

                // Create the IN parameters. The XmlData may be null
                ArchiverSProc.Variable v = new ArchiverSProc.Variable();
                v.name = "@AUDITLOGTYPEID";
                v.VALUE = ali.auditLogTypeID;
                v.type = XmlVariableTypeEnum.Char;
                // A fixed length of 10, so the type ID is expected to fit ten characters.
                v.length = 10;
                v.direction = XmlVariableDirectionEnum.In;
                v.encoding = XmlValueEncodingTypeEnum.USascii;
                lv.Add(v);
                v = new ArchiverSProc.Variable();
                v.name = "@AUDITDATE";
                // The "s" format gives a sortable yyyy-MM-ddTHH:mm:ss string with no time-zone
                // offset.
                v.VALUE = ali.auditDetails.Date.ToString("s");
                v.type = XmlVariableTypeEnum.DateTime;
                v.length = 0;
                v.direction = XmlVariableDirectionEnum.In;
                v.encoding = XmlValueEncodingTypeEnum.USascii;
                lv.Add(v);
                v = new ArchiverSProc.Variable();
                v.name = "@LOGINNAME";
                v.VALUE = ali.auditDetails.UserDisplayName;
                v.type = XmlVariableTypeEnum.String;
                v.length = 128;
                v.direction = XmlVariableDirectionEnum.In;
                v.encoding = XmlValueEncodingTypeEnum.USascii;
                lv.Add(v);
                v = new ArchiverSProc.Variable();
                v.name = "@APPNAME";
                v.VALUE = ali.auditDetails.Application;
                v.type = XmlVariableTypeEnum.String;
                v.length = 128;
                v.direction = XmlVariableDirectionEnum.In;
                v.encoding = XmlValueEncodingTypeEnum.USascii;
                lv.Add(v);
                v = new ArchiverSProc.Variable();
                v.name = "@HOSTNAME";
                v.VALUE = ali.auditDetails.HostDisplayName;
                v.type = XmlVariableTypeEnum.String;
                v.length = 128;
                v.direction = XmlVariableDirectionEnum.In;
                v.encoding = XmlValueEncodingTypeEnum.USascii;
                lv.Add(v);
                v = new ArchiverSProc.Variable();
                v.name = "@INSTANCENAME";
                // The instance name is always sent empty.
                v.VALUE = "";
                v.type = XmlVariableTypeEnum.String;
                v.length = 128;
                v.direction = XmlVariableDirectionEnum.In;
                v.encoding = XmlValueEncodingTypeEnum.USascii;
                lv.Add(v);
                v = new ArchiverSProc.Variable();
                v.name = "@XMLDATA";
                // A null document becomes an empty string rather than a null value.
                v.VALUE = (ali.xmlData != null ? ali.xmlData.OuterXml : "");
                v.type = XmlVariableTypeEnum.String;
                // The length is the character count of the same OuterXml string, or 0 when there
                // is no document.
                v.length = (ali.xmlData != null ? ali.xmlData.OuterXml.Length : 0);
                v.direction = XmlVariableDirectionEnum.In;
                v.encoding = XmlValueEncodingTypeEnum.USascii;
                lv.Add(v);

                // Create the OUT parameters
                v = new ArchiverSProc.Variable();
                v.name = "@AUDITLOGID";
                // Output parameters start at "0". The procedure's values come back in spResult.
                v.VALUE = "0";
                v.type = XmlVariableTypeEnum.Int32;
                v.length = 8;
                v.direction = XmlVariableDirectionEnum.Out;
                v.encoding = XmlValueEncodingTypeEnum.USascii;
                lv.Add(v);
                v = new ArchiverSProc.Variable();
                v.name = "@ERRORCODE";
                v.VALUE = "0";
                v.type = XmlVariableTypeEnum.Decimal;
                v.length = 4;
                v.direction = XmlVariableDirectionEnum.Out;
                v.encoding = XmlValueEncodingTypeEnum.USascii;
                lv.Add(v);

                // Convert the list to an array and assign to the COMMAND.VARIABLE
                sp.COMMAND.VARIABLE = lv.ToArray();
                
                XmlDocument spResult = null;
                
                // Serialises the command object to XML for the driver. The out document carries
                // the output parameters read below.
                var storeResult = metaStorageDriver.Store(MetaDataStorageConnectionString, XMLExImp.ToDocument(typeof(ArchiverSProc), sp), out spResult);

                // The result is tested as flags, so any result with the Success bit set passes,
                // even when other bits are set too.
                if (((int)storeResult & (int)MetaStorageResult.Success) != 0)
                {
                    if (logChildren == true)
                    {
                        // Convert.ToInt32 throws if the returned value is not numeric, and the
                        // catch below then reports it and skips the child rows.
                        ReturnParameters.Parameter spResultVariable = new ReturnParameters(spResult).GetParameter("@AUDITLOGID");
                        int auditLogID = Convert.ToInt32(spResultVariable.VALUE);

                        // See if some child logging is also required
                        if (ali.itemTable != null && ali.itemTable.Rows.Count > 0 && ali.itemTable.Columns.Contains("ID"))
                        {
                            // Runs on the same pool thread before this work item ends. Despite its
                            // name, it queues no further work.
                            WriteAuditLogChildrenThread(ali, auditLogID);
                        }
                    }
                }            
            }
            catch(Exception e) {ErrorReporting.Report(e);}            
            
        }

        // Log the addition child records for the auditlog
        private static void WriteAuditLogChildrenThread(AuditLogThreadInformation ali, int auditLogID)
        {
            // Get the ids out
            foreach (DataRow drow in ali.itemTable.Rows)
            {
                // Call Audit.Item.Store with 2x @Value
                ArchiverSProc sp = new ArchiverSProc();
                // Each child row gets its own command with its own timestamp and variable list.
                sp.date = DateTime.Now;
                sp.component = FullNameAssembly;

                sp.COMMAND.name = "AlbeNix.Archiver.Audit.Item.Store";
                sp.COMMAND.type = XmlCommandTypeEnum.StoredProc;

                List<ArchiverSProc.Variable> lv = new List<ArchiverSProc.Variable>(); 

                // Create the IN parameters
                ArchiverSProc.Variable v = new ArchiverSProc.Variable();
                v.name = "@AUDITLOGID";
                // Links every item row to the parent record's ID returned by Audit.Store.
                v.VALUE = auditLogID.ToString();
                v.type = XmlVariableTypeEnum.Int32;
                v.length = 8;
                v.direction = XmlVariableDirectionEnum.In;
                v.encoding = XmlValueEncodingTypeEnum.USascii;
                lv.Add(v);
                v = new ArchiverSProc.Variable();
                v.name = "@METADATASOURCELOCATIONID";
                // Converted with ToString, so a DBNull value is sent as an empty string.
                v.VALUE = drow["ID"].ToString();
                v.type = XmlVariableTypeEnum.Int32;
                v.length = 8;
                v.direction = XmlVariableDirectionEnum.In;
                v.encoding = XmlValueEncodingTypeEnum.USascii;
                lv.Add(v);               
                
                // Create the OUT parameters
                v = new ArchiverSProc.Variable();
                v.name = "@AUDITLOGITEMID";
                v.VALUE = "0";
                v.type = XmlVariableTypeEnum.Int32;
                v.length = 8;
                v.direction = XmlVariableDirectionEnum.Out;
                v.encoding = XmlValueEncodingTypeEnum.USascii;
                lv.Add(v);
                v = new ArchiverSProc.Variable();
                v.name = "@ERRORCODE";
                v.VALUE = "0";
                v.type = XmlVariableTypeEnum.Decimal;
                v.length = 4;
                v.direction = XmlVariableDirectionEnum.Out;
                v.encoding = XmlValueEncodingTypeEnum.USascii;
                lv.Add(v);

                // Convert the list to an array and assign to the COMMAND.VARIABLE
                sp.COMMAND.VARIABLE = lv.ToArray();

                // The result is not captured. An exception here ends the loop and goes to the
                // catch in WriteSPAuditLogThread, so later rows are not written.
                metaStorageDriver.Store(MetaDataStorageConnectionString, XMLExImp.ToDocument(typeof(ArchiverSProc), sp));
            }
        }
    }

}
