using System;
using QuariTo.AlbeNix.Archiver.XML;
using System.Reflection;
using System.Xml;
using QuariTo.Utils;
using QuariTo.Logger;

namespace QuariTo.AlbeNix.Archiver.Restorer
{
    /// <summary>
    /// Holds no fields, so concurrent calls share nothing here beyond the static Config driver and
    /// connection string. A failure inside any single-call method is logged, passed to
    /// ErrorReporting and returned as false instead of being thrown.
    /// </summary>
    public class Flags
    {
        /// <summary>
        /// Sends the SetISREM procedure with the storage ID and the source location ID. Returns
        /// true once the driver call and the wrapping of its result document finish without an
        /// exception.
        /// </summary>
        public static bool SetISREM(long metadataStorageID, long metadataSourceLocationID)
        {

            Log.Write("Setting ISREM flag...");

            // The try covers building the request as well as storing it, so a missing COMMAND
            // object, a serialization error or a driver failure all end in the same false return.
            try
            {
                // A new request object is built on every call and never reused, so no values from
                // one call can carry over into the next.
                ArchiverSProc archiverSProc = new ArchiverSProc();
                archiverSProc.component = Assembly.GetExecutingAssembly().FullName;
                // DateTime.Now is local machine time, not UTC; the timestamp sent with each
                // request depends on the host's time zone.
                archiverSProc.date = DateTime.Now;
                // COMMAND is written to without being created here, so this code relies on the
                // ArchiverSProc constructor to supply it. If COMMAND were null, the
                // NullReferenceException would be caught below and the method would return false.
                archiverSProc.COMMAND.type = XmlCommandTypeEnum.exec;
                archiverSProc.COMMAND.name = "AlbeNix.Archiver.MetaData.SetISREM";
                // The array length has to match the number of slots filled below. An extra slot
                // would stay null and still be handed to the serializer.
                archiverSProc.COMMAND.VARIABLE = new ArchiverSProc.Variable[2];
                archiverSProc.COMMAND.VARIABLE[0] = new ArchiverSProc.Variable();
                archiverSProc.COMMAND.VARIABLE[0].name = "@METADATASTORAGEID";
                archiverSProc.COMMAND.VARIABLE[0].length = 8;
                archiverSProc.COMMAND.VARIABLE[0].encoding = XmlValueEncodingTypeEnum.none;
                // The ID is sent as its decimal text form, for example 1234 becomes "1234" and -5
                // becomes "-5", and is tagged as long so the receiving side knows how to read it
                // back.
                archiverSProc.COMMAND.VARIABLE[0].VALUE = metadataStorageID.ToString();
                archiverSProc.COMMAND.VARIABLE[0].type = XmlVariableTypeEnum.@long;
                archiverSProc.COMMAND.VARIABLE[0].direction = XmlVariableDirectionEnum.input;
                archiverSProc.COMMAND.VARIABLE[1] = new ArchiverSProc.Variable();
                archiverSProc.COMMAND.VARIABLE[1].name = "@METADATASOURCELOCATIONID";
                archiverSProc.COMMAND.VARIABLE[1].length = 8;
                archiverSProc.COMMAND.VARIABLE[1].encoding = XmlValueEncodingTypeEnum.none;
                archiverSProc.COMMAND.VARIABLE[1].VALUE = metadataSourceLocationID.ToString();
                archiverSProc.COMMAND.VARIABLE[1].type = XmlVariableTypeEnum.@long;
                archiverSProc.COMMAND.VARIABLE[1].direction = XmlVariableDirectionEnum.input;
                // The typed request is turned into the XML shape the storage driver accepts. Any
                // change to the variables above must be made before this line to reach the driver.
                XmlDocument xmlmetadataSourceLocationStorage = XMLExImp.ToDocument(typeof(ArchiverSProc), archiverSProc);
                XmlDocument xmlResultData = null;
                // This overload returns a result document through the out parameter. The variable
                // starts as null only because C# requires it to be initialized.
                Config.MetaDataStorageDriver.Store(Config.MetaDataStorageConnectionString, xmlmetadataSourceLocationStorage, out xmlResultData);
                // Wrapping the result happens inside the try, so an exception raised by
                // ReturnParameters on the returned document also makes the method return false.
                ReturnParameters result = new ReturnParameters(xmlResultData);
                return true;
            }
            catch (Exception ex)
            {
                // The log line is written first and carries only the exception message; the full
                // exception object then goes to ErrorReporting.Report.
                Log.Write("ERROR while setting ISREM flag...", ex.Message);
                ErrorReporting.Report(ex);
                return false;
            }
        }
        /// <summary>
        /// Builds the same two-variable request as SetISREM under the UnsetISREM procedure name. It
        /// stores through the overload that takes no out document, so no result is read back.
        /// </summary>
        public static bool UnsetISREM(long metadataStorageID, long metaDataSourceLocationID)
        {
            Log.Write("Unsetting ISREM flag...");

            try
            {
                ArchiverSProc archiverSProc = new ArchiverSProc();
                archiverSProc.component = Assembly.GetExecutingAssembly().FullName;
                archiverSProc.date = DateTime.Now;
                archiverSProc.COMMAND.type = XmlCommandTypeEnum.exec;
                archiverSProc.COMMAND.name = "AlbeNix.Archiver.MetaData.UnsetISREM";
                archiverSProc.COMMAND.VARIABLE = new ArchiverSProc.Variable[2];
                archiverSProc.COMMAND.VARIABLE[0] = new ArchiverSProc.Variable();
                archiverSProc.COMMAND.VARIABLE[0].name = "@METADATASTORAGEID";
                archiverSProc.COMMAND.VARIABLE[0].length = 8;
                archiverSProc.COMMAND.VARIABLE[0].encoding = XmlValueEncodingTypeEnum.none;
                archiverSProc.COMMAND.VARIABLE[0].VALUE = metadataStorageID.ToString();
                archiverSProc.COMMAND.VARIABLE[0].type = XmlVariableTypeEnum.@long;
                archiverSProc.COMMAND.VARIABLE[0].direction = XmlVariableDirectionEnum.input;
                archiverSProc.COMMAND.VARIABLE[1] = new ArchiverSProc.Variable();
                archiverSProc.COMMAND.VARIABLE[1].name = "@METADATASOURCELOCATIONID";
                archiverSProc.COMMAND.VARIABLE[1].length = 8;
                archiverSProc.COMMAND.VARIABLE[1].encoding = XmlValueEncodingTypeEnum.none;
                archiverSProc.COMMAND.VARIABLE[1].VALUE = metaDataSourceLocationID.ToString();
                archiverSProc.COMMAND.VARIABLE[1].type = XmlVariableTypeEnum.@long;
                archiverSProc.COMMAND.VARIABLE[1].direction = XmlVariableDirectionEnum.input;
                XmlDocument xmlmetadataSourceLocationStorage = XMLExImp.ToDocument(typeof(ArchiverSProc), archiverSProc);
                // The two-argument Store overload is used here, so the driver returns nothing to
                // this method, and success means only that no exception was thrown.
                Config.MetaDataStorageDriver.Store(Config.MetaDataStorageConnectionString, xmlmetadataSourceLocationStorage);
                return true;
            }
            catch (Exception ex)
            {
                Log.Write("ERROR while unsetting ISREM flag...", ex.Message);
                ErrorReporting.Report(ex);
                return false;
            }
        }
        /// <summary>
        /// Same request shape and result handling as SetISREM, with SetISCREM as the procedure
        /// name. The storage ID goes in slot 0 and the source location ID in slot 1, matching every
        /// other two-ID method here.
        /// </summary>
        public static bool SetISCREM(long metadataStorageID, long metadataSourceLocationID)
        {

            Log.Write("Setting ISCREM flag...");

            try
            {
                ArchiverSProc archiverSProc = new ArchiverSProc();
                archiverSProc.component = Assembly.GetExecutingAssembly().FullName;
                archiverSProc.date = DateTime.Now;
                archiverSProc.COMMAND.type = XmlCommandTypeEnum.exec;
                archiverSProc.COMMAND.name = "AlbeNix.Archiver.MetaData.SetISCREM";
                archiverSProc.COMMAND.VARIABLE = new ArchiverSProc.Variable[2];
                archiverSProc.COMMAND.VARIABLE[0] = new ArchiverSProc.Variable();
                archiverSProc.COMMAND.VARIABLE[0].name = "@METADATASTORAGEID";
                archiverSProc.COMMAND.VARIABLE[0].length = 8;
                archiverSProc.COMMAND.VARIABLE[0].encoding = XmlValueEncodingTypeEnum.none;
                archiverSProc.COMMAND.VARIABLE[0].VALUE = metadataStorageID.ToString();
                archiverSProc.COMMAND.VARIABLE[0].type = XmlVariableTypeEnum.@long;
                archiverSProc.COMMAND.VARIABLE[0].direction = XmlVariableDirectionEnum.input;
                archiverSProc.COMMAND.VARIABLE[1] = new ArchiverSProc.Variable();
                archiverSProc.COMMAND.VARIABLE[1].name = "@METADATASOURCELOCATIONID";
                archiverSProc.COMMAND.VARIABLE[1].length = 8;
                archiverSProc.COMMAND.VARIABLE[1].encoding = XmlValueEncodingTypeEnum.none;
                archiverSProc.COMMAND.VARIABLE[1].VALUE = metadataSourceLocationID.ToString();
                archiverSProc.COMMAND.VARIABLE[1].type = XmlVariableTypeEnum.@long;
                archiverSProc.COMMAND.VARIABLE[1].direction = XmlVariableDirectionEnum.input;
                XmlDocument xmlmetadataSourceLocationStorage = XMLExImp.ToDocument(typeof(ArchiverSProc), archiverSProc);
                XmlDocument xmlResultData = null;
                // The result document is wrapped the same way as in SetISREM, so a failure while
                // wrapping it also returns false.
                Config.MetaDataStorageDriver.Store(Config.MetaDataStorageConnectionString, xmlmetadataSourceLocationStorage, out xmlResultData);
                ReturnParameters result = new ReturnParameters(xmlResultData);
                return true;
            }
            catch (Exception ex)
            {
                Log.Write("ERROR while setting ISCREM flag...", ex.Message);
                ErrorReporting.Report(ex);
                return false;
            }
        }
        /// <summary>
        /// Counterpart of SetISCREM. Like UnsetISREM, it uses the Store overload with no result
        /// document.
        /// </summary>
        public static bool UnsetISCREM(long metadataStorageID, long metaDataSourceLocationID)
        {
            Log.Write("Unsetting ISCREM flag...");

            try
            {
                ArchiverSProc archiverSProc = new ArchiverSProc();
                archiverSProc.component = Assembly.GetExecutingAssembly().FullName;
                archiverSProc.date = DateTime.Now;
                archiverSProc.COMMAND.type = XmlCommandTypeEnum.exec;
                archiverSProc.COMMAND.name = "AlbeNix.Archiver.MetaData.UnsetISCREM";
                archiverSProc.COMMAND.VARIABLE = new ArchiverSProc.Variable[2];
                archiverSProc.COMMAND.VARIABLE[0] = new ArchiverSProc.Variable();
                archiverSProc.COMMAND.VARIABLE[0].name = "@METADATASTORAGEID";
                archiverSProc.COMMAND.VARIABLE[0].length = 8;
                archiverSProc.COMMAND.VARIABLE[0].encoding = XmlValueEncodingTypeEnum.none;
                archiverSProc.COMMAND.VARIABLE[0].VALUE = metadataStorageID.ToString();
                archiverSProc.COMMAND.VARIABLE[0].type = XmlVariableTypeEnum.@long;
                archiverSProc.COMMAND.VARIABLE[0].direction = XmlVariableDirectionEnum.input;
                archiverSProc.COMMAND.VARIABLE[1] = new ArchiverSProc.Variable();
                archiverSProc.COMMAND.VARIABLE[1].name = "@METADATASOURCELOCATIONID";
                archiverSProc.COMMAND.VARIABLE[1].length = 8;
                archiverSProc.COMMAND.VARIABLE[1].encoding = XmlValueEncodingTypeEnum.none;
                archiverSProc.COMMAND.VARIABLE[1].VALUE = metaDataSourceLocationID.ToString();
                archiverSProc.COMMAND.VARIABLE[1].type = XmlVariableTypeEnum.@long;
                archiverSProc.COMMAND.VARIABLE[1].direction = XmlVariableDirectionEnum.input;
                XmlDocument xmlmetadataSourceLocationStorage = XMLExImp.ToDocument(typeof(ArchiverSProc), archiverSProc);
                Config.MetaDataStorageDriver.Store(Config.MetaDataStorageConnectionString, xmlmetadataSourceLocationStorage);
                return true;
            }
            catch (Exception ex)
            {
                Log.Write("ERROR while unsetting ISCREM flag...", ex.Message);
                ErrorReporting.Report(ex);
                return false;
            }
        }
        /// <summary>
        /// Clears a flag chosen by the caller rather than one fixed by the method name. The flag
        /// text is sent as given, and it is also inserted into both the start log line and the
        /// error log line.
        /// </summary>
        public static bool UnsetFlag(long metadataStorageID, long metaDataSourceLocationID, string newFlag)
        {
            Log.Write("Unsetting flag " + newFlag + "...");

            try
            {
                ArchiverSProc archiverSProc = new ArchiverSProc();
                archiverSProc.component = Assembly.GetExecutingAssembly().FullName;
                archiverSProc.date = DateTime.Now;
                archiverSProc.COMMAND.type = XmlCommandTypeEnum.exec;
                archiverSProc.COMMAND.name = "AlbeNix.Archiver.MetaData.UnsetFlag";
                // Four slots: two long IDs, the flag string, and an @ERRORCODE output slot. Every
                // slot must be filled before serialization.
                archiverSProc.COMMAND.VARIABLE = new ArchiverSProc.Variable[4];
                archiverSProc.COMMAND.VARIABLE[0] = new ArchiverSProc.Variable();
                archiverSProc.COMMAND.VARIABLE[0].name = "@METADATASTORAGEID";
                archiverSProc.COMMAND.VARIABLE[0].length = 8;
                archiverSProc.COMMAND.VARIABLE[0].encoding = XmlValueEncodingTypeEnum.none;
                archiverSProc.COMMAND.VARIABLE[0].VALUE = metadataStorageID.ToString();
                archiverSProc.COMMAND.VARIABLE[0].type = XmlVariableTypeEnum.@long;
                archiverSProc.COMMAND.VARIABLE[0].direction = XmlVariableDirectionEnum.input;
                archiverSProc.COMMAND.VARIABLE[1] = new ArchiverSProc.Variable();
                archiverSProc.COMMAND.VARIABLE[1].name = "@METADATASOURCELOCATIONID";
                archiverSProc.COMMAND.VARIABLE[1].length = 8;
                archiverSProc.COMMAND.VARIABLE[1].encoding = XmlValueEncodingTypeEnum.none;
                archiverSProc.COMMAND.VARIABLE[1].VALUE = metaDataSourceLocationID.ToString();
                archiverSProc.COMMAND.VARIABLE[1].type = XmlVariableTypeEnum.@long;
                archiverSProc.COMMAND.VARIABLE[1].direction = XmlVariableDirectionEnum.input;
                archiverSProc.COMMAND.VARIABLE[2] = new ArchiverSProc.Variable();
                archiverSProc.COMMAND.VARIABLE[2].name = "@FLAGID";
                // The flag is sent as a string variable whose declared length is 10, while the two
                // ID slots above declare 8.
                archiverSProc.COMMAND.VARIABLE[2].length = 10;
                archiverSProc.COMMAND.VARIABLE[2].encoding = XmlValueEncodingTypeEnum.none;
                archiverSProc.COMMAND.VARIABLE[2].VALUE = newFlag;
                archiverSProc.COMMAND.VARIABLE[2].type = XmlVariableTypeEnum.@string;
                archiverSProc.COMMAND.VARIABLE[2].direction = XmlVariableDirectionEnum.input;
                archiverSProc.COMMAND.VARIABLE[3] = new ArchiverSProc.Variable();
                // Unlike every other slot in this method, @ERRORCODE is marked as output. It is
                // seeded with "0" and a declared length of 0 so the serialized variable still
                // carries a value.
                archiverSProc.COMMAND.VARIABLE[3].name = "@ERRORCODE";
                archiverSProc.COMMAND.VARIABLE[3].length = 0;
                archiverSProc.COMMAND.VARIABLE[3].encoding = XmlValueEncodingTypeEnum.none;
                archiverSProc.COMMAND.VARIABLE[3].VALUE = "0";
                archiverSProc.COMMAND.VARIABLE[3].type = XmlVariableTypeEnum.@int;
                archiverSProc.COMMAND.VARIABLE[3].direction = XmlVariableDirectionEnum.output;
                XmlDocument xmlmetadataSourceLocationStorage = XMLExImp.ToDocument(typeof(ArchiverSProc), archiverSProc);
                // The two-argument Store overload gives no result document back, so the @ERRORCODE
                // output slot is never read here. A true return therefore means only that Store
                // did not throw.
                Config.MetaDataStorageDriver.Store(Config.MetaDataStorageConnectionString, xmlmetadataSourceLocationStorage);
                return true;
            }
            catch (Exception ex)
            {
                // Putting the flag text into the error message lets failures for different flags
                // be told apart in the log.
                Log.Write("ERROR while unsetting " + newFlag + " flag...", ex.Message);
                ErrorReporting.Report(ex);
                return false;
            }
        }
        /// <summary>
        /// Sends SetIsDefaultLocationDeleted keyed only by the source location ID; no storage ID is
        /// passed. Unlike the other single-call methods, it writes no log line before it starts.
        /// </summary>
        public static bool SetDeleteFlag(long metadataSourceLocationID)
        {
            try
            {
                ArchiverSProc archiverSProc = new ArchiverSProc();
                archiverSProc.component = Assembly.GetExecutingAssembly().FullName;
                archiverSProc.date = DateTime.Now;
                archiverSProc.COMMAND.type = XmlCommandTypeEnum.exec;
                archiverSProc.COMMAND.name = "AlbeNix.Archiver.MetaData.SetIsDefaultLocationDeleted";
                // The array has a single slot, so the source location ID is the only variable this
                // procedure receives.
                archiverSProc.COMMAND.VARIABLE = new ArchiverSProc.Variable[1];
                archiverSProc.COMMAND.VARIABLE[0] = new ArchiverSProc.Variable();
                archiverSProc.COMMAND.VARIABLE[0].name = "@METADATASOURCELOCATIONID";
                archiverSProc.COMMAND.VARIABLE[0].length = 8;
                archiverSProc.COMMAND.VARIABLE[0].encoding = XmlValueEncodingTypeEnum.none;
                archiverSProc.COMMAND.VARIABLE[0].VALUE = metadataSourceLocationID.ToString();
                archiverSProc.COMMAND.VARIABLE[0].type = XmlVariableTypeEnum.@long;
                archiverSProc.COMMAND.VARIABLE[0].direction = XmlVariableDirectionEnum.input;
                XmlDocument xmlmetadataSourceLocationStorage = XMLExImp.ToDocument(typeof(ArchiverSProc), archiverSProc);
                XmlDocument xmlResultData = null;
                Config.MetaDataStorageDriver.Store(Config.MetaDataStorageConnectionString, xmlmetadataSourceLocationStorage, out xmlResultData);
                ReturnParameters result = new ReturnParameters(xmlResultData);
                return true;
            }
            catch (Exception ex)
            {
                // This catch does not return; control falls through to the return false that
                // follows, which gives the same outcome as the other methods.
                Log.Write("ERROR while setting deletion flag", ex.Message);
                ErrorReporting.Report(ex);
            }
            return false;
        }

        /// <summary>
        /// Sends the SetMARKED_IS_DEL procedure with the storage ID and the source location ID. It
        /// reads back and wraps the result document the same way SetISREM does.
        /// </summary>
        public static bool SetMARKEDISDEL(long metadataStorageID, long metaDataSourceLocationID)
        {
            Log.Write("Setting MARKED_IS_DEL flag...");

            try
            {
                ArchiverSProc archiverSProc = new ArchiverSProc();
                archiverSProc.component = Assembly.GetExecutingAssembly().FullName;
                archiverSProc.date = DateTime.Now;
                archiverSProc.COMMAND.type = XmlCommandTypeEnum.exec;
                archiverSProc.COMMAND.name = "AlbeNix.Archiver.MetaData.SetMARKED_IS_DEL";
                archiverSProc.COMMAND.VARIABLE = new ArchiverSProc.Variable[2];
                archiverSProc.COMMAND.VARIABLE[0] = new ArchiverSProc.Variable();
                archiverSProc.COMMAND.VARIABLE[0].name = "@METADATASTORAGEID";
                archiverSProc.COMMAND.VARIABLE[0].length = 8;
                archiverSProc.COMMAND.VARIABLE[0].encoding = XmlValueEncodingTypeEnum.none;
                archiverSProc.COMMAND.VARIABLE[0].VALUE = metadataStorageID.ToString();
                archiverSProc.COMMAND.VARIABLE[0].type = XmlVariableTypeEnum.@long;
                archiverSProc.COMMAND.VARIABLE[0].direction = XmlVariableDirectionEnum.input;
                archiverSProc.COMMAND.VARIABLE[1] = new ArchiverSProc.Variable();
                archiverSProc.COMMAND.VARIABLE[1].name = "@METADATASOURCELOCATIONID";
                archiverSProc.COMMAND.VARIABLE[1].length = 8;
                archiverSProc.COMMAND.VARIABLE[1].encoding = XmlValueEncodingTypeEnum.none;
                archiverSProc.COMMAND.VARIABLE[1].VALUE = metaDataSourceLocationID.ToString();
                archiverSProc.COMMAND.VARIABLE[1].type = XmlVariableTypeEnum.@long;
                archiverSProc.COMMAND.VARIABLE[1].direction = XmlVariableDirectionEnum.input;
                XmlDocument xmlmetadataSourceLocationStorage = XMLExImp.ToDocument(typeof(ArchiverSProc), archiverSProc);
                XmlDocument xmlResultData = null;
                Config.MetaDataStorageDriver.Store(Config.MetaDataStorageConnectionString, xmlmetadataSourceLocationStorage, out xmlResultData);
                ReturnParameters result = new ReturnParameters(xmlResultData);
                return true;
            }
            catch (Exception ex)
            {
                Log.Write("ERROR while setting MARKED_IS_DEL flag...", ex.Message);
                ErrorReporting.Report(ex);
                return false;
            }
        }
        /// <summary>
        /// Same shape as SetMARKEDISDEL, using the SetMARKED_AR_DEL procedure name.
        /// </summary>
        public static bool SetMARKEDARDEL(long metadataStorageID, long metaDataSourceLocationID)
        {
            Log.Write("Setting MARKED_AR_DEL flag...");

            try
            {
                ArchiverSProc archiverSProc = new ArchiverSProc();
                archiverSProc.component = Assembly.GetExecutingAssembly().FullName;
                archiverSProc.date = DateTime.Now;
                archiverSProc.COMMAND.type = XmlCommandTypeEnum.exec;
                archiverSProc.COMMAND.name = "AlbeNix.Archiver.MetaData.SetMARKED_AR_DEL";
                archiverSProc.COMMAND.VARIABLE = new ArchiverSProc.Variable[2];
                archiverSProc.COMMAND.VARIABLE[0] = new ArchiverSProc.Variable();
                archiverSProc.COMMAND.VARIABLE[0].name = "@METADATASTORAGEID";
                archiverSProc.COMMAND.VARIABLE[0].length = 8;
                archiverSProc.COMMAND.VARIABLE[0].encoding = XmlValueEncodingTypeEnum.none;
                archiverSProc.COMMAND.VARIABLE[0].VALUE = metadataStorageID.ToString();
                archiverSProc.COMMAND.VARIABLE[0].type = XmlVariableTypeEnum.@long;
                archiverSProc.COMMAND.VARIABLE[0].direction = XmlVariableDirectionEnum.input;
                archiverSProc.COMMAND.VARIABLE[1] = new ArchiverSProc.Variable();
                archiverSProc.COMMAND.VARIABLE[1].name = "@METADATASOURCELOCATIONID";
                archiverSProc.COMMAND.VARIABLE[1].length = 8;
                archiverSProc.COMMAND.VARIABLE[1].encoding = XmlValueEncodingTypeEnum.none;
                archiverSProc.COMMAND.VARIABLE[1].VALUE = metaDataSourceLocationID.ToString();
                archiverSProc.COMMAND.VARIABLE[1].type = XmlVariableTypeEnum.@long;
                archiverSProc.COMMAND.VARIABLE[1].direction = XmlVariableDirectionEnum.input;
                XmlDocument xmlmetadataSourceLocationStorage = XMLExImp.ToDocument(typeof(ArchiverSProc), archiverSProc);
                XmlDocument xmlResultData = null;
                Config.MetaDataStorageDriver.Store(Config.MetaDataStorageConnectionString, xmlmetadataSourceLocationStorage, out xmlResultData);
                ReturnParameters result = new ReturnParameters(xmlResultData);
                return true;
            }
            catch (Exception ex)
            {
                Log.Write("ERROR while setting MARKED_AR_DEL flag...", ex.Message);
                ErrorReporting.Report(ex);
                return false;
            }
        }

        public static bool ReplaceFlag(long metadataStorageId, long metaDataSourceLocationID, string oldFlag, string newFlag, bool addIfNotFound)
        {
            Log.Write("Replacing " + oldFlag + " with " + newFlag + " flag...");

            try
            {
                ArchiverSProc archiverSProc = new ArchiverSProc();
                archiverSProc.component = Assembly.GetExecutingAssembly().FullName;
                archiverSProc.date = DateTime.Now;
                archiverSProc.COMMAND.type = XmlCommandTypeEnum.exec;
                archiverSProc.COMMAND.name = "AlbeNix.Archiver.MetaData.ReplaceFlag";
                // Six slots in a fixed order. Slots 0 to 4 are inputs and slot 5 is the output
                // error code.
                archiverSProc.COMMAND.VARIABLE = new ArchiverSProc.Variable[6];
                archiverSProc.COMMAND.VARIABLE[0] = new ArchiverSProc.Variable();
                archiverSProc.COMMAND.VARIABLE[0].name = "@METADATASTORAGEID";
                archiverSProc.COMMAND.VARIABLE[0].length = 8;
                archiverSProc.COMMAND.VARIABLE[0].encoding = XmlValueEncodingTypeEnum.none;
                archiverSProc.COMMAND.VARIABLE[0].VALUE = metadataStorageId.ToString();
                archiverSProc.COMMAND.VARIABLE[0].type = XmlVariableTypeEnum.@long;
                archiverSProc.COMMAND.VARIABLE[0].direction = XmlVariableDirectionEnum.input;
                archiverSProc.COMMAND.VARIABLE[1] = new ArchiverSProc.Variable();
                archiverSProc.COMMAND.VARIABLE[1].name = "@METADATASOURCELOCATIONID";
                archiverSProc.COMMAND.VARIABLE[1].length = 8;
                archiverSProc.COMMAND.VARIABLE[1].encoding = XmlValueEncodingTypeEnum.none;
                archiverSProc.COMMAND.VARIABLE[1].VALUE = metaDataSourceLocationID.ToString();
                archiverSProc.COMMAND.VARIABLE[1].type = XmlVariableTypeEnum.@long;
                archiverSProc.COMMAND.VARIABLE[1].direction = XmlVariableDirectionEnum.input;
                archiverSProc.COMMAND.VARIABLE[2] = new ArchiverSProc.Variable();
                // newFlag goes into slot 2 under @NEWFLAGID, and oldFlag into slot 3 under
                // @FLAGID. If the two arguments are swapped at a call site, the values sent under
                // these two names swap as well.
                archiverSProc.COMMAND.VARIABLE[2].name = "@NEWFLAGID";
                archiverSProc.COMMAND.VARIABLE[2].length = 10;
                archiverSProc.COMMAND.VARIABLE[2].encoding = XmlValueEncodingTypeEnum.none;
                archiverSProc.COMMAND.VARIABLE[2].VALUE = newFlag;
                archiverSProc.COMMAND.VARIABLE[2].type = XmlVariableTypeEnum.@string;
                archiverSProc.COMMAND.VARIABLE[2].direction = XmlVariableDirectionEnum.input;
                archiverSProc.COMMAND.VARIABLE[3] = new ArchiverSProc.Variable();
                archiverSProc.COMMAND.VARIABLE[3].name = "@FLAGID";
                archiverSProc.COMMAND.VARIABLE[3].length = 10;
                archiverSProc.COMMAND.VARIABLE[3].encoding = XmlValueEncodingTypeEnum.none;
                archiverSProc.COMMAND.VARIABLE[3].VALUE = oldFlag;
                archiverSProc.COMMAND.VARIABLE[3].type = XmlVariableTypeEnum.@string;
                archiverSProc.COMMAND.VARIABLE[3].direction = XmlVariableDirectionEnum.input;
                archiverSProc.COMMAND.VARIABLE[4] = new ArchiverSProc.Variable();
                archiverSProc.COMMAND.VARIABLE[4].name = "@ADDIFNOTFOUND";
                archiverSProc.COMMAND.VARIABLE[4].length = 8;
                archiverSProc.COMMAND.VARIABLE[4].encoding = XmlValueEncodingTypeEnum.none;
                // Convert.ToInt32 maps true to 1 and false to 0, so addIfNotFound = true is sent
                // as the text "1" with the int type.
                archiverSProc.COMMAND.VARIABLE[4].VALUE = Convert.ToInt32(addIfNotFound).ToString();
                archiverSProc.COMMAND.VARIABLE[4].type = XmlVariableTypeEnum.@int;
                archiverSProc.COMMAND.VARIABLE[4].direction = XmlVariableDirectionEnum.input;
                archiverSProc.COMMAND.VARIABLE[5] = new ArchiverSProc.Variable();
                archiverSProc.COMMAND.VARIABLE[5].name = "@ERRORCODE";
                archiverSProc.COMMAND.VARIABLE[5].length = 0;
                archiverSProc.COMMAND.VARIABLE[5].encoding = XmlValueEncodingTypeEnum.none;
                // The output slot is seeded with "0", the same as in UnsetFlag, so the variable is
                // serialized with a value before the procedure runs.
                archiverSProc.COMMAND.VARIABLE[5].VALUE = "0";
                archiverSProc.COMMAND.VARIABLE[5].type = XmlVariableTypeEnum.@int;
                archiverSProc.COMMAND.VARIABLE[5].direction = XmlVariableDirectionEnum.output;
                XmlDocument xmlmetadataSourceLocationStorage = XMLExImp.ToDocument(typeof(ArchiverSProc), archiverSProc);
                XmlDocument xmlResultData = null;
                Config.MetaDataStorageDriver.Store(Config.MetaDataStorageConnectionString, xmlmetadataSourceLocationStorage, out xmlResultData);
                // Any exception raised while wrapping the returned document is caught below, so
                // the caller sees false.
                ReturnParameters result = new ReturnParameters(xmlResultData);
                return true;
            }
            catch (Exception ex)
            {
                // Both flag names go into the error text, so the log shows which replacement
                // failed.
                Log.Write("ERROR while replacing " + oldFlag + "  flag with " + newFlag + " flag...", ex.Message);
                ErrorReporting.Report(ex);
                return false;
            }
        }


        /// <summary>
        /// Runs three flag calls in a fixed order: it clears the ISCREM flag, then clears the
        /// MARKED_IS_DEL flag, then replaces NO_IS_DEL with ISREM, passing true for addIfNotFound.
        /// There is no try here; each called method catches its own exceptions and reports them.
        /// </summary>
        public static bool SetISREMFlag(long metadataStorageID, long metadataSourceLocationID)
        {
            bool result = true;
            // &= on bools does not short-circuit, so all three calls run even after one fails. For
            // example, false from the first call makes result false, but the second and third
            // calls still go to storage.
            result &= Flags.UnsetFlag(metadataStorageID, metadataSourceLocationID, Constants.MetadataStorageFlag_ISCREM);
            result &= Flags.UnsetFlag(metadataStorageID, metadataSourceLocationID, Constants.MetadataStorageFlag_MARKED_IS_DEL);
            // addIfNotFound is passed as true, so the request carries @ADDIFNOTFOUND = "1". This
            // is the last of the three steps and runs after both clears.
            result &= Flags.ReplaceFlag(metadataStorageID, metadataSourceLocationID, Constants.MetadataStorageFlag_NO_IS_DEL, Constants.MetadataStorageFlag_ISREM, true);

            // The return is true only if all three calls returned true. A false does not say which
            // step failed, but each failing step has already logged its own error.
            return result;
        }
        /// <summary>
        /// Sends the IsContentRemoved procedure keyed only by the source location ID. It wraps the
        /// returned document in ReturnParameters and returns true once that completes without an
        /// exception.
        /// </summary>
        public static bool IsContentRemoved(long metadatasourcelocationid)
        {
            // The source location ID is written into the start log line, which the other methods
            // here do not do.
            Log.Write("Gettting information for ISCREM flag for item with id " + metadatasourcelocationid.ToString());

            try
            {
                ArchiverSProc archiverSProc = new ArchiverSProc();
                archiverSProc.component = Assembly.GetExecutingAssembly().FullName;
                archiverSProc.date = DateTime.Now;
                archiverSProc.COMMAND.type = XmlCommandTypeEnum.exec;
                archiverSProc.COMMAND.name = "AlbeNix.Archiver.MetaData.IsContentRemoved";
                archiverSProc.COMMAND.VARIABLE = new ArchiverSProc.Variable[1];
                archiverSProc.COMMAND.VARIABLE[0] = new ArchiverSProc.Variable();
                archiverSProc.COMMAND.VARIABLE[0].name = "@METADATASOURCELOCATIONID";
                archiverSProc.COMMAND.VARIABLE[0].length = 8;
                archiverSProc.COMMAND.VARIABLE[0].encoding = XmlValueEncodingTypeEnum.none;
                archiverSProc.COMMAND.VARIABLE[0].VALUE = metadatasourcelocationid.ToString();
                archiverSProc.COMMAND.VARIABLE[0].type = XmlVariableTypeEnum.@long;
                archiverSProc.COMMAND.VARIABLE[0].direction = XmlVariableDirectionEnum.input;
                XmlDocument xmlmetadataSourceLocationStorage = XMLExImp.ToDocument(typeof(ArchiverSProc), archiverSProc);
                XmlDocument xmlResultData = null;
                // The result document comes back through the out parameter and is wrapped on the
                // next line, still inside the try.
                Config.MetaDataStorageDriver.Store(Config.MetaDataStorageConnectionString, xmlmetadataSourceLocationStorage, out xmlResultData);
                ReturnParameters Result = new ReturnParameters(xmlResultData);
                return true;
            }
            catch (Exception ex)
            {
                // The error text does not include the ID, but the start log line above already
                // recorded it for this call.
                Log.Write("ERROR while getting information for flag...", ex.Message);
                ErrorReporting.Report(ex);
                return false;
            }
        }

    }
}
