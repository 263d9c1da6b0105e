/*
 * Builds XML command documents that ask an archiver back end to run named stored procedures, and
 * also clears temporary data streams through a pending deletion queue. Each builder fills an
 * ArchiverSProc with a build timestamp, a dotted procedure name and an array of Variable entries
 * carrying a name, direction, type, length, encoding and a string value. Every builder except
 * AddImage also sets a component label. The builder then hands the object to XMLExImp, either to
 * start a new document or as a node imported into the caller's document. Callers thread one
 * XmlDocument variable by ref through a series of builders to collect several commands.
 * RemoveTemporaryDataStreams stands apart from the builders: it first retries the items already
 * queued, then tries the passed document and queues it if that fails.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Messaging;
using QuariTo.Logger;
using QuariTo.AlbeNix.Archiver;
using QuariTo.AlbeNix.Archiver.Enums;
using QuariTo.AlbeNix.Archiver.XML;
using XML = QuariTo.AlbeNix.Archiver.XML;

namespace QuariTo.Utils
{
    /// <summary>
    /// Each public method builds one ArchiverSProc command naming a stored procedure and its
    /// parameters. If the document passed by ref is null, the method creates it with the command as
    /// its root; otherwise it appends the command under the existing document element. Calling
    /// several of these methods with the same document therefore batches several commands into one
    /// document, which runs them in call order.
    /// </summary>
    public static class XmlClassUtils
    {
        public static void CreateMetaDataZeroRecords(string componentName, ref XmlDocument xmlDoc)
        {
            // A fresh command object is built for each call. The class has no fields, so the only
            // state shared between calls is the document the caller passes in.
            ArchiverSProc sproc = new ArchiverSProc();

            // componentName is copied into the command header as given. Null or empty names are
            // not checked here.
            sproc.component = componentName;
            // The timestamp is local time, taken when the command is built, not when it runs.
            sproc.date = DateTime.Now;

            // Setting the type to SProc marks the command as a stored procedure call. The name on
            // the next line then selects which procedure it is, by its full dotted name.
            sproc.COMMAND.type = XmlCommandTypeEnum.SProc;
            sproc.COMMAND.name = "AlbeNix.Archiver.MetaData.CreateTableZeroRecords";

            // The array is sized to the exact number of parameters filled below. A slot left
            // unfilled would stay null inside the serialized command, so the size and the filled
            // indexes have to change together.
            sproc.COMMAND.VARIABLE = new XML.ArchiverSProc.Variable[1];
            sproc.COMMAND.VARIABLE[0] = new XML.ArchiverSProc.Variable();
            // Every output parameter is sent with the value "0" as a placeholder. The procedure's
            // result replaces it, so callers must not read it as a real value before the command
            // has run.
            sproc.COMMAND.VARIABLE[0].name = "@ERRORCODE";
            // Output direction marks @ERRORCODE as a value the procedure writes back, not one the
            // caller supplies.
            sproc.COMMAND.VARIABLE[0].direction = XmlVariableDirectionEnum.Output;
            sproc.COMMAND.VARIABLE[0].type = XmlVariableTypeEnum.Int;
            // Length 4 goes with the four-byte Int type. Every Int parameter in this class uses
            // the same pairing, just as every BigInt uses 8 and every Bit uses 1.
            sproc.COMMAND.VARIABLE[0].length = 4;
            // Text encoding means VALUE is carried as plain characters. AddImage is the only
            // builder that switches an entry to Base64.
            sproc.COMMAND.VARIABLE[0].encoding = XmlValueEncodingTypeEnum.Text;
            sproc.COMMAND.VARIABLE[0].VALUE = "0";

            // A null document means this is the first command; a new document is created and
            // handed back through the ref parameter.
            if (xmlDoc == null)
            {
                xmlDoc = XMLExImp.ToDocument(typeof(XML.ArchiverSProc), sproc);
            }
            else
            {
                // ImportNode is needed because ToNode builds the node in a separate document, and
                // XmlDocument refuses to append a node owned by another document.
                xmlDoc.DocumentElement.AppendChild(xmlDoc.ImportNode(XMLExImp.ToNode(typeof(XML.ArchiverSProc), sproc), true));
            }
        }

        /// <summary>
        /// Same as CreateMetaDataZeroRecords, but calls the procedure under the Data schema instead
        /// of MetaData.
        /// </summary>
        public static void CreateDataZeroRecords(string componentName, ref XmlDocument xmlDoc)
        {
            // Built the same way as CreateMetaDataZeroRecords, so keep the two in step if the
            // @ERRORCODE layout changes.
            XML.ArchiverSProc sproc = new XML.ArchiverSProc();

            sproc.component = componentName;
            // Each builder reads the clock at build time. Commands batched into one document can
            // therefore carry slightly different timestamps, in the order they were built.
            sproc.date = DateTime.Now;

            sproc.COMMAND.type = XmlCommandTypeEnum.SProc;
            sproc.COMMAND.name = "AlbeNix.Archiver.Data.CreateTableZeroRecords";

            sproc.COMMAND.VARIABLE = new XML.ArchiverSProc.Variable[1];
            sproc.COMMAND.VARIABLE[0] = new XML.ArchiverSProc.Variable();
            sproc.COMMAND.VARIABLE[0].name = "@ERRORCODE";
            sproc.COMMAND.VARIABLE[0].direction = XmlVariableDirectionEnum.Output;
            sproc.COMMAND.VARIABLE[0].type = XmlVariableTypeEnum.Int;
            sproc.COMMAND.VARIABLE[0].length = 4;
            sproc.COMMAND.VARIABLE[0].encoding = XmlValueEncodingTypeEnum.Text;
            sproc.COMMAND.VARIABLE[0].VALUE = "0";

            // The null test decides between creating and appending. A non-null document with no
            // root element has a null DocumentElement, so only null or a document that already has
            // a root works in the append branch.
            if (xmlDoc == null)
            {
                xmlDoc = XMLExImp.ToDocument(typeof(XML.ArchiverSProc), sproc);
            }
            else
            {
                // ImportNode is called with deep set to true, so the command's child elements,
                // including every VARIABLE, are copied along with the command element itself.
                xmlDoc.DocumentElement.AppendChild(xmlDoc.ImportNode(XMLExImp.ToNode(typeof(XML.ArchiverSProc), sproc), true));
            }
        }

        /// <summary>
        /// Queues MetaData.RemoveDataVault for one vault id. The int id is sent as a BigInt of
        /// length 8.
        /// </summary>
        public static void RemoveDataVault(string componentName, int dataVaultID, ref XmlDocument xmlData)
        {
            // Builds a two-parameter command: the vault id as input and the error code as output.
            ArchiverSProc sproc = new ArchiverSProc();

            sproc.component = componentName;
            sproc.date = DateTime.Now;

            sproc.COMMAND.type = XmlCommandTypeEnum.SProc;
            sproc.COMMAND.name = "AlbeNix.Archiver.MetaData.RemoveDataVault";

            // Inputs sit at the front of the array and outputs at the back, the layout most
            // builders in this class follow.
            sproc.COMMAND.VARIABLE = new XML.ArchiverSProc.Variable[2];
            sproc.COMMAND.VARIABLE[0] = new XML.ArchiverSProc.Variable();
            sproc.COMMAND.VARIABLE[0].name = "@DATAVAULTID";
            sproc.COMMAND.VARIABLE[0].direction = XmlVariableDirectionEnum.Input;
            // The method takes an int but declares BigInt, so every possible int fits. Ids above
            // int.MaxValue cannot be passed through this signature.
            sproc.COMMAND.VARIABLE[0].type = XmlVariableTypeEnum.BigInt;
            sproc.COMMAND.VARIABLE[0].length = 8;
            sproc.COMMAND.VARIABLE[0].encoding = XmlValueEncodingTypeEnum.Text;
            // int.ToString writes the decimal digits, so an id of 42 is sent as the text "42",
            // with the declared BigInt type beside it in the same entry.
            sproc.COMMAND.VARIABLE[0].VALUE = dataVaultID.ToString();

            sproc.COMMAND.VARIABLE[1] = new XML.ArchiverSProc.Variable();
            sproc.COMMAND.VARIABLE[1].name = "@ERRORCODE";
            sproc.COMMAND.VARIABLE[1].direction = XmlVariableDirectionEnum.Output;
            sproc.COMMAND.VARIABLE[1].type = XmlVariableTypeEnum.Int;
            sproc.COMMAND.VARIABLE[1].length = 4;
            sproc.COMMAND.VARIABLE[1].encoding = XmlValueEncodingTypeEnum.Text;
            sproc.COMMAND.VARIABLE[1].VALUE = "0";

            // The document parameter is named xmlData here, but it plays the same create-or-append
            // role as xmlDoc in the other builders.
            if (xmlData == null)
            {
                xmlData = XMLExImp.ToDocument(typeof(XML.ArchiverSProc), sproc);
            }
            else
            {
                xmlData.DocumentElement.AppendChild(xmlData.ImportNode(XMLExImp.ToNode(typeof(XML.ArchiverSProc), sproc), true));
            }
        }

        /// <summary>
        /// Queues MetaData.CreateDataVault with four text inputs and two outputs: the new vault's
        /// id and the error code. The connection string is encrypted before it goes into the
        /// command, so the plain value passed in never appears in the document.
        /// </summary>
        public static void CreateDataVault(string componentName, string name, string description, string driverName, string connectionString, ref XmlDocument xmlDoc)
        {
            ArchiverSProc sproc = new ArchiverSProc();

            sproc.component = componentName;
            sproc.date = DateTime.Now;

            sproc.COMMAND.type = XmlCommandTypeEnum.SProc;
            // The procedure name is the only thing that tells this command apart from the update
            // and remove commands built further down. The variable layouts differ as well, so a
            // name change alone would not turn one command into another.
            sproc.COMMAND.name = "AlbeNix.Archiver.MetaData.CreateDataVault";

            // Six slots: @NAME, @DESC, @DRIVER and @CONNECTION as inputs, then @DATAVAULTID and
            // @ERRORCODE as outputs.
            sproc.COMMAND.VARIABLE = new XML.ArchiverSProc.Variable[6];
            sproc.COMMAND.VARIABLE[0] = new XML.ArchiverSProc.Variable();
            // Declared text lengths: name 50, description 100, driver 100, connection 1000.
            sproc.COMMAND.VARIABLE[0].name = "@NAME";
            sproc.COMMAND.VARIABLE[0].direction = XmlVariableDirectionEnum.Input;
            sproc.COMMAND.VARIABLE[0].type = XmlVariableTypeEnum.NVarChar;
            sproc.COMMAND.VARIABLE[0].length = 50;
            sproc.COMMAND.VARIABLE[0].encoding = XmlValueEncodingTypeEnum.Text;
            // This parameter's length is fixed, not read from the string, so a null name is stored
            // as a null VALUE here without throwing. The same holds for description and driver.
            sproc.COMMAND.VARIABLE[0].VALUE = name;

            sproc.COMMAND.VARIABLE[1] = new XML.ArchiverSProc.Variable();
            sproc.COMMAND.VARIABLE[1].name = "@DESC";
            sproc.COMMAND.VARIABLE[1].direction = XmlVariableDirectionEnum.Input;
            sproc.COMMAND.VARIABLE[1].type = XmlVariableTypeEnum.NVarChar;
            sproc.COMMAND.VARIABLE[1].length = 100;
            sproc.COMMAND.VARIABLE[1].encoding = XmlValueEncodingTypeEnum.Text;
            sproc.COMMAND.VARIABLE[1].VALUE = description;

            sproc.COMMAND.VARIABLE[2] = new XML.ArchiverSProc.Variable();
            sproc.COMMAND.VARIABLE[2].name = "@DRIVER";
            sproc.COMMAND.VARIABLE[2].direction = XmlVariableDirectionEnum.Input;
            sproc.COMMAND.VARIABLE[2].type = XmlVariableTypeEnum.NVarChar;
            sproc.COMMAND.VARIABLE[2].length = 100;
            sproc.COMMAND.VARIABLE[2].encoding = XmlValueEncodingTypeEnum.Text;
            sproc.COMMAND.VARIABLE[2].VALUE = driverName;

            sproc.COMMAND.VARIABLE[3] = new XML.ArchiverSProc.Variable();
            sproc.COMMAND.VARIABLE[3].name = "@CONNECTION";
            sproc.COMMAND.VARIABLE[3].direction = XmlVariableDirectionEnum.Input;
            sproc.COMMAND.VARIABLE[3].type = XmlVariableTypeEnum.NVarChar;
            sproc.COMMAND.VARIABLE[3].length = 1000;
            sproc.COMMAND.VARIABLE[3].encoding = XmlValueEncodingTypeEnum.Text;
            // The connection string is stored as the output of RijndaelEncryptor.EncryptString
            // with Constants.ConnectionStringPassword, not as the string passed in. The 1000
            // length limit applies to that encrypted text, which may be longer than the input.
            sproc.COMMAND.VARIABLE[3].VALUE = RijndaelEncryptor.EncryptString(connectionString, Constants.ConnectionStringPassword);

            sproc.COMMAND.VARIABLE[4] = new XML.ArchiverSProc.Variable();
            sproc.COMMAND.VARIABLE[4].name = "@DATAVAULTID";
            // @DATAVAULTID is an output in this command and carries the id the procedure fills in.
            // UpdateDataVault, RemoveDataVault and RemoveDataVaultLocations send the same name as
            // an input instead.
            sproc.COMMAND.VARIABLE[4].direction = XmlVariableDirectionEnum.Output;
            sproc.COMMAND.VARIABLE[4].type = XmlVariableTypeEnum.BigInt;
            sproc.COMMAND.VARIABLE[4].length = 8;
            sproc.COMMAND.VARIABLE[4].encoding = XmlValueEncodingTypeEnum.Text;
            sproc.COMMAND.VARIABLE[4].VALUE = "0";

            sproc.COMMAND.VARIABLE[5] = new XML.ArchiverSProc.Variable();
            sproc.COMMAND.VARIABLE[5].name = "@ERRORCODE";
            sproc.COMMAND.VARIABLE[5].direction = XmlVariableDirectionEnum.Output;
            sproc.COMMAND.VARIABLE[5].type = XmlVariableTypeEnum.Int;
            sproc.COMMAND.VARIABLE[5].length = 4;
            sproc.COMMAND.VARIABLE[5].encoding = XmlValueEncodingTypeEnum.Text;
            sproc.COMMAND.VARIABLE[5].VALUE = "0";

            if (xmlDoc == null)
            {
                xmlDoc = XMLExImp.ToDocument(typeof(XML.ArchiverSProc), sproc);
            }
            else
            {
                xmlDoc.DocumentElement.AppendChild(xmlDoc.ImportNode(XMLExImp.ToNode(typeof(XML.ArchiverSProc), sproc), true));
            }
        }

        /// <summary>
        /// Queues MetaData.UpdateDataVault. The parameters match CreateDataVault, except that the
        /// vault id comes first as an input.
        /// </summary>
        public static void UpdateDataVault(string componentName, int dataVaultId, string name, string description, string driverName, string connectionString, ref XmlDocument xmlDoc)
        {
            // Shares the four text parameters and their declared lengths with CreateDataVault. A
            // length change in one should be mirrored in the other so both commands describe the
            // inputs alike.
            ArchiverSProc sproc = new ArchiverSProc();

            sproc.component = componentName;
            sproc.date = DateTime.Now;

            sproc.COMMAND.type = XmlCommandTypeEnum.SProc;
            sproc.COMMAND.name = "AlbeNix.Archiver.MetaData.UpdateDataVault";

            // Six slots again, but split differently from CreateDataVault: five inputs led by
            // @DATAVAULTID, and only @ERRORCODE as output.
            sproc.COMMAND.VARIABLE = new XML.ArchiverSProc.Variable[6];

            sproc.COMMAND.VARIABLE[0] = new XML.ArchiverSProc.Variable();
            sproc.COMMAND.VARIABLE[0].name = "@DATAVAULTID";
            sproc.COMMAND.VARIABLE[0].direction = XmlVariableDirectionEnum.Input;
            sproc.COMMAND.VARIABLE[0].type = XmlVariableTypeEnum.BigInt;
            sproc.COMMAND.VARIABLE[0].length = 8;
            sproc.COMMAND.VARIABLE[0].encoding = XmlValueEncodingTypeEnum.Text;
            // The id is written with int.ToString, so 7 becomes "7" and a negative id carries a
            // leading minus sign.
            sproc.COMMAND.VARIABLE[0].VALUE = dataVaultId.ToString();

            sproc.COMMAND.VARIABLE[1] = new XML.ArchiverSProc.Variable();
            sproc.COMMAND.VARIABLE[1].name = "@NAME";
            sproc.COMMAND.VARIABLE[1].direction = XmlVariableDirectionEnum.Input;
            sproc.COMMAND.VARIABLE[1].type = XmlVariableTypeEnum.NVarChar;
            sproc.COMMAND.VARIABLE[1].length = 50;
            sproc.COMMAND.VARIABLE[1].encoding = XmlValueEncodingTypeEnum.Text;
            sproc.COMMAND.VARIABLE[1].VALUE = name;

            sproc.COMMAND.VARIABLE[2] = new XML.ArchiverSProc.Variable();
            sproc.COMMAND.VARIABLE[2].name = "@DESC";
            sproc.COMMAND.VARIABLE[2].direction = XmlVariableDirectionEnum.Input;
            sproc.COMMAND.VARIABLE[2].type = XmlVariableTypeEnum.NVarChar;
            sproc.COMMAND.VARIABLE[2].length = 100;
            sproc.COMMAND.VARIABLE[2].encoding = XmlValueEncodingTypeEnum.Text;
            sproc.COMMAND.VARIABLE[2].VALUE = description;

            sproc.COMMAND.VARIABLE[3] = new XML.ArchiverSProc.Variable();
            sproc.COMMAND.VARIABLE[3].name = "@DRIVER";
            sproc.COMMAND.VARIABLE[3].direction = XmlVariableDirectionEnum.Input;
            sproc.COMMAND.VARIABLE[3].type = XmlVariableTypeEnum.NVarChar;
            sproc.COMMAND.VARIABLE[3].length = 100;
            sproc.COMMAND.VARIABLE[3].encoding = XmlValueEncodingTypeEnum.Text;
            sproc.COMMAND.VARIABLE[3].VALUE = driverName;

            sproc.COMMAND.VARIABLE[4] = new XML.ArchiverSProc.Variable();
            sproc.COMMAND.VARIABLE[4].name = "@CONNECTION";
            sproc.COMMAND.VARIABLE[4].direction = XmlVariableDirectionEnum.Input;
            sproc.COMMAND.VARIABLE[4].type = XmlVariableTypeEnum.NVarChar;
            sproc.COMMAND.VARIABLE[4].length = 1000;
            sproc.COMMAND.VARIABLE[4].encoding = XmlValueEncodingTypeEnum.Text;
            // Encrypted the same way as in CreateDataVault, so stored values stay readable by the
            // same decryption.
            sproc.COMMAND.VARIABLE[4].VALUE = RijndaelEncryptor.EncryptString(connectionString, Constants.ConnectionStringPassword);

            sproc.COMMAND.VARIABLE[5] = new XML.ArchiverSProc.Variable();
            sproc.COMMAND.VARIABLE[5].name = "@ERRORCODE";
            sproc.COMMAND.VARIABLE[5].direction = XmlVariableDirectionEnum.Output;
            sproc.COMMAND.VARIABLE[5].type = XmlVariableTypeEnum.Int;
            sproc.COMMAND.VARIABLE[5].length = 4;
            sproc.COMMAND.VARIABLE[5].encoding = XmlValueEncodingTypeEnum.Text;
            sproc.COMMAND.VARIABLE[5].VALUE = "0";

            if (xmlDoc == null)
            {
                xmlDoc = XMLExImp.ToDocument(typeof(XML.ArchiverSProc), sproc);
            }
            else
            {
                xmlDoc.DocumentElement.AppendChild(xmlDoc.ImportNode(XMLExImp.ToNode(typeof(XML.ArchiverSProc), sproc), true));
            }
        }

        /// <summary>
        /// Queues MetaData.RemoveDataVaultLocations for every location of the given vault.
        /// </summary>
        public static void RemoveDataVaultLocations(string componentName, int dataVaultId, ref XmlDocument xmlDoc)
        {
            ArchiverSProc sproc = new ArchiverSProc();

            sproc.component = componentName;
            sproc.date = DateTime.Now;

            sproc.COMMAND.type = XmlCommandTypeEnum.SProc;
            sproc.COMMAND.name = "AlbeNix.Archiver.MetaData.RemoveDataVaultLocations";

            // Two slots: the vault id whose locations are targeted, then @ERRORCODE.
            sproc.COMMAND.VARIABLE = new XML.ArchiverSProc.Variable[2];

            sproc.COMMAND.VARIABLE[0] = new XML.ArchiverSProc.Variable();
            sproc.COMMAND.VARIABLE[0].name = "@DATAVAULTID";
            sproc.COMMAND.VARIABLE[0].direction = XmlVariableDirectionEnum.Input;
            sproc.COMMAND.VARIABLE[0].type = XmlVariableTypeEnum.BigInt;
            sproc.COMMAND.VARIABLE[0].length = 8;
            sproc.COMMAND.VARIABLE[0].encoding = XmlValueEncodingTypeEnum.Text;
            sproc.COMMAND.VARIABLE[0].VALUE = dataVaultId.ToString();

            sproc.COMMAND.VARIABLE[1] = new XML.ArchiverSProc.Variable();
            sproc.COMMAND.VARIABLE[1].name = "@ERRORCODE";
            sproc.COMMAND.VARIABLE[1].direction = XmlVariableDirectionEnum.Output;
            sproc.COMMAND.VARIABLE[1].type = XmlVariableTypeEnum.Int;
            sproc.COMMAND.VARIABLE[1].length = 4;
            sproc.COMMAND.VARIABLE[1].encoding = XmlValueEncodingTypeEnum.Text;
            sproc.COMMAND.VARIABLE[1].VALUE = "0";

            if (xmlDoc == null)
            {
                xmlDoc = XMLExImp.ToDocument(typeof(XML.ArchiverSProc), sproc);
            }
            else
            {
                xmlDoc.DocumentElement.AppendChild(xmlDoc.ImportNode(XMLExImp.ToNode(typeof(XML.ArchiverSProc), sproc), true));
            }
        }

        /// <summary>
        /// Queues MetaData.CreateDataVaultLocation, pairing an existing vault id with an archiver
        /// name. It reads back the new location id and an error code.
        /// </summary>
        public static void CreateDataVaultLocation(string componentName, int dataVaultId, string archiver, ref XmlDocument xmlDoc)
        {
            ArchiverSProc sproc = new ArchiverSProc();

            sproc.component = componentName;
            sproc.date = DateTime.Now;

            sproc.COMMAND.type = XmlCommandTypeEnum.SProc;
            sproc.COMMAND.name = "AlbeNix.Archiver.MetaData.CreateDataVaultLocation";

            // Four slots: two inputs, the vault id and the archiver, then two outputs, the
            // location id and the error code.
            sproc.COMMAND.VARIABLE = new XML.ArchiverSProc.Variable[4];

            sproc.COMMAND.VARIABLE[0] = new XML.ArchiverSProc.Variable();
            sproc.COMMAND.VARIABLE[0].name = "@DATAVAULTID";
            sproc.COMMAND.VARIABLE[0].direction = XmlVariableDirectionEnum.Input;
            sproc.COMMAND.VARIABLE[0].type = XmlVariableTypeEnum.BigInt;
            sproc.COMMAND.VARIABLE[0].length = 8;
            sproc.COMMAND.VARIABLE[0].encoding = XmlValueEncodingTypeEnum.Text;
            sproc.COMMAND.VARIABLE[0].VALUE = dataVaultId.ToString();

            sproc.COMMAND.VARIABLE[1] = new XML.ArchiverSProc.Variable();
            // The archiver's declared NVarChar length follows the value. For example, "abc"
            // declares 3 and an empty string declares 0.
            sproc.COMMAND.VARIABLE[1].name = "@ARCHIVER";
            sproc.COMMAND.VARIABLE[1].direction = XmlVariableDirectionEnum.Input;
            sproc.COMMAND.VARIABLE[1].type = XmlVariableTypeEnum.NVarChar;
            // The declared length is taken from the value itself, so a null archiver throws
            // NullReferenceException here before any document is touched.
            sproc.COMMAND.VARIABLE[1].length = archiver.Length;
            sproc.COMMAND.VARIABLE[1].encoding = XmlValueEncodingTypeEnum.Text;
            sproc.COMMAND.VARIABLE[1].VALUE = archiver;

            sproc.COMMAND.VARIABLE[2] = new XML.ArchiverSProc.Variable();
            // The location id comes back as a BigInt of length 8, the same declaration as the
            // vault id output of CreateDataVault.
            sproc.COMMAND.VARIABLE[2].name = "@DATAVAULTLOCATIONID";
            sproc.COMMAND.VARIABLE[2].direction = XmlVariableDirectionEnum.Output;
            sproc.COMMAND.VARIABLE[2].type = XmlVariableTypeEnum.BigInt;
            sproc.COMMAND.VARIABLE[2].length = 8;
            sproc.COMMAND.VARIABLE[2].encoding = XmlValueEncodingTypeEnum.Text;
            sproc.COMMAND.VARIABLE[2].VALUE = "0";

            sproc.COMMAND.VARIABLE[3] = new XML.ArchiverSProc.Variable();
            sproc.COMMAND.VARIABLE[3].name = "@ERRORCODE";
            sproc.COMMAND.VARIABLE[3].direction = XmlVariableDirectionEnum.Output;
            sproc.COMMAND.VARIABLE[3].type = XmlVariableTypeEnum.Int;
            sproc.COMMAND.VARIABLE[3].length = 4;
            sproc.COMMAND.VARIABLE[3].encoding = XmlValueEncodingTypeEnum.Text;
            sproc.COMMAND.VARIABLE[3].VALUE = "0";

            if (xmlDoc == null)
            {
                xmlDoc = XMLExImp.ToDocument(typeof(XML.ArchiverSProc), sproc);
            }
            else
            {
                xmlDoc.DocumentElement.AppendChild(xmlDoc.ImportNode(XMLExImp.ToNode(typeof(XML.ArchiverSProc), sproc), true));
            }
        }

        public static void GetDataVaultID(string componentName, string archiver, DateTime date, ref XmlDocument xmlDoc)
        {
            ArchiverSProc sproc = new ArchiverSProc();

            sproc.component = componentName;
            // The header date is the build time. The caller's date parameter does not touch it and
            // goes only into @DATE below.
            sproc.date = DateTime.Now;

            sproc.COMMAND.type = XmlCommandTypeEnum.SProc;
            sproc.COMMAND.name = "AlbeNix.Archiver.MetaData.GetDataVaultID";

            // Three slots: @ARCHIVER and @DATE as inputs, @DATAVAULTID as the only output.
            sproc.COMMAND.VARIABLE = new XML.ArchiverSProc.Variable[3];

            sproc.COMMAND.VARIABLE[0] = new XML.ArchiverSProc.Variable();
            sproc.COMMAND.VARIABLE[0].name = "@ARCHIVER";
            sproc.COMMAND.VARIABLE[0].direction = XmlVariableDirectionEnum.Input;
            sproc.COMMAND.VARIABLE[0].type = XmlVariableTypeEnum.NVarChar;
            // A null archiver throws here because its Length is read.
            sproc.COMMAND.VARIABLE[0].length = archiver.Length;
            sproc.COMMAND.VARIABLE[0].encoding = XmlValueEncodingTypeEnum.Text;
            // archiver supplies both the length above and the value, so the declared length always
            // equals the text length, for example 8 for an eight-character name.
            sproc.COMMAND.VARIABLE[0].VALUE = archiver;

            sproc.COMMAND.VARIABLE[1] = new XML.ArchiverSProc.Variable();
            sproc.COMMAND.VARIABLE[1].name = "@DATE";
            sproc.COMMAND.VARIABLE[1].direction = XmlVariableDirectionEnum.Input;
            sproc.COMMAND.VARIABLE[1].type = XmlVariableTypeEnum.DateTime;
            // DateTime values are sent as text, so the declared length of 4 travels alongside the
            // string rather than describing it.
            sproc.COMMAND.VARIABLE[1].length = 4;
            sproc.COMMAND.VARIABLE[1].encoding = XmlValueEncodingTypeEnum.Text;
            // The "s" format writes the sortable yyyy-MM-ddTHH:mm:ss pattern, which does not
            // depend on culture and carries no time zone offset.
            sproc.COMMAND.VARIABLE[1].VALUE = date.ToString("s");

            sproc.COMMAND.VARIABLE[2] = new XML.ArchiverSProc.Variable();
            sproc.COMMAND.VARIABLE[2].name = "@DATAVAULTID";
            sproc.COMMAND.VARIABLE[2].direction = XmlVariableDirectionEnum.Output;
            sproc.COMMAND.VARIABLE[2].type = XmlVariableTypeEnum.Int;
            sproc.COMMAND.VARIABLE[2].length = 4;
            sproc.COMMAND.VARIABLE[2].encoding = XmlValueEncodingTypeEnum.Text;
            sproc.COMMAND.VARIABLE[2].VALUE = "0";

            if (xmlDoc == null)
            {
                xmlDoc = XMLExImp.ToDocument(typeof(XML.ArchiverSProc), sproc);
            }
            else
            {
                xmlDoc.DocumentElement.AppendChild(xmlDoc.ImportNode(XMLExImp.ToNode(typeof(XML.ArchiverSProc), sproc), true));
            }
        }

        /// <summary>
        /// Queues MetaData.SetDataVaultID with four inputs and no outputs, so this command reads
        /// back nothing, not even an error code. The variable order differs from the signature: the
        /// archiver and the two dates come first, and the vault id comes last.
        /// </summary>
        public static void SetDataVaultID(string componentName, string archiver, int dataVaultId, DateTime startDate, DateTime endDate, ref XmlDocument xmlDoc)
        {
            ArchiverSProc sproc = new ArchiverSProc();

            sproc.component = componentName;
            sproc.date = DateTime.Now;

            sproc.COMMAND.type = XmlCommandTypeEnum.SProc;
            sproc.COMMAND.name = "AlbeNix.Archiver.MetaData.SetDataVaultID";

            // Four slots, all of them inputs.
            sproc.COMMAND.VARIABLE = new XML.ArchiverSProc.Variable[4];

            sproc.COMMAND.VARIABLE[0] = new XML.ArchiverSProc.Variable();
            sproc.COMMAND.VARIABLE[0].name = "@ARCHIVER";
            sproc.COMMAND.VARIABLE[0].direction = XmlVariableDirectionEnum.Input;
            sproc.COMMAND.VARIABLE[0].type = XmlVariableTypeEnum.NVarChar;
            // Reading archiver.Length makes a null archiver throw NullReferenceException before
            // the document is touched, so a failed call leaves an existing batch as it was.
            sproc.COMMAND.VARIABLE[0].length = archiver.Length;
            sproc.COMMAND.VARIABLE[0].encoding = XmlValueEncodingTypeEnum.Text;
            sproc.COMMAND.VARIABLE[0].VALUE = archiver;

            sproc.COMMAND.VARIABLE[1] = new XML.ArchiverSProc.Variable();
            sproc.COMMAND.VARIABLE[1].name = "@STARTDATE";
            sproc.COMMAND.VARIABLE[1].direction = XmlVariableDirectionEnum.Input;
            sproc.COMMAND.VARIABLE[1].type = XmlVariableTypeEnum.DateTime;
            sproc.COMMAND.VARIABLE[1].length = 4;
            sproc.COMMAND.VARIABLE[1].encoding = XmlValueEncodingTypeEnum.Text;
            // Both ends of the range use the "s" format, so anything below the seconds part is
            // dropped.
            sproc.COMMAND.VARIABLE[1].VALUE = startDate.ToString("s");

            sproc.COMMAND.VARIABLE[2] = new XML.ArchiverSProc.Variable();
            sproc.COMMAND.VARIABLE[2].name = "@ENDDATE";
            sproc.COMMAND.VARIABLE[2].direction = XmlVariableDirectionEnum.Input;
            sproc.COMMAND.VARIABLE[2].type = XmlVariableTypeEnum.DateTime;
            sproc.COMMAND.VARIABLE[2].length = 4;
            sproc.COMMAND.VARIABLE[2].encoding = XmlValueEncodingTypeEnum.Text;
            // endDate is formatted the same way as startDate. Nothing here compares the two, so
            // the range is passed on in whatever order the caller gives it.
            sproc.COMMAND.VARIABLE[2].VALUE = endDate.ToString("s");

            sproc.COMMAND.VARIABLE[3] = new XML.ArchiverSProc.Variable();
            sproc.COMMAND.VARIABLE[3].name = "@DATAVAULTID";
            sproc.COMMAND.VARIABLE[3].direction = XmlVariableDirectionEnum.Input;
            sproc.COMMAND.VARIABLE[3].type = XmlVariableTypeEnum.Int;
            sproc.COMMAND.VARIABLE[3].length = 4;
            sproc.COMMAND.VARIABLE[3].encoding = XmlValueEncodingTypeEnum.Text;
            sproc.COMMAND.VARIABLE[3].VALUE = dataVaultId.ToString();

            if (xmlDoc == null)
            {
                xmlDoc = XMLExImp.ToDocument(typeof(XML.ArchiverSProc), sproc);
            }
            else
            {
                xmlDoc.DocumentElement.AppendChild(xmlDoc.ImportNode(XMLExImp.ToNode(typeof(XML.ArchiverSProc), sproc), true));
            }
        }

        /// <summary>
        /// Queues MetaData.CreateFlag. The flag id is a Char of length 10, the description an
        /// NVarChar of length 50.
        /// </summary>
        public static void CreateFlag(string componentName, string flagID, string flagDescription, ref XmlDocument xmlDoc)
        {
            // Three slots: flag id and description as inputs, then @ERRORCODE.
            ArchiverSProc sproc = new ArchiverSProc();

            sproc.component = componentName;
            sproc.date = DateTime.Now;

            sproc.COMMAND.type = XmlCommandTypeEnum.SProc;
            sproc.COMMAND.name = "AlbeNix.Archiver.MetaData.CreateFlag";

            sproc.COMMAND.VARIABLE = new XML.ArchiverSProc.Variable[3];

            sproc.COMMAND.VARIABLE[0] = new XML.ArchiverSProc.Variable();
            sproc.COMMAND.VARIABLE[0].name = "@METADATAFLAGID";
            sproc.COMMAND.VARIABLE[0].direction = XmlVariableDirectionEnum.Input;
            sproc.COMMAND.VARIABLE[0].type = XmlVariableTypeEnum.Char;
            sproc.COMMAND.VARIABLE[0].length = 10;
            sproc.COMMAND.VARIABLE[0].encoding = XmlValueEncodingTypeEnum.Text;
            // flagID is stored as given. This method neither pads it nor trims it to the ten
            // characters declared above.
            sproc.COMMAND.VARIABLE[0].VALUE = flagID;

            sproc.COMMAND.VARIABLE[1] = new XML.ArchiverSProc.Variable();
            sproc.COMMAND.VARIABLE[1].name = "@DESCRIPTION";
            sproc.COMMAND.VARIABLE[1].direction = XmlVariableDirectionEnum.Input;
            sproc.COMMAND.VARIABLE[1].type = XmlVariableTypeEnum.NVarChar;
            sproc.COMMAND.VARIABLE[1].length = 50;
            sproc.COMMAND.VARIABLE[1].encoding = XmlValueEncodingTypeEnum.Text;
            // The description has a declared limit of 50. A null description passes as a null
            // VALUE without error, because no length is read from it.
            sproc.COMMAND.VARIABLE[1].VALUE = flagDescription;

            sproc.COMMAND.VARIABLE[2] = new XML.ArchiverSProc.Variable();
            sproc.COMMAND.VARIABLE[2].name = "@ERRORCODE";
            sproc.COMMAND.VARIABLE[2].direction = XmlVariableDirectionEnum.Output;
            sproc.COMMAND.VARIABLE[2].type = XmlVariableTypeEnum.Int;
            sproc.COMMAND.VARIABLE[2].length = 4;
            sproc.COMMAND.VARIABLE[2].encoding = XmlValueEncodingTypeEnum.Text;
            sproc.COMMAND.VARIABLE[2].VALUE = "0";

            if (xmlDoc == null)
            {
                xmlDoc = XMLExImp.ToDocument(typeof(XML.ArchiverSProc), sproc);
            }
            else
            {
                xmlDoc.DocumentElement.AppendChild(xmlDoc.ImportNode(XMLExImp.ToNode(typeof(XML.ArchiverSProc), sproc), true));
            }
        }

        public static void SetFlag(string componentName, int metaDataStorageID, int metaDataSourceLocationID, string flagID, ref XmlDocument xmlDoc)
        {
            ArchiverSProc sproc = new ArchiverSProc();

            sproc.component = componentName;
            sproc.date = DateTime.Now;

            sproc.COMMAND.type = XmlCommandTypeEnum.SProc;
            sproc.COMMAND.name = "AlbeNix.Archiver.MetaData.SetFlag";

            // Five slots: three inputs, then two outputs.
            sproc.COMMAND.VARIABLE = new XML.ArchiverSProc.Variable[5];

            sproc.COMMAND.VARIABLE[0] = new XML.ArchiverSProc.Variable();
            sproc.COMMAND.VARIABLE[0].name = "@METADATASTORAGEID";
            sproc.COMMAND.VARIABLE[0].direction = XmlVariableDirectionEnum.Input;
            sproc.COMMAND.VARIABLE[0].type = XmlVariableTypeEnum.BigInt;
            sproc.COMMAND.VARIABLE[0].length = 8;
            sproc.COMMAND.VARIABLE[0].encoding = XmlValueEncodingTypeEnum.Text;
            // metaDataStorageID becomes decimal text under the BigInt type, so 1001 is sent as
            // "1001".
            sproc.COMMAND.VARIABLE[0].VALUE = metaDataStorageID.ToString();

            sproc.COMMAND.VARIABLE[1] = new XML.ArchiverSProc.Variable();
            sproc.COMMAND.VARIABLE[1].name = "@METADATASOURCELOCATIONID";
            sproc.COMMAND.VARIABLE[1].direction = XmlVariableDirectionEnum.Input;
            sproc.COMMAND.VARIABLE[1].type = XmlVariableTypeEnum.BigInt;
            sproc.COMMAND.VARIABLE[1].length = 8;
            sproc.COMMAND.VARIABLE[1].encoding = XmlValueEncodingTypeEnum.Text;
            sproc.COMMAND.VARIABLE[1].VALUE = metaDataSourceLocationID.ToString();

            sproc.COMMAND.VARIABLE[2] = new XML.ArchiverSProc.Variable();
            // @FLAGID here carries the id that CreateFlag sent as @METADATAFLAGID. The two
            // procedures use different names for the same value.
            sproc.COMMAND.VARIABLE[2].name = "@FLAGID";
            sproc.COMMAND.VARIABLE[2].direction = XmlVariableDirectionEnum.Input;
            sproc.COMMAND.VARIABLE[2].type = XmlVariableTypeEnum.Char;
            sproc.COMMAND.VARIABLE[2].length = 10;
            sproc.COMMAND.VARIABLE[2].encoding = XmlValueEncodingTypeEnum.Text;
            // The flag id must match the 10-character id given to CreateFlag.
            sproc.COMMAND.VARIABLE[2].VALUE = flagID;

            sproc.COMMAND.VARIABLE[3] = new XML.ArchiverSProc.Variable();
            sproc.COMMAND.VARIABLE[3].name = "@METADATASTORAGEFLAGID";
            sproc.COMMAND.VARIABLE[3].direction = XmlVariableDirectionEnum.Output;
            sproc.COMMAND.VARIABLE[3].type = XmlVariableTypeEnum.BigInt;
            sproc.COMMAND.VARIABLE[3].length = 8;
            sproc.COMMAND.VARIABLE[3].encoding = XmlValueEncodingTypeEnum.Text;
            sproc.COMMAND.VARIABLE[3].VALUE = "0";

            sproc.COMMAND.VARIABLE[4] = new XML.ArchiverSProc.Variable();
            sproc.COMMAND.VARIABLE[4].name = "@ERRORCODE";
            sproc.COMMAND.VARIABLE[4].direction = XmlVariableDirectionEnum.Output;
            sproc.COMMAND.VARIABLE[4].type = XmlVariableTypeEnum.Int;
            sproc.COMMAND.VARIABLE[4].length = 4;
            sproc.COMMAND.VARIABLE[4].encoding = XmlValueEncodingTypeEnum.Text;
            sproc.COMMAND.VARIABLE[4].VALUE = "0";

            if (xmlDoc == null)
            {
                xmlDoc = XMLExImp.ToDocument(typeof(XML.ArchiverSProc), sproc);
            }
            else
            {
                xmlDoc.DocumentElement.AppendChild(xmlDoc.ImportNode(XMLExImp.ToNode(typeof(XML.ArchiverSProc), sproc), true));
            }
        }

        /// <summary>
        /// Queues MetaData.UnsetFlag. Its inputs match SetFlag, but it has no id output.
        /// </summary>
        public static void UnsetFlag(string componentName, int metaDataStorageID, int metaDataSourceLocationID, string flagID, ref XmlDocument xmlDoc)
        {
            // Uses the same first three variables as SetFlag, so changes to their names, types or
            // lengths belong in both methods.
            ArchiverSProc sproc = new ArchiverSProc();

            sproc.component = componentName;
            sproc.date = DateTime.Now;

            sproc.COMMAND.type = XmlCommandTypeEnum.SProc;
            sproc.COMMAND.name = "AlbeNix.Archiver.MetaData.UnsetFlag";

            // Four slots: the three inputs and @ERRORCODE.
            sproc.COMMAND.VARIABLE = new XML.ArchiverSProc.Variable[4];

            sproc.COMMAND.VARIABLE[0] = new XML.ArchiverSProc.Variable();
            sproc.COMMAND.VARIABLE[0].name = "@METADATASTORAGEID";
            sproc.COMMAND.VARIABLE[0].direction = XmlVariableDirectionEnum.Input;
            sproc.COMMAND.VARIABLE[0].type = XmlVariableTypeEnum.BigInt;
            sproc.COMMAND.VARIABLE[0].length = 8;
            sproc.COMMAND.VARIABLE[0].encoding = XmlValueEncodingTypeEnum.Text;
            sproc.COMMAND.VARIABLE[0].VALUE = metaDataStorageID.ToString();

            sproc.COMMAND.VARIABLE[1] = new XML.ArchiverSProc.Variable();
            sproc.COMMAND.VARIABLE[1].name = "@METADATASOURCELOCATIONID";
            sproc.COMMAND.VARIABLE[1].direction = XmlVariableDirectionEnum.Input;
            sproc.COMMAND.VARIABLE[1].type = XmlVariableTypeEnum.BigInt;
            sproc.COMMAND.VARIABLE[1].length = 8;
            sproc.COMMAND.VARIABLE[1].encoding = XmlValueEncodingTypeEnum.Text;
            sproc.COMMAND.VARIABLE[1].VALUE = metaDataSourceLocationID.ToString();

            sproc.COMMAND.VARIABLE[2] = new XML.ArchiverSProc.Variable();
            sproc.COMMAND.VARIABLE[2].name = "@FLAGID";
            sproc.COMMAND.VARIABLE[2].direction = XmlVariableDirectionEnum.Input;
            sproc.COMMAND.VARIABLE[2].type = XmlVariableTypeEnum.Char;
            sproc.COMMAND.VARIABLE[2].length = 10;
            sproc.COMMAND.VARIABLE[2].encoding = XmlValueEncodingTypeEnum.Text;
            sproc.COMMAND.VARIABLE[2].VALUE = flagID;

            sproc.COMMAND.VARIABLE[3] = new XML.ArchiverSProc.Variable();
            sproc.COMMAND.VARIABLE[3].name = "@ERRORCODE";
            sproc.COMMAND.VARIABLE[3].direction = XmlVariableDirectionEnum.Output;
            sproc.COMMAND.VARIABLE[3].type = XmlVariableTypeEnum.Int;
            sproc.COMMAND.VARIABLE[3].length = 4;
            sproc.COMMAND.VARIABLE[3].encoding = XmlValueEncodingTypeEnum.Text;
            sproc.COMMAND.VARIABLE[3].VALUE = "0";

            if (xmlDoc == null)
            {
                xmlDoc = XMLExImp.ToDocument(typeof(XML.ArchiverSProc), sproc);
            }
            else
            {
                xmlDoc.DocumentElement.AppendChild(xmlDoc.ImportNode(XMLExImp.ToNode(typeof(XML.ArchiverSProc), sproc), true));
            }
        }

        /// <summary>
        /// Queues MetaData.SetPermission, which links a source location to a Guid.
        /// </summary>
        public static void SetPermission(string componentName, int metaDataSourceLocationID, Guid guid, ref XmlDocument xmlDoc)
        {
            ArchiverSProc sproc = new ArchiverSProc();

            sproc.component = componentName;
            sproc.date = DateTime.Now;

            sproc.COMMAND.type = XmlCommandTypeEnum.SProc;
            sproc.COMMAND.name = "AlbeNix.Archiver.MetaData.SetPermission";

            // Three slots: the location id and the Guid as inputs, then @ERRORCODE.
            sproc.COMMAND.VARIABLE = new XML.ArchiverSProc.Variable[3];

            sproc.COMMAND.VARIABLE[0] = new XML.ArchiverSProc.Variable();
            sproc.COMMAND.VARIABLE[0].name = "@METADATASOURCELOCATIONID";
            // The properties are set in a different order here than in the earlier builders. Each
            // line writes a separate field, so the order of assignment has no effect on the
            // command.
            sproc.COMMAND.VARIABLE[0].length = 8;
            sproc.COMMAND.VARIABLE[0].encoding = XmlValueEncodingTypeEnum.Text;
            sproc.COMMAND.VARIABLE[0].VALUE = metaDataSourceLocationID.ToString();
            sproc.COMMAND.VARIABLE[0].type = XmlVariableTypeEnum.BigInt;
            sproc.COMMAND.VARIABLE[0].direction = XmlVariableDirectionEnum.Input;

            sproc.COMMAND.VARIABLE[1] = new XML.ArchiverSProc.Variable();
            sproc.COMMAND.VARIABLE[1].name = "@GUID";
            // Guid.ToString() with no format gives the 36-character hyphenated form, which is
            // where the length 36 comes from.
            sproc.COMMAND.VARIABLE[1].length = 36;
            sproc.COMMAND.VARIABLE[1].encoding = XmlValueEncodingTypeEnum.Text;
            // A Guid is a value type and cannot be null, so this input is never null, unlike the
            // string inputs elsewhere.
            sproc.COMMAND.VARIABLE[1].VALUE = guid.ToString();
            // Declared as Char. The default Guid text holds only hexadecimal digits and hyphens.
            sproc.COMMAND.VARIABLE[1].type = XmlVariableTypeEnum.Char;
            sproc.COMMAND.VARIABLE[1].direction = XmlVariableDirectionEnum.Input;

            sproc.COMMAND.VARIABLE[2] = new XML.ArchiverSProc.Variable();
            sproc.COMMAND.VARIABLE[2].name = "@ERRORCODE";
            sproc.COMMAND.VARIABLE[2].length = 4;
            sproc.COMMAND.VARIABLE[2].encoding = XmlValueEncodingTypeEnum.Text;
            sproc.COMMAND.VARIABLE[2].VALUE = "0";
            sproc.COMMAND.VARIABLE[2].type = XmlVariableTypeEnum.Int;
            sproc.COMMAND.VARIABLE[2].direction = XmlVariableDirectionEnum.Output;


            if (xmlDoc == null)
            {
                xmlDoc = XMLExImp.ToDocument(typeof(XML.ArchiverSProc), sproc);
            }
            else
            {
                xmlDoc.DocumentElement.AppendChild(xmlDoc.ImportNode(XMLExImp.ToNode(typeof(XML.ArchiverSProc), sproc), true));
            }
        }

        /// <summary>
        /// Queues MetaData.FullText.StoreHeaders. The header text is sent as a Text parameter whose
        /// declared length is its own length, so a null string throws here.
        /// </summary>
        public static void StoreFullTextHeaders(string componentName, int metaDataStorageID, string headersFullText, ref XmlDocument xmlDoc)
        {
            ArchiverSProc sproc = new ArchiverSProc();

            sproc.component = componentName;
            sproc.date = DateTime.Now;

            sproc.COMMAND.type = XmlCommandTypeEnum.SProc;
            sproc.COMMAND.name = "AlbeNix.Archiver.MetaData.FullText.StoreHeaders";

            // Four slots: the storage id and the header text as inputs, then the full-text id and
            // the error code as outputs.
            sproc.COMMAND.VARIABLE = new XML.ArchiverSProc.Variable[4];

            sproc.COMMAND.VARIABLE[0] = new XML.ArchiverSProc.Variable();
            sproc.COMMAND.VARIABLE[0].name = "@METADATASTORAGEID";
            sproc.COMMAND.VARIABLE[0].length = 8;
            sproc.COMMAND.VARIABLE[0].encoding = XmlValueEncodingTypeEnum.Text;
            sproc.COMMAND.VARIABLE[0].VALUE = metaDataStorageID.ToString();
            sproc.COMMAND.VARIABLE[0].type = XmlVariableTypeEnum.BigInt;
            sproc.COMMAND.VARIABLE[0].direction = XmlVariableDirectionEnum.Input;

            sproc.COMMAND.VARIABLE[1] = new XML.ArchiverSProc.Variable();
            sproc.COMMAND.VARIABLE[1].name = "@HEADERS";
            // The declared length is the header text's own length. A 1200-character header
            // declares 1200, and an empty string declares 0.
            sproc.COMMAND.VARIABLE[1].length = headersFullText.Length;
            sproc.COMMAND.VARIABLE[1].encoding = XmlValueEncodingTypeEnum.Text;
            sproc.COMMAND.VARIABLE[1].VALUE = headersFullText;
            // The type here is Text, not NVarChar, and the declared length grows with the value
            // instead of being capped.
            sproc.COMMAND.VARIABLE[1].type = XmlVariableTypeEnum.Text;
            sproc.COMMAND.VARIABLE[1].direction = XmlVariableDirectionEnum.Input;

            sproc.COMMAND.VARIABLE[2] = new XML.ArchiverSProc.Variable();
            // @METADATAFULLTEXTID is an output BigInt that the procedure fills. StoreFullTextData
            // declares an output with the same name and type.
            sproc.COMMAND.VARIABLE[2].name = "@METADATAFULLTEXTID";
            sproc.COMMAND.VARIABLE[2].length = 8;
            sproc.COMMAND.VARIABLE[2].encoding = XmlValueEncodingTypeEnum.Text;
            sproc.COMMAND.VARIABLE[2].VALUE = "0";
            sproc.COMMAND.VARIABLE[2].type = XmlVariableTypeEnum.BigInt;
            sproc.COMMAND.VARIABLE[2].direction = XmlVariableDirectionEnum.Output;

            sproc.COMMAND.VARIABLE[3] = new XML.ArchiverSProc.Variable();
            sproc.COMMAND.VARIABLE[3].name = "@ERRORCODE";
            sproc.COMMAND.VARIABLE[3].length = 4;
            sproc.COMMAND.VARIABLE[3].encoding = XmlValueEncodingTypeEnum.Text;
            sproc.COMMAND.VARIABLE[3].VALUE = "0";
            sproc.COMMAND.VARIABLE[3].type = XmlVariableTypeEnum.Int;
            sproc.COMMAND.VARIABLE[3].direction = XmlVariableDirectionEnum.Output;

            if (xmlDoc == null)
            {
                xmlDoc = XMLExImp.ToDocument(typeof(XML.ArchiverSProc), sproc);
            }
            else
            {
                xmlDoc.DocumentElement.AppendChild(xmlDoc.ImportNode(XMLExImp.ToNode(typeof(XML.ArchiverSProc), sproc), true));
            }
        }

        /// <summary>
        /// Queues MetaData.FullText.StoreData, the counterpart of StoreFullTextHeaders for the body
        /// text. A null dataFullText throws when its Length is read.
        /// </summary>
        public static void StoreFullTextData(string componentName, int metaDataStorageID, string dataFullText, ref XmlDocument xmlDoc)
        {
            ArchiverSProc sproc = new ArchiverSProc();

            sproc.component = componentName;
            sproc.date = DateTime.Now;

            sproc.COMMAND.type = XmlCommandTypeEnum.SProc;
            sproc.COMMAND.name = "AlbeNix.Archiver.MetaData.FullText.StoreData";

            sproc.COMMAND.VARIABLE = new XML.ArchiverSProc.Variable[4];

            sproc.COMMAND.VARIABLE[0] = new XML.ArchiverSProc.Variable();
            sproc.COMMAND.VARIABLE[0].name = "@METADATASTORAGEID";
            sproc.COMMAND.VARIABLE[0].length = 8;
            sproc.COMMAND.VARIABLE[0].encoding = XmlValueEncodingTypeEnum.Text;
            sproc.COMMAND.VARIABLE[0].VALUE = metaDataStorageID.ToString();
            sproc.COMMAND.VARIABLE[0].type = XmlVariableTypeEnum.BigInt;
            sproc.COMMAND.VARIABLE[0].direction = XmlVariableDirectionEnum.Input;

            sproc.COMMAND.VARIABLE[1] = new XML.ArchiverSProc.Variable();
            // The body text goes in as @FULLTEXT, where StoreFullTextHeaders uses @HEADERS. The
            // other three variables match that method exactly.
            sproc.COMMAND.VARIABLE[1].name = "@FULLTEXT";
            // The length follows the text, so a 5000-character body declares 5000.
            sproc.COMMAND.VARIABLE[1].length = dataFullText.Length;
            sproc.COMMAND.VARIABLE[1].encoding = XmlValueEncodingTypeEnum.Text;
            sproc.COMMAND.VARIABLE[1].VALUE = dataFullText;
            sproc.COMMAND.VARIABLE[1].type = XmlVariableTypeEnum.Text;
            sproc.COMMAND.VARIABLE[1].direction = XmlVariableDirectionEnum.Input;

            sproc.COMMAND.VARIABLE[2] = new XML.ArchiverSProc.Variable();
            sproc.COMMAND.VARIABLE[2].name = "@METADATAFULLTEXTID";
            sproc.COMMAND.VARIABLE[2].length = 8;
            sproc.COMMAND.VARIABLE[2].encoding = XmlValueEncodingTypeEnum.Text;
            sproc.COMMAND.VARIABLE[2].VALUE = "0";
            sproc.COMMAND.VARIABLE[2].type = XmlVariableTypeEnum.BigInt;
            sproc.COMMAND.VARIABLE[2].direction = XmlVariableDirectionEnum.Output;

            sproc.COMMAND.VARIABLE[3] = new XML.ArchiverSProc.Variable();
            sproc.COMMAND.VARIABLE[3].name = "@ERRORCODE";
            sproc.COMMAND.VARIABLE[3].length = 4;
            sproc.COMMAND.VARIABLE[3].encoding = XmlValueEncodingTypeEnum.Text;
            sproc.COMMAND.VARIABLE[3].VALUE = "0";
            sproc.COMMAND.VARIABLE[3].type = XmlVariableTypeEnum.Int;
            sproc.COMMAND.VARIABLE[3].direction = XmlVariableDirectionEnum.Output;

            if (xmlDoc == null)
            {
                xmlDoc = XMLExImp.ToDocument(typeof(XML.ArchiverSProc), sproc);
            }
            else
            {
                xmlDoc.DocumentElement.AppendChild(xmlDoc.ImportNode(XMLExImp.ToNode(typeof(XML.ArchiverSProc), sproc), true));
            }
        }

        /// <summary>
        /// Queues MetaData.CreateDocumentType. Parameters go into a list in a fixed order and
        /// become the VARIABLE array at the end.
        /// </summary>
        public static void CreateDocumentType(string componentName, string documentTypeID, string textId, int iconid, int imageid, string simpleSearchSProcName, string advSearchSProcName, string getChildrenSProcName, string sortColumnTableSource, string sortColumnTableSourceCondition, string baseViewName, int displayOrderID, bool hasData, bool searchVisible, bool audit, int groupAccess, ref XmlDocument xmlDoc)
        {
            ArchiverSProc sproc = new ArchiverSProc();

            sproc.component = componentName;
            sproc.date = DateTime.Now;

            sproc.COMMAND.type = XmlCommandTypeEnum.SProc;
            sproc.COMMAND.name = "AlbeNix.Archiver.MetaData.CreateDocumentType";

            // This only compiles because ArchiverSProc and XML.ArchiverSProc name the same type,
            // since List<T> allows no variance between element types. The same identity lets the
            // array-based builders assign XML.ArchiverSProc.Variable arrays to COMMAND.VARIABLE.
            List<ArchiverSProc.Variable> v = new List<XML.ArchiverSProc.Variable>();

            // @DOCUMENTTYPEID is Char 10 here. CreateContentType, CreateSearchColumn,
            // CreateSearchElement, CreateSearchCriteria and CreateSearchValue all declare it the
            // same way.
            ArchiverSProc.Variable var = new XML.ArchiverSProc.Variable();
            var.name = "@DOCUMENTTYPEID";
            var.length = 10;
            var.encoding = XmlValueEncodingTypeEnum.Text;
            var.VALUE = documentTypeID;
            // Char parameters: the document type id has length 10, text ids and procedure names
            // length 100.
            var.type = XmlVariableTypeEnum.Char;
            var.direction = XmlVariableDirectionEnum.Input;
            v.Add(var);

            // A new Variable object is created before each parameter is filled. The list holds
            // references, so refilling the previous object would silently change the entry already
            // added.
            var = new XML.ArchiverSProc.Variable();
            var.name = "@TEXTID";
            var.length = 100;
            var.encoding = XmlValueEncodingTypeEnum.Text;
            var.VALUE = textId;
            var.type = XmlVariableTypeEnum.Char;
            var.direction = XmlVariableDirectionEnum.Input;
            v.Add(var);

            var = new XML.ArchiverSProc.Variable();
            var.name = "@ICONID";
            var.length = 4;
            var.encoding = XmlValueEncodingTypeEnum.Text;
            // iconid and imageid go in as Int text. CreateContentType sends the same pair with the
            // same declarations.
            var.VALUE = iconid.ToString();
            var.type = XmlVariableTypeEnum.Int;
            var.direction = XmlVariableDirectionEnum.Input;
            v.Add(var);

            var = new XML.ArchiverSProc.Variable();
            var.name = "@IMAGEID";
            var.length = 4;
            var.encoding = XmlValueEncodingTypeEnum.Text;
            var.VALUE = imageid.ToString();
            var.type = XmlVariableTypeEnum.Int;
            var.direction = XmlVariableDirectionEnum.Input;
            v.Add(var);

            var = new XML.ArchiverSProc.Variable();
            var.name = "@SIMPLESEARCHSPROCNAME";
            var.length = 100;
            var.encoding = XmlValueEncodingTypeEnum.Text;
            // The three procedure names are passed as plain Char text. Nothing here checks them.
            var.VALUE = simpleSearchSProcName;
            var.type = XmlVariableTypeEnum.Char;
            var.direction = XmlVariableDirectionEnum.Input;
            v.Add(var);

            var = new XML.ArchiverSProc.Variable();
            var.name = "@ADVSEARCHSPROCNAME";
            var.length = 100;
            var.encoding = XmlValueEncodingTypeEnum.Text;
            var.VALUE = advSearchSProcName;
            var.type = XmlVariableTypeEnum.Char;
            var.direction = XmlVariableDirectionEnum.Input;
            v.Add(var);

            var = new XML.ArchiverSProc.Variable();
            var.name = "@GETCHILDRENSPROCNAME";
            var.length = 100;
            var.encoding = XmlValueEncodingTypeEnum.Text;
            var.VALUE = getChildrenSProcName;
            var.type = XmlVariableTypeEnum.Char;
            var.direction = XmlVariableDirectionEnum.Input;
            v.Add(var);

            var = new XML.ArchiverSProc.Variable();
            var.name = "@SORTCOLUMNTABLESOURCE";
            // The sort column source and its condition are the only NVarChar inputs of this
            // command, each declared 150.
            var.length = 150;
            var.encoding = XmlValueEncodingTypeEnum.Text;
            var.VALUE = sortColumnTableSource;
            var.type = XmlVariableTypeEnum.NVarChar;
            var.direction = XmlVariableDirectionEnum.Input;
            v.Add(var);

            var = new XML.ArchiverSProc.Variable();
            var.name = "@SORTCOLUMNTABLESOURCECONDITION";
            var.length = 150;
            var.encoding = XmlValueEncodingTypeEnum.Text;
            var.VALUE = sortColumnTableSourceCondition;
            var.type = XmlVariableTypeEnum.NVarChar;
            var.direction = XmlVariableDirectionEnum.Input;
            v.Add(var);

            var = new XML.ArchiverSProc.Variable();
            // baseViewName is sent under the shorter name @BASEVIEW.
            var.name = "@BASEVIEW";
            var.length = 100;
            var.encoding = XmlValueEncodingTypeEnum.Text;
            var.VALUE = baseViewName;
            var.type = XmlVariableTypeEnum.Char;
            var.direction = XmlVariableDirectionEnum.Input;
            v.Add(var);

            var = new XML.ArchiverSProc.Variable();
            var.name = "@ORDERID";
            var.length = 4;
            var.encoding = XmlValueEncodingTypeEnum.Text;
            // displayOrderID is sent as @ORDERID.
            var.VALUE = displayOrderID.ToString();
            var.type = XmlVariableTypeEnum.Int;
            var.direction = XmlVariableDirectionEnum.Input;
            v.Add(var);

            var = new XML.ArchiverSProc.Variable();
            var.name = "@SEARCHVISIBLE";
            var.length = 1;
            var.encoding = XmlValueEncodingTypeEnum.Text;
            // Booleans are sent as "1" or "0" to fit the Bit type. @SEARCHVISIBLE is added before
            // @HASDATA even though the method takes them the other way round.
            var.VALUE = searchVisible ? "1" : "0";
            var.type = XmlVariableTypeEnum.Bit;
            var.direction = XmlVariableDirectionEnum.Input;
            v.Add(var);

            var = new XML.ArchiverSProc.Variable();
            var.name = "@HASDATA";
            var.length = 1;
            var.encoding = XmlValueEncodingTypeEnum.Text;
            // hasData true becomes "1" and false becomes "0", the same mapping every Bit parameter
            // in this class uses.
            var.VALUE = hasData ? "1" : "0";
            var.type = XmlVariableTypeEnum.Bit;
            var.direction = XmlVariableDirectionEnum.Input;
            v.Add(var);

            var = new XML.ArchiverSProc.Variable();
            var.name = "@AUDIT";
            var.length = 1;
            var.encoding = XmlValueEncodingTypeEnum.Text;
            var.VALUE = audit ? "1" : "0";
            var.type = XmlVariableTypeEnum.Bit;
            var.direction = XmlVariableDirectionEnum.Input;
            v.Add(var);

            var = new XML.ArchiverSProc.Variable();
            var.name = "@GROUPACCESS";
            var.length = 4;
            var.encoding = XmlValueEncodingTypeEnum.Text;
            // groupAccess goes in as a plain Int. CreateSearchElement sends a value under the same
            // name and declaration.
            var.VALUE = groupAccess.ToString();
            var.type = XmlVariableTypeEnum.Int;
            var.direction = XmlVariableDirectionEnum.Input;
            v.Add(var);

            var = new XML.ArchiverSProc.Variable();
            var.name = "@ERRORCODE";
            var.length = 4;
            var.encoding = XmlValueEncodingTypeEnum.Text;
            var.VALUE = "0";
            var.type = XmlVariableTypeEnum.Int;
            // @ERRORCODE is added last, so it ends the VARIABLE array just as it does in the
            // array-based builders.
            var.direction = XmlVariableDirectionEnum.Output;
            v.Add(var);

            // ToArray copies the list into a new array in insertion order. The order of the Add
            // calls above is therefore the order of the VARIABLE entries.
            sproc.COMMAND.VARIABLE = v.ToArray();

            if (xmlDoc == null)
            {
                xmlDoc = XMLExImp.ToDocument(typeof(XML.ArchiverSProc), sproc);
            }
            else
            {
                xmlDoc.DocumentElement.AppendChild(xmlDoc.ImportNode(XMLExImp.ToNode(typeof(XML.ArchiverSProc), sproc), true));
            }
        }

        /// <summary>
        /// Queues MetaData.CreateContentType under an existing document type id.
        /// </summary>
        public static void CreateContentType(string componentName, string documentTypeID, string contentType, int iconid, int imageid, ref XmlDocument xmlDoc)
        {
            ArchiverSProc sproc = new ArchiverSProc();

            sproc.component = componentName;
            sproc.date = DateTime.Now;

            sproc.COMMAND.type = XmlCommandTypeEnum.SProc;
            sproc.COMMAND.name = "AlbeNix.Archiver.MetaData.CreateContentType";

            // Five slots: document type id, name, icon id and image id as inputs, then @ERRORCODE.
            sproc.COMMAND.VARIABLE = new XML.ArchiverSProc.Variable[5];

            sproc.COMMAND.VARIABLE[0] = new XML.ArchiverSProc.Variable();
            sproc.COMMAND.VARIABLE[0].name = "@DOCUMENTTYPEID";
            sproc.COMMAND.VARIABLE[0].length = 10;
            sproc.COMMAND.VARIABLE[0].encoding = XmlValueEncodingTypeEnum.Text;
            sproc.COMMAND.VARIABLE[0].VALUE = documentTypeID;
            sproc.COMMAND.VARIABLE[0].type = XmlVariableTypeEnum.Char;
            sproc.COMMAND.VARIABLE[0].direction = XmlVariableDirectionEnum.Input;

            sproc.COMMAND.VARIABLE[1] = new XML.ArchiverSProc.Variable();
            sproc.COMMAND.VARIABLE[1].name = "@NAME";
            sproc.COMMAND.VARIABLE[1].length = 100;
            sproc.COMMAND.VARIABLE[1].encoding = XmlValueEncodingTypeEnum.Text;
            // The contentType argument is sent under the name @NAME, declared NVarChar 100.
            sproc.COMMAND.VARIABLE[1].VALUE = contentType;
            sproc.COMMAND.VARIABLE[1].type = XmlVariableTypeEnum.NVarChar;
            sproc.COMMAND.VARIABLE[1].direction = XmlVariableDirectionEnum.Input;

            sproc.COMMAND.VARIABLE[2] = new XML.ArchiverSProc.Variable();
            sproc.COMMAND.VARIABLE[2].name = "@ICONID";
            sproc.COMMAND.VARIABLE[2].length = 4;
            sproc.COMMAND.VARIABLE[2].encoding = XmlValueEncodingTypeEnum.Text;
            sproc.COMMAND.VARIABLE[2].VALUE = iconid.ToString();
            sproc.COMMAND.VARIABLE[2].type = XmlVariableTypeEnum.Int;
            sproc.COMMAND.VARIABLE[2].direction = XmlVariableDirectionEnum.Input;

            sproc.COMMAND.VARIABLE[3] = new XML.ArchiverSProc.Variable();
            sproc.COMMAND.VARIABLE[3].name = "@IMAGEID";
            sproc.COMMAND.VARIABLE[3].length = 4;
            sproc.COMMAND.VARIABLE[3].encoding = XmlValueEncodingTypeEnum.Text;
            sproc.COMMAND.VARIABLE[3].VALUE = imageid.ToString();
            sproc.COMMAND.VARIABLE[3].type = XmlVariableTypeEnum.Int;
            sproc.COMMAND.VARIABLE[3].direction = XmlVariableDirectionEnum.Input;

            sproc.COMMAND.VARIABLE[4] = new XML.ArchiverSProc.Variable();
            sproc.COMMAND.VARIABLE[4].name = "@ERRORCODE";
            sproc.COMMAND.VARIABLE[4].length = 4;
            sproc.COMMAND.VARIABLE[4].encoding = XmlValueEncodingTypeEnum.Text;
            sproc.COMMAND.VARIABLE[4].VALUE = "0";
            sproc.COMMAND.VARIABLE[4].type = XmlVariableTypeEnum.Int;
            sproc.COMMAND.VARIABLE[4].direction = XmlVariableDirectionEnum.Output;

            if (xmlDoc == null)
            {
                xmlDoc = XMLExImp.ToDocument(typeof(XML.ArchiverSProc), sproc);
            }
            else
            {
                xmlDoc.DocumentElement.AppendChild(xmlDoc.ImportNode(XMLExImp.ToNode(typeof(XML.ArchiverSProc), sproc), true));
            }
        }

        /// <summary>
        /// Converts the int display size to text and forwards to the string overload, so both
        /// overloads produce the same command.
        /// </summary>
        public static void CreateSearchColumn(string componentName, int orderID, string textID, string type, string fieldName, string documentTypeID, string formatProvider, string formatSpecifier, bool canEdit, string editValidator, string saveSProc, string getAllSProc, bool canSort, bool isPrimary, int displaySize, bool isCroppable, ref XmlDocument xmlDoc)
        {
            // The int is formatted with ToString before delegating, so 250 arrives as "250". A
            // value longer than six characters, such as 1234567, exceeds the length 6 that the
            // string overload declares.
            CreateSearchColumn(componentName, orderID, textID, type, fieldName, documentTypeID, formatProvider, formatSpecifier, canEdit, editValidator, saveSProc, getAllSProc, canSort, isPrimary, displaySize.ToString(), isCroppable, ref xmlDoc);
        }

        /// <summary>
        /// Queues MetaData.CreateSearchColumn with 16 parameters. The display size is sent as Char
        /// of length 6, so it can hold non-numeric sizes.
        /// </summary>
        public static void CreateSearchColumn(string componentName, int orderID, string textID, string type, string fieldName, string documentTypeID, string formatProvider, string formatSpecifier, bool canEdit, string editValidator, string saveSProc, string getAllSProc, bool canSort, bool isPrimary, string displaySize, bool isCroppable, ref XmlDocument xmlDoc)
        {
            ArchiverSProc sproc = new ArchiverSProc();

            sproc.component = componentName;
            sproc.date = DateTime.Now;

            sproc.COMMAND.type = XmlCommandTypeEnum.SProc;
            sproc.COMMAND.name = "AlbeNix.Archiver.MetaData.CreateSearchColumn";

            // Sixteen slots, filled in index order: fifteen inputs, then @ERRORCODE. Adding or
            // removing a parameter means changing this size and every later index.
            sproc.COMMAND.VARIABLE = new XML.ArchiverSProc.Variable[16];

            sproc.COMMAND.VARIABLE[0] = new XML.ArchiverSProc.Variable();
            sproc.COMMAND.VARIABLE[0].name = "@ORDERID";
            sproc.COMMAND.VARIABLE[0].length = 4;
            sproc.COMMAND.VARIABLE[0].encoding = XmlValueEncodingTypeEnum.Text;
            // orderID leads the array here, while CreateDocumentType sends its order value near
            // the end of its list.
            sproc.COMMAND.VARIABLE[0].VALUE = orderID.ToString();
            sproc.COMMAND.VARIABLE[0].type = XmlVariableTypeEnum.Int;
            sproc.COMMAND.VARIABLE[0].direction = XmlVariableDirectionEnum.Input;

            sproc.COMMAND.VARIABLE[1] = new XML.ArchiverSProc.Variable();
            sproc.COMMAND.VARIABLE[1].name = "@TEXTID";
            sproc.COMMAND.VARIABLE[1].length = 100;
            sproc.COMMAND.VARIABLE[1].encoding = XmlValueEncodingTypeEnum.Text;
            sproc.COMMAND.VARIABLE[1].VALUE = textID;
            sproc.COMMAND.VARIABLE[1].type = XmlVariableTypeEnum.Char;
            sproc.COMMAND.VARIABLE[1].direction = XmlVariableDirectionEnum.Input;

            sproc.COMMAND.VARIABLE[2] = new XML.ArchiverSProc.Variable();
            sproc.COMMAND.VARIABLE[2].name = "@TYPE";
            // @TYPE is declared Char 150, as it is in CreateSearchElement.
            sproc.COMMAND.VARIABLE[2].length = 150;
            sproc.COMMAND.VARIABLE[2].encoding = XmlValueEncodingTypeEnum.Text;
            sproc.COMMAND.VARIABLE[2].VALUE = type;
            sproc.COMMAND.VARIABLE[2].type = XmlVariableTypeEnum.Char;
            sproc.COMMAND.VARIABLE[2].direction = XmlVariableDirectionEnum.Input;

            sproc.COMMAND.VARIABLE[3] = new XML.ArchiverSProc.Variable();
            sproc.COMMAND.VARIABLE[3].name = "@FIELDNAME";
            sproc.COMMAND.VARIABLE[3].length = 50;
            sproc.COMMAND.VARIABLE[3].encoding = XmlValueEncodingTypeEnum.Text;
            sproc.COMMAND.VARIABLE[3].VALUE = fieldName;
            sproc.COMMAND.VARIABLE[3].type = XmlVariableTypeEnum.Char;
            sproc.COMMAND.VARIABLE[3].direction = XmlVariableDirectionEnum.Input;

            sproc.COMMAND.VARIABLE[4] = new XML.ArchiverSProc.Variable();
            sproc.COMMAND.VARIABLE[4].name = "@DOCUMENTTYPEID";
            sproc.COMMAND.VARIABLE[4].length = 10;
            sproc.COMMAND.VARIABLE[4].encoding = XmlValueEncodingTypeEnum.Text;
            sproc.COMMAND.VARIABLE[4].VALUE = documentTypeID;
            sproc.COMMAND.VARIABLE[4].type = XmlVariableTypeEnum.Char;
            sproc.COMMAND.VARIABLE[4].direction = XmlVariableDirectionEnum.Input;

            sproc.COMMAND.VARIABLE[5] = new XML.ArchiverSProc.Variable();
            sproc.COMMAND.VARIABLE[5].name = "@FORMATPROVIDER";
            // The format provider allows up to 200 characters, the largest fixed length among this
            // method's inputs.
            sproc.COMMAND.VARIABLE[5].length = 200;
            sproc.COMMAND.VARIABLE[5].encoding = XmlValueEncodingTypeEnum.Text;
            sproc.COMMAND.VARIABLE[5].VALUE = formatProvider;
            sproc.COMMAND.VARIABLE[5].type = XmlVariableTypeEnum.Char;
            sproc.COMMAND.VARIABLE[5].direction = XmlVariableDirectionEnum.Input;

            sproc.COMMAND.VARIABLE[6] = new XML.ArchiverSProc.Variable();
            sproc.COMMAND.VARIABLE[6].name = "@FORMATSPECIFIER";
            sproc.COMMAND.VARIABLE[6].length = 100;
            sproc.COMMAND.VARIABLE[6].encoding = XmlValueEncodingTypeEnum.Text;
            sproc.COMMAND.VARIABLE[6].VALUE = formatSpecifier;
            sproc.COMMAND.VARIABLE[6].type = XmlVariableTypeEnum.Char;
            sproc.COMMAND.VARIABLE[6].direction = XmlVariableDirectionEnum.Input;

            sproc.COMMAND.VARIABLE[7] = new XML.ArchiverSProc.Variable();
            sproc.COMMAND.VARIABLE[7].name = "@CANEDIT";
            sproc.COMMAND.VARIABLE[7].length = 1;
            sproc.COMMAND.VARIABLE[7].encoding = XmlValueEncodingTypeEnum.Text;
            // Each bool in this method maps true to "1" and false to "0" under the Bit type.
            sproc.COMMAND.VARIABLE[7].VALUE = canEdit ? "1" : "0";
            sproc.COMMAND.VARIABLE[7].type = XmlVariableTypeEnum.Bit;
            sproc.COMMAND.VARIABLE[7].direction = XmlVariableDirectionEnum.Input;

            sproc.COMMAND.VARIABLE[8] = new XML.ArchiverSProc.Variable();
            sproc.COMMAND.VARIABLE[8].name = "@EDITVALIDATOR";
            sproc.COMMAND.VARIABLE[8].length = 100;
            sproc.COMMAND.VARIABLE[8].encoding = XmlValueEncodingTypeEnum.Text;
            sproc.COMMAND.VARIABLE[8].VALUE = editValidator;
            sproc.COMMAND.VARIABLE[8].type = XmlVariableTypeEnum.Char;
            sproc.COMMAND.VARIABLE[8].direction = XmlVariableDirectionEnum.Input;

            sproc.COMMAND.VARIABLE[9] = new XML.ArchiverSProc.Variable();
            sproc.COMMAND.VARIABLE[9].name = "@SAVESPROC";
            sproc.COMMAND.VARIABLE[9].length = 100;
            sproc.COMMAND.VARIABLE[9].encoding = XmlValueEncodingTypeEnum.Text;
            // The save and get-all procedure names are passed as Char 100 text and are not checked
            // here.
            sproc.COMMAND.VARIABLE[9].VALUE = saveSProc;
            sproc.COMMAND.VARIABLE[9].type = XmlVariableTypeEnum.Char;
            sproc.COMMAND.VARIABLE[9].direction = XmlVariableDirectionEnum.Input;

            sproc.COMMAND.VARIABLE[10] = new XML.ArchiverSProc.Variable();
            sproc.COMMAND.VARIABLE[10].name = "@GETALLSPROC";
            sproc.COMMAND.VARIABLE[10].length = 100;
            sproc.COMMAND.VARIABLE[10].encoding = XmlValueEncodingTypeEnum.Text;
            sproc.COMMAND.VARIABLE[10].VALUE = getAllSProc;
            sproc.COMMAND.VARIABLE[10].type = XmlVariableTypeEnum.Char;
            sproc.COMMAND.VARIABLE[10].direction = XmlVariableDirectionEnum.Input;

            sproc.COMMAND.VARIABLE[11] = new XML.ArchiverSProc.Variable();
            sproc.COMMAND.VARIABLE[11].name = "@CANSORT";
            sproc.COMMAND.VARIABLE[11].length = 1;
            sproc.COMMAND.VARIABLE[11].encoding = XmlValueEncodingTypeEnum.Text;
            sproc.COMMAND.VARIABLE[11].VALUE = canSort ? "1" : "0";
            sproc.COMMAND.VARIABLE[11].type = XmlVariableTypeEnum.Bit;
            sproc.COMMAND.VARIABLE[11].direction = XmlVariableDirectionEnum.Input;

            sproc.COMMAND.VARIABLE[12] = new XML.ArchiverSProc.Variable();
            sproc.COMMAND.VARIABLE[12].name = "@ISPRIMARY";
            sproc.COMMAND.VARIABLE[12].length = 1;
            sproc.COMMAND.VARIABLE[12].encoding = XmlValueEncodingTypeEnum.Text;
            sproc.COMMAND.VARIABLE[12].VALUE = isPrimary ? "1" : "0";
            sproc.COMMAND.VARIABLE[12].type = XmlVariableTypeEnum.Bit;
            sproc.COMMAND.VARIABLE[12].direction = XmlVariableDirectionEnum.Input;

            sproc.COMMAND.VARIABLE[13] = new XML.ArchiverSProc.Variable();
            sproc.COMMAND.VARIABLE[13].name = "@DISPLAYSIZE";
            // Length 6 caps the display size text. A four-character value such as "100%" fits.
            sproc.COMMAND.VARIABLE[13].length = 6;
            sproc.COMMAND.VARIABLE[13].encoding = XmlValueEncodingTypeEnum.Text;
            // ToString on a string returns the same value, so a null displaySize throws
            // NullReferenceException here.
            sproc.COMMAND.VARIABLE[13].VALUE = displaySize.ToString();
            sproc.COMMAND.VARIABLE[13].type = XmlVariableTypeEnum.Char;
            sproc.COMMAND.VARIABLE[13].direction = XmlVariableDirectionEnum.Input;

            sproc.COMMAND.VARIABLE[14] = new XML.ArchiverSProc.Variable();
            // The parameter name is spelled @ISCROPABLE with one P, and it must stay that way to
            // match the procedure's parameter.
            sproc.COMMAND.VARIABLE[14].name = "@ISCROPABLE";
            sproc.COMMAND.VARIABLE[14].length = 1;
            sproc.COMMAND.VARIABLE[14].encoding = XmlValueEncodingTypeEnum.Text;
            sproc.COMMAND.VARIABLE[14].VALUE = isCroppable ? "1" : "0";
            sproc.COMMAND.VARIABLE[14].type = XmlVariableTypeEnum.Bit;
            sproc.COMMAND.VARIABLE[14].direction = XmlVariableDirectionEnum.Input;

            sproc.COMMAND.VARIABLE[15] = new XML.ArchiverSProc.Variable();
            sproc.COMMAND.VARIABLE[15].name = "@ERRORCODE";
            sproc.COMMAND.VARIABLE[15].length = 4;
            sproc.COMMAND.VARIABLE[15].encoding = XmlValueEncodingTypeEnum.Text;
            sproc.COMMAND.VARIABLE[15].VALUE = "0";
            sproc.COMMAND.VARIABLE[15].type = XmlVariableTypeEnum.Int;
            sproc.COMMAND.VARIABLE[15].direction = XmlVariableDirectionEnum.Output;

            if (xmlDoc == null)
            {
                xmlDoc = XMLExImp.ToDocument(typeof(XML.ArchiverSProc), sproc);
            }
            else
            {
                xmlDoc.DocumentElement.AppendChild(xmlDoc.ImportNode(XMLExImp.ToNode(typeof(XML.ArchiverSProc), sproc), true));
            }
        }

        public static void CreateSearchElement(string componentName, string textID, string type, string documentTypeID, string function, bool userDependent, int groupAccess, ref XmlDocument xmlDoc)
        {
            ArchiverSProc sproc = new ArchiverSProc();

            sproc.component = componentName;
            sproc.date = DateTime.Now;

            sproc.COMMAND.type = XmlCommandTypeEnum.SProc;
            sproc.COMMAND.name = "AlbeNix.Archiver.MetaData.CreateSearchElement";

            List<ArchiverSProc.Variable> v = new List<XML.ArchiverSProc.Variable>();
            // Declared null, then assigned a new Variable before each parameter, so every list
            // entry is a separate object.
            ArchiverSProc.Variable var = null;
            
            var = new XML.ArchiverSProc.Variable();
            var.name = "@TEXTID";
            var.length = 100;
            var.encoding = XmlValueEncodingTypeEnum.Text;
            var.VALUE = textID;
            var.type = XmlVariableTypeEnum.Char;
            var.direction = XmlVariableDirectionEnum.Input;
            v.Add(var);

            var = new XML.ArchiverSProc.Variable();
            var.name = "@TYPE";
            var.length = 150;
            var.encoding = XmlValueEncodingTypeEnum.Text;
            var.VALUE = type;
            var.type = XmlVariableTypeEnum.Char;
            var.direction = XmlVariableDirectionEnum.Input;
            v.Add(var);

            var = new XML.ArchiverSProc.Variable();
            var.name = "@DOCUMENTTYPEID";
            var.length = 10;
            var.encoding = XmlValueEncodingTypeEnum.Text;
            var.VALUE = documentTypeID;
            var.type = XmlVariableTypeEnum.Char;
            var.direction = XmlVariableDirectionEnum.Input;
            v.Add(var);

            var = new XML.ArchiverSProc.Variable();
            var.name = "@FUNCTION";
            var.length = 100;
            var.encoding = XmlValueEncodingTypeEnum.Text;
            var.VALUE = function;
            var.type = XmlVariableTypeEnum.Char;
            var.direction = XmlVariableDirectionEnum.Input;
            v.Add(var);

            var = new XML.ArchiverSProc.Variable();
            var.name = "@ISUSERDEPENDENT";
            var.length = 1;
            var.encoding = XmlValueEncodingTypeEnum.Text;
            // userDependent is sent under the name @ISUSERDEPENDENT, as "1" or "0".
            var.VALUE = userDependent ? "1" : "0";
            var.type = XmlVariableTypeEnum.Bit;
            var.direction = XmlVariableDirectionEnum.Input;
            v.Add(var);

            var = new XML.ArchiverSProc.Variable();
            var.name = "@GROUPACCESS";
            var.length = 4;
            var.encoding = XmlValueEncodingTypeEnum.Text;
            var.VALUE = groupAccess.ToString();
            var.type = XmlVariableTypeEnum.Int;
            var.direction = XmlVariableDirectionEnum.Input;
            v.Add(var);

            var = new XML.ArchiverSProc.Variable();
            // @ELEMENTID comes back as Int 4, unlike the BigInt ids returned by the vault,
            // location and storage flag commands.
            var.name = "@ELEMENTID";
            var.length = 4;
            var.encoding = XmlValueEncodingTypeEnum.Text;
            var.VALUE = "0";
            var.type = XmlVariableTypeEnum.Int;
            var.direction = XmlVariableDirectionEnum.Output;
            v.Add(var);

            var = new XML.ArchiverSProc.Variable();
            var.name = "@ERRORCODE";
            var.length = 4;
            var.encoding = XmlValueEncodingTypeEnum.Text;
            var.VALUE = "0";
            var.type = XmlVariableTypeEnum.Int;
            var.direction = XmlVariableDirectionEnum.Output;
            v.Add(var);

            sproc.COMMAND.VARIABLE = v.ToArray();

            if (xmlDoc == null)
            {
                xmlDoc = XMLExImp.ToDocument(typeof(XML.ArchiverSProc), sproc);
            }
            else
            {
                xmlDoc.DocumentElement.AppendChild(xmlDoc.ImportNode(XMLExImp.ToNode(typeof(XML.ArchiverSProc), sproc), true));
            }
        }

        /// <summary>
        /// Queues MetaData.CreateSearchCriteria. The element is named by its text id plus document
        /// type, not by a numeric id.
        /// </summary>
        public static void CreateSearchCriteria(string componentName, string elementTextID, string documentTypeID, string textID, string constant, bool showValue, int orderID, ref XmlDocument xmlDoc)
        {
            ArchiverSProc sproc = new ArchiverSProc();

            sproc.component = componentName;
            sproc.date = DateTime.Now;

            sproc.COMMAND.type = XmlCommandTypeEnum.SProc;
            sproc.COMMAND.name = "AlbeNix.Archiver.MetaData.CreateSearchCriteria";

            List<ArchiverSProc.Variable> v = new List<XML.ArchiverSProc.Variable>();
            ArchiverSProc.Variable var = null;

            var = new XML.ArchiverSProc.Variable();
            var.name = "@ELEMENTTEXTID";
            var.length = 100;
            var.encoding = XmlValueEncodingTypeEnum.Text;
            var.VALUE = elementTextID;
            var.type = XmlVariableTypeEnum.Char;
            var.direction = XmlVariableDirectionEnum.Input;
            v.Add(var);

            var = new XML.ArchiverSProc.Variable();
            var.name = "@DOCUMENTTYPEID";
            var.length = 10;
            var.encoding = XmlValueEncodingTypeEnum.Text;
            var.VALUE = documentTypeID;
            var.type = XmlVariableTypeEnum.Char;
            var.direction = XmlVariableDirectionEnum.Input;
            v.Add(var);

            var = new XML.ArchiverSProc.Variable();
            var.name = "@TEXTID";
            var.length = 100;
            var.encoding = XmlValueEncodingTypeEnum.Text;
            // textID is a separate argument from elementTextID and is sent as @TEXTID after the
            // document type.
            var.VALUE = textID;
            var.type = XmlVariableTypeEnum.Char;
            var.direction = XmlVariableDirectionEnum.Input;
            v.Add(var);

            var = new XML.ArchiverSProc.Variable();
            var.name = "@CONSTANT";
            // @CONSTANT allows 150 characters here, but only 50 in CreateSearchValue and
            // CreateSearchCondition.
            var.length = 150;
            var.encoding = XmlValueEncodingTypeEnum.Text;
            var.VALUE = constant;
            var.type = XmlVariableTypeEnum.NVarChar;
            var.direction = XmlVariableDirectionEnum.Input;
            v.Add(var);

            var = new XML.ArchiverSProc.Variable();
            var.name = "@SHOWVALUE";
            var.length = 1;
            var.encoding = XmlValueEncodingTypeEnum.Text;
            // showValue follows the Bit mapping, so true is sent as "1".
            var.VALUE = showValue ? "1" : "0";
            var.type = XmlVariableTypeEnum.Bit;
            var.direction = XmlVariableDirectionEnum.Input;
            v.Add(var);

            var = new XML.ArchiverSProc.Variable();
            var.name = "@ORDERID";
            var.length = 4;
            var.encoding = XmlValueEncodingTypeEnum.Text;
            // orderID is sent as @ORDERID text, so 3 becomes "3".
            var.VALUE = orderID.ToString();
            var.type = XmlVariableTypeEnum.Int;
            var.direction = XmlVariableDirectionEnum.Input;
            v.Add(var);

            var = new XML.ArchiverSProc.Variable();
            // @CRITERIAID comes back as Int 4, declared like @ELEMENTID in CreateSearchElement.
            var.name = "@CRITERIAID";
            var.length = 4;
            var.encoding = XmlValueEncodingTypeEnum.Text;
            var.VALUE = "0";
            var.type = XmlVariableTypeEnum.Int;
            var.direction = XmlVariableDirectionEnum.Output;
            v.Add(var);

            var = new XML.ArchiverSProc.Variable();
            var.name = "@ERRORCODE";
            var.length = 4;
            var.encoding = XmlValueEncodingTypeEnum.Text;
            var.VALUE = "0";
            var.type = XmlVariableTypeEnum.Int;
            var.direction = XmlVariableDirectionEnum.Output;
            v.Add(var);

            sproc.COMMAND.VARIABLE = v.ToArray();

            if (xmlDoc == null)
            {
                xmlDoc = XMLExImp.ToDocument(typeof(XML.ArchiverSProc), sproc);
            }
            else
            {
                xmlDoc.DocumentElement.AppendChild(xmlDoc.ImportNode(XMLExImp.ToNode(typeof(XML.ArchiverSProc), sproc), true));
            }
        }

        public static void CreateSearchValue(string componentName, string elementTextID, string documentTypeID, string textID, string constant, ref XmlDocument xmlDoc)
        {
            ArchiverSProc sproc = new ArchiverSProc();

            sproc.component = componentName;
            sproc.date = DateTime.Now;

            sproc.COMMAND.type = XmlCommandTypeEnum.SProc;
            sproc.COMMAND.name = "AlbeNix.Archiver.MetaData.CreateSearchValue";

            List<ArchiverSProc.Variable> v = new List<XML.ArchiverSProc.Variable>();
            ArchiverSProc.Variable var = null;

            var = new XML.ArchiverSProc.Variable();
            var.name = "@ELEMENTTEXTID";
            var.length = 100;
            var.encoding = XmlValueEncodingTypeEnum.Text;
            var.VALUE = elementTextID;
            var.type = XmlVariableTypeEnum.Char;
            var.direction = XmlVariableDirectionEnum.Input;
            v.Add(var);

            var = new XML.ArchiverSProc.Variable();
            var.name = "@DOCUMENTTYPEID";
            var.length = 10;
            var.encoding = XmlValueEncodingTypeEnum.Text;
            var.VALUE = documentTypeID;
            var.type = XmlVariableTypeEnum.Char;
            var.direction = XmlVariableDirectionEnum.Input;
            v.Add(var);

            var = new XML.ArchiverSProc.Variable();
            var.name = "@TEXTID";
            var.length = 100;
            var.encoding = XmlValueEncodingTypeEnum.Text;
            var.VALUE = textID;
            var.type = XmlVariableTypeEnum.Char;
            var.direction = XmlVariableDirectionEnum.Input;
            v.Add(var);

            var = new XML.ArchiverSProc.Variable();
            var.name = "@CONSTANT";
            var.length = 50;
            var.encoding = XmlValueEncodingTypeEnum.Text;
            // A constant longer than 50 characters exceeds the declared length. Nothing in this
            // method shortens it.
            var.VALUE = constant;
            var.type = XmlVariableTypeEnum.NVarChar;
            var.direction = XmlVariableDirectionEnum.Input;
            v.Add(var);

            var = new XML.ArchiverSProc.Variable();
            var.name = "@SEARCHVALUEID";
            var.length = 4;
            var.encoding = XmlValueEncodingTypeEnum.Text;
            var.VALUE = "0";
            var.type = XmlVariableTypeEnum.Int;
            var.direction = XmlVariableDirectionEnum.Output;
            v.Add(var);

            var = new XML.ArchiverSProc.Variable();
            var.name = "@ERRORCODE";
            var.length = 4;
            var.encoding = XmlValueEncodingTypeEnum.Text;
            var.VALUE = "0";
            var.type = XmlVariableTypeEnum.Int;
            var.direction = XmlVariableDirectionEnum.Output;
            v.Add(var);

            sproc.COMMAND.VARIABLE = v.ToArray();

            if (xmlDoc == null)
            {
                xmlDoc = XMLExImp.ToDocument(typeof(XML.ArchiverSProc), sproc);
            }
            else
            {
                xmlDoc.DocumentElement.AppendChild(xmlDoc.ImportNode(XMLExImp.ToNode(typeof(XML.ArchiverSProc), sproc), true));
            }
        }

        public static void CreateSearchCondition(string componentName, string textID, string constant, ref XmlDocument xmlDoc)
        {
            ArchiverSProc sproc = new ArchiverSProc();

            sproc.component = componentName;
            sproc.date = DateTime.Now;

            sproc.COMMAND.type = XmlCommandTypeEnum.SProc;
            sproc.COMMAND.name = "AlbeNix.Archiver.MetaData.CreateSearchCondition";

            List<ArchiverSProc.Variable> v = new List<XML.ArchiverSProc.Variable>();
            ArchiverSProc.Variable var = null;

            var = new XML.ArchiverSProc.Variable();
            var.name = "@TEXTID";
            var.length = 100;
            var.encoding = XmlValueEncodingTypeEnum.Text;
            var.VALUE = textID;
            var.type = XmlVariableTypeEnum.Char;
            var.direction = XmlVariableDirectionEnum.Input;
            v.Add(var);

            var = new XML.ArchiverSProc.Variable();
            var.name = "@CONSTANT";
            var.length = 50;
            var.encoding = XmlValueEncodingTypeEnum.Text;
            var.VALUE = constant;
            var.type = XmlVariableTypeEnum.NVarChar;
            var.direction = XmlVariableDirectionEnum.Input;
            v.Add(var);

            var = new XML.ArchiverSProc.Variable();
            var.name = "@SEARCHCONDITIONID";
            var.length = 4;
            var.encoding = XmlValueEncodingTypeEnum.Text;
            var.VALUE = "0";
            var.type = XmlVariableTypeEnum.Int;
            var.direction = XmlVariableDirectionEnum.Output;
            v.Add(var);

            var = new XML.ArchiverSProc.Variable();
            var.name = "@ERRORCODE";
            var.length = 4;
            var.encoding = XmlValueEncodingTypeEnum.Text;
            var.VALUE = "0";
            var.type = XmlVariableTypeEnum.Int;
            var.direction = XmlVariableDirectionEnum.Output;
            v.Add(var);

            sproc.COMMAND.VARIABLE = v.ToArray();

            if (xmlDoc == null)
            {
                xmlDoc = XMLExImp.ToDocument(typeof(XML.ArchiverSProc), sproc);
            }
            else
            {
                xmlDoc.DocumentElement.AppendChild(xmlDoc.ImportNode(XMLExImp.ToNode(typeof(XML.ArchiverSProc), sproc), true));
            }
        }

        /// <summary>
        /// Queues MetaData.CreateAuditLogType, which ties an audit log type to a text id and a
        /// 10-character template id.
        /// </summary>
        public static void CreateAuditLogType(string componentName, string AuditLogTypeID, string textID, string templateID, ref XmlDocument xmlDoc)
        {
            ArchiverSProc sproc = new ArchiverSProc();

            sproc.component = componentName;
            sproc.date = DateTime.Now;

            sproc.COMMAND.type = XmlCommandTypeEnum.SProc;
            sproc.COMMAND.name = "AlbeNix.Archiver.MetaData.CreateAuditLogType";

            // Four slots: three Char inputs and @ERRORCODE.
            sproc.COMMAND.VARIABLE = new XML.ArchiverSProc.Variable[4];

            sproc.COMMAND.VARIABLE[0] = new XML.ArchiverSProc.Variable();
            sproc.COMMAND.VARIABLE[0].name = "@AUDITLOGTYPEID";
            sproc.COMMAND.VARIABLE[0].direction = XmlVariableDirectionEnum.Input;
            sproc.COMMAND.VARIABLE[0].type = XmlVariableTypeEnum.Char;
            sproc.COMMAND.VARIABLE[0].length = 10;
            sproc.COMMAND.VARIABLE[0].encoding = XmlValueEncodingTypeEnum.Text;
            // AuditLogTypeID is sent unchanged as Char 10.
            sproc.COMMAND.VARIABLE[0].VALUE = AuditLogTypeID;

            sproc.COMMAND.VARIABLE[1] = new XML.ArchiverSProc.Variable();
            sproc.COMMAND.VARIABLE[1].name = "@TEXTID";
            sproc.COMMAND.VARIABLE[1].direction = XmlVariableDirectionEnum.Input;
            sproc.COMMAND.VARIABLE[1].type = XmlVariableTypeEnum.Char;
            sproc.COMMAND.VARIABLE[1].length = 100;
            sproc.COMMAND.VARIABLE[1].encoding = XmlValueEncodingTypeEnum.Text;
            sproc.COMMAND.VARIABLE[1].VALUE = textID;

            sproc.COMMAND.VARIABLE[2] = new XML.ArchiverSProc.Variable();
            sproc.COMMAND.VARIABLE[2].name = "@TEMPLATEID";
            sproc.COMMAND.VARIABLE[2].direction = XmlVariableDirectionEnum.Input;
            sproc.COMMAND.VARIABLE[2].type = XmlVariableTypeEnum.Char;
            sproc.COMMAND.VARIABLE[2].length = 10;
            sproc.COMMAND.VARIABLE[2].encoding = XmlValueEncodingTypeEnum.Text;
            // @TEMPLATEID uses the same Char 10 declaration as the template id in CreateTemplate.
            sproc.COMMAND.VARIABLE[2].VALUE = templateID;

            sproc.COMMAND.VARIABLE[3] = new XML.ArchiverSProc.Variable();
            sproc.COMMAND.VARIABLE[3].name = "@ERRORCODE";
            sproc.COMMAND.VARIABLE[3].direction = XmlVariableDirectionEnum.Output;
            sproc.COMMAND.VARIABLE[3].type = XmlVariableTypeEnum.Int;
            sproc.COMMAND.VARIABLE[3].length = 4;
            sproc.COMMAND.VARIABLE[3].encoding = XmlValueEncodingTypeEnum.Text;
            sproc.COMMAND.VARIABLE[3].VALUE = "0";

            if (xmlDoc == null)
            {
                xmlDoc = XMLExImp.ToDocument(typeof(XML.ArchiverSProc), sproc);
            }
            else
            {
                xmlDoc.DocumentElement.AppendChild(xmlDoc.ImportNode(XMLExImp.ToNode(typeof(XML.ArchiverSProc), sproc), true));
            }
        }

        /// <summary>
        /// Queues MetaData.CreateTemplate. The XSL is sent whole, with its own length as the
        /// declared length, so a null xsl throws here.
        /// </summary>
        public static void CreateTemplate(string componentName, string templateID, string xsl, string className, string description, string xPath, ref XmlDocument xmlDoc)
        {
            ArchiverSProc sproc = new ArchiverSProc();

            sproc.component = componentName;
            sproc.date = DateTime.Now;

            sproc.COMMAND.type = XmlCommandTypeEnum.SProc;
            sproc.COMMAND.name = "AlbeNix.Archiver.MetaData.CreateTemplate";

            // Six slots: five inputs, then @ERRORCODE.
            sproc.COMMAND.VARIABLE = new XML.ArchiverSProc.Variable[6];

            sproc.COMMAND.VARIABLE[0] = new XML.ArchiverSProc.Variable();
            sproc.COMMAND.VARIABLE[0].name = "@TEMPLATEID";
            sproc.COMMAND.VARIABLE[0].direction = XmlVariableDirectionEnum.Input;
            sproc.COMMAND.VARIABLE[0].type = XmlVariableTypeEnum.Char;
            sproc.COMMAND.VARIABLE[0].length = 10;
            sproc.COMMAND.VARIABLE[0].encoding = XmlValueEncodingTypeEnum.Text;
            sproc.COMMAND.VARIABLE[0].VALUE = templateID;

            sproc.COMMAND.VARIABLE[1] = new XML.ArchiverSProc.Variable();
            sproc.COMMAND.VARIABLE[1].name = "@XSL";
            sproc.COMMAND.VARIABLE[1].direction = XmlVariableDirectionEnum.Input;
            sproc.COMMAND.VARIABLE[1].type = XmlVariableTypeEnum.NVarChar;
            // The XSL length becomes the declared length, so a 3000-character stylesheet declares
            // 3000. The class name, description and XPath keep fixed limits instead.
            sproc.COMMAND.VARIABLE[1].length = xsl.Length;
            sproc.COMMAND.VARIABLE[1].encoding = XmlValueEncodingTypeEnum.Text;
            sproc.COMMAND.VARIABLE[1].VALUE = xsl;

            sproc.COMMAND.VARIABLE[2] = new XML.ArchiverSProc.Variable();
            sproc.COMMAND.VARIABLE[2].name = "@CLASSNAME";
            sproc.COMMAND.VARIABLE[2].direction = XmlVariableDirectionEnum.Input;
            sproc.COMMAND.VARIABLE[2].type = XmlVariableTypeEnum.NVarChar;
            sproc.COMMAND.VARIABLE[2].length = 100;
            sproc.COMMAND.VARIABLE[2].encoding = XmlValueEncodingTypeEnum.Text;
            sproc.COMMAND.VARIABLE[2].VALUE = className;

            sproc.COMMAND.VARIABLE[3] = new XML.ArchiverSProc.Variable();
            sproc.COMMAND.VARIABLE[3].name = "@DESCRIPTION";
            sproc.COMMAND.VARIABLE[3].direction = XmlVariableDirectionEnum.Input;
            sproc.COMMAND.VARIABLE[3].type = XmlVariableTypeEnum.NVarChar;
            // The template description allows 150 characters, more than the 50 declared for a flag
            // description.
            sproc.COMMAND.VARIABLE[3].length = 150;
            sproc.COMMAND.VARIABLE[3].encoding = XmlValueEncodingTypeEnum.Text;
            sproc.COMMAND.VARIABLE[3].VALUE = description;

            sproc.COMMAND.VARIABLE[4] = new XML.ArchiverSProc.Variable();
            sproc.COMMAND.VARIABLE[4].name = "@XPATH";
            sproc.COMMAND.VARIABLE[4].direction = XmlVariableDirectionEnum.Input;
            sproc.COMMAND.VARIABLE[4].type = XmlVariableTypeEnum.NVarChar;
            // xPath is capped at 50 by declaration.
            sproc.COMMAND.VARIABLE[4].length = 50;
            sproc.COMMAND.VARIABLE[4].encoding = XmlValueEncodingTypeEnum.Text;
            sproc.COMMAND.VARIABLE[4].VALUE = xPath;

            sproc.COMMAND.VARIABLE[5] = new XML.ArchiverSProc.Variable();
            sproc.COMMAND.VARIABLE[5].name = "@ERRORCODE";
            sproc.COMMAND.VARIABLE[5].direction = XmlVariableDirectionEnum.Output;
            sproc.COMMAND.VARIABLE[5].type = XmlVariableTypeEnum.Int;
            sproc.COMMAND.VARIABLE[5].length = 4;
            sproc.COMMAND.VARIABLE[5].encoding = XmlValueEncodingTypeEnum.Text;
            sproc.COMMAND.VARIABLE[5].VALUE = "0";

            if (xmlDoc == null)
            {
                xmlDoc = XMLExImp.ToDocument(typeof(XML.ArchiverSProc), sproc);
            }
            else
            {
                xmlDoc.DocumentElement.AppendChild(xmlDoc.ImportNode(XMLExImp.ToNode(typeof(XML.ArchiverSProc), sproc), true));
            }
        }

       
        /// <summary>
        /// Adds one AddLanguageText command per dictionary entry: the key is the language id and
        /// the value is the text. An empty dictionary leaves the document unchanged, and still null
        /// if it was null.
        /// </summary>
        public static void AddLanguageText(string componentName, string textID, Dictionary<string, string> LanguageAndStringList, ref XmlDocument xmlDoc)
        {
            // A null dictionary makes foreach throw NullReferenceException before any command is
            // built. Commands are added in the dictionary's enumeration order, which Dictionary
            // does not promise to match insertion order. The nested call passes the key first and
            // textID second, matching the single overload's languageID, textID order rather than
            // this method's textID-first signature.
            foreach (KeyValuePair<string, string> textToAdd in LanguageAndStringList)
            {
                // Passing xmlDoc by ref means the first call can create the document and the rest
                // append to it.
                AddLanguageText(componentName, textToAdd.Key, textID, textToAdd.Value, ref xmlDoc);
            }

        }
        /// <summary>
        /// Queues MetaData.AddLanguageText for one language. The text length is taken from the
        /// text, so a null text throws.
        /// </summary>
        public static void AddLanguageText(string componentName, string languageID, string textID, string text, ref XmlDocument xmlDoc)
        {
            ArchiverSProc sproc = new ArchiverSProc();

            sproc.component = componentName;
            sproc.date = DateTime.Now;

            sproc.COMMAND.type = XmlCommandTypeEnum.SProc;
            sproc.COMMAND.name = "AlbeNix.Archiver.MetaData.AddLanguageText";

            // Four variables in list order: language id, text id, text, then @ERRORCODE.
            List<ArchiverSProc.Variable> v = new List<XML.ArchiverSProc.Variable>();
            ArchiverSProc.Variable var = null;

            var = new XML.ArchiverSProc.Variable();
            var.name = "@LANGUAGEID";
            // languageID is declared Char 10. The dictionary keys passed from the other overload
            // end up here.
            var.length = 10;
            var.encoding = XmlValueEncodingTypeEnum.Text;
            var.VALUE = languageID;
            var.type = XmlVariableTypeEnum.Char;
            var.direction = XmlVariableDirectionEnum.Input;
            v.Add(var);

            var = new XML.ArchiverSProc.Variable();
            var.name = "@TEXTID";
            var.length = 100;
            var.encoding = XmlValueEncodingTypeEnum.Text;
            var.VALUE = textID;
            var.type = XmlVariableTypeEnum.Char;
            var.direction = XmlVariableDirectionEnum.Input;
            v.Add(var);

            var = new XML.ArchiverSProc.Variable();
            var.name = "@TEXT";
            // A five-letter text such as "Hallo" declares length 5. The declaration tracks the
            // value, not a fixed width.
            var.length = text.Length;
            var.encoding = XmlValueEncodingTypeEnum.Text;
            var.VALUE = text;
            var.type = XmlVariableTypeEnum.NVarChar;
            var.direction = XmlVariableDirectionEnum.Input;
            v.Add(var);

            var = new XML.ArchiverSProc.Variable();
            var.name = "@ERRORCODE";
            var.length = 4;
            var.encoding = XmlValueEncodingTypeEnum.Text;
            var.VALUE = "0";
            var.type = XmlVariableTypeEnum.Int;
            var.direction = XmlVariableDirectionEnum.Output;
            v.Add(var);

            sproc.COMMAND.VARIABLE = v.ToArray();

            if (xmlDoc == null)
            {
                xmlDoc = XMLExImp.ToDocument(typeof(XML.ArchiverSProc), sproc);
            }
            else
            {
                xmlDoc.DocumentElement.AppendChild(xmlDoc.ImportNode(XMLExImp.ToNode(typeof(XML.ArchiverSProc), sproc), true));
            }
        }



        //-----------------------------------------------------------------------
        // Usage:
        // AddProcessErrorType(componentName, "0000000001", "0000000001", ref xmlDoc);
        //-----------------------------------------------------------------------
        public static void AddProcessErrorType(string componentName, string processErrorID, string textID, ref XmlDocument xmlDoc)
        {
            // Queues Error.AddProcessErrorType. Both ids are 10-character and 100-character Char
            // values, as in the usage example above.
            ArchiverSProc sproc = new ArchiverSProc();

            // The component name labels the header only. Unlike AddProcessError, no @COMPONENT
            // parameter is sent.
            sproc.component = componentName;
            sproc.date = DateTime.Now;

            sproc.COMMAND.type = XmlCommandTypeEnum.SProc;
            // This procedure sits under Error instead of MetaData, as does the one AddProcessError
            // calls.
            sproc.COMMAND.name = "AlbeNix.Archiver.Error.AddProcessErrorType";

            List<ArchiverSProc.Variable> v = new List<XML.ArchiverSProc.Variable>();
            ArchiverSProc.Variable var = null;

            var = new XML.ArchiverSProc.Variable();
            var.name = "@PROCESSERRORTYPEID";
            // The error type id is declared Char 10, so the ten-character id in the usage example
            // fills it exactly.
            var.length = 10;
            var.encoding = XmlValueEncodingTypeEnum.Text;
            var.VALUE = processErrorID;
            var.type = XmlVariableTypeEnum.Char;
            var.direction = XmlVariableDirectionEnum.Input;
            v.Add(var);

            var = new XML.ArchiverSProc.Variable();
            var.name = "@TEXTID";
            var.length = 100;
            var.encoding = XmlValueEncodingTypeEnum.Text;
            var.VALUE = textID;
            var.type = XmlVariableTypeEnum.Char;
            var.direction = XmlVariableDirectionEnum.Input;
            v.Add(var);

            var = new XML.ArchiverSProc.Variable();
            var.name = "@ERRORCODE";
            var.length = 4;
            var.encoding = XmlValueEncodingTypeEnum.Text;
            var.VALUE = "0";
            var.type = XmlVariableTypeEnum.Int;
            var.direction = XmlVariableDirectionEnum.Output;
            v.Add(var);

            sproc.COMMAND.VARIABLE = v.ToArray();

            if (xmlDoc == null)
            {
                xmlDoc = XMLExImp.ToDocument(typeof(XML.ArchiverSProc), sproc);
            }
            else
            {
                xmlDoc.DocumentElement.AppendChild(xmlDoc.ImportNode(XMLExImp.ToNode(typeof(XML.ArchiverSProc), sproc), true));
            }
        }

        //-----------------------------------------------------------------------
        // Usage:
        // AddProcessError(componentName, "0000000001", details, stack, xmlData, ref xmlDoc);
        //-----------------------------------------------------------------------
        public static void AddProcessError(string componentName, string processErrorTypeID, string details, string stack, XmlDocument xmlData, ref XmlDocument xmlDoc)
        {
            // d stays null when xmlData holds no ArchiverData. The name, extension and location
            // parameters are then sent with null values.
            XML.ArchiverData d = null;

            // Exists is tested first, so the ArchiverData constructor only runs for documents that
            // contain ArchiverData.
            if (XML.ArchiverData.Exists(xmlData))
            {
                // The parsed object feeds the name, extension and location parameters below.
                d = new XML.ArchiverData(xmlData);
            }

            ArchiverSProc sproc = new ArchiverSProc();

            sproc.component = componentName;
            sproc.date = DateTime.Now;

            sproc.COMMAND.type = XmlCommandTypeEnum.SProc;
            sproc.COMMAND.name = "AlbeNix.Archiver.Error.AddProcessError";

            List<ArchiverSProc.Variable> v = new List<XML.ArchiverSProc.Variable>();
            ArchiverSProc.Variable var = null;

            var = new XML.ArchiverSProc.Variable();
            var.name = "@PROCESSERRORTYPEID";
            var.length = 10;
            var.encoding = XmlValueEncodingTypeEnum.Text;
            // Declared Char 10, the same as @PROCESSERRORTYPEID in AddProcessErrorType.
            var.VALUE = processErrorTypeID;
            var.type = XmlVariableTypeEnum.Char;
            var.direction = XmlVariableDirectionEnum.Input;
            v.Add(var);

            var = new XML.ArchiverSProc.Variable();
            var.name = "@ARCHIVERID";
            // BigInt length 8 is declared even though the value sent is null.
            var.length = 8;
            var.encoding = XmlValueEncodingTypeEnum.Text;
            // The archiver and agent ids are always sent as null values from this method.
            var.VALUE = null;
            var.type = XmlVariableTypeEnum.BigInt;
            var.direction = XmlVariableDirectionEnum.Input;
            v.Add(var);

            var = new XML.ArchiverSProc.Variable();
            var.name = "@AGENTID";
            var.length = 8;
            var.encoding = XmlValueEncodingTypeEnum.Text;
            var.VALUE = null;
            var.type = XmlVariableTypeEnum.BigInt;
            var.direction = XmlVariableDirectionEnum.Input;
            v.Add(var);

            var = new XML.ArchiverSProc.Variable();
            var.name = "@COMPONENT";
            var.length = 100;
            var.encoding = XmlValueEncodingTypeEnum.Text;
            // The component name goes both into the command header and into the @COMPONENT
            // parameter.
            var.VALUE = componentName;
            var.type = XmlVariableTypeEnum.NVarChar;
            var.direction = XmlVariableDirectionEnum.Input;
            v.Add(var);

            var = new XML.ArchiverSProc.Variable();
            var.name = "@NAME";
            var.length = 100;
            var.encoding = XmlValueEncodingTypeEnum.Text;
            // With no ArchiverData the ternary yields null, so name, extension and location all
            // arrive as null values together.
            var.VALUE = (d != null) ? d.name : null;
            var.type = XmlVariableTypeEnum.NVarChar;
            var.direction = XmlVariableDirectionEnum.Input;
            v.Add(var);

            var = new XML.ArchiverSProc.Variable();
            var.name = "@EXTENSION";
            var.length = 10;
            var.encoding = XmlValueEncodingTypeEnum.Text;
            // The extension is capped at 10 by declaration.
            var.VALUE = (d != null) ? d.extension : null;
            var.type = XmlVariableTypeEnum.NVarChar;
            var.direction = XmlVariableDirectionEnum.Input;
            v.Add(var);

            var = new XML.ArchiverSProc.Variable();
            var.name = "@LOCATION";
            // The location may be up to 4000 characters long. Details and stack are each declared
            // as 1000.
            var.length = 4000;
            var.encoding = XmlValueEncodingTypeEnum.Text;
            var.VALUE = (d != null) ? d.location : null;
            var.type = XmlVariableTypeEnum.NVarChar;
            var.direction = XmlVariableDirectionEnum.Input;
            v.Add(var);

            var = new XML.ArchiverSProc.Variable();
            var.name = "@DETAILS";
            var.length = 1000;
            var.encoding = XmlValueEncodingTypeEnum.Text;
            // details and stack are passed through unchanged. Null values are not checked here.
            var.VALUE = details;
            var.type = XmlVariableTypeEnum.NVarChar;
            var.direction = XmlVariableDirectionEnum.Input;
            v.Add(var);

            var = new XML.ArchiverSProc.Variable();
            var.name = "@STACK";
            var.length = 1000;
            var.encoding = XmlValueEncodingTypeEnum.Text;
            var.VALUE = stack;
            var.type = XmlVariableTypeEnum.NVarChar;
            var.direction = XmlVariableDirectionEnum.Input;
            v.Add(var);

            var = new XML.ArchiverSProc.Variable();
            var.name = "@ERRORCODE";
            var.length = 4;
            var.encoding = XmlValueEncodingTypeEnum.Text;
            var.VALUE = "0";
            var.type = XmlVariableTypeEnum.Int;
            var.direction = XmlVariableDirectionEnum.Output;
            v.Add(var);

            // The list becomes the VARIABLE array in the order the Add calls ran, with @ERRORCODE
            // last.
            sproc.COMMAND.VARIABLE = v.ToArray();

            if (xmlDoc == null)
            {
                xmlDoc = XMLExImp.ToDocument(typeof(XML.ArchiverSProc), sproc);
            }
            else
            {
                xmlDoc.DocumentElement.AppendChild(xmlDoc.ImportNode(XMLExImp.ToNode(typeof(XML.ArchiverSProc), sproc), true));
            }
        }
        /// <summary> 
        /// Removes the temporary data streams of the items in the pending deletion queue and
        /// of the passed document.
        /// 1) Get all pending deletion items
        /// 2) For each item an ArchiverData document can be created for,
        ///    try to remove its temporary streams and drop it from the queue if that worked
        /// 3) Try to remove the temporary streams of the passed document
        /// 4) If that failed, add the passed document to the pending deletion queue
        /// </summary>    
        public static bool RemoveTemporaryDataStreams(XmlDocument xmlDoc, QueueLocationEnum queue)
        {
            // The pending deletion queue is read once up front, so the positions used further down
            // refer to this list as it was fetched.
            List<XmlDocument> docs = XML.PendingDeletionQueue.GetAllPendingItems();

            // Reset for every queued item before each attempt, so an earlier item's success never
            // causes a later item to be dropped from the queue.
            bool removedAll = false;

            // When the list is null, the queue pass is skipped and only the passed document is
            // handled.
            if (docs != null)
            {
                // The loop walks from the last item to the first. If deleting a position shifts
                // the positions after it, only items already visited move, so the i + 1 passed for
                // a later deletion still names the intended item.
                for (int i = docs.Count - 1; i >= 0; i--)
                {
                    XmlDocument d = docs[i];

                    // Queued documents that do not describe ArchiverData are skipped and stay in
                    // the queue untouched.
                    if (XML.ArchiverData.Exists(d))
                    {
                        // The file name is read only so the log line below can name it; if it
                        // cannot be read, the log shows an empty name.
                        string name = "";
                        // The name lookup sits in its own try, so a missing path cannot stop the
                        // removal attempt that follows.
                        try
                        {
                            // Takes the path attribute of the last VALUE_REFERENCES child. A
                            // missing node or attribute throws, and the catch below swallows that
                            // on purpose.
                            name = d.SelectSingleNode("ROOT/DATA/VALUE_REFERENCES").LastChild.Attributes["path"].Value;
                        }
                        catch
                        {
                        }
                        removedAll = false;
                        try
                        {
                            // Constructing ArchiverData and removing its streams share one try. An
                            // exception from either marks the item as failed and keeps it queued.
                            XML.ArchiverData data = new XML.ArchiverData(d);
                            // The item counts as removed only when RemoveAllTemporaryStreams
                            // returns true. A false result leaves it queued without any log entry.
                            if (data.RemoveAllTemporaryStreams(queue))
                            {
                                removedAll = true;
                            }
                        }
                        catch (Exception e)
                        {
                            removedAll = false;
                            // Only this exception path writes a log line, and the line includes
                            // the name read above.
                            Log.Write("Item was not deleted. Try next time! The file name was " + name);
                            // The same error code is reported here and for the passed document
                            // below, so the reports do not tell queue retries apart from first
                            // attempts.
                            ErrorReporting.Report(ErrorCodeEnum.FailedToRemoveRemoteFile, e);
                        }

                        // Only items whose streams were all removed leave the queue. Failed ones
                        // stay and are retried on the next call.
                        if (removedAll)
                        {
                            // DeletePendingItem takes a 1-based position, so the list index i is
                            // passed as i + 1. For example, the first item, at index 0, is deleted
                            // as position 1.
                            XML.PendingDeletionQueue.DeletePendingItem(i + 1);
                        }
                    }
                }
            }
            // The result returned to the caller covers only the passed document, never the queued
            // items handled above.
            bool removed = false;

            // The passed document gets a single attempt in this call. The try turns any exception
            // into a failure instead of letting it reach the caller.
            try
            {
                // If the passed document holds no ArchiverData, removed stays false, and the
                // document is still queued below.
                if (XML.ArchiverData.Exists(xmlDoc))
                {
                    XML.ArchiverData d = new XML.ArchiverData(xmlDoc);
                    // removed takes the method's result directly. A false return without an
                    // exception still counts as a failure and leads to queuing.
                    removed = d.RemoveAllTemporaryStreams(queue);
                }
            }
            catch (Exception e)
            {
                removed = false;
                // Unlike the queue loop, this path reports the error but writes no log line.
                ErrorReporting.Report(ErrorCodeEnum.FailedToRemoveRemoteFile, e);
            }
            // Any document whose streams were not removed is queued here, so a later call retries
            // it in the loop above.
            if (!removed)
            {

                // Queue the item so the removal is retried later
                XML.PendingDeletionQueue.AddPendingItem(xmlDoc);

            }
            // True only when the passed document's temporary streams were removed during this
            // call.
            return removed;
        }


        /// <summary>
        /// Queues MetaData.AddImage. No component name is set on this command, unlike most others
        /// here.
        /// </summary>
        public static void AddImage(byte[] image, string imageFileName, ref XmlDocument xmlDoc)
        {
            ArchiverSProc sproc = new ArchiverSProc();

            // Only the date is set in the header. component keeps whatever value a new
            // ArchiverSProc starts with.
            sproc.date = DateTime.Now;

            sproc.COMMAND.type = XmlCommandTypeEnum.SProc;
            sproc.COMMAND.name = "AlbeNix.Archiver.MetaData.AddImage";

            // Three variables: the image bytes, the file name and @ERRORCODE.
            List<ArchiverSProc.Variable> v = new List<XML.ArchiverSProc.Variable>();
            ArchiverSProc.Variable var = new XML.ArchiverSProc.Variable();

            var.name = "@IMAGE";
            // The Image parameter is declared with length 8 whatever its size. The bytes travel as
            // Base64 text, and the encoding flag tells the reader to decode them.
            var.length = 8;
            // Base64 turns every three bytes into four characters, so a 300-byte image becomes 400
            // characters of VALUE text.
            var.encoding = XmlValueEncodingTypeEnum.Base64;
            // Convert.ToBase64String throws ArgumentNullException for a null image.
            var.VALUE = Convert.ToBase64String(image);
            var.type = XmlVariableTypeEnum.Image;
            var.direction = XmlVariableDirectionEnum.Input;
            v.Add(var);
            
            var = new XML.ArchiverSProc.Variable();
            var.name = "@IMAGEFILENAME";
            // The file name is capped at 100 by declaration and may be null without error here.
            var.length = 100;
            var.encoding = XmlValueEncodingTypeEnum.Text;
            var.VALUE = imageFileName;
            var.type = XmlVariableTypeEnum.NVarChar;
            var.direction = XmlVariableDirectionEnum.Input;
            v.Add(var);

            var = new XML.ArchiverSProc.Variable();
            var.name = "@ERRORCODE";
            var.length = 4;
            var.encoding = XmlValueEncodingTypeEnum.Text;
            var.VALUE = "0";
            var.type = XmlVariableTypeEnum.Int;
            var.direction = XmlVariableDirectionEnum.Output;
            v.Add(var);

            sproc.COMMAND.VARIABLE = v.ToArray();

            if (xmlDoc == null)
            {
                xmlDoc = XMLExImp.ToDocument(typeof(XML.ArchiverSProc), sproc);
            }
            else
            {
                xmlDoc.DocumentElement.AppendChild(xmlDoc.ImportNode(XMLExImp.ToNode(typeof(XML.ArchiverSProc), sproc), true));
            }
        }

        public static void AddPropertyValue(string propertyName, string propertyValue, ref XmlDocument xmlDoc)
        {
            ArchiverSProc sproc = new ArchiverSProc();

            sproc.date = DateTime.Now;
            // Every property command gets this same label, whichever caller builds it.
            sproc.component = "AlbeNix Archiver Administration";
            // The name is set before the type here. As in SetPermission, the order of assignment
            // does not change the command.
            sproc.COMMAND.name = "AlbeNix.Archiver.MetaData.AddPropertyValue";
            sproc.COMMAND.type = XmlCommandTypeEnum.SProc;

            sproc.COMMAND.VARIABLE = new XML.ArchiverSProc.Variable[2];
            sproc.COMMAND.VARIABLE[0] = new XML.ArchiverSProc.Variable();
            sproc.COMMAND.VARIABLE[0].name = "@PROPERTY_NAME";
            sproc.COMMAND.VARIABLE[0].direction = XmlVariableDirectionEnum.Input;
            sproc.COMMAND.VARIABLE[0].type = XmlVariableTypeEnum.Char;
            // The property name is Char 50, while the value is NVarChar 150.
            sproc.COMMAND.VARIABLE[0].length = 50;
            sproc.COMMAND.VARIABLE[0].encoding = XmlValueEncodingTypeEnum.Text;
            sproc.COMMAND.VARIABLE[0].VALUE = propertyName;
            sproc.COMMAND.VARIABLE[1] = new XML.ArchiverSProc.Variable();
            sproc.COMMAND.VARIABLE[1].name = "@PROPERTY_VALUE";
            sproc.COMMAND.VARIABLE[1].direction = XmlVariableDirectionEnum.Input;
            sproc.COMMAND.VARIABLE[1].type = XmlVariableTypeEnum.NVarChar;
            sproc.COMMAND.VARIABLE[1].length = 150;
            sproc.COMMAND.VARIABLE[1].encoding = XmlValueEncodingTypeEnum.Text;
            sproc.COMMAND.VARIABLE[1].VALUE = propertyValue;

            if (xmlDoc == null)
            {
                xmlDoc = XMLExImp.ToDocument(typeof(XML.ArchiverSProc), sproc);
            }
            else
            {
                xmlDoc.DocumentElement.AppendChild(xmlDoc.ImportNode(XMLExImp.ToNode(typeof(XML.ArchiverSProc), sproc), true));
            }
        }
    }
}
