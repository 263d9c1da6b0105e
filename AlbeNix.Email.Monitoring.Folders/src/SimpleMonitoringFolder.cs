/*
 * Holds a serializable, read-only snapshot of a monitoring folder together with the admin
 * permissions passed in beside it. Each value is read from the source folder once, at
 * construction, and exposed only through getters. A parent link is set only by the three-argument
 * constructor, which otherwise leaves it null. The child list always starts empty and is never
 * filled here. Building a folder tree means linking parents through that constructor and adding
 * children through the Children list.
 */
using System;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.Data.Common;


namespace QuariTo.AlbeNix.Email.Monitoring.Folders
{
	/// <summary>
	/// Serializing one folder also serializes every object its fields reference, including the
	/// parent and the child list.
	/// </summary>
	[Serializable]
	public class SimpleMonitoringFolder : ISimpleMonitoringFolder
	{
		private ISimpleMonitoringFolder _parent;
		private int _installationId;
		private int _id;
		private string _name;
		private string _fullName;
		private string _description;
		/// <summary>
		/// Only ever set to a fresh empty list, so this class never yields a folder that already
		/// has children.
		/// </summary>
		private ISimpleMonitoringFolderList _children;
		private ISimpleAdminPermission _permissions;
		private bool _hasDeliveryConfirmation;
		private string _deliveryConfirmation;
		private bool _hasMoveConfirmation;
		private string _moveConfirmation;
		private bool _hasDeleteConfirmation;
		private string _deleteConfirmation;
		private IUserModification _created;
		private IUserModification _lastModified;
 
		/// <summary>
		/// Throws NullReferenceException if folder or folder.Installation is null, since both are
		/// dereferenced. Only the installation's Id is kept, not the installation object.
		/// </summary>
		public SimpleMonitoringFolder( IMonitoringFolder folder, ISimpleAdminPermission permissions )
		{
			this._parent = null;
			this._installationId = folder.Installation.Id;
			this._id = folder.Id;
			this._name = folder.Name;
			this._fullName = folder.FullName;
            this._description = folder.Description;
			this._children = new SimpleMonitoringFolderList();
            this._permissions = permissions;
            this._hasDeliveryConfirmation = folder.HasDeliveryConfirmation;
            this._deliveryConfirmation = folder.DeliveryConfirmation;
            this._hasMoveConfirmation = folder.HasMoveConfirmation;
            this._moveConfirmation = folder.MoveConfirmation;
            this._hasDeleteConfirmation = folder.HasDeleteConfirmation;
            this._deleteConfirmation = folder.DeleteConfirmation;
            this._created = folder.Created;
            this._lastModified = folder.LastModified;
		}

		/// <summary>
		/// The chained constructor runs first and sets _parent to null before this body overwrites
		/// it. Passing a null parent gives the same result as the two-argument constructor.
		/// </summary>
		public SimpleMonitoringFolder( IMonitoringFolder folder, ISimpleAdminPermission permissions, ISimpleMonitoringFolder parent ) : this(folder, permissions)
		{
			this._parent = parent;
		}

		#region ISimpleMonitoringFolder Members

		public ISimpleMonitoringFolder Parent
		{
			get { return _parent; }
		}

		public int InstallationId
		{
			get { return _installationId; }
		}

		public int Id
		{
			get { return _id; }
		}

		public string Name
		{
			get { return _name; }
		}

		public string FullName
		{
			get { return _fullName; }
		}

		public string Description
		{
			get { return _description; }
		}

		public ISimpleMonitoringFolderList Children
		{
			get { return _children; }
		}

		public ISimpleAdminPermission Permissions
		{
			get { return _permissions; }
		}
  
        /// <summary>
        /// Each flag and its text are copied separately from the folder, so a text value may be
        /// present even when its flag is false.
        /// </summary>
        public bool HasDeliveryConfirmation
        {
            get { return _hasDeliveryConfirmation; }
        }

        public string DeliveryConfirmation
        {
            get { return _deliveryConfirmation; }
        }

        public bool HasMoveConfirmation
        {
            get { return _hasMoveConfirmation; }
        }

        public string MoveConfirmation
        {
            get { return _moveConfirmation; }
        }

        public bool HasDeleteConfirmation
        {
            get { return _hasDeleteConfirmation; }
        }

        public string DeleteConfirmation
        {
            get { return _deleteConfirmation; }
        }

        public IUserModification Created
        {
            get { return _created; }
        }

        public IUserModification LastModified
        {
            get { return _lastModified; }
        }
        #endregion
    }

}
