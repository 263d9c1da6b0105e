/*
 * Builds one XmlDocument from a fixed, ordered list of SQL scripts embedded in the executing
 * assembly: table scripts first, then stored procedures. SqlResourceManager loads the scripts and
 * each one is looked up by resource name. Each is then wrapped in a DataStorageScript and
 * serialized. The first script that serializes becomes the document, and each later one is
 * imported and appended under its root element. A script that throws is reported and left out, so
 * the result can hold fewer entries than the list. The finished document goes by reference to
 * CreateDataZeroRecords, with the assembly's full name, before it is returned.
 */
using System;
using System.Reflection;
using System.Xml;
using QuariTo.Utils;
using QuariTo.AlbeNix.Archiver.Data.Storage.Resources;
using QuariTo.AlbeNix.Archiver.XML;

namespace QuariTo.AlbeNix.Archiver.Data.Storage
{
    /// <summary>
    /// Has no state; its only member is the static builder below.
    /// </summary>
    public class Install
    {

        public static XmlDocument GetXmlLoadData()
        {

            // Stays null until the first script serializes; the null check in the loop uses this
            // to choose between creating the document and appending to it.
            XmlDocument doc = null;

            // загрузим все скрипты из сборки со смарти информацией
            SqlResourceManager srm = new SqlResourceManager(Assembly.GetExecutingAssembly());
            // Loads the scripts once, before any of the Get lookups below.
            srm.LoadSqlResources();

            // запишем в порядке то как засосем их
            System.Collections.Generic.List<SqlResScript> scripts = new System.Collections.Generic.List<SqlResScript>();
            // Entries reach the XML in the order of these Add calls, so moving a line moves that
            // script's position in the output.
            scripts.Add(srm.Get("QuariTo.AlbeNix.Archiver.Data.Storage.Resources.ppaCompressionMethod.Table.sql"));
            scripts.Add(srm.Get("QuariTo.AlbeNix.Archiver.Data.Storage.Resources.ppaEncryptionMethod.Table.sql"));
            scripts.Add(srm.Get("QuariTo.AlbeNix.Archiver.Data.Storage.Resources.ppaDataFlag.Table.sql"));
            scripts.Add(srm.Get("QuariTo.AlbeNix.Archiver.Data.Storage.Resources.ppaDataSourceLocationType.Table.sql"));

            scripts.Add(srm.Get("QuariTo.AlbeNix.Archiver.Data.Storage.Resources.ppaDataSourceLocation.Table.sql"));
            scripts.Add(srm.Get("QuariTo.AlbeNix.Archiver.Data.Storage.Resources.ppaDataStorage.Table.sql"));
            scripts.Add(srm.Get("QuariTo.AlbeNix.Archiver.Data.Storage.Resources.ppaDataStorageChunk.Table.sql"));
            scripts.Add(srm.Get("QuariTo.AlbeNix.Archiver.Data.Storage.Resources.ppaData.Table.sql"));
            scripts.Add(srm.Get("QuariTo.AlbeNix.Archiver.Data.Storage.Resources.ppaDataStorageFlag.Table.sql"));
            // The first stored procedure; every script above it is a table script.
            scripts.Add(srm.Get("QuariTo.AlbeNix.Archiver.Data.Storage.Resources.AlbeNix.Archiver.Information.DatabaseSize.StoredProcedure.sql"));

            scripts.Add(srm.Get("QuariTo.AlbeNix.Archiver.Data.Storage.Resources.AlbeNix.Archiver.DataStorage.GetData.StoredProcedure.sql"));
            scripts.Add(srm.Get("QuariTo.AlbeNix.Archiver.Data.Storage.Resources.AlbeNix.Archiver.DataStorage.GetDataChunkCount.StoredProcedure.sql"));
            scripts.Add(srm.Get("QuariTo.AlbeNix.Archiver.Data.Storage.Resources.AlbeNix.Archiver.DataStorage.ReadDataChunk.StoredProcedure.sql"));
            scripts.Add(srm.Get("QuariTo.AlbeNix.Archiver.Data.Storage.Resources.AlbeNix.Archiver.DataStorage.RemoveData.StoredProcedure.sql"));
            scripts.Add(srm.Get("QuariTo.AlbeNix.Archiver.Data.Storage.Resources.AlbeNix.Archiver.DataStorage.RemoveDataChunk.StoredProcedure.sql"));
            scripts.Add(srm.Get("QuariTo.AlbeNix.Archiver.Data.Storage.Resources.AlbeNix.Archiver.DataStorage.StoreLocation.StoredProcedure.sql"));
            scripts.Add(srm.Get("QuariTo.AlbeNix.Archiver.Data.Storage.Resources.AlbeNix.Archiver.DataStorage.StoreChunk.StoredProcedure.sql"));
            scripts.Add(srm.Get("QuariTo.AlbeNix.Archiver.Data.Storage.Resources.AlbeNix.Archiver.DataStorage.VerifyIntegrityChunk.StoredProcedure.sql"));
            scripts.Add(srm.Get("QuariTo.AlbeNix.Archiver.Data.Storage.Resources.AlbeNix.Archiver.Data.CreateTableZeroRecords.StoredProcedure.sql"));


            // сформируем XML
            foreach (SqlResScript ss in scripts)
            {
                // If Get returned null for a name, reading ss throws here; that exception, like
                // any other for this script, is caught below and only this script is skipped.
                try
                {
                    DataStorageScript s = new DataStorageScript();
                    // Every entry gets no value encoding and replace set to 0, whatever its script
                    // type.
                    s.encoding = XmlValueEncodingTypeEnum.none;
                    s.objectname = ss.ObjectName;
                    s.replace = 0;
                    s.SCRIPT = ss.ObjectBody;
                    // Default used when ObjectType cannot be parsed.
                    s.type = XmlScriptObjectTypeEnum.table;
                    try
                    {
                        // ignoreCase is true, so an ObjectType of "TABLE" parses to table. A null,
                        // empty or unknown name throws and is swallowed, which leaves the default.
                        // A numeric string parses even when no member has that value.
                        s.type = (XmlScriptObjectTypeEnum)Enum.Parse(
                            typeof(XmlScriptObjectTypeEnum),
                            ss.ObjectType,
                            true
                            );
                    }
                    catch { }

                    if (doc == null)
                    {
                        doc = XMLExImp.ToDocument(
                            typeof(DataStorageScript),
                            s
                        );
                    }
                    else
                    {
                        // ImportNode with deep true copies the node and its children into doc,
                        // because AppendChild rejects a node that belongs to another document.
                        doc.DocumentElement.AppendChild(
                            doc.ImportNode(
                                XMLExImp.ToNode(
                                    typeof(DataStorageScript),
                                    s
                                ), true
                            )
                        );
                    }

                }
                catch (Exception e1)
                {
                    // Reported and not rethrown, so the loop goes on with the next script.
                    ErrorReporting.Report(e1);
                }
            }

            // populate default datazero
            XmlClassUtils.CreateDataZeroRecords(Assembly.GetExecutingAssembly().FullName, ref doc);

            // Still null here if no script serialized, unless CreateDataZeroRecords assigned it
            // through the ref parameter.
            return doc;
        }
    }

}
