/*
 * Builds an XML document describing database objects to install, from SQL scripts embedded in this
 * assembly. GetXmlLoadData loads the scripts through SqlResourceManager and picks a fixed list of
 * them by resource name. It wraps each one in a DataStorageScript and serializes it with XMLExImp.
 * The first script that serializes becomes the document and each later one is appended under its
 * root, so element order follows list order. Zero records for this assembly are added at the end.
 */
namespace QuariTo.AlbeNix.Archiver.Data.Storage
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using QuariTo.AlbeNix.Archiver.XML;
    using QuariTo.Utils;
    using System.Xml;

    public class Install
    {
        /// <summary>
        /// Takes no input; everything comes from resources compiled into the executing assembly.
        /// </summary>
        public static XmlDocument GetXmlLoadData()
        {
            XmlDocument doc = null;
            

            //set up resource manager
            SqlResourceManager resourcemanager = new SqlResourceManager(Assembly.GetExecutingAssembly());
            // Called once, before the lookups by full resource name below.
            resourcemanager.LoadSqlResources();

            //fetch all sql resources
            List<SqlResScript> resources = new List<SqlResScript>();
            // Table scripts are listed first, so their elements precede the procedure elements in
            // the resulting document.
            resources.Add(resourcemanager.Get("QuariTo.AlbeNix.Archiver.Data.Storage.Resources.dbo.ppaCompressionMethod.Table.sql"));
            resources.Add(resourcemanager.Get("QuariTo.AlbeNix.Archiver.Data.Storage.Resources.dbo.ppaEncryptionMethod.Table.sql"));
            resources.Add(resourcemanager.Get("QuariTo.AlbeNix.Archiver.Data.Storage.Resources.dbo.ppaDataFlag.Table.sql"));
            resources.Add(resourcemanager.Get("QuariTo.AlbeNix.Archiver.Data.Storage.Resources.dbo.ppaDataSourceLocationType.Table.sql"));
            resources.Add(resourcemanager.Get("QuariTo.AlbeNix.Archiver.Data.Storage.Resources.dbo.ppaDataSourceLocation.Table.sql"));
            resources.Add(resourcemanager.Get("QuariTo.AlbeNix.Archiver.Data.Storage.Resources.dbo.ppaDataStorage.Table.sql"));
            resources.Add(resourcemanager.Get("QuariTo.AlbeNix.Archiver.Data.Storage.Resources.dbo.ppaDataStorageChunk.Table.sql"));
            resources.Add(resourcemanager.Get("QuariTo.AlbeNix.Archiver.Data.Storage.Resources.dbo.ppaData.Table.sql"));
            resources.Add(resourcemanager.Get("QuariTo.AlbeNix.Archiver.Data.Storage.Resources.dbo.ppaDataStorageFlag.Table.sql"));
			  
			resources.Add(resourcemanager.Get("QuariTo.AlbeNix.Archiver.Data.Storage.Resources.dbo.AlbeNix.Archiver.Information.DatabaseSize.StoredProcedure.sql"));
            resources.Add(resourcemanager.Get("QuariTo.AlbeNix.Archiver.Data.Storage.Resources.dbo.AlbeNix.Archiver.Information.DatabaseSizeEx.StoredProcedure.sql"));
            resources.Add(resourcemanager.Get("QuariTo.AlbeNix.Archiver.Data.Storage.Resources.dbo.AlbeNix.Archiver.DataStorage.GetData.StoredProcedure.sql"));
            resources.Add(resourcemanager.Get("QuariTo.AlbeNix.Archiver.Data.Storage.Resources.dbo.AlbeNix.Archiver.DataStorage.GetDataChunkCount.StoredProcedure.sql"));
            resources.Add(resourcemanager.Get("QuariTo.AlbeNix.Archiver.Data.Storage.Resources.dbo.AlbeNix.Archiver.DataStorage.ReadDataChunk.StoredProcedure.sql"));
            resources.Add(resourcemanager.Get("QuariTo.AlbeNix.Archiver.Data.Storage.Resources.dbo.AlbeNix.Archiver.DataStorage.RemoveData.StoredProcedure.sql"));
            resources.Add(resourcemanager.Get("QuariTo.AlbeNix.Archiver.Data.Storage.Resources.dbo.AlbeNix.Archiver.DataStorage.RemoveDataChunk.StoredProcedure.sql"));
            resources.Add(resourcemanager.Get("QuariTo.AlbeNix.Archiver.Data.Storage.Resources.dbo.AlbeNix.Archiver.DataStorage.StoreData.StoredProcedure.sql"));
            resources.Add(resourcemanager.Get("QuariTo.AlbeNix.Archiver.Data.Storage.Resources.dbo.AlbeNix.Archiver.DataStorage.StoreLocation.StoredProcedure.sql"));
            resources.Add(resourcemanager.Get("QuariTo.AlbeNix.Archiver.Data.Storage.Resources.dbo.AlbeNix.Archiver.DataStorage.StoreChunk.StoredProcedure.sql"));
            resources.Add(resourcemanager.Get("QuariTo.AlbeNix.Archiver.Data.Storage.Resources.dbo.AlbeNix.Archiver.DataStorage.VerifyIntegrity.StoredProcedure.sql"));
            resources.Add(resourcemanager.Get("QuariTo.AlbeNix.Archiver.Data.Storage.Resources.dbo.AlbeNix.Archiver.DataStorage.VerifyIntegrityChunk.StoredProcedure.sql"));
            resources.Add(resourcemanager.Get("QuariTo.AlbeNix.Archiver.Data.Storage.Resources.dbo.AlbeNix.Archiver.Data.CreateTableZeroRecords.StoredProcedure.sql"));
            
            resources.Add(resourcemanager.Get("QuariTo.AlbeNix.Archiver.Data.Storage.Resources.dbo.usp_AddExtendedProperty.StoredProcedure.sql"));
            resources.Add(resourcemanager.Get("QuariTo.AlbeNix.Archiver.Data.Storage.Resources.dbo.usp_GrantDatabaseRolesPermissions.StoredProcedure.sql"));
            resources.Add(resourcemanager.Get("QuariTo.AlbeNix.Archiver.Data.Storage.Resources.dbo.PPA.DS.UpdateScripts.SP.sql"));


            // Each script has its own try block, so one failing entry does not stop the remaining
            // entries from being added.
            foreach (SqlResScript resource in resources)
            {
                try
                {
                    DataStorageScript script = new DataStorageScript();
                    // Every entry is marked plain text with replace set to 0, and carries the
                    // resource's object name and its body as SCRIPT.
                    script.encoding = XmlValueEncodingTypeEnum.PlainText;
                    script.objectname = resource.ObjectName;
                    script.replace = 0;
                    script.SCRIPT = resource.ObjectBody;
                    // Set before parsing so the entry keeps this value when the parse below
                    // throws.
                    script.type = XmlScriptObjectTypeEnum.XMLDS_OBJ_UNDEFINED;
                    try
                    {
                        // Case-insensitive parse of the resource's object type. If the text names
                        // no member of XmlScriptObjectTypeEnum, Enum.Parse throws, the empty catch
                        // swallows it, and the type stays XMLDS_OBJ_UNDEFINED.
                        script.type = (XmlScriptObjectTypeEnum)Enum.Parse(typeof(XmlScriptObjectTypeEnum),resource.ObjectType,true);
                    }
                    catch { }

                    // doc stays null until the first entry serializes without throwing, so that
                    // entry defines the document and its root element.
                    if (doc == null)
                    {
                        doc = XMLExImp.ToDocument(typeof(DataStorageScript), script);
                    }
                    else
                    {
                        // The node comes from a separate serialization, so ImportNode deep-copies
                        // it into doc; appending a node owned by another XmlDocument would throw.
                        doc.DocumentElement.AppendChild(doc.ImportNode(XMLExImp.ToNode(typeof(DataStorageScript), script), true));
                    }
                }
                catch (Exception exc)
                {
					// A failing entry is reported here and skipped, and the loop moves to the next
					// script.
					ErrorReporting.Report(exc);
                }
            }


           //populate basic data zero records
            XmlClassUtils.CreateDataZeroRecords(Assembly.GetExecutingAssembly().FullName, ref doc);

            return doc;
        }
    }
}
