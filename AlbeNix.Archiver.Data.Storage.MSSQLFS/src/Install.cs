/*
 * Builds one XML document that describes SQL install scripts embedded in the executing assembly:
 * several tables, then stored procedures. Each named resource is wrapped in a DataStorageScript
 * with base64 encoding and a replace policy of No; its type is taken from the script's ObjectType
 * where that parses. The first wrapped script becomes the document, and each later one is imported
 * and appended under its root element. A script that fails is reported and left out while the rest
 * go on. The finished document, or null if none succeeded, is then passed by reference to
 * CreateDataZeroRecords and returned.
 */
namespace QuariTo.AlbeNix.Archiver.Data.Storage
{
  using System;
  using System.Reflection;
  using System.Collections.Generic;
  using System.IO;
  using System.Xml;
  
  using QuariTo.Utils;
  using QuariTo.AlbeNix.Archiver.XML;

  public class Install
  {

    public static XmlDocument GetXmlLoadData()
    {
      XmlDocument ret = null;
      SqlResourceManager mng = new SqlResourceManager(Assembly.GetExecutingAssembly());
      mng.LoadSqlResources();
      // The order of the Add calls sets the order in which the scripts appear in the returned
      // document.
      List<SqlResScript> fls = new List<SqlResScript>();
      fls.Add(mng.Get("QuariTo.AlbeNix.Archiver.Data.Storage.Resources.dbo.ppaCompressionMethod.Table.sql"));
      fls.Add(mng.Get("QuariTo.AlbeNix.Archiver.Data.Storage.Resources.dbo.ppaEncryptionMethod.Table.sql"));
      fls.Add(mng.Get("QuariTo.AlbeNix.Archiver.Data.Storage.Resources.dbo.ppaDataFlag.Table.sql"));
      fls.Add(mng.Get("QuariTo.AlbeNix.Archiver.Data.Storage.Resources.dbo.ppaDataSourceLocationType.Table.sql"));
      fls.Add(mng.Get("QuariTo.AlbeNix.Archiver.Data.Storage.Resources.dbo.ppaDataSourceLocation.Table.sql"));
      fls.Add(mng.Get("QuariTo.AlbeNix.Archiver.Data.Storage.Resources.dbo.ppaDataStorage.Table.sql"));
      fls.Add(mng.Get("QuariTo.AlbeNix.Archiver.Data.Storage.Resources.dbo.ppaData.Table.sql"));
      fls.Add(mng.Get("QuariTo.AlbeNix.Archiver.Data.Storage.Resources.dbo.ppaDataStorageFlag.Table.sql"));
      fls.Add(mng.Get("QuariTo.AlbeNix.Archiver.Data.Storage.Resources.dbo.AlbeNix.Archiver.DataStorage.GetData.StoredProcedure.sql"));
      fls.Add(mng.Get("QuariTo.AlbeNix.Archiver.Data.Storage.Resources.dbo.AlbeNix.Archiver.DataStorage.RemoveData.StoredProcedure.sql"));
      fls.Add(mng.Get("QuariTo.AlbeNix.Archiver.Data.Storage.Resources.dbo.AlbeNix.Archiver.DataStorage.StoreData.StoredProcedure.sql"));
      fls.Add(mng.Get("QuariTo.AlbeNix.Archiver.Data.Storage.Resources.dbo.AlbeNix.Archiver.DataStorage.StoreLocation.StoredProcedure.sql"));
      fls.Add(mng.Get("QuariTo.AlbeNix.Archiver.Data.Storage.Resources.dbo.AlbeNix.Archiver.DataStorage.VerifyIntegrity.StoredProcedure.sql"));
      fls.Add(mng.Get("QuariTo.AlbeNix.Archiver.Data.Storage.Resources.dbo.AlbeNix.Archiver.DataStorage.VerifyIntegrity.File.StoredProcedure.sql"));
      fls.Add(mng.Get("QuariTo.AlbeNix.Archiver.Data.Storage.Resources.dbo.AlbeNix.Archiver.Information.DatabaseSize.StoredProcedure.sql"));
      fls.Add(mng.Get("QuariTo.AlbeNix.Archiver.Data.Storage.Resources.dbo.AlbeNix.Archiver.Information.DatabaseSizeEx.StoredProcedure.sql"));
      fls.Add(mng.Get("QuariTo.AlbeNix.Archiver.Data.Storage.Resources.dbo.AlbeNix.Archiver.Data.CreateTableZeroRecords.StoredProcedure.sql"));
      fls.Add(mng.Get("QuariTo.AlbeNix.Archiver.Data.Storage.Resources.dbo.AlbeNix.Archiver.DataStorage.SetChecksum.StoredProcedure.sql"));
      fls.Add(mng.Get("QuariTo.AlbeNix.Archiver.Data.Storage.Resources.dbo.PPA.DSFS.UpdateScripts.SP.sql"));
      
      foreach(SqlResScript d in fls)
      {
        try
        {
          DataStorageScript s = new DataStorageScript();
          s.encoding = XmlValueEncodingTypeEnum.EncodeBase64;
          s.objectname = d.ObjectName;
          s.replace = XmlPolicyEnum.No;
          s.SCRIPT = d.ObjectBody;
          s.type = XmlScriptObjectTypeEnum.User;
          // The parse ignores case; if ObjectType does not name a member, the exception is
          // swallowed and the type stays User.
          try{s.type = (XmlScriptObjectTypeEnum)Enum.Parse(typeof(XmlScriptObjectTypeEnum), d.ObjectType, true);}catch{}

          // ret stays null until the first script converts without throwing, so if the first
          // script fails, the next good one becomes the root.
          if (ret == null)
          {
            ret = XMLExImp.ToDocument(typeof(DataStorageScript), s);
          }
          else
          { 
            // The node comes from a separate document, so it must be imported, with deep copy of
            // its children, before it can be appended here.
            ret.DocumentElement.AppendChild(ret.ImportNode(XMLExImp.ToNode(typeof(DataStorageScript), s), true));
          }
        }
        catch (Exception e)                                                             
        {                                                                                 
          // The script that threw is simply missing from the result; the loop carries on with the
          // next one.
          ErrorReporting.Report(e);                                                     
        }
      }

      // Passed by reference, so this call can replace the document, including when every script
      // failed and ret is still null.
      XmlClassUtils.CreateDataZeroRecords(Assembly.GetExecutingAssembly().FullName, ref ret);
      return ret;
    }
  }
}
