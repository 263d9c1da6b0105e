/*
 * Stores links between a folder report, a licensed user and a rule scope as rows of the
 * FolderReportUser table, using the inherited AddRow, UpdateRow, GetByID, DeleteRow and Rows
 * members. Rows become FolderReportUser objects by resolving their report and user ids through
 * TableFolderReport and TableLicensedUser instances built from this table. The XML methods read a
 * request of items, insert, update or delete each one, and write the affected records inside a
 * single Result element. The nested FolderReportUser reads and writes its own child elements, and
 * it turns ids into objects only when it is given a table.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using QuariTo.Data;
using QuariTo.Data.Common;
using QuariTo.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
{
   [Serializable]
   public class TableFolderReportUser : BaseTable, IXmlDataTableSerializable
   {
      /// <summary>
      /// Passed to every base constructor, so each overload works on the same table.
      /// </summary>
      const string constTableName = "FolderReportUser";

      /// <summary>
      /// Created on first use by the XmlSerializer property and reused for the life of this table
      /// object.
      /// </summary>
      private XmlDataRecordSerializer _xmlSerializer = null;

      public TableFolderReportUser(IInstallation installation, string pipe) : base (installation, pipe, constTableName) { }
      public TableFolderReportUser(BaseTable bt) : base(bt, constTableName) { }
      public TableFolderReportUser(IInstallation installation, IDataSessionManager dsm) : base (installation, dsm, constTableName) { }

      public int? AddFolderReportUser(IAdminUser user, IFolderReport folderReport, ILicensedUser licUser, RuleUserScopeEnum scope)
      {
         return AddFolderReportUser((IUser)user, folderReport, licUser, scope);
      }

      /// <summary>
      /// Only the three linking columns are written. The value from AddRow is returned unchanged,
      /// and InsertRowsXml reads it as the new row id through .Value.
      /// </summary>
      public int? AddFolderReportUser(IUser user, IFolderReport folderReport, ILicensedUser licUser, RuleUserScopeEnum scope)
      {
         Dictionary<string, object> data = new Dictionary<string,object>();

         data["FolderReportId"] = folderReport.Id;
         data["LicensedUserId"] = licUser.Id;
         // Stored as a short, so ToObject must unbox the column as a short before converting it
         // back to the enum.
         data["Scope"] = (short) scope;

         return AddRow(data);
      }

      public bool UpdateFolderReportUser(IAdminUser user, IFolderReportUser reportUser)
      {
         return UpdateFolderReportUser((IUser)user, reportUser);
      }

      /// <summary>
      /// Rewrites all three linking columns and stamps LMDate and LMUser from the caller. The row
      /// to change is chosen only by reportUser.Id.
      /// </summary>
      public bool UpdateFolderReportUser(IUser user, IFolderReportUser reportUser)
      {
         Dictionary<string, object> data = new Dictionary<string,object>();

         data["FolderReportId"] = reportUser.FolderReport.Id;
         data["LicensedUserId"] = reportUser.User.Id;
         data["Scope"] = (short)reportUser.Scope;
         data["LMDate"] = DateTime.Now;
         data["LMUser"] = user.Name;

         return UpdateRow(reportUser.Id, data);
      }

      /// <summary>
      /// Returns null when the row is missing or when either its folder report or its licensed user
      /// cannot be found, so a row that points at a missing record is not returned at all.
      /// </summary>
      public IFolderReportUser GetFolderReportUserById(int id)
      {
         Dictionary<string, object> record = GetByID(id);

         if (record != null)
         {
            // The helper tables are built from this table and disposed as soon as the two lookups
            // finish.
            using (TableFolderReport tfr = new TableFolderReport(this))
            using (TableLicensedUser tlu = new TableLicensedUser(this))
            {
               IFolderReport        folderReport = tfr.GetFolderReportByID((int) record["FolderReportId"]);
               ILicensedUser licensedUser = tlu.GetLicensedUserByID((int) record["LicensedUserId"]);

               if (folderReport != null && licensedUser != null)
               {
                  return ToObject(record, folderReport, licensedUser);
               }
            }
         }

         return null;
      }

      public bool DeleteFolderReportUser(IFolderReportUser user)
      {
         return DeleteRow(user.Id);
      }

      /// <summary>
      /// Collects the rows for the report with FolderReportUsers, then deletes each one by id. True
      /// is returned once the loop ends, whatever each DeleteRow call returns.
      /// </summary>
      public bool DeleteAllFolderReportUsers(IFolderReport fr)
      {
         foreach (IFolderReportUser user in FolderReportUsers(fr))
         {
            DeleteRow(user.Id);
         }

         return true;
      }

      /// <summary>
      /// Resolves both ids for every row. Rows whose report or user is not found are left out, so
      /// the list can be shorter than Rows.
      /// </summary>
      public List<IFolderReportUser> AllFolderReportUsers
      {
         get
         {
            List<IFolderReportUser> list = new List<IFolderReportUser>();

            using (TableFolderReport tfr = new TableFolderReport(this))
            using (TableLicensedUser tlu = new TableLicensedUser(this))
            {
               foreach (Dictionary<string, object> row in Rows)
               {
                  IFolderReport folderReport = tfr.GetFolderReportByID((int)row["FolderReportId"]);
                  ILicensedUser licensedUser = tlu.GetLicensedUserByID((int)row["LicensedUserId"]);

                  if (folderReport != null && licensedUser != null)
                  {
                     list.Add(ToObject(row, folderReport, licensedUser));
                  }
               }
            }

            return list;
         }
      }

      /// <summary>
      /// Selects rows whose FolderReportId equals folderReport.Id. The passed report object is
      /// reused for each match, and the licensed user is attached as returned, without a null
      /// check.
      /// </summary>
      public List<IFolderReportUser> FolderReportUsers(IFolderReport folderReport)
      {
         List<IFolderReportUser> users = new List<IFolderReportUser>();

         using (TableLicensedUser tsu = new TableLicensedUser(this))
         {
            foreach (Dictionary<string, object> row in Rows)
            {
               if ((int)row["FolderReportId"] == folderReport.Id)
               {
                  ILicensedUser licensedUser = tsu.GetLicensedUserByID((int)row["LicensedUserId"]);
                  users.Add(ToObject(row, folderReport, licensedUser));
               }
            }
         }

         return users;
      }

      private IFolderReportUser ToObject(Dictionary<string, object> row, IFolderReport folderReport, ILicensedUser user)
      {
         // The boxed short has to be unboxed as a short first, because unboxing it straight to int
         // throws an InvalidCastException. The int is then cast to the enum.
         return new FolderReportUser((int)row["FolderReportUserId"], folderReport, user, (RuleUserScopeEnum)(int)(short)row["Scope"]);
      }

      /// <summary>
      /// Drives both the property lookup in GetRowsXml and the type given to the record serializer.
      /// </summary>
      private Type XmlSerializationType
      {
         get { return typeof(FolderReportUser); }
      }

      private XmlDataRecordSerializer XmlSerializer
      {
         get
         {
            if (_xmlSerializer == null)
            {
               _xmlSerializer = new XmlDataRecordSerializer(XmlSerializationType);
            }

            return _xmlSerializer;
         }
      }

      /// <summary>
      /// For each item, the stored record is serialized first and the row is deleted after, so the
      /// output shows records as they were before deletion. Only each item's Id is used.
      /// </summary>
      public void DeleteRowsXml(XmlReader reader, XmlWriter writer)
      {
         using (XmlChunkWriter cwriter = new XmlChunkWriter(writer))
         {
            cwriter.WriteStartElement("Result");
            foreach (IFolderReportUser newSetting in DeserializeItems(reader))
            {
               XmlSerializer.Serialize(cwriter, GetFolderReportUserById(newSetting.Id));
               DeleteFolderReportUser(newSetting);
            }
            cwriter.WriteEndElement();
         }
      }

      public void GetRowsXml(XmlWriter writer)
      {
         GetRowsXml(writer, -1);
      }

      /// <summary>
      /// findColumn names a property of FolderReportUser, and values are compared with
      /// object.Equals, so the boxed types must match. For example, filtering on "Scope" with a
      /// boxed int 1 matches nothing, while the RuleUserScopeEnum value matches.
      /// </summary>
      public void GetRowsXml(XmlWriter writer, string findColumn, object findValue)
      {
         Type t = XmlSerializationType;
         System.Reflection.PropertyInfo prop = t.GetProperty(findColumn);

         using (XmlChunkWriter cwriter = new XmlChunkWriter(writer))
         {
            cwriter.WriteStartElement("Result");
            foreach (IFolderReportUser reportUser in AllFolderReportUsers)
            {
               if (Equals(prop.GetValue(reportUser, null), findValue))
               {
                  XmlSerializer.Serialize(cwriter, reportUser);
               }
            }
            cwriter.WriteEndElement();
         }
      }

      /// <summary>
      /// An id of -1 selects every resolvable record; this is what the writer-only overload passes.
      /// Any other id selects the record with that Id.
      /// </summary>
      public void GetRowsXml(XmlWriter writer, int id)
      {
         using (XmlChunkWriter cwriter = new XmlChunkWriter(writer))
         {
            cwriter.WriteStartElement("Result");

            foreach (IFolderReportUser reportUser in AllFolderReportUsers)
            {
               if (id == -1 || reportUser.Id == id)
               {
                  XmlSerializer.Serialize(writer, reportUser);
               }
            }

            cwriter.WriteEndElement();
         }
      }

      /// <summary>
      /// Each item supplies only its report, user and scope, and its own Id is ignored. The new row
      /// is read back by the id that AddRow assigned, so the output carries that id.
      /// </summary>
      public void InsertRowsXml(XmlReader reader, XmlWriter writer, IUser user)
      {
         using (XmlChunkWriter cwriter = new XmlChunkWriter(writer))
         {
            cwriter.WriteStartElement("Result");
            foreach (IFolderReportUser newSetting in DeserializeItems(reader))
            {
               int id = AddFolderReportUser(user, newSetting.FolderReport, newSetting.User, newSetting.Scope).Value;
               XmlSerializer.Serialize(writer, GetFolderReportUserById(id));
            }
            cwriter.WriteEndElement();
         }
      }

      /// <summary>
      /// Updates by each item's Id, then reads the row back so the output reflects what is stored.
      /// </summary>
      public void UpdateRowsXml(XmlReader reader, XmlWriter writer, IUser user)
      {
         using (XmlChunkWriter cwriter = new XmlChunkWriter(writer))
         {
            cwriter.WriteStartElement("Result");
            foreach (IFolderReportUser newSetting in DeserializeItems(reader))
            {
               UpdateFolderReportUser(user, newSetting);
               XmlSerializer.Serialize(writer, GetFolderReportUserById(newSetting.Id));
            }
            cwriter.WriteEndElement();
         }
      }

      /// <summary>
      /// If the reader is on an element, its children are walked. A child whose name equals the
      /// inherited Name is deserialized as an item, and any other child is passed over with Read.
      /// ReadEndElement then consumes the container's closing tag. Input that is not on an element
      /// yields an empty list.
      /// </summary>
      private List<IFolderReportUser> DeserializeItems(XmlReader reader)
      {
         List<IFolderReportUser> ret = new List<IFolderReportUser>();

         if (reader.MoveToContent() == XmlNodeType.Element)
         {
            using (XmlChunkReader input = new XmlChunkReader(reader))
            {
               while (input.MoveToContent() == XmlNodeType.Element)
               {
                  if (input.Name == Name)
                  {
                     // Passing this lets ReadXml resolve ReportId and UserId into objects.
                     ret.Add((IFolderReportUser)XmlSerializer.Deserialize(input, this));
                  }
                  else
                  {
                     input.Read();
                  }
               }
               input.ReadEndElement();
            }
         }

         return ret;
      }


      /// <summary>
      /// All four values are fixed at construction or by ReadXml. Only the three record flags have
      /// setters.
      /// </summary>
      public class FolderReportUser : IFolderReportUser
      {
         IFolderReport _folderReport;
         int _id;
         ILicensedUser _user;
         RuleUserScopeEnum _scope;
         bool _newRecord;
         bool _changedRecord;
         bool _deleteRecord;

         /// <summary>
         /// Starting values that ReadXml overwrites for each element it finds. Anything missing
         /// from the XML stays -1, null or Include.
         /// </summary>
         public FolderReportUser() : this(-1, null, null, RuleUserScopeEnum.Include) { }

         public FolderReportUser(int id, IFolderReport folderReport, ILicensedUser user, RuleUserScopeEnum scope)
         {
            _folderReport = folderReport;
            _id = id;
            _user = user;
            _scope = scope;
         }

         #region IFolderReportUser Members

         public IFolderReport FolderReport
         {
            get { return _folderReport; }
         }

         public int Id
         {
            get { return _id; }
         }

         public ILicensedUser User
         {
            get { return _user; }
         }

         public RuleUserScopeEnum Scope
         {
            get { return _scope; }
         }

         #endregion

         #region ITableRecord Members

         public bool NewRecord
         {
            get { return _newRecord; }
            set { _newRecord = value; }
         }

         public bool ChangedRecord
         {
            get { return _changedRecord; }
            set { _changedRecord = value; }
         }

         public bool DeleteRecord
         {
            get { return _deleteRecord; }
            set { _deleteRecord = value; }
         }

         #endregion

         #region IXmlSerializable Members

         public System.Xml.Schema.XmlSchema GetSchema()
         {
            return null;
         }

         /// <summary>
         /// With no table, ReportId and UserId cannot be resolved, so FolderReport and User stay as
         /// they were.
         /// </summary>
         public void ReadXml(XmlReader reader)
         {
            ReadXml(reader, null);
         }
         
         /// <summary>
         /// Each known element is read and then continue moves to the next child. For ReportId or
         /// UserId with no table, break falls through to the read below, which discards the value.
         /// For example, with a table, the children ReportId 5, Id 12, UserId 7 and Scope Include
         /// give a record for report 5, id 12 and user 7 with Include scope.
         /// </summary>
         public void ReadXml(XmlReader reader, BaseTable table)
         {
            if (reader.MoveToContent() == XmlNodeType.Element)
            {
               using (XmlChunkReader cr = new XmlChunkReader(reader))
               {
                  while (cr.MoveToContent() == XmlNodeType.Element)
                  {
                     switch (cr.Name)
                     {
                        case "ReportId":
                           if (table != null)
                           {
                              using (TableFolderReport tfr = new TableFolderReport(table))
                              {
                                 _folderReport = tfr.GetFolderReportByID(XmlConvert.ToInt32(cr.ReadElementContentAsString()));
                              }
                              continue;
                           }
                           break;
                        case "Id":
                           _id = XmlConvert.ToInt32(cr.ReadElementContentAsString());
                           continue;
                        case "UserId":
                           if (table != null)
                           {
                              using (TableLicensedUser tsu = new TableLicensedUser(table))
                              {
                                 _user = tsu.GetLicensedUserByID(XmlConvert.ToInt32(cr.ReadElementContentAsString()));
                              }
                              continue;
                           }
                           break;
                        case "Scope":
                           // Accepts the enum name that WriteXml writes, and Enum.Parse also
                           // accepts a numeric string. An unknown name throws ArgumentException.
                           _scope = (RuleUserScopeEnum)Enum.Parse(typeof(RuleUserScopeEnum), cr.ReadElementContentAsString());
                           continue;
                        default:
                           // Unknown elements are skipped whole, including any children they have.
                           cr.Skip();
                           continue;
                     }
                     // Consumes a ReportId or UserId element that could not be resolved so the
                     // loop can advance.
                     cr.ReadElementContentAsString();
                  }
                  // Closes the element that wraps this record.
                  cr.ReadEndElement();
               }
            }
         }

         /// <summary>
         /// Writes ids rather than nested objects, using the element names that ReadXml expects.
         /// FolderReport and User are dereferenced here, so both must be set.
         /// </summary>
         public void WriteXml(XmlWriter writer)
         {
            using (XmlChunkWriter cw = new XmlChunkWriter(writer))
            {
               cw.WriteElementString("ReportId", XmlConvert.ToString(FolderReport.Id));
               cw.WriteElementString("Id", XmlConvert.ToString(this.Id));
               cw.WriteElementString("UserId", XmlConvert.ToString(this.User.Id));
               cw.WriteElementString("Scope", this.Scope.ToString());
            }
         }

         #endregion
      }
   }
}
