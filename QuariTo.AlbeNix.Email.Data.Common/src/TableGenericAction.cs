/*
 * Stores and loads generic actions: each row carries a primary action, optional secondary actions
 * and an optional notification, and the code converts it between column dictionaries,
 * GenericAction objects and XML. Add and Update flatten an action into a column dictionary for
 * BaseTable's AddRow or UpdateRow. Reads go through GetByID or Rows and then ToObject, which
 * rebuilds the object and loads its folder and templates through new TableAdminFolder and
 * TableTemplate instances built from this table. Listings keep only rows whose InstallationId
 * equals CurrentInstallation's Id. The XML methods parse records from a reader, apply each one to
 * the store, and write the resulting records inside a Result element. The nested GenericAction
 * class holds one record, derives display text and a stop-processing flag from its primary action,
 * and reads and writes its own XML form.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using QuariTo.Common;
using QuariTo.Data;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Resources;


namespace QuariTo.AlbeNix.Email.Data.Common {
   [Serializable()]
   public class TableGenericAction : BaseTable, IXmlDataTableSerializable {
      /// <summary>
      /// Every constructor passes this name to the base, so an instance addresses the same table
      /// whichever connection source it is given.
      /// </summary>
      private const string constTableName = "GenericAction";
      public TableGenericAction(IInstallation installation, string pipe) : base(installation, pipe, constTableName) { }
      /// <summary>
      /// Reuses an existing table's context; ToObject and ReadXml use this form to create
      /// TableAdminFolder and TableTemplate instances from this table.
      /// </summary>
      public TableGenericAction(BaseTable bt) : base(bt, constTableName) { }
      public TableGenericAction(IInstallation installation, IDataSessionManager dsm) : base(installation, dsm, constTableName) { }

      #region IGenericAction methods

      /// <summary>
      /// The explicit cast selects the IUser overload, which reads only the user's Name for the
      /// audit columns.
      /// </summary>
      public IGenericAction AddGenericAction(IAdminUser user, IAdminFolder folder, string name, string description, GenericActionTypeEnum type, GenericPrimaryActionEnum primaryAction, string primaryActionData, bool secActionAddHeader, IXHeader secActionHeader, bool secActionAddTag, ITemplate secActionTag, bool secActionSetSCL, ISCL secActionSCL, bool secActionBlacklistIP, bool secActionBlacklistCountry, bool secActionBlacklistEmail, bool secActionBlacklistDomain, bool secActionWhitelistIP, bool secActionWhitelistCountry, bool secActionWhitelistEmail, bool secActionWhitelistDomain, INotification notification) {
         return AddGenericAction((IUser)user, folder, name, description, type, primaryAction, primaryActionData, secActionAddHeader, secActionHeader, secActionAddTag, secActionTag, secActionSetSCL, secActionSCL, secActionBlacklistIP, secActionBlacklistCountry, secActionBlacklistEmail, secActionBlacklistDomain, secActionWhitelistIP, secActionWhitelistCountry, secActionWhitelistEmail, secActionWhitelistDomain, notification);
      }
      /// <summary>
      /// Builds one column dictionary, inserts it, and then reads the new row back by its key, so
      /// the caller gets a resolved object (folder, templates, audit stamps) rather than the
      /// inputs. When a secondary-action flag is false, its detail columns are left out of the
      /// dictionary, and the matching argument may be null.
      /// </summary>
      public IGenericAction AddGenericAction(IUser user, IAdminFolder folder, string name, string description, GenericActionTypeEnum type, GenericPrimaryActionEnum primaryAction, string primaryActionData, bool secActionAddHeader, IXHeader secActionHeader, bool secActionAddTag, ITemplate secActionTag, bool secActionSetSCL, ISCL secActionSCL, bool secActionBlacklistIP, bool secActionBlacklistCountry, bool secActionBlacklistEmail, bool secActionBlacklistDomain, bool secActionWhitelistIP, bool secActionWhitelistCountry, bool secActionWhitelistEmail, bool secActionWhitelistDomain, INotification notification) {
         Dictionary<string, object> record = new Dictionary<string, object>();

         // The installation comes from this table, not from the folder, and GenericActions filters
         // on this column, so the row is listed only by tables bound to the same installation.
         record["InstallationId"] = CurrentInstallation.Id;
         // folder must be non-null; only its Id is stored, and ToObject loads the folder again
         // from this id.
         record["FolderId"] = folder.Id;
         record["Name"] = name;
         record["Description"] = description;
         // ToObject unboxes Type as Int16 and PriAction straight to the enum, so the stored column
         // types must match these casts, or the unbox throws InvalidCastException.
         record["Type"] = (Int16)type;
         record["PriAction"] = (Int32)primaryAction;
         record["PriActionData"] = primaryActionData;
         record["SecActionAddHeader"] = secActionAddHeader;
         // The header's name and value are read only when the flag is true, so secActionHeader may
         // be null when it is false.
         if (secActionAddHeader) {
            record["SecActionAddHeaderName"] = secActionHeader.Name;
            record["SecActionAddHeaderValue"] = secActionHeader.Value;
         }
         record["SecActionAddTag"] = secActionAddTag;
         if (secActionAddTag) {
            record["SecActionAddTagId"] = secActionTag.Id;
         }
         record["SecActionSetSCL"] = secActionSetSCL;
         if (secActionSetSCL) {
            // The SCL is stored through FormattedValue; ToObject unboxes the column as short to
            // rebuild it with new SCL.
            record["SecActionSetSCLValue"] = secActionSCL.FormattedValue;
         }
         record["SecActionBlacklistIP"] = secActionBlacklistIP;
         record["SecActionBlacklistCountry"] = secActionBlacklistCountry;
         record["SecActionBlacklistEmail"] = secActionBlacklistEmail;
         record["SecActionBlacklistDomain"] = secActionBlacklistDomain;
         record["SecActionWhitelistIP"] = secActionWhitelistIP;
         record["SecActionWhitelistCountry"] = secActionWhitelistCountry;
         record["SecActionWhitelistEmail"] = secActionWhitelistEmail;
         record["SecActionWhitelistDomain"] = secActionWhitelistDomain;
         // ToObject reads this flag first: when it is false, no Notification* column is read and
         // the rebuilt action has a null Notification.
         record["HasNotification"] = (notification != null);
         if (notification != null) {
            record["NotificationFrom"] = notification.From.ToString();
            record["NotificationReplyTo"] = (notification.ReplyTo != null ? notification.ReplyTo.Address : (string)null);
            // Each recipient flag is stored as true only when the notification requests that
            // recipient and has a template for it, and the Id column gets the template's Id under
            // the same condition. Example: ToSender true with a null SenderTemplate stores false
            // and null; ToSender true with a template of Id 5 stores true and 5.
            record["NotificationToSender"] = ((notification.ToSender == true) && (notification.SenderTemplate != null));
            record["NotificationToSenderId"] = ((notification.ToSender == false) || (notification.SenderTemplate == null) ? (int?)null : notification.SenderTemplate.Id);
            record["NotificationToSenderManager"] = ((notification.ToSenderManager == true) && (notification.SenderManagerTemplate != null));
            record["NotificationToSenderManagerId"] = ((notification.ToSenderManager == false) || (notification.SenderManagerTemplate == null) ? (int?)null : notification.SenderManagerTemplate.Id);
            record["NotificationToRecipient"] = ((notification.ToRecipient == true) && (notification.RecipientTemplate != null));
            record["NotificationToRecipientId"] = ((notification.ToRecipient == false) || (notification.RecipientTemplate == null) ? (int?)null : notification.RecipientTemplate.Id);
            record["NotificationToRecipientManager"] = ((notification.ToRecipientManager == true) && (notification.RecipientManagerTemplate != null));
            record["NotificationToRecipientManagerId"] = ((notification.ToRecipientManager == false) || (notification.RecipientManagerTemplate == null) ? (int?)null : notification.RecipientManagerTemplate.Id);
            record["NotificationToAdministrator"] = ((notification.ToAdministrator == true) && (notification.AdministratorTemplate != null));
            record["NotificationToAdministratorId"] = ((notification.ToAdministrator == false) || (notification.AdministratorTemplate == null) ? (int?)null : notification.AdministratorTemplate.Id);
            record["NotificationToOther"] = ((notification.ToOther == true) && (notification.OtherTemplate != null));
            // The other-recipient address text is stored only under the same condition as its
            // flag; otherwise the column is null.
            record["NotificationToOtherEmail"] = ((notification.ToOther == true) && (notification.OtherTemplate != null) ? notification.OtherEmail.ToString() : (string)null);
            record["NotificationToOtherId"] = ((notification.ToOther == false) || (notification.OtherTemplate == null) ? (int?)null : notification.OtherTemplate.Id);
         }
         // Creation and last-modified stamps start with the same user and local time, from two
         // separate DateTime.Now calls.
         record["CDate"] = DateTime.Now;
         record["CUser"] = user.Name;
         record["LMDate"] = DateTime.Now;
         record["LMUser"] = user.Name;

         // AddRow returns the new row's key, or null when no key comes back.
         int? generalActionId = base.AddRow(record);

         // A missing key is turned into a DataAccessException that names the table, so callers
         // never receive null from a failed insert.
         if (!generalActionId.HasValue) {
            throw new DataAccessException(String.Format("Failed to create record in table '{0}'", constTableName));
         }

         // Reading the row back gives the object its stored Id and the values exactly as ToObject
         // maps them, including NoAction becoming Identify.
         return GetGenericActionByID(generalActionId.Value);
      }

      public bool UpdateGenericAction(IAdminUser user, IGenericAction genericAction) {
         // Same forwarding as the Add overload: the cast only picks the IUser version.
         return UpdateGenericAction((IUser)user, genericAction);
      }
      /// <summary>
      /// Writes the editable columns of the object to the row keyed by genericAction.Id and returns
      /// UpdateRow's result. InstallationId, CDate and CUser are not in the dictionary, so this
      /// method does not set them.
      /// </summary>
      public bool UpdateGenericAction(IUser user, IGenericAction genericAction) {
         Dictionary<string, object> record = new Dictionary<string, object>();

         // Folder must be non-null; only its Id is written.
         record["FolderId"] = genericAction.Folder.Id;
         record["Name"] = genericAction.Name;
         record["Description"] = genericAction.Description;
         record["Type"] = (Int16)genericAction.Type;
         record["PriAction"] = (Int32)genericAction.PrimaryAction;
         record["PriActionData"] = genericAction.PrimaryActionData;
         record["SecActionAddHeader"] = genericAction.SecActionAddHeader;
         if (genericAction.SecActionAddHeader) {
            record["SecActionAddHeaderName"] = genericAction.SecActionHeader.Name;
            record["SecActionAddHeaderValue"] = genericAction.SecActionHeader.Value;
         }
         record["SecActionAddTag"] = genericAction.SecActionAddTag;
         if (genericAction.SecActionAddTag) {
            record["SecActionAddTagId"] = genericAction.SecActionTag.Id;
         }
         record["SecActionSetSCL"] = genericAction.SecActionSetSCL;
         if (genericAction.SecActionSetSCL) {
            record["SecActionSetSCLValue"] = genericAction.SecActionSCL.FormattedValue;
         }
         record["SecActionBlacklistIP"] = genericAction.SecActionBlacklistIP;
         record["SecActionBlacklistCountry"] = genericAction.SecActionBlacklistCountry;
         record["SecActionBlacklistEmail"] = genericAction.SecActionBlacklistEmail;
         record["SecActionBlacklistDomain"] = genericAction.SecActionBlacklistDomain;
         record["SecActionWhitelistIP"] = genericAction.SecActionWhitelistIP;
         record["SecActionWhitelistCountry"] = genericAction.SecActionWhitelistCountry;
         record["SecActionWhitelistEmail"] = genericAction.SecActionWhitelistEmail;
         record["SecActionWhitelistDomain"] = genericAction.SecActionWhitelistDomain;
         record["HasNotification"] = (genericAction.Notification != null);
         if (genericAction.Notification != null) {
            record["NotificationFrom"] = genericAction.Notification.From.ToString();
            record["NotificationReplyTo"] = (genericAction.Notification.ReplyTo != null ? genericAction.Notification.ReplyTo.Address : (string)null);
            // Unlike Add, each recipient flag is stored as given, and the template Id is read
            // whenever the flag is not false, so a set flag needs a non-null template here.
            // Example: ToRecipient true with RecipientTemplate Id 9 stores true and 9.
            record["NotificationToSender"] = genericAction.Notification.ToSender;
            record["NotificationToSenderId"] = (genericAction.Notification.ToSender == false ? (int?)null : genericAction.Notification.SenderTemplate.Id);
            record["NotificationToSenderManager"] = genericAction.Notification.ToSenderManager;
            record["NotificationToSenderManagerId"] = (genericAction.Notification.ToSenderManager == false ? (int?)null : genericAction.Notification.SenderManagerTemplate.Id);
            record["NotificationToRecipient"] = genericAction.Notification.ToRecipient;
            record["NotificationToRecipientId"] = (genericAction.Notification.ToRecipient == false ? (int?)null : genericAction.Notification.RecipientTemplate.Id);
            record["NotificationToRecipientManager"] = genericAction.Notification.ToRecipientManager;
            record["NotificationToRecipientManagerId"] = (genericAction.Notification.ToRecipientManager == false ? (int?)null : genericAction.Notification.RecipientManagerTemplate.Id);
            record["NotificationToAdministrator"] = genericAction.Notification.ToAdministrator;
            record["NotificationToAdministratorId"] = (genericAction.Notification.ToAdministrator == false ? (int?)null : genericAction.Notification.AdministratorTemplate.Id);
            record["NotificationToOther"] = genericAction.Notification.ToOther;
            // The address is read whenever ToOther is not false, so OtherEmail must then be
            // non-null.
            record["NotificationToOtherEmail"] = (genericAction.Notification.ToOther == false ? (string)null : genericAction.Notification.OtherEmail.ToString());
            record["NotificationToOtherId"] = (genericAction.Notification.ToOther == false ? (int?)null : genericAction.Notification.OtherTemplate.Id);
         }
         // Only the last-modified stamp is refreshed; the creation stamp is left out of the
         // dictionary.
         record["LMDate"] = DateTime.Now;
         record["LMUser"] = user.Name;

         return base.UpdateRow(genericAction.Id, record);
      }

      /// <summary>
      /// Only the action's Id is used; the result is DeleteRow's.
      /// </summary>
      public bool DeleteGenericAction(IGenericAction action) {
         return base.DeleteRow(action.Id);
      }

      public bool GenericActionExists(int folderId, string name) {
         // Passing null as the exclusion means any action with that folder and name counts.
         return GenericActionExists(folderId, name, null);
      }

      /// <summary>
      /// Scans the current installation's actions for one in folderId whose name matches without
      /// regard to case; exclude lets an edit skip the record being edited. Example: an action
      /// named Spam in folder 3 with Id 7 makes GenericActionExists(3, "spam", that action) return
      /// false, but GenericActionExists(3, "spam") return true.
      /// </summary>
      public bool GenericActionExists(int folderId, string name, IGenericAction exclude) {
         foreach (IGenericAction ga in GenericActions) {
            // string.Compare with ignoreCase true uses the current culture, and a result of 0
            // means equal; the folder check runs first.
            if ((ga.Folder.Id == folderId) && (string.Compare(ga.Name, name, true) == 0)) {
               if (exclude == null || exclude.Id != ga.Id) {
                  return true;
               }
            }
         }
         return false;
      }

      /// <summary>
      /// Returns null when GetByID finds no row; otherwise the row is mapped by ToObject.
      /// </summary>
      public IGenericAction GetGenericActionByID(int id) {
         Dictionary<string, object> row = base.GetByID(id);
         if (row != null) {
            return ToObject(row);
         }

         return null;
      }

      /// <summary>
      /// Filters the installation-scoped list by Type; the result is an empty list, not null, when
      /// nothing matches.
      /// </summary>
      public List<IGenericAction> GetGenericActionByType(GenericActionTypeEnum type) {
         List<IGenericAction> rsl = new List<IGenericAction>();

         foreach (IGenericAction act in GenericActions) {
            if (act.Type == type) {
               rsl.Add(act);
            }
         }

         return rsl;
      }
      /// <summary>
      /// Rebuilds the list on every read: each row in Rows whose InstallationId equals the current
      /// installation's Id becomes a new object through ToObject. Each read therefore costs a
      /// folder lookup and template lookups per row, and changing the returned objects does not
      /// change the table.
      /// </summary>
      public List<IGenericAction> GenericActions {
         get {
            List<IGenericAction> rsl = new List<IGenericAction>();
            foreach (Dictionary<string, object> row in Rows) {
               // InstallationId is unboxed as int, so the column must come back as Int32.
               if ((int)row["InstallationId"] == CurrentInstallation.Id) {
                  rsl.Add(ToObject(row));
               }
            }
            return rsl;
         }
      }
      #endregion

      #region Private methods

      /// <summary>
      /// Maps one row dictionary to a GenericAction. Optional parts are built only when their flag
      /// column is true: the header from its name and value columns, the tag and each notification
      /// template through GetTemplateByID on a new TableTemplate, and the SCL from a short value;
      /// otherwise null is passed. When HasNotification is false, the Notification is null and no
      /// Notification* column is read. The audit stamps are rebuilt from the stored user names and
      /// dates.
      /// </summary>
      private IGenericAction ToObject(Dictionary<string, object> row) {      
         return new GenericAction(CurrentInstallation, new TableAdminFolder(this).GetAdminFolderByID((int)row["FolderId"]),
                                  (int)row["GenericActionId"], (string)row["Name"], (string)row["Description"],
                                  (GenericActionTypeEnum)((Int16)row["Type"]),
                                  (GenericPrimaryActionEnum)row["PriAction"], (string)row["PriActionData"],
                                  (bool)row["SecActionAddHeader"],
                                  (bool)row["SecActionAddHeader"] ? new XHeader((string)row["SecActionAddHeaderName"],
                                                     (string)row["SecActionAddHeaderValue"]) : null,
                                  (bool)row["SecActionAddTag"],
                                  (bool)row["SecActionAddTag"] ? new TableTemplate(this).GetTemplateByID((int)row["SecActionAddTagId"]) : null,
                                  (bool)row["SecActionSetSCL"],
                                  (bool)row["SecActionSetSCL"] ? new SCL((short)row["SecActionSetSCLValue"]) : null,
                                  (bool)row["SecActionBlacklistIP"],
                                  (bool)row["SecActionBlacklistCountry"],
                                  (bool)row["SecActionBlacklistEmail"],
                                  (bool)row["SecActionBlacklistDomain"],
                                  (bool)row["SecActionWhitelistIP"],
                                  (bool)row["SecActionWhitelistCountry"],
                                  (bool)row["SecActionWhitelistEmail"],
                                  (bool)row["SecActionWhitelistDomain"],
                                  (bool)row["HasNotification"] ? new Notification(new EmailAddress((string)row["NotificationFrom"]),
                                                     row["NotificationReplyTo"] != null ? new EmailAddress((string)row["NotificationReplyTo"]) : null,
                                                     (bool)row["NotificationToSender"],
                                                     (bool)row["NotificationToSender"] ? new TableTemplate(this).GetTemplateByID((int)row["NotificationToSenderId"]) : null,
                                                     (bool)row["NotificationToSenderManager"],
                                                     (bool)row["NotificationToSenderManager"] ? new TableTemplate(this).GetTemplateByID((int)row["NotificationToSenderManagerId"]) : null,
                                                     (bool)row["NotificationToRecipient"],
                                                     (bool)row["NotificationToRecipient"] ? new TableTemplate(this).GetTemplateByID((int)row["NotificationToRecipientId"]) : null,
                                                     (bool)row["NotificationToRecipientManager"],
                                                     (bool)row["NotificationToRecipientManager"] ? new TableTemplate(this).GetTemplateByID((int)row["NotificationToRecipientManagerId"]) : null,
                                                     (bool)row["NotificationToAdministrator"],
                                                     (bool)row["NotificationToAdministrator"] ? new TableTemplate(this).GetTemplateByID((int)row["NotificationToAdministratorId"]) : null,
                                                     (bool)row["NotificationToOther"],
                                                     (bool)row["NotificationToOther"] ? new TableTemplate(this).GetTemplateByID((int)row["NotificationToOtherId"]) : null,
                                                     new RecipientList((string)row["NotificationToOtherEmail"])) : null,
                                  new UserModification(new User((string)row["CUser"]), (DateTime)row["CDate"]),
                                  new UserModification(new User((string)row["LMUser"]), (DateTime)row["LMDate"]));
      }
      #endregion

      #region IXmlDataTableSerializable methods
      /// <summary>
      /// Gives the record serializer the concrete type, so parsed records come back as
      /// GenericAction instances.
      /// </summary>
      private Type XmlSerializationType {
         get {
            return (typeof(GenericAction));
         }
      }

      /// <summary>
      /// Created on first use and then kept for the life of this table instance.
      /// </summary>
      private XmlDataRecordSerializer _xmlSerializer;

      /// <summary>
      /// The first read creates the serializer; later reads reuse the same instance.
      /// </summary>
      private XmlDataRecordSerializer XmlSerializer {
         get {
            if (_xmlSerializer == null) {
               _xmlSerializer = new XmlDataRecordSerializer(XmlSerializationType);
            }

            return (_xmlSerializer);
         }
      }

      /// <summary>
      /// For each action parsed from the reader, writes its stored form into the Result element and
      /// then deletes it, so the output lists what was removed. Only the Id of each parsed item is
      /// used.
      /// </summary>
      public void DeleteRowsXml(XmlReader reader, XmlWriter writer) {
         using (XmlChunkWriter cw = new XmlChunkWriter(writer)) {
            cw.WriteStartElement("Result");

            List<IGenericAction> itemList = DeserializeItems(reader);
            foreach (IGenericAction item in itemList) {
               // The record is fetched and written before DeleteGenericAction, because after the
               // row is gone GetGenericActionByID would return null.
               XmlSerializer.Serialize(cw, GetGenericActionByID(item.Id));
               DeleteGenericAction(item);
            }

            cw.WriteEndElement();
         }
      }

      public void GetRowsXml(XmlWriter writer) {
         // An id of -1 means every action of the current installation.
         GetRowsXml(writer, -1);
      }

      /// <summary>
      /// Filters by reflection: findColumn names a public property of GenericAction, not a table
      /// column, and an action is written when object.Equals finds its property value equal to
      /// findValue. The boxed types must match: findColumn "Type" with
      /// GenericActionTypeEnum.AntiSpamCategory matches, but the same value given as an Int16 does
      /// not.
      /// </summary>
      public void GetRowsXml(XmlWriter writer, String findColumn, object findValue) {
         // GetProperty returns null for an unknown name, so the first GetValue call then throws;
         // with no actions in the list nothing is thrown.
         System.Reflection.PropertyInfo findProperty = XmlSerializationType.GetProperty(findColumn);

         using (XmlChunkWriter cw = new XmlChunkWriter(writer)) {
            cw.WriteStartElement("Result");

            foreach (IGenericAction ga in GenericActions) {
               if (object.Equals(findProperty.GetValue(ga, null), findValue)) {
                  XmlSerializer.Serialize(cw, ga);
               }
            }
            cw.WriteEndElement();
         }
      }

      /// <summary>
      /// With -1, every action of the current installation is written; with any other id, only the
      /// action with that Id, or nothing if none has it.
      /// </summary>
      public void GetRowsXml(XmlWriter writer, Int32 id) {
         using (XmlChunkWriter cw = new XmlChunkWriter(writer)) {
            cw.WriteStartElement("Result");

            foreach (IGenericAction ga in GenericActions) {
               if (id == -1 || ga.Id == id) {
                  XmlSerializer.Serialize(writer, ga);
               }
            }

            cw.WriteEndElement();
         }
      }

      /// <summary>
      /// Each parsed item is added as a new record through AddGenericAction, and the stored record,
      /// with the key AddRow assigned, is written out. The parsed Id, Created and LastModified are
      /// not used; the given user fills both audit user columns. Notification flags and Ids go
      /// through Add's rule that a recipient is kept only when its template is present.
      /// </summary>
      public void InsertRowsXml(XmlReader reader, XmlWriter writer, IUser user) {
         using (XmlChunkWriter cw = new XmlChunkWriter(writer)) {
            cw.WriteStartElement("Result");

            List<IGenericAction> itemList = DeserializeItems(reader);
            foreach (IGenericAction item in itemList) {
               // item.Folder comes from the FolderId element and is looked up because
               // DeserializeItems passes this table; Add needs it to be non-null.
               IGenericAction newGA = AddGenericAction(user, item.Folder, item.Name, item.Description, item.Type,
                                                       item.PrimaryAction, item.PrimaryActionData, item.SecActionAddHeader,
                                                       item.SecActionHeader, item.SecActionAddTag, item.SecActionTag,
                                                       item.SecActionSetSCL, item.SecActionSCL, item.SecActionBlacklistIP,
                                                       item.SecActionBlacklistCountry, item.SecActionBlacklistEmail, item.SecActionBlacklistDomain,
                                                       item.SecActionWhitelistIP, item.SecActionWhitelistCountry, item.SecActionWhitelistEmail,
                                                       item.SecActionWhitelistDomain, item.Notification);
               XmlSerializer.Serialize(writer, newGA);
            }
            cw.WriteEndElement();
         }
      }

      /// <summary>
      /// Updates each parsed item by its Id, then writes the record as read back from the store, so
      /// the output shows stored state rather than the input.
      /// </summary>
      public void UpdateRowsXml(XmlReader reader, XmlWriter writer, IUser user) {
         using (XmlChunkWriter cw = new XmlChunkWriter(writer)) {
            cw.WriteStartElement("Result");
            List<IGenericAction> itemList = DeserializeItems(reader);
            foreach (IGenericAction item in itemList) {
               UpdateGenericAction(user, item);
               XmlSerializer.Serialize(writer, GetGenericActionByID(item.Id));
            }

            cw.WriteEndElement();
         }
      }

      /// <summary>
      /// Reads a container element and collects each child element whose name equals this table's
      /// Name, deserializing it with this table so that ids inside can be resolved to an
      /// installation, folder and templates. Other nodes are stepped past with Read. Returns an
      /// empty list when the reader has no element to start from.
      /// </summary>
      private List<IGenericAction> DeserializeItems(XmlReader reader) {
         List<IGenericAction> rsl = new List<IGenericAction>();

         // MoveToContent skips whitespace, comments and declarations; if the next content node is
         // not an element, nothing is read.
         if (reader.MoveToContent() == XmlNodeType.Element) {
            using (XmlChunkReader cr = new XmlChunkReader(reader)) {
               while (cr.MoveToContent() == XmlNodeType.Element) {
                  if (cr.Name == Name) {
                     rsl.Add((IGenericAction)XmlSerializer.Deserialize(cr, this));
                  } else {
                     cr.Read();
                  }
               }
               // The loop ends on the container's end tag, which is consumed here so that the
               // outer reader continues after it.
               cr.ReadEndElement();
            }
         }
         return (rsl);
      }

      #endregion

      #region Helper classes

      /// <summary>
      /// Helper class for searching a generic action list
      /// </summary>
      public class FindGenericAction {
         /// <summary>
         /// The action whose Id the predicate compares against.
         /// </summary>
         private IGenericAction _findAction;

         public FindGenericAction(IGenericAction findAction) {
            _findAction = findAction;
         }

         /// <summary>
         /// Matches by Id only, so a stale or partly edited copy of an action still finds its
         /// counterpart; the signature fits Predicate&lt;IGenericAction&gt;.
         /// </summary>
         public bool FindGenericActionPredicate(IGenericAction ga) {
            return ((ga.Id == _findAction.Id));
         }
      }
      #endregion

      #region GenericAction class

      /// <summary>
      /// GenericAction class
      /// </summary>
      public class GenericAction : IGenericAction, ITableRecord, IXmlSerializable, IXmlDataRecordSerializable {
         /// <summary>
         /// Set by the constructor, or by ReadXml when a table is supplied; WriteXml reads its Id,
         /// so it must be non-null before writing.
         /// </summary>
         private IInstallation _installation;
         private int _id;
         private IAdminFolder _folder;
         private string _name;
         private string _description;
         private GenericActionTypeEnum _type;
         private GenericPrimaryActionEnum _primaryAction;
         private string _primaryActionData;
         private bool _secActionAddHeader;
         private IXHeader _secActionHeader;
         private bool _secActionAddTag;
         private ITemplate _secActionTag;
         private bool _secActionSetSCL;
         private ISCL _secActionSCL;
         private bool _secActionBlacklistIP;
         private bool _secActionBlacklistCountry;
         private bool _secActionBlacklistEmail;
         private bool _secActionBlacklistDomain;
         private bool _secActionWhitelistIP;
         private bool _secActionWhitelistCountry;
         private bool _secActionWhitelistEmail;
         private bool _secActionWhitelistDomain;
         /// <summary>
         /// Null means the action sends no notification; Add and Update store this as
         /// HasNotification false.
         /// </summary>
         private INotification _notification;
         private IUserModification _created;
         private IUserModification _lastModified;
         /// <summary>
         /// Exposed as TriggeredParent; the constructor sets it to null and this class only stores
         /// it.
         /// </summary>
         private ITableRecord _parent;

         /// <summary>
         /// These three flags are ITableRecord state; in this class only their setters change them,
         /// and they start as false.
         /// </summary>
         private bool _newRecord;
         private bool _changedRecord;
         private bool _deleteRecord;

         /// <summary>
         /// Initializes an instance of the <see cref="GenericAction"/> class.
         /// </summary> 
         public GenericAction() : this(null, null, -1, "", "", GenericActionTypeEnum.AntiSpamCategory, GenericPrimaryActionEnum.Identify, "",
                                       false, null, false, null, false, null,
                                       false, false, false, false, false, false, false, false,
                                       null, null, null) { }

         /// <summary>
         /// Initializes an instance of the <see cref="GenericAction"/> class.
         /// </summary>
         public GenericAction(IInstallation installation, IAdminFolder folder, int id, string name, string description, GenericActionTypeEnum type,
                              GenericPrimaryActionEnum primaryAction, string primaryActionData,
                              bool secActionAddHeader, IXHeader secActionHeader,
                              bool secActionAddTag, ITemplate secActionTag,
                              bool secActionSetSCL, ISCL secActionSCL,
                              bool secActionBlacklistIP, bool secActionBlacklistCountry, bool secActionBlacklistEmail, bool secActionBlacklistDomain,
                              bool secActionWhitelistIP, bool secActionWhitelistCountry, bool secActionWhitelistEmail, bool secActionWhitelistDomain,
                              INotification notification, IUserModification created, IUserModification lastModified) {
            _installation = installation;
            _folder = folder;
            _id = id;
            _name = name;
            _description = description;
            _type = type;
            // NoAction is never kept by the constructor: it becomes Identify, which StopProcessing
            // treats as continuing unless the data contains SKIP or JUNK. The PrimaryAction setter
            // and ReadXml store values as given, and PrimaryActionDescription throws for NoAction.
            if (primaryAction == GenericPrimaryActionEnum.NoAction) {
               _primaryAction = GenericPrimaryActionEnum.Identify;
            } else {
               _primaryAction = primaryAction;
            }
            _primaryActionData = primaryActionData;
            _secActionAddHeader = secActionAddHeader;
            _secActionHeader = secActionHeader;
            _secActionAddTag = secActionAddTag;
            _secActionTag = secActionTag;
            _secActionSetSCL = secActionSetSCL;
            _secActionSCL = secActionSCL;
            _secActionBlacklistIP = secActionBlacklistIP;
            _secActionBlacklistCountry = secActionBlacklistCountry;
            _secActionBlacklistEmail = secActionBlacklistEmail;
            _secActionBlacklistDomain = secActionBlacklistDomain;
            _secActionWhitelistIP = secActionWhitelistIP;
            _secActionWhitelistCountry = secActionWhitelistCountry;
            _secActionWhitelistEmail = secActionWhitelistEmail;
            _secActionWhitelistDomain = secActionWhitelistDomain;
            _notification = notification;
            _created = created;
            _lastModified = lastModified;
            // A new record has no triggering parent.
            _parent = null;
         }

         /// <summary>
         /// Gets the installation.
         /// </summary>
         /// <value>The installation.</value>
         public IInstallation Installation {
            get { return _installation; }
         }

         /// <summary>
         /// Gets the id.
         /// </summary>
         /// <value>The id.</value>
         public int Id {
            // Read-only; set only by the constructor or by ReadXml, and the parameterless
            // constructor leaves it at -1.
            get { return _id; }
         }

         /// <summary>
         /// Gets the folder.
         /// </summary>
         /// <value>The folder.</value>
         public IAdminFolder Folder {
            // Read-only; null after the parameterless constructor until ReadXml resolves a
            // FolderId with a table.
            get { return _folder; }
         }

         /// <summary>
         /// Gets or sets the name.
         /// </summary>
         /// <value>The name.</value>
         public string Name {
            get { return _name; }
            set { _name = value; }
         }

         /// <summary>
         /// Gets or sets the description.
         /// </summary>
         /// <value>The description.</value>
         public string Description {
            get { return _description; }
            set { _description = value; }
         }

         /// <summary>
         /// Gets or sets the type.
         /// </summary>
         /// <value>The type.</value>
         public GenericActionTypeEnum Type {
            get { return _type; }
            set { _type = value; }
         }

         /// <summary>
         /// Gets or sets the primary action.
         /// </summary>
         /// <value>The primary action.</value>
         public GenericPrimaryActionEnum PrimaryAction {
            get { return _primaryAction; }
            set { _primaryAction = value; }
         }

         /// <summary>
         /// Gets or sets the primary action data.
         /// </summary>
         /// <value>The primary action data.</value>
         public string PrimaryActionData {
            get { return _primaryActionData; }
            set { _primaryActionData = value; }
         }

         /// <summary>
         /// Gets the primary action description.
         /// </summary>
         /// <returns>The primary action description.</returns>
         public string PrimaryActionDescription(TableMonitoringFolder tmf) {
            // Maps the primary action to a localized string through ResourceUtils. tmf is used
            // only for MoveToFolder, to look up the target folder's FullName, so it may be null
            // for other actions.
            IMonitoringFolder mon;
            switch (_primaryAction) {
               case GenericPrimaryActionEnum.Reject:
                  // An anti-spam category rejects with its code and message; an anti-virus one, which has none, deletes.
                  return (ResourceUtils.GetString(_type == GenericActionTypeEnum.AntiSpamCategory ? "PP4_CATEGORIES_WIZARD_STEP1_RADIOREJECT" : "PP4_CATEGORIES_TASKPAD_PRIACT_DELETE"));
               case GenericPrimaryActionEnum.Redirect:
                  // The data string is passed as the argument of the resource text.
                  return (ResourceUtils.GetString("PP4_CATEGORIES_TASKPAD_PRIACT_REDIRECT", _primaryActionData));
               case GenericPrimaryActionEnum.MoveToFolder:
                  // The data holds the folder id, possibly with the text CR, which is removed
                  // before parsing: "CR42" becomes "42" and then 42. Other non-numeric data makes
                  // Convert.ToInt32 throw FormatException.
                  mon = tmf.GetMonitoringFolderByID(Convert.ToInt32(_primaryActionData.Replace("CR", "")));
                  // An id that finds no monitoring folder gives an empty folder name in the text.
                  return (ResourceUtils.GetString("PP4_CATEGORIES_TASKPAD_PRIACT_MOVETOFOLDER", (mon != null ? mon.FullName : "")));
               case GenericPrimaryActionEnum.Identify:
                  // JUNK is checked before SKIP, so data containing both gives the junk-delivery
                  // text; Contains is case-sensitive, and null data throws.
                  if (_primaryActionData.Contains("JUNK")) {
                     return (ResourceUtils.GetString("PP4_CATEGORIES_TASKPAD_PRIACT_DELIVERTOJUNK"));
                  } else if (_primaryActionData.Contains("SKIP")) {
                     return (ResourceUtils.GetString("PP4_CATEGORIES_TASKPAD_PRIACT_DELIVERSTOPPROC"));
                  } else {
                     return (ResourceUtils.GetString("PP4_CATEGORIES_TASKPAD_PRIACT_DELIVER"));
                  }
               // Any other value, including NoAction, ends here and throws.
               default:
                  throw (new Exception("Unknown Primary action"));
            }
         }

         /// <summary>
         /// Gets a value indicating whether to stop processing.
         /// This value is derived from the combined primary action and data.
         /// </summary>
         /// <value><c>true</c> if processing stops; otherwise, <c>false</c>.</value>
         public bool StopProcessing {
            // Returns false only for Identify whose data contains neither SKIP nor JUNK; any other
            // primary action returns true without reading the data. Examples: Identify with ""
            // gives false, Identify with "JUNK" gives true, Redirect gives true.
            get {
               if (_primaryAction == GenericPrimaryActionEnum.Identify && !_primaryActionData.Contains("SKIP") && !_primaryActionData.Contains("JUNK")) {
                  return (false);
               }
               return (true);
            }
         }

         /// <summary>
         /// Gets or sets a value indicating whether [secondary action add header].
         /// </summary>
         /// <value><c>true</c> if [secondary action add header]; otherwise, <c>false</c>.</value>
         public bool SecActionAddHeader {
            get { return _secActionAddHeader; }
            set { _secActionAddHeader = value; }
         }

         /// <summary>
         /// Gets or sets the secondary action header.
         /// </summary>
         /// <value>The secondary action header.</value>
         public IXHeader SecActionHeader {
            // Add, Update and WriteXml use the header only when SecActionAddHeader is true, and
            // then require it to be non-null.
            get { return _secActionHeader; }
            set { _secActionHeader = value; }
         }

         /// <summary>
         /// Gets or sets a value indicating whether [secondary action add tag].
         /// </summary>
         /// <value><c>true</c> if [secondary action add tag]; otherwise, <c>false</c>.</value>
         public bool SecActionAddTag {
            get { return _secActionAddTag; }
            set { _secActionAddTag = value; }
         }

         /// <summary>
         /// Gets or sets the secondary action tag.
         /// </summary>
         /// <value>The secondary action tag.</value>
         public ITemplate SecActionTag {
            // Stored and written only as its Id, and only when SecActionAddTag is true; it must
            // then be non-null.
            get { return _secActionTag; }
            set { _secActionTag = value; }
         }

         /// <summary>
         /// Gets or sets a value indicating whether [secondary action set SCL].
         /// </summary>
         /// <value><c>true</c> if [secondary action set SCL]; otherwise, <c>false</c>.</value>
         public bool SecActionSetSCL {
            get { return _secActionSetSCL; }
            set { _secActionSetSCL = value; }
         }

         /// <summary>
         /// Gets or sets the secondary action SCL.
         /// </summary>
         /// <value>The secondary action SCL.</value>
         public ISCL SecActionSCL {
            // Stored through FormattedValue and written to XML only when SecActionSetSCL is true;
            // it must then be non-null.
            get { return _secActionSCL; }
            set { _secActionSCL = value; }
         }

         /// <summary>
         /// Gets or sets a value indicating whether [secondary action blacklist IP].
         /// </summary>
         /// <value><c>true</c> if [secondary action blacklist IP]; otherwise, <c>false</c>.</value>
         public bool SecActionBlacklistIP {
            get { return _secActionBlacklistIP; }
            set { _secActionBlacklistIP = value; }
         }

         /// <summary>
         /// Gets or sets a value indicating whether [secondary action blacklist country].
         /// </summary>
         /// <value><c>true</c> if [secondary action blacklist country]; otherwise, <c>false</c>.</value>
         public bool SecActionBlacklistCountry {
            get { return _secActionBlacklistCountry; }
            set { _secActionBlacklistCountry = value; }
         }

         /// <summary>
         /// Gets or sets a value indicating whether [secondary action blacklist email].
         /// </summary>
         /// <value><c>true</c> if [secondary action blacklist email]; otherwise, <c>false</c>.</value>
         public bool SecActionBlacklistEmail {
            get { return _secActionBlacklistEmail; }
            set { _secActionBlacklistEmail = value; }
         }

         /// <summary>
         /// Gets or sets a value indicating whether [secondary action blacklist domain].
         /// </summary>
         /// <value><c>true</c> if [secondary action blacklist domain]; otherwise, <c>false</c>.</value>
         public bool SecActionBlacklistDomain {
            get { return _secActionBlacklistDomain; }
            set { _secActionBlacklistDomain = value; }
         }

         /// <summary>
         /// Gets or sets a value indicating whether [secondary action whitelist IP].
         /// </summary>
         /// <value><c>true</c> if [secondary action whitelist IP]; otherwise, <c>false</c>.</value>
         public bool SecActionWhitelistIP {
            get { return _secActionWhitelistIP; }
            set { _secActionWhitelistIP = value; }
         }

         /// <summary>
         /// Gets or sets a value indicating whether [secondary action whitelist country].
         /// </summary>
         /// <value><c>true</c> if [secondary action whitelist country]; otherwise, <c>false</c>.</value>
         public bool SecActionWhitelistCountry {
            get { return _secActionWhitelistCountry; }
            set { _secActionWhitelistCountry = value; }
         }

         /// <summary>
         /// Gets or sets a value indicating whether [secondary action whitelist email].
         /// </summary>
         /// <value><c>true</c> if [secondary action whitelist email]; otherwise, <c>false</c>.</value>
         public bool SecActionWhitelistEmail {
            get { return _secActionWhitelistEmail; }
            set { _secActionWhitelistEmail = value; }
         }

         /// <summary>
         /// Gets or sets a value indicating whether [secondary action whitelist domain].
         /// </summary>
         /// <value><c>true</c> if [secondary action whitelist domain]; otherwise, <c>false</c>.</value>
         public bool SecActionWhitelistDomain {
            get { return _secActionWhitelistDomain; }
            set { _secActionWhitelistDomain = value; }
         }

         /// <summary>
         /// Gets or sets the notification.
         /// </summary>
         /// <value>The notification.</value>
         public INotification Notification {
            get { return _notification; }
            set { _notification = value; }
         }

         /// <summary>
         /// Gets the creation information.
         /// </summary>
         /// <value>The created.</value>
         public IUserModification Created {
            // Set by the constructor or by ReadXml; WriteXml always serializes it under a Created
            // element.
            get { return _created; }
         }

         /// <summary>
         /// Gets the last modified information.
         /// </summary>
         /// <value>The last modified.</value>
         public IUserModification LastModified {
            get { return _lastModified; }
         }

         #region ITableRecord Members

         /// <summary>
         /// Gets or sets a value indicating whether [new record].
         /// </summary>
         /// <value><c>true</c> if [new record]; otherwise, <c>false</c>.</value>
         public bool NewRecord {
            get { return _newRecord; }
            set { _newRecord = value; }
         }

         /// <summary>
         /// Gets or sets a value indicating whether [changed record].
         /// </summary>
         /// <value><c>true</c> if [changed record]; otherwise, <c>false</c>.</value>
         public bool ChangedRecord {
            get { return _changedRecord; }
            set { _changedRecord = value; }
         }

         /// <summary>
         /// Gets or sets a value indicating whether [delete record].
         /// </summary>
         /// <value><c>true</c> if [delete record]; otherwise, <c>false</c>.</value>
         public bool DeleteRecord {
            get { return _deleteRecord; }
            set { _deleteRecord = value; }
         }

         /// <summary>
         /// Gets or sets the triggered parent.
         /// </summary>
         /// <value>The triggered parent.</value>
         public ITableRecord TriggeredParent {
            get { return _parent; }
            set { _parent = value; }
         }

         #endregion

         #region IXmlSerializable Members

         /// <summary>
         /// No schema is supplied; reading and writing are done entirely in ReadXml and WriteXml.
         /// </summary>
         public XmlSchema GetSchema() {
            return (null);
         }

         public void ReadXml(XmlReader reader) {
            // Without a table, the id-based references (installation, folder, tag) are read and
            // discarded, so those fields keep their current values.
            ReadXml(reader, null);
         }

         /// <summary>
         /// Reads the record's child elements in any order, dispatching by name; an element missing
         /// from the input leaves its field as it was, and an unknown one is skipped. With a table,
         /// InstallationId, FolderId and SecondaryActionTagId are resolved through new table
         /// instances, and each is disposed by its using block after the lookup.
         /// </summary>
         public void ReadXml(XmlReader reader, BaseTable table) {
            if (reader.MoveToContent() == XmlNodeType.Element) {
               using (XmlChunkReader cr = new XmlChunkReader(reader)) {
                  while (cr.MoveToContent() == XmlNodeType.Element) {
                     switch (cr.Name) {
                        case "InstallationId":
                           if (table != null) {
                              // The installation table is opened from the table's Computer and
                              // Pipe rather than from the table itself.
                              using (TableInstallation tableInstallation = new TableInstallation(table.Computer, table.Pipe)) {
                                 _installation = tableInstallation.GetInstallationByID(XmlConvert.ToInt32(cr.ReadElementContentAsString()));
                              }
                           } else {
                              // The content is still consumed so that the loop moves on to the
                              // next element.
                              cr.ReadElementContentAsString();
                           }
                           break;
                        case "FolderId":
                           if (table != null) {
                              using (TableAdminFolder tableAdminFolder = new TableAdminFolder(table)) {
                                 _folder = tableAdminFolder.GetAdminFolderByID(XmlConvert.ToInt32(cr.ReadElementContentAsString()));
                              }
                           } else {
                              cr.ReadElementContentAsString();
                           }
                           break;
                        case "Id":
                           _id = XmlConvert.ToInt32(cr.ReadElementContentAsString());
                           break;
                        case "Type":
                           // Enum.Parse expects the names WriteXml produces with ToString; it is
                           // case-sensitive here and throws ArgumentException on an unknown name.
                           _type = (GenericActionTypeEnum)Enum.Parse(typeof(GenericActionTypeEnum), cr.ReadElementContentAsString());
                           break;
                        case "Name":
                           _name = cr.ReadElementContentAsString();
                           break;
                        case "Description":
                           _description = cr.ReadElementContentAsString();
                           break;
                        case "PrimaryAction":
                           // Parsed as given; unlike the constructor, NoAction is not turned into
                           // Identify here.
                           _primaryAction = (GenericPrimaryActionEnum)Enum.Parse(typeof(GenericPrimaryActionEnum), cr.ReadElementContentAsString());
                           break;
                        case "PrimaryActionData":
                           _primaryActionData = cr.ReadElementContentAsString();
                           break;
                        case "SecondaryActionAddHeader":
                           // XmlConvert.ToBoolean accepts true, false, 1 and 0, and throws
                           // FormatException on anything else.
                           _secActionAddHeader = XmlConvert.ToBoolean(cr.ReadElementContentAsString());
                           break;
                        case "SecondaryActionHeader":
                           // ReadToDescendant moves to the XHeader inside the wrapper, Deserialize
                           // consumes it, and ReadEndElement closes the wrapper.
                           if (cr.ReadToDescendant("XHeader")) {
                              XmlSerializer xSerializer = new XmlSerializer(typeof(XHeader));
                              _secActionHeader = (IXHeader)xSerializer.Deserialize(cr);
                           }
                           cr.ReadEndElement();
                           break;
                        case "SecondaryActionAddTag":
                           _secActionAddTag = XmlConvert.ToBoolean(cr.ReadElementContentAsString());
                           break;
                        case "SecondaryActionTagId":
                           if (table != null) {
                              using (TableTemplate tableTemplate = new TableTemplate(table)) {
                                 _secActionTag = tableTemplate.GetTemplateByID(XmlConvert.ToInt32(cr.ReadElementContentAsString()));
                              }
                           } else {
                              cr.ReadElementContentAsString();
                           }
                           break;
                        case "SecondaryActionSetScl":
                           _secActionSetSCL = XmlConvert.ToBoolean(cr.ReadElementContentAsString());
                           break;
                        case "SecondaryActionScl":
                           if (cr.ReadToDescendant("SCL")) {
                              XmlSerializer xSerializer = new XmlSerializer(typeof(SCL));
                              _secActionSCL = (ISCL)xSerializer.Deserialize(cr);
                           }
                           cr.ReadEndElement();
                           break;
                        case "SecondaryActionBlacklistIp":
                           _secActionBlacklistIP = XmlConvert.ToBoolean(cr.ReadElementContentAsString());
                           break;
                        case "SecondaryActionBlacklistCountry":
                           _secActionBlacklistCountry = XmlConvert.ToBoolean(cr.ReadElementContentAsString());
                           break;
                        case "SecondaryActionBlacklistEmail":
                           _secActionBlacklistEmail = XmlConvert.ToBoolean(cr.ReadElementContentAsString());
                           break;
                        case "SecondaryActionBlacklistDomain":
                           _secActionBlacklistDomain = XmlConvert.ToBoolean(cr.ReadElementContentAsString());
                           break;
                        case "SecondaryActionWhitelistIp":
                           _secActionWhitelistIP = XmlConvert.ToBoolean(cr.ReadElementContentAsString());
                           break;
                        case "SecondaryActionWhitelistCountry":
                           _secActionWhitelistCountry = XmlConvert.ToBoolean(cr.ReadElementContentAsString());
                           break;
                        case "SecondaryActionWhitelistEmail":
                           _secActionWhitelistEmail = XmlConvert.ToBoolean(cr.ReadElementContentAsString());
                           break;
                        case "SecondaryActionWhitelistDomain":
                           _secActionWhitelistDomain = XmlConvert.ToBoolean(cr.ReadElementContentAsString());
                           break;
                        case "Notifications":
                           if (cr.ReadToDescendant("Notification")) {
                              // The notification is read with the record serializer and the table,
                              // so its template ids can be resolved as well.
                              XmlDataRecordSerializer xSerializer = new XmlDataRecordSerializer(typeof(Notification));
                              _notification = (INotification)xSerializer.Deserialize(cr, table);
                           }
                           cr.ReadEndElement();
                           break;
                        case "Created":
                           // The whole creation stamp is replaced by the deserialized
                           // UserModification.
                           if (cr.ReadToDescendant("UserModification")) {
                              XmlSerializer xSerializer = new XmlSerializer(typeof(UserModification));
                              _created = (IUserModification)xSerializer.Deserialize(cr);
                           }
                           cr.ReadEndElement();
                           break;
                        case "LastModified":
                           if (cr.ReadToDescendant("UserModification")) {
                              XmlSerializer xSerializer = new XmlSerializer(typeof(UserModification));
                              _lastModified = (IUserModification)xSerializer.Deserialize(cr);
                           }
                           cr.ReadEndElement();
                           break;
                        default:
                           // Skip consumes the whole unknown element, children included, so the
                           // loop stays aligned on sibling elements.
                           cr.Skip();
                           break;
                     }
                  }
                  // Consumes the record's closing tag once no child element is left.
                  cr.ReadEndElement();
               }
            }
         }

         /// <summary>
         /// Writes only child elements; the enclosing record element comes from the caller's
         /// serializer. Installation and Folder must be non-null because their Ids are read.
         /// Optional parts are written only when their flag is true or, for Notifications, when one
         /// is present, which matches ReadXml leaving a field untouched when its element is
         /// missing. Element names differ from the table's column names, for example
         /// SecondaryActionSetScl and SecActionSetSCL.
         /// </summary>
         public void WriteXml(XmlWriter writer) {
            using (XmlChunkWriter cw = new XmlChunkWriter(writer)) {
               cw.WriteElementString("InstallationId", XmlConvert.ToString(Installation.Id));
               cw.WriteElementString("FolderId", XmlConvert.ToString(Folder.Id));
               cw.WriteElementString("Id", XmlConvert.ToString(Id));
               // Enums are written by name so that ReadXml's Enum.Parse reads them back.
               cw.WriteElementString("Type", Type.ToString());
               cw.WriteElementString("Name", Name);
               cw.WriteElementString("Description", Description);
               cw.WriteElementString("PrimaryAction", PrimaryAction.ToString());
               cw.WriteElementString("PrimaryActionData", PrimaryActionData);
               cw.WriteElementString("SecondaryActionAddHeader", XmlConvert.ToString(SecActionAddHeader));
               if (SecActionAddHeader) {
                  writer.WriteStartElement("SecondaryActionHeader");
                  XmlSerializer xSerializer = new XmlSerializer(typeof(XHeader));
                  xSerializer.Serialize(cw, SecActionHeader);
                  writer.WriteEndElement();
               }
               writer.WriteElementString("SecondaryActionAddTag", XmlConvert.ToString(SecActionAddTag));
               if (SecActionAddTag) {
                  // Only the template's Id is written; ReadXml turns it back into a template only
                  // when it has a table.
                  writer.WriteElementString("SecondaryActionTagId", XmlConvert.ToString(SecActionTag.Id));
               }
               writer.WriteElementString("SecondaryActionSetScl", XmlConvert.ToString(SecActionSetSCL));
               if (SecActionSetSCL) {
                  writer.WriteStartElement("SecondaryActionScl");
                  XmlSerializer xSerializer = new XmlSerializer(typeof(SCL));
                  xSerializer.Serialize(cw, SecActionSCL);
                  writer.WriteEndElement();
               }
               writer.WriteElementString("SecondaryActionBlacklistIp", XmlConvert.ToString(SecActionBlacklistIP));
               writer.WriteElementString("SecondaryActionBlacklistCountry", XmlConvert.ToString(SecActionBlacklistCountry));
               writer.WriteElementString("SecondaryActionBlacklistEmail", XmlConvert.ToString(SecActionBlacklistEmail));
               writer.WriteElementString("SecondaryActionBlacklistDomain", XmlConvert.ToString(SecActionBlacklistDomain));
               writer.WriteElementString("SecondaryActionWhitelistIp", XmlConvert.ToString(SecActionWhitelistIP));
               writer.WriteElementString("SecondaryActionWhitelistCountry", XmlConvert.ToString(SecActionWhitelistCountry));
               writer.WriteElementString("SecondaryActionWhitelistEmail", XmlConvert.ToString(SecActionWhitelistEmail));
               writer.WriteElementString("SecondaryActionWhitelistDomain", XmlConvert.ToString(SecActionWhitelistDomain));
               // The notification is wrapped in a Notifications element, and ReadXml looks for a
               // Notification child inside it.
               if (Notification != null) {
                  writer.WriteStartElement("Notifications");
                  XmlSerializer xSerializer = new XmlSerializer(typeof(Notification));
                  xSerializer.Serialize(cw, Notification);
                  writer.WriteEndElement();
               }
               // Both audit stamps are written every time, each in its own wrapper element,
               // matching the Created and LastModified cases in ReadXml.
               cw.WriteStartElement("Created");
               XmlSerializer cSerializer = new XmlSerializer(typeof(UserModification));
               cSerializer.Serialize(cw, Created);
               cw.WriteEndElement();
               cw.WriteStartElement("LastModified");
               XmlSerializer lSerializer = new XmlSerializer(typeof(UserModification));
               lSerializer.Serialize(cw, LastModified);
               cw.WriteEndElement();
            }
         }

         #endregion
      }
      #endregion
   }
}
