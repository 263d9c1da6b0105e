/*
 * Maps rows of the MonitoringFolder table to MonitoringFolder objects and back, and exposes them
 * as XML. Writes go through AddMonitoringFolder and UpdateMonitoringFolder, which flatten a folder
 * and its notification settings into a column dictionary for AddRow or UpdateRow. Reads pass each
 * row through ToObject, which loads the parent folder by id and any notification templates; the
 * list and child lookups keep only rows whose InstallationId equals CurrentInstallation.Id. The
 * XML methods read a batch of folder elements with DeserializeItems, act on each one, and write
 * the results inside one Result element using the nested MonitoringFolder's ReadXml and WriteXml.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Text;
using QuariTo.Common;
using QuariTo.Data;
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Data.Common {

	/// <summary>
	/// Table wrapper for monitoring folders; the three constructors differ only in how the
	/// BaseTable is opened, and each fixes the table name to constTableName.
	/// </summary>
	[Serializable()]
	public class TableMonitoringFolder : BaseTable, IXmlDataTableSerializable {

		private const String constTableName = "MonitoringFolder";

		public TableMonitoringFolder(IInstallation installation, String pipe)
			: base(installation, pipe, constTableName) {
		}

		public TableMonitoringFolder(BaseTable bt)
			: base(bt, constTableName) {
		}

		public TableMonitoringFolder(IInstallation installation, IDataSessionManager dsm)
			: base(installation, dsm, constTableName) {
		}

		/// <summary>
		/// Overload for admin users; it casts to IUser and forwards unchanged, so both overloads
		/// store the same row.
		/// </summary>
		public IMonitoringFolder AddMonitoringFolder(IAdminUser user, IMonitoringFolder parent, MonitoringFolderTypeEnum type, String name, String description, String path, IFolderActionSettings folderAction, INotification notification, Boolean hasDeliveryConfirmation, String deliveryConfirmation, Boolean hasMoveConfirmation, String moveConfirmation, Boolean hasDeleteConfirmation, String deleteConfirmation, Boolean createEveryonePermissions) {
			return AddMonitoringFolder((IUser)user, parent, type, name, description, path, folderAction, notification, hasDeliveryConfirmation, deliveryConfirmation, hasMoveConfirmation, moveConfirmation, hasDeleteConfirmation, deleteConfirmation, createEveryonePermissions);
		}

		/// <summary>
		/// Inserts a folder row and returns it as reloaded from the table, so the caller gets the
		/// assigned Id and the stored values rather than the inputs. With createEveryonePermissions
		/// set, the everyone admin user gets a monitoring permission on the new folder with all
		/// five flags true, unless one already exists; InsertRowsXml always passes true.
		/// </summary>
		public IMonitoringFolder AddMonitoringFolder(IUser user, IMonitoringFolder parent, MonitoringFolderTypeEnum type, String name, String description, String path, IFolderActionSettings folderAction, INotification notification, Boolean hasDeliveryConfirmation, String deliveryConfirmation, Boolean hasMoveConfirmation, String moveConfirmation, Boolean hasDeleteConfirmation, String deleteConfirmation, Boolean createEveryonePermissions) {
			Dictionary<String, Object> columnValues = new Dictionary<String, Object>();
			columnValues["InstallationId"] = CurrentInstallation.Id;
			// A null parent leaves ParentMonitoringFolderId out of the dictionary; ToObject and
			// the parent lookups treat a null there as a root folder.
			if (parent != null) columnValues["ParentMonitoringFolderId"] = parent.Id;
			// The enum is stored as Int16 and ToObject unboxes it back through Int16, so the value
			// read from the row must be a boxed Int16 for that cast to work.
			columnValues["Type"] = (Int16)type;
			columnValues["Name"] = name;
			columnValues["Description"] = description;
			columnValues["Path"] = path;
			// Folder action settings are stored as a binary blob; ToObject turns them back with
			// BinarySerialize.ToObject only when the column is not null.
			columnValues["FolderActionSettings"] = BinarySerialize.ToBuffer(folderAction);
			columnValues["HasNotification"] = notification != null;
			// With no notification only HasNotification is written, as false; the other
			// notification columns are left out, and ToObject reads them only when HasNotification
			// is true.
			if (notification != null) {
				columnValues["NotificationFrom"] = notification.From.ToString();
				columnValues["NotificationReplyTo"] = notification.ReplyTo.Address;
				columnValues["NotificationToSender"] = notification.ToSender && notification.SenderTemplate != null;
				columnValues["NotificationToSenderId"] = notification.ToSender && notification.SenderTemplate != null ? (Int32?)notification.SenderTemplate.Id : null;
				columnValues["NotificationToSenderManager"] = notification.ToSenderManager && notification.SenderManagerTemplate != null;
				columnValues["NotificationToSenderManagerId"] = notification.ToSenderManager && notification.SenderManagerTemplate != null ? (Int32?)notification.SenderManagerTemplate.Id : null;
				columnValues["NotificationToRecipient"] = notification.ToRecipient && notification.RecipientTemplate != null;
				columnValues["NotificationToRecipientId"] = notification.ToRecipient && notification.RecipientTemplate != null ? (Int32?)notification.RecipientTemplate.Id : null;
				columnValues["NotificationToRecipientManager"] = notification.ToRecipientManager && notification.RecipientManagerTemplate != null;
				columnValues["NotificationToRecipientManagerId"] = notification.ToRecipientManager && notification.RecipientManagerTemplate != null ? (Int32?)notification.RecipientManagerTemplate.Id : null;
				columnValues["NotificationToAdministrator"] = notification.ToAdministrator && notification.AdministratorTemplate != null;
				columnValues["NotificationToAdministratorId"] = notification.ToAdministrator && notification.AdministratorTemplate != null ? (Int32?)notification.AdministratorTemplate.Id : null;
				columnValues["NotificationToOther"] = notification.ToOther && notification.OtherTemplate != null;
				// The other-recipient address is stored under the same condition as its template,
				// so a ToOther flag without an OtherTemplate drops the address as well.
				columnValues["NotificationToOtherEmail"] = notification.ToOther && notification.OtherTemplate != null ? notification.OtherEmail.ToString() : null;
				columnValues["NotificationToOtherId"] = notification.ToOther && notification.OtherTemplate != null ? (Int32?)notification.OtherTemplate.Id : null;
			}
			columnValues["EnableDeliveryConfirmation"] = hasDeliveryConfirmation;
			columnValues["DeliveryConfirmation"] = deliveryConfirmation;
			columnValues["EnableMoveConfirmation"] = hasMoveConfirmation;
			columnValues["MoveConfirmation"] = moveConfirmation;
			columnValues["EnableDeleteConfirmation"] = hasDeleteConfirmation;
			columnValues["DeleteConfirmation"] = deleteConfirmation;
			// Creation and last-modified stamps start equal, both from local DateTime.Now; updates
			// change only the LM pair.
			columnValues["CDate"] = DateTime.Now;
			columnValues["CUser"] = user.Name;
			columnValues["LMDate"] = DateTime.Now;
			columnValues["LMUser"] = user.Name;

			// AddRow returns the new key or null; a null result becomes a DataAccessException
			// naming the table, and no folder is returned.
			Int32? id = AddRow(columnValues);
			if (id == null) throw new DataAccessException(String.Format("Failed to create record in table '{0}'", constTableName));
			IMonitoringFolder retVal = GetMonitoringFolderByID((Int32)id);
			if (createEveryonePermissions) {
				// The permission and admin-user tables are opened from this table instance and
				// disposed at the end of their using blocks.
				using (TableMonitoringFolderPermissions tmfp = new TableMonitoringFolderPermissions(this)) {
					if (!tmfp.HasEveryoneMonitoringPermissions((Int32)id)) {
						using (TableAdminUser tau = new TableAdminUser(tmfp)) {
							IAdminUser everyone = tau.GetEveryoneAdminUser();
							tmfp.AddMonitoringPermission(user, retVal, everyone, true, true, true, true, true);
						}
					}
				}
			}
			return retVal;
		}

		/// <summary>
		/// Deletes by Id only; no other field of folder is read. Child folders are not checked
		/// here, HasChildMonitoringFolder is the separate test.
		/// </summary>
		public Boolean DeleteMonitoringFolder(IMonitoringFolder folder) {
			return DeleteRow(folder.Id);
		}

		public Boolean UpdateMonitoringFolder(IAdminUser user, IMonitoringFolder folder) {
			return UpdateMonitoringFolder((IUser)user, folder);
		}

		/// <summary>
		/// Rewrites every editable column of the folder's row from the object and stamps LMDate and
		/// LMUser. InstallationId, ParentMonitoringFolderId and the creation pair are not passed to
		/// UpdateRow, so this method does not change a folder's parent.
		/// </summary>
		public Boolean UpdateMonitoringFolder(IUser user, IMonitoringFolder folder) {
			Dictionary<String, Object> columnValues = new Dictionary<String, Object>();
			columnValues["Type"] = (Int16)folder.Type;
			columnValues["Name"] = folder.Name;
			columnValues["Description"] = folder.Description;
			columnValues["Path"] = folder.Path;
			columnValues["FolderActionSettings"] = BinarySerialize.ToBuffer(folder.FolderAction);
			// When Notification is null only HasNotification changes, to false; the notification
			// columns are not passed, and ToObject ignores them while the flag is false.
			columnValues["HasNotification"] = folder.Notification != null;
			if (folder.Notification != null) {
				columnValues["NotificationFrom"] = folder.Notification.From.ToString();
				columnValues["NotificationReplyTo"] = folder.Notification.ReplyTo.Address;
				columnValues["NotificationToSender"] = folder.Notification.ToSender && folder.Notification.SenderTemplate != null;
				// As on insert, a recipient flag is stored as true only when its template is also
				// present, so ToObject can rely on a set flag having a template Id to load.
				columnValues["NotificationToSenderId"] = folder.Notification.ToSender && folder.Notification.SenderTemplate != null ? (Int32?)folder.Notification.SenderTemplate.Id : null;
				columnValues["NotificationToSenderManager"] = folder.Notification.ToSenderManager && folder.Notification.SenderManagerTemplate != null;
				columnValues["NotificationToSenderManagerId"] = folder.Notification.ToSenderManager && folder.Notification.SenderManagerTemplate != null ? (Int32?)folder.Notification.SenderManagerTemplate.Id : null;
				columnValues["NotificationToRecipient"] = folder.Notification.ToRecipient && folder.Notification.RecipientTemplate != null;
				columnValues["NotificationToRecipientId"] = folder.Notification.ToRecipient && folder.Notification.RecipientTemplate != null ? (Int32?)folder.Notification.RecipientTemplate.Id : null;
				columnValues["NotificationToRecipientManager"] = folder.Notification.ToRecipientManager && folder.Notification.RecipientManagerTemplate != null;
				columnValues["NotificationToRecipientManagerId"] = folder.Notification.ToRecipientManager && folder.Notification.RecipientManagerTemplate != null ? (Int32?)folder.Notification.RecipientManagerTemplate.Id : null;
				columnValues["NotificationToAdministrator"] = folder.Notification.ToAdministrator && folder.Notification.AdministratorTemplate != null;
				columnValues["NotificationToAdministratorId"] = folder.Notification.ToAdministrator && folder.Notification.AdministratorTemplate != null ? (Int32?)folder.Notification.AdministratorTemplate.Id : null;
				columnValues["NotificationToOther"] = folder.Notification.ToOther && folder.Notification.OtherTemplate != null;
				columnValues["NotificationToOtherEmail"] = folder.Notification.ToOther && folder.Notification.OtherTemplate != null ? folder.Notification.OtherEmail.ToString() : null;
				columnValues["NotificationToOtherId"] = folder.Notification.ToOther && folder.Notification.OtherTemplate != null ? (Int32?)folder.Notification.OtherTemplate.Id : null;
			}
			columnValues["EnableDeliveryConfirmation"] = folder.HasDeliveryConfirmation;
			columnValues["DeliveryConfirmation"] = folder.DeliveryConfirmation;
			columnValues["EnableMoveConfirmation"] = folder.HasMoveConfirmation;
			columnValues["MoveConfirmation"] = folder.MoveConfirmation;
			columnValues["EnableDeleteConfirmation"] = folder.HasDeleteConfirmation;
			columnValues["DeleteConfirmation"] = folder.DeleteConfirmation;
			columnValues["LMDate"] = DateTime.Now;
			columnValues["LMUser"] = user.Name;
			// Returns UpdateRow's result; the caller must reload with GetMonitoringFolderByID to
			// see the new LMDate, as UpdateRowsXml does.
			return UpdateRow(folder.Id, columnValues);
		}

		/// <summary>
		/// Reads the raw rows instead of MonitoringFolders, so no objects, parents or templates are
		/// built. The null test comes before the Int32 cast because unboxing a null would throw.
		/// </summary>
		public Boolean HasChildMonitoringFolder(IMonitoringFolder folder) {
			foreach (Dictionary<String, Object> dr in Rows) {
				if ((Int32)dr["InstallationId"] == CurrentInstallation.Id && dr["ParentMonitoringFolderId"] != null && (Int32)dr["ParentMonitoringFolderId"] == folder.Id) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Same test with no folder excluded.
		/// </summary>
		public Boolean MonitoringFolderExists(IMonitoringFolder parentFolder, String name) {
			return MonitoringFolderExists(parentFolder, name, null);
		}

		/// <summary>
		/// Tests for a sibling with the same name, compared without regard to case. A null
		/// parentFolder matches only root folders, a non-null one matches children by parent Id.
		/// The folder passed as exclude is skipped by Id, so it never clashes with itself: renaming
		/// folder 7 to Sales under parent 3 returns false when folder 7 is the only one there
		/// already named Sales.
		/// </summary>
		public Boolean MonitoringFolderExists(IMonitoringFolder parentFolder, String name, IMonitoringFolder exclude) {
			foreach (IMonitoringFolder mf in MonitoringFolders) {
				if (exclude == null || exclude.Id != mf.Id) {
					if (((parentFolder == null && mf.Parent == null) || (parentFolder != null && mf.Parent != null && (parentFolder.Id == mf.Parent.Id))) && String.Compare(mf.Name, name, true) == 0) {
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Predicate holder for List.Find or FindAll; it matches a folder with the same Id as the
		/// one given, whatever its other fields hold.
		/// </summary>
		public class FindMonitoringFolder {
			private IMonitoringFolder _findFolder;
			public FindMonitoringFolder(IMonitoringFolder findFolder) {
				_findFolder = findFolder;
			}

			public Boolean FindMonitoringFolderPredicate(IMonitoringFolder mf) {
				return mf.Id == _findFolder.Id;
			}
		}

		/// <summary>
		/// Returns null when GetByID finds no row; otherwise the row goes through ToObject, which
		/// in turn loads the parent chain.
		/// </summary>
		public IMonitoringFolder GetMonitoringFolderByID(Int32 id) {
			Dictionary<String, Object> dr = GetByID(id);
			return (dr != null ? ToObject(dr) : null);
		}

		public List<IMonitoringFolder> GetMonitoringFolderByParentId(Int32? id) {
			List<IMonitoringFolder> retVal = new List<IMonitoringFolder>();
			foreach (IMonitoringFolder mf in MonitoringFolders) {
				// && binds tighter than ||, so a folder matches when it is a root and id is null,
				// or when its parent's Id equals id. With id null, a child folder's lifted Int32?
				// comparison against null is false, so only roots come back.
				if (mf.Parent == null && id == null || mf.Parent != null && mf.Parent.Id == id) retVal.Add(mf);
			}
			return retVal;
		}

		/// <summary>
		/// Unlike MonitoringFolderExists, a null parentFolder does not mean root here: it matches
		/// any folder at any depth and returns the first in row order whose name matches without
		/// regard to case. With a parent given, only its direct children are checked.
		/// </summary>
		public IMonitoringFolder GetMonitoringFolderByName(IMonitoringFolder parentFolder, String name) {
			foreach (IMonitoringFolder mf in MonitoringFolders) {
				if (parentFolder == null || (mf.Parent != null && parentFolder.Id == mf.Parent.Id)) {
					if (String.Compare(mf.Name, name, true) == 0) {
						return mf;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Builds a fresh list on every get, converting each row of the current installation with
		/// ToObject; callers that loop over it, such as the name checks, pay for parent and
		/// template loads for every folder each time.
		/// </summary>
		public List<IMonitoringFolder> MonitoringFolders {
			get {
				List<IMonitoringFolder> retVal = new List<IMonitoringFolder>();
				foreach (Dictionary<String, Object> dr in Rows) {
					if ((Int32)dr["InstallationId"] == CurrentInstallation.Id) retVal.Add(ToObject(dr));
				}
				return retVal;
			}
		}

		/// <summary>
		/// Turns a row dictionary into a MonitoringFolder. The parent is loaded through
		/// GetMonitoringFolderByID, which calls back here, so a folder three levels deep triggers
		/// three row lookups to build its Parent chain.
		/// </summary>
		private IMonitoringFolder ToObject(Dictionary<String, Object> row) {
			IMonitoringFolder parent = null;
			IFolderActionSettings folderAction = null;
			if (row["ParentMonitoringFolderId"] != null) parent = GetMonitoringFolderByID((Int32)row["ParentMonitoringFolderId"]);
			if (row["FolderActionSettings"] != null) folderAction = (IFolderActionSettings)BinarySerialize.ToObject((Byte[])row["FolderActionSettings"]);
			// Each template Id is read only when its flag column is true, which relies on the
			// insert and update rule that a flag is stored true only together with its template
			// Id; a true flag over a null Id would fail the Int32 cast.
			INotification notification = ((Boolean)row["HasNotification"]) ? new Notification(new EmailAddress((String)row["NotificationFrom"]), new EmailAddress((String)row["NotificationReplyTo"]), ((Boolean)row["NotificationToSender"]), ((Boolean)row["NotificationToSender"]) ? new TableTemplate(this).GetTemplateByID((Int32)row["NotificationToSenderId"]) : null, ((Boolean)row["NotificationToSenderManager"]), (Boolean)row["NotificationToSenderManager"] ? new TableTemplate(this).GetTemplateByID((Int32)row["NotificationToSenderManagerId"]) : null, (Boolean)row["NotificationToRecipient"], (Boolean)row["NotificationToRecipient"] ? new TableTemplate(this).GetTemplateByID((Int32)row["NotificationToRecipientId"]) : null, (Boolean)row["NotificationToRecipientManager"], (Boolean)row["NotificationToRecipientManager"] ? new TableTemplate(this).GetTemplateByID((Int32)row["NotificationToRecipientManagerId"]) : null, (Boolean)row["NotificationToAdministrator"], (Boolean)row["NotificationToAdministrator"] ? new TableTemplate(this).GetTemplateByID((Int32)row["NotificationToAdministratorId"]) : null, (Boolean)row["NotificationToOther"], (Boolean)row["NotificationToOther"] ? new TableTemplate(this).GetTemplateByID((Int32)row["NotificationToOtherId"]) : null, new RecipientList((String)row["NotificationToOtherEmail"])) : null;
			// Created and LastModified are rebuilt from the user-name and date columns as
			// UserModification values.
			return new MonitoringFolder(CurrentInstallation, (Int32)row["MonitoringFolderId"], parent, (MonitoringFolderTypeEnum)(Int16)row["Type"], (String)row["Name"], (String)row["Description"], (String)row["Path"], folderAction, notification, (Boolean)row["EnableDeliveryConfirmation"], (String)row["DeliveryConfirmation"], (Boolean)row["EnableMoveConfirmation"], (String)row["MoveConfirmation"], (Boolean)row["EnableDeleteConfirmation"], (String)row["DeleteConfirmation"], new UserModification(new User((String)row["CUser"]), (DateTime)row["CDate"]), new UserModification(new User((String)row["LMUser"]), (DateTime)row["LMDate"]));
		}

		#region IXmlDataTableSerializable Members

		/// <summary>
		/// The reflection target for the property lookup in GetRowsXml and the type handed to the
		/// record serializer.
		/// </summary>
		private Type XmlSerializationType {
			get { return typeof(MonitoringFolder); }
		}

		private XmlDataRecordSerializer _xmlSerializer;
		/// <summary>
		/// Created on first use and kept for the life of this table object.
		/// </summary>
		private XmlDataRecordSerializer XmlSerializer {
			get {
				if (_xmlSerializer == null) _xmlSerializer = new XmlDataRecordSerializer(XmlSerializationType);
				return _xmlSerializer;
			}
		}

		/// <summary>
		/// For each item read from reader, writes the folder as currently stored, then deletes its
		/// row by Id, so the Result element holds what was removed rather than the submitted copy.
		/// </summary>
		public void DeleteRowsXml(XmlReader reader, XmlWriter writer) {
			using (XmlChunkWriter xw = new XmlChunkWriter(writer)) {
				xw.WriteStartElement("Result");
				foreach (IMonitoringFolder mf in DeserializeItems(reader)) {
					XmlSerializer.Serialize(xw, GetMonitoringFolderByID(mf.Id));
					DeleteMonitoringFolder(mf);
				}
				xw.WriteEndElement();
			}
		}

		/// <summary>
		/// -1 is the value the Int32 overload reads as every folder of the current installation.
		/// </summary>
		public void GetRowsXml(XmlWriter writer) {
			GetRowsXml(writer, -1);
		}

		/// <summary>
		/// findColumn names a property of MonitoringFolder, not a table column; an unknown name
		/// leaves pi null and the call throws on GetValue. Matching uses Object.Equals on boxed
		/// values, so types must agree: an Int32 value 5 does not equal an Int16 findValue 5.
		/// </summary>
		public void GetRowsXml(XmlWriter writer, String findColumn, Object findValue) {
			PropertyInfo pi = XmlSerializationType.GetProperty(findColumn);
			using (XmlChunkWriter xw = new XmlChunkWriter(writer)) {
				xw.WriteStartElement("Result");
				foreach (IMonitoringFolder mf in MonitoringFolders) {
					if (Object.Equals(pi.GetValue(mf, null), findValue)) {
						XmlSerializer.Serialize(xw, mf);
					}
				}
				xw.WriteEndElement();
			}
		}

		/// <summary>
		/// Writes all folders of the current installation when id is -1, otherwise only the one
		/// with that Id; an Id with no folder yields an empty Result element.
		/// </summary>
		public void GetRowsXml(XmlWriter writer, Int32 id) {
			using (XmlChunkWriter xw = new XmlChunkWriter(writer)) {
				xw.WriteStartElement("Result");
				foreach (IMonitoringFolder mf in MonitoringFolders) {
					if (id == -1 || mf.Id == id) XmlSerializer.Serialize(writer, mf);
				}
				xw.WriteEndElement();
			}
		}

		/// <summary>
		/// Every deserialized item is inserted as a new row with createEveryonePermissions true;
		/// the Id in the XML is ignored and the new Id appears in the reloaded folder written out.
		/// Parents are resolved while reading, before any insert, so a ParentId naming a folder
		/// from earlier in the same batch finds nothing and that folder is inserted as a root.
		/// </summary>
		public void InsertRowsXml(XmlReader reader, XmlWriter writer, IUser user) {
			using (XmlChunkWriter xw = new XmlChunkWriter(writer)) {
				xw.WriteStartElement("Result");
				foreach (IMonitoringFolder mf in DeserializeItems(reader)) {
					IMonitoringFolder newMonitoringFolder = AddMonitoringFolder(user, mf.Parent, mf.Type, mf.Name, mf.Description, mf.Path, mf.FolderAction, mf.Notification, mf.HasDeliveryConfirmation, mf.DeliveryConfirmation, mf.HasMoveConfirmation, mf.MoveConfirmation, mf.HasDeleteConfirmation, mf.DeleteConfirmation, true);
					XmlSerializer.Serialize(writer, newMonitoringFolder);
				}
				xw.WriteEndElement();
			}
		}

		/// <summary>
		/// Applies each item with UpdateMonitoringFolder, then writes the reloaded row, so the
		/// output shows the new LMDate and LMUser.
		/// </summary>
		public void UpdateRowsXml(XmlReader reader, XmlWriter writer, IUser user) {
			using (XmlChunkWriter xw = new XmlChunkWriter(writer)) {
				xw.WriteStartElement("Result");
				foreach (IMonitoringFolder mf in DeserializeItems(reader)) {
					UpdateMonitoringFolder(user, mf);
					XmlSerializer.Serialize(writer, GetMonitoringFolderByID(mf.Id));
				}
				xw.WriteEndElement();
			}
		}

		/// <summary>
		/// Reads the items inside the reader's current element: children whose name equals this
		/// table's Name property are deserialized with this table passed in, so ReadXml can resolve
		/// installation and parent ids. Any other node is passed with Read, which moves one node at
		/// a time, so the children of a foreign element are examined too. A reader not on an
		/// element returns an empty list.
		/// </summary>
		private List<IMonitoringFolder> DeserializeItems(XmlReader reader) {
			List<IMonitoringFolder> retVal = new List<IMonitoringFolder>();
			if (reader.MoveToContent() == XmlNodeType.Element) {
				using (XmlChunkReader xr = new XmlChunkReader(reader)) {
					while (xr.MoveToContent() == XmlNodeType.Element) {
						if (xr.Name == Name) {
							retVal.Add((IMonitoringFolder)XmlSerializer.Deserialize(xr, this));
						} else
							xr.Read();
					}
					// Consumes the wrapper's end tag so the outer reader continues after it.
					xr.ReadEndElement();
				}
			}
			return retVal;
		}

		#endregion

		/// <summary>
		/// In-memory form of one folder row, built by ToObject and by XML reading. Id, Parent,
		/// Installation and the creation and modification stamps are read-only from outside; the
		/// fields with setters are those UpdateMonitoringFolder writes back.
		/// </summary>
		public class MonitoringFolder : IMonitoringFolder, ITableRecord, IXmlSerializable, IXmlDataRecordSerializable {
			private IInstallation _installation;
			private Int32 _id;
			private IMonitoringFolder _parent = null;
			private MonitoringFolderTypeEnum _type = 0;
			private String _name = "";
			private String _description = "";
			private String _path = "";
			private IFolderActionSettings _folderAction = null;
			private INotification _notification = null;
			private Boolean _hasDeliveryConfirmation = false;
			private String _deliveryConfirmation = "";
			private Boolean _hasMoveConfirmation = false;
			private String _moveConfirmation = "";
			private Boolean _hasDeleteConfirmation = false;
			private String _deleteConfirmation = "";
			private IUserModification _created = null;
			private IUserModification _lastModified = null;
			private Boolean _newRecord = false;
			private Boolean _changedRecord = false;
			private Boolean _deleteRecord = false;

			/// <summary>
			/// Parameterless constructor, as XmlSerializer needs, giving Id -1, type Normal, empty
			/// strings and no installation; ReadXml then fills the fields.
			/// </summary>
			public MonitoringFolder()
				: this(null, -1, null, MonitoringFolderTypeEnum.Normal, "", "", "", null, null, false, "", false, "", false, "", null, null) {
			}

			public MonitoringFolder(IInstallation installation, Int32 id, IMonitoringFolder parent, MonitoringFolderTypeEnum type, String name, String description, String path, IFolderActionSettings folderAction, INotification notification, Boolean hasDeliveryConfirmation, String deliveryConfirmation, Boolean hasMoveConfirmation, String moveConfirmation, Boolean hasDeleteConfirmation, String deleteConfirmation, IUserModification created, IUserModification lastModified) {
				_installation = installation;
				_parent = parent;
				_id = id;
				_type = type;
				_name = name;
				_description = description;
				_path = path;
				_folderAction = folderAction;
				_notification = notification;
				_hasDeliveryConfirmation = hasDeliveryConfirmation;
				_deliveryConfirmation = deliveryConfirmation;
				_hasMoveConfirmation = hasMoveConfirmation;
				_moveConfirmation = moveConfirmation;
				_hasDeleteConfirmation = hasDeleteConfirmation;
				_deleteConfirmation = deleteConfirmation;
				_created = created;
				_lastModified = lastModified;
			}

			public IInstallation Installation {
				get { return _installation; }
			}

			public IMonitoringFolder Parent {
				get { return _parent; }
			}

			public MonitoringFolderTypeEnum Type {
				get { return _type; }
				set { _type = value; }
			}

			/// <summary>
			/// Walks up the parent chain, putting each ancestor's name and a backslash in front;
			/// for Q1 under Sales under the root Inbox the result is Inbox\Sales\Q1.
			/// </summary>
			public String FullName {
				get {
					StringBuilder sb = new StringBuilder();
					sb.Append(Name);
					for (IMonitoringFolder mf = Parent; mf != null; mf = mf.Parent) {
						sb.Insert(0, "\\");
						sb.Insert(0, mf.Name);
					}
					return sb.ToString();
				}
			}

			public Int32 Id {
				get { return _id; }
			}

			public String Name {
				get { return _name; }
				set { _name = value; }
			}

			public String Description {
				get { return _description; }
				set { _description = value; }
			}

			public String Path {
				get { return _path; }
				set { _path = value; }
			}

			public IFolderActionSettings FolderAction {
				get { return _folderAction; }
				set { _folderAction = value; }
			}

			public INotification Notification {
				get { return _notification; }
				set { _notification = value; }
			}

			public Boolean HasDeliveryConfirmation {
				get { return _hasDeliveryConfirmation; }
				set { _hasDeliveryConfirmation = value; }
			}

			public String DeliveryConfirmation {
				get { return _deliveryConfirmation; }
				set { _deliveryConfirmation = value; }
			}

			public Boolean HasMoveConfirmation {
				get { return _hasMoveConfirmation; }
				set { _hasMoveConfirmation = value; }
			}

			public String MoveConfirmation {
				get { return _moveConfirmation; }
				set { _moveConfirmation = value; }
			}

			public Boolean HasDeleteConfirmation {
				get { return _hasDeleteConfirmation; }
				set { _hasDeleteConfirmation = value; }
			}

			public String DeleteConfirmation {
				get { return _deleteConfirmation; }
				set { _deleteConfirmation = value; }
			}

			public IUserModification Created {
				get { return _created; }
			}

			public IUserModification LastModified {
				get { return _lastModified; }
			}

			/// <summary>
			/// Record-state flags for ITableRecord; nothing in this class changes them except their
			/// setters.
			/// </summary>
			public Boolean NewRecord {
				get { return _newRecord; }
				set { _newRecord = value; }
			}

			public Boolean ChangedRecord {
				get { return _changedRecord; }
				set { _changedRecord = value; }
			}

			public Boolean DeleteRecord {
				get { return _deleteRecord; }
				set { _deleteRecord = value; }
			}

			#region IXmlSerializable Members

			public XmlSchema GetSchema() {
				return null;
			}

			public void ReadXml(XmlReader reader) {
				ReadXml(reader, null);
			}

			/// <summary>
			/// Reads child elements in any order until the end of the folder element. With a table,
			/// InstallationId and ParentId are looked up as objects; without one, their text is
			/// read and dropped, so Installation and Parent keep their current values. A ParentId
			/// with no stored folder leaves Parent null.
			/// </summary>
			public void ReadXml(XmlReader reader, BaseTable table) {
				if (reader.MoveToContent() == XmlNodeType.Element) {
					using (XmlChunkReader xr = new XmlChunkReader(reader)) {
						while (xr.MoveToContent() == XmlNodeType.Element) {
							switch (xr.Name) {
								case "InstallationId":
									if (table != null) {
										using (TableInstallation ti = new TableInstallation(table.Computer, table.Pipe)) {
											_installation = ti.GetInstallationByID(XmlConvert.ToInt32(xr.ReadElementContentAsString()));
										}
									} else
										xr.ReadElementContentAsString();
									break;
								case "ParentId":
									if (table != null) {
										using (TableMonitoringFolder tmf = new TableMonitoringFolder(table)) {
											_parent = tmf.GetMonitoringFolderByID(XmlConvert.ToInt32(xr.ReadElementContentAsString()));
										}
									} else
										xr.ReadElementContentAsString();
									break;
								case "Id":
									_id = XmlConvert.ToInt32(xr.ReadElementContentAsString());
									break;
								case "Type":
									// Type is read by enum name, matching the Type.ToString() that
									// WriteXml writes; an unknown name makes Enum.Parse throw.
									_type = (MonitoringFolderTypeEnum)Enum.Parse(typeof(MonitoringFolderTypeEnum), xr.ReadElementContentAsString());
									break;
								case "Name":
									_name = xr.ReadElementContentAsString();
									break;
								case "Description":
									_description = xr.ReadElementContentAsString();
									break;
								case "Path":
									_path = xr.ReadElementContentAsString();
									break;
								case "FolderActions":
									// ReadToDescendant moves to the nested FolderActionSettings
									// element; the following ReadEndElement then closes the
									// FolderActions wrapper.
									if (xr.ReadToDescendant("FolderActionSettings")) _folderAction = (FolderActionSettings)new XmlSerializer(typeof(FolderActionSettings)).Deserialize(xr);
									xr.ReadEndElement();
									break;
								case "Notifications":
									// The nested Notification goes through the record serializer
									// with table passed on, as for the folder itself.
									if (xr.ReadToDescendant("Notification")) _notification = (Notification)new XmlDataRecordSerializer(typeof(Notification)).Deserialize(xr, table);
									xr.ReadEndElement();
									break;
								case "HasDeliveryConfirmation":
									_hasDeliveryConfirmation = XmlConvert.ToBoolean(xr.ReadElementContentAsString());
									break;
								case "DeliveryConfirmation":
									_deliveryConfirmation = xr.ReadElementContentAsString();
									break;
								case "HasMoveConfirmation":
									_hasMoveConfirmation = XmlConvert.ToBoolean(xr.ReadElementContentAsString());
									break;
								case "MoveConfirmation":
									_moveConfirmation = xr.ReadElementContentAsString();
									break;
								case "HasDeleteConfirmation":
									_hasDeleteConfirmation = XmlConvert.ToBoolean(xr.ReadElementContentAsString());
									break;
								case "DeleteConfirmation":
									_deleteConfirmation = xr.ReadElementContentAsString();
									break;
								case "Created":
									if (xr.ReadToDescendant("UserModification")) _created = (UserModification)new XmlSerializer(typeof(UserModification)).Deserialize(xr);
									xr.ReadEndElement();
									break;
								case "LastModified":
									if (xr.ReadToDescendant("UserModification")) _lastModified = (UserModification)new XmlSerializer(typeof(UserModification)).Deserialize(xr);
									xr.ReadEndElement();
									break;
								// Unknown elements are skipped whole so newer
								// fields do not stop the read.
								default:
									xr.Skip();
									break;
							}
						}
						xr.ReadEndElement();
					}
				}
			}

			/// <summary>
			/// Installation must be set, since its Id is always written. ParentId is left out for
			/// root folders, and each confirmation text only when its flag is true, so reading back
			/// a folder whose HasMoveConfirmation is false leaves MoveConfirmation at its default
			/// empty string.
			/// </summary>
			public void WriteXml(XmlWriter writer) {
				using (XmlChunkWriter xw = new XmlChunkWriter(writer)) {
					xw.WriteElementString("InstallationId", XmlConvert.ToString(Installation.Id));
					if (Parent != null) xw.WriteElementString("ParentId", XmlConvert.ToString(Parent.Id));
					xw.WriteElementString("Id", XmlConvert.ToString(Id));
					xw.WriteElementString("Type", Type.ToString());
					xw.WriteElementString("Name", Name);
					xw.WriteElementString("Description", Description);
					xw.WriteElementString("Path", Path);
					if (FolderAction != null) {
						xw.WriteStartElement("FolderActions");
						new XmlSerializer(typeof(FolderActionSettings)).Serialize(xw, FolderAction);
						xw.WriteEndElement();
					}
					if (Notification != null) {
						xw.WriteStartElement("Notifications");
						new XmlSerializer(typeof(Notification)).Serialize(xw, Notification);
						xw.WriteEndElement();
					}
					xw.WriteElementString("HasDeliveryConfirmation", HasDeliveryConfirmation.ToString());
					if (HasDeliveryConfirmation) xw.WriteElementString("DeliveryConfirmation", DeliveryConfirmation);
					xw.WriteElementString("HasMoveConfirmation", HasMoveConfirmation.ToString());
					if (HasMoveConfirmation) xw.WriteElementString("MoveConfirmation", MoveConfirmation);
					xw.WriteElementString("HasDeleteConfirmation", HasDeleteConfirmation.ToString());
					if (HasDeleteConfirmation) xw.WriteElementString("DeleteConfirmation", DeleteConfirmation);
					// Created and LastModified are always written as UserModification elements
					// inside their wrappers, the shape ReadXml reads with ReadToDescendant.
					xw.WriteStartElement("Created");
					new XmlSerializer(typeof(UserModification)).Serialize(xw, Created);
					xw.WriteEndElement();
					xw.WriteStartElement("LastModified");
					new XmlSerializer(typeof(UserModification)).Serialize(xw, LastModified);
					xw.WriteEndElement();
				}
			}
			#endregion
		}
	}
}
