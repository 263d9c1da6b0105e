/*
 * Implements an admin component that gives a host tree UI its display metadata, icons and a
 * default taskpad. The two-argument constructor registers a parent folder with
 * AlbeNixComponentRegistrator, using a name and description loaded from resources. The
 * one-argument constructor skips that step, so ParentFolder and ParentNode stay null. Icons are
 * read from bitmaps embedded in the executing assembly, and the component icon and taskpad are
 * created lazily and then reused. The component offers no tasklist, wizard or property pages, and
 * it reports a valid license throughout.
 */
using System.Collections.Generic;
using System.Text;
using QuariTo.AlbeNix.Signatures.Admin.Common;
using System.Drawing;
using Xceed.SmartUI.Controls.TreeView;
using System.Reflection;
using QuariTo.AlbeNix.Signatures.Resources;
using System.Windows.Forms;

namespace QuariTo.AlbeNix.Signatures.Admin.Component
{
	public class AlbeNixComponent : IAlbeNixSignaturesComponent
	{
		private readonly string constParentComponentName;
		/// <summary>
		/// Resolved through ResourceUtils as each instance is built, then passed to the registrator
		/// as the parent folder's display name.
		/// </summary>
		private readonly string constComponentDisplayName = ResourceUtils.GetString("PP4_EVENTS_COMPONENT_NAME");
		private readonly string constComponentDisplayDescription = ResourceUtils.GetString("PP4_EVENTS_COMPONENT_DESC");
		private readonly bool constCanCreateSubFolders = true;
		readonly private Size constWizardSize = new Size(600, 450);
		readonly private Size constPropertySize = new Size(600, 450);

		private IAlbeNixSignaturesInstallation _installation;
		/// <summary>
		/// Set true in both constructors and not changed anywhere here, so LicenseIsValid and
		/// ShowComponentIcon both return true.
		/// </summary>
		private bool _licenseIsValid;
		private IAlbeNixSignaturesFolder _parentFolder;
		private ucBaseTaskpad _taskpad;
		private Image _componentIcon;
		private Node _parentNode;
		#region IAlbeNixSignaturesComponent Members

		public AlbeNixComponent(IAlbeNixSignaturesInstallation installation)
		{
			_installation = installation;
			_licenseIsValid = true;
		}

		public AlbeNixComponent(IAlbeNixSignaturesInstallation installation, Node parentNode)
		{
			_installation = installation;
			_licenseIsValid = true;
			_parentNode = parentNode;

			// Registration runs during construction and receives this instance before construction
			// finishes; the returned folder backs ParentFolder.
			_parentFolder = AlbeNixComponentRegistrator.RegisterParentFolder(installation,
				this, this.constComponentDisplayName, constComponentDisplayDescription,
				constCanCreateSubFolders);
		}

		public IAlbeNixSignaturesInstallation Installation
		{
			get
			{
				return this._installation;
			}
		}


		public string Name
		{
			get
			{
				// Yields the manifest module's file name, such as a DLL file name, so the value
				// follows the assembly file rather than a fixed string.
				return Assembly.GetExecutingAssembly().ManifestModule.Name;
			}
		}


		public string ParentComponentName
		{
			get
			{
				return constParentComponentName;
			}
		}


		public Image ComponentIcon
		{
			get
			{
				// The bitmap is decoded from the embedded stream on first access only; later calls
				// return that same Image.
				if (null == _componentIcon)
				{
					_componentIcon = Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("QuariTo.AlbeNix.Signatures.Admin.Component.Resources.Window Information.bmp"));
				}

				return _componentIcon;
			}
		}


		public Image GetCustomIcon(string name)
		{
			// The match is exact and case-sensitive; each FOLDER call decodes a new Image, and any
			// other name yields null.
			switch (name)
			{
				case "FOLDER":
					{
						return Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("QuariTo.AlbeNix.Signatures.Admin.Component.Resources.folder_16.bmp"));
					}
				default:
					{
						return null;
					}
			}
		}


		public bool ShowComponentIcon
		{
			get
			{
				return _licenseIsValid;
			}
		}


		public Node ParentNode
		{
			get
			{
				return this._parentNode;
			}
			set
			{
				this._parentNode = value;
			}
		}


		public bool LicenseIsValid
		{
			get
			{
				return _licenseIsValid;
			}
		}


		public ucBaseTaskpad GetDefaultTaskpad(StatusBarUpdateEventHandler statusbarEventHandler, IAlbeNixSignaturesComponent component)
		{
			// The first caller's status bar handler is kept; later calls return the cached taskpad
			// and ignore their arguments.
			if (null == this._taskpad)
			{
				_taskpad = new QuariTo.AlbeNix.Signatures.Admin.Component.ucDefTaskpad(statusbarEventHandler);
			}

			return _taskpad;
		}


		public ucBaseTasklist GetDefaultTasklist(StatusBarUpdateEventHandler statusbarEventHandler, IAlbeNixSignaturesFolder folder)
		{
			return null;
		}


		public ucBaseWizard FirstWizardStep(bool alwaysSkipWelcome)
		{
			return null;
		}


		public ucBaseWizard[] GetPropertyPages(object type)
		{
			List<ucBaseWizard> @properties = new List<ucBaseWizard>();
			// Returns an empty array, never null, whatever type is passed.
			return @properties.ToArray();
		}


		public IAlbeNixSignaturesFolder ParentFolder
		{
			get
			{
				return this._parentFolder;
			}
		}


		public Size MinPropertiesSize
		{
			get
			{
				// Both size fields hold 600 by 450.
				return constWizardSize;
			}
		}


		public Size MinWizardSize
		{
			get
			{
				return constPropertySize;
			}
		}
		
		
		public void RefreshRemoteObjects()
		{
		}

		public bool CreateOwnFolderTree
		{
			get { return false; }
		}

		public void CreateFolderTree()
		{
		}
		#endregion
	}
}
