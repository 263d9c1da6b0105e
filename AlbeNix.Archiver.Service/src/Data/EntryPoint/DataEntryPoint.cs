/*
 * Accepts archive data XML pushed in from agents and answers whether an entry is already stored.
 * PushData parses the XML and hands it to the shared data-check queue monitor in Config, where
 * DataCheckQueue picks it up; failures are recorded through Config.AddFailedData and reported.
 * DataExists builds an IsEntryStored stored-procedure call from the entry's content and location
 * IDs and the default storage encryption ID, then runs it through the metadata storage driver.
 * IsDataRequired is simply its negation.
 */
namespace QuariTo.AlbeNix.Archiver.Data.EntryPoint {
    using System;
    using System.Messaging;
	using System.Collections;
    using System.Xml;

    using QuariTo.Logger;
    using QuariTo.AlbeNix.Archiver;
    using QuariTo.AlbeNix.Archiver.Enums;
    using QuariTo.AlbeNix.Archiver.Remoting;
    using QuariTo.AlbeNix.Archiver.Queuing;
    using QuariTo.AlbeNix.Archiver.XML;
    using QuariTo.Utils;
	using System.Data;

    public class DataEntryPoint : MarshalByRefObject, IDataEntryPoint
    {
        /// <summary>
        /// Hashes the concatenated enum names of the two methods, so each compression and
        /// encryption pair maps to one ID.
        /// </summary>
        public static string GetEncryptionID(CompressionMethod compression, EncryptionMethod encryption)
        {
            return MD5.hash(compression.ToString() + encryption.ToString());
        }

        public bool IsDataRequired(string data)
        {
            // Malformed XML throws out of DataExists and so out of here too, while a failed
            // metadata query reads as not stored and the data is then reported as required.
            return !this.DataExists(data);
        }

        public bool PushData(string adAgentPath, string data)
        {
            bool retVal = false;
            Log.Write("DataEntryPoint: Pushing Data from " + adAgentPath);
            XmlDocument xmlData = new XmlDocument();
            // With no resolver, LoadXml does not fetch external DTDs or entities that the incoming
            // document refers to.
            xmlData.XmlResolver = null;
			try {
				xmlData.LoadXml(data);
                // add node to queue
                if (!Config.DataCheckQueueMonitor.Add(xmlData) ) {
                    // A refused add records the parsed document here; the throw then lands in the
                    // catch below, which records the raw string as well and returns false.
                    Config.AddFailedData(xmlData, ExceptionReasonEnum.DataCheckQueueAddFailure, QueueLocationEnum.DataEntryPoint, true);
					throw new Exception("Failed to add item to queue");
				}

                retVal = true;
			}
			catch (Exception ex) {
                Config.AddFailedData(data, ExceptionReasonEnum.UnableToProcess, QueueLocationEnum.DataEntryPoint);
				Log.Write("DataEntryPoint: ERROR while pushing data from " + adAgentPath, ex.Message);
				// If LoadXml itself threw, xmlData was never loaded and the report carries no
				// document.
				ErrorReporting.Report(ErrorCodeEnum.SendingOfMessageDataFailure, ex, "Error sending data to Archiver Data Queue. \r\nData:\r\n" + xmlData.OuterXml);
			}

            return retVal;
        }

        public bool DataExists(string data)
        {
            bool retVal = false;
            XmlDocument xmlData = new XmlDocument();
            xmlData.XmlResolver = null;
			xmlData.LoadXml(data);
            // Without an ArchiverData node there is nothing to look up, so the answer is not
            // stored.
            if(!ArchiverData.Exists(xmlData)) {
                return false;
            }
            ArchiverData data_object = new ArchiverData(xmlData);
            // Only the default storage compression and encryption pair is looked up.
            string encryptionid = DataEntryPoint.GetEncryptionID(Constants.DefaultDataStorageCompression, Constants.DefaultDataStorageEncryption);
            DataSet ds = null;
			try
			{
				ArchiverSProc command = new ArchiverSProc();
				command.COMMAND = new ArchiverSProc.Command();
				command.COMMAND.name = "AlbeNix.Archiver.MetaData.IsEntryStored";
				command.COMMAND.type = XmlCommandTypeEnum.copy;
				command.COMMAND.VARIABLE = new ArchiverSProc.Variable[3];

				command.COMMAND.VARIABLE[0] = new ArchiverSProc.Variable();
				command.COMMAND.VARIABLE[0].name = "@CONTENTID";
				command.COMMAND.VARIABLE[0].length = 47;
				command.COMMAND.VARIABLE[0].type = XmlVariableTypeEnum.VarChar;
				command.COMMAND.VARIABLE[0].VALUE = data_object.contentid;
				command.COMMAND.VARIABLE[1] = new ArchiverSProc.Variable();
				command.COMMAND.VARIABLE[1].name = "@ENCRYPTIONID";
				command.COMMAND.VARIABLE[1].length = 32;
				command.COMMAND.VARIABLE[1].type = XmlVariableTypeEnum.VarChar;
				command.COMMAND.VARIABLE[1].VALUE = encryptionid;
				command.COMMAND.VARIABLE[2] = new ArchiverSProc.Variable();
				command.COMMAND.VARIABLE[2].name = "@LOCATIONID";
				command.COMMAND.VARIABLE[2].length = 32;
				command.COMMAND.VARIABLE[2].type = XmlVariableTypeEnum.VarChar;
				command.COMMAND.VARIABLE[2].VALUE = data_object.locationid;

				XmlDocument xmlProcedure = XMLExImp.ToDocument(typeof(ArchiverSProc), command);
				// A failed query is turned into an exception so the catch reports it, and retVal
				// stays false.
				if (Config.MetaDataStorageDriver.Query(Config.MetaDataStorageConnectionString, xmlProcedure, out ds) == false) {
					throw new Exception(string.Format("Failed to run {0}", command.COMMAND.name));
				}
                
                // we should receive one row and one colomn only
                if (ds.Tables[0].Rows.Count == 1)
                {
                    // The single cell is read as a count: 0 gives false, while 1 or more gives
                    // true. Any other row count leaves false.
                    retVal = (Convert.ToInt32(ds.Tables[0].Rows[0][0]) > 0);
                }
            }
            catch (Exception ex)
            {
                Log.Write("DataExists: ERROR while checking data ", ex.Message);
                ErrorReporting.Report(ErrorCodeEnum.SendingOfMessageDataFailure, ex, "Error checking data . \r\nData:\r\n" + xmlData.OuterXml);
            }
			finally
			{
				// Runs on every path, including a failed query that left ds null.
				if (ds != null) ds.Dispose();
			}


            return retVal;
        }
    }
}
