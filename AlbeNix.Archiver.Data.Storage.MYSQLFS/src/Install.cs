using System;
using System.Reflection;
using System.Xml;
using QuariTo.Utils;
using QuariTo.AlbeNix.Archiver.XML;

namespace QuariTo.AlbeNix.Archiver.Data.Storage
{
    /// <summary>
    /// The installation XML of the driver: its tables and stored procedures (tables first, in
    /// dependency order), then the starter records.
    /// </summary>
    public class Install
    {
        private static readonly string[] Scripts = {
            "ppaCompressionMethod.Table.sql", "ppaEncryptionMethod.Table.sql", "ppaDataFlag.Table.sql",
            "ppaDataSourceLocationType.Table.sql", "ppaDataSourceLocation.Table.sql", "ppaDataStorage.Table.sql",
            "ppaData.Table.sql", "ppaDataStorageFlag.Table.sql",
            "AlbeNix.Archiver.DataStorage.StoreLocation.StoredProcedure.sql", "AlbeNix.Archiver.DataStorage.SetChecksum.StoredProcedure.sql",
            "AlbeNix.Archiver.DataStorage.GetData.StoredProcedure.sql", "AlbeNix.Archiver.DataStorage.RemoveData.StoredProcedure.sql",
            "AlbeNix.Archiver.DataStorage.VerifyIntegrity.File.StoredProcedure.sql", "AlbeNix.Archiver.Data.CreateTableZeroRecords.StoredProcedure.sql",
        };

        public static XmlDocument GetXmlLoadData()
        {
            XmlDocument doc = null;
            SqlResourceManager srm = new SqlResourceManager(Assembly.GetExecutingAssembly());
            srm.LoadSqlResources();
            foreach (string name in Scripts)
            {
                try
                {
                    SqlResScript ss = srm.Get("QuariTo.AlbeNix.Archiver.Data.Storage.Resources." + name);
                    DataStorageScript s = new DataStorageScript();
                    s.encoding = XmlValueEncodingTypeEnum.none;
                    s.objectname = ss.ObjectName;
                    s.replace = 0;
                    s.SCRIPT = ss.ObjectBody;
                    s.type = (XmlScriptObjectTypeEnum)Enum.Parse(typeof(XmlScriptObjectTypeEnum), ss.ObjectType, true);
                    if (doc == null)
                        doc = XMLExImp.ToDocument(typeof(DataStorageScript), s);
                    else
                        doc.DocumentElement.AppendChild(doc.ImportNode(XMLExImp.ToNode(typeof(DataStorageScript), s), true));
                }
                catch (Exception e)
                {
                    ErrorReporting.Report(e);
                }
            }
            XmlClassUtils.CreateDataZeroRecords(Assembly.GetExecutingAssembly().FullName, ref doc);
            return doc;
        }
    }
}
