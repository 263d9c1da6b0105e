/*
 * Supplies the admin console entry for reported email events, built from an installation and, with
 * the second constructor, a tree node under which it registers its own parent folder. Icons come
 * from embedded bitmaps, and the default taskpad is created once and then reused. Property pages
 * hold one step, while the wizard, tasklist, conditions and actions are empty or null.
 * RefreshRemoteObjects reloads the event list on the installation's computer and ignores any
 * failure.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Events;
using QuariTo.Data.Common;
using QuariTo.Common;
using QuariTo.AlbeNix.Email.Admin.Common;
using System.Reflection;
using Xceed.SmartUI.Controls.TreeView;
using  PP_EmailResources = QuariTo.AlbeNix.Email.Resources.ResourceUtils;
using System.Drawing;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
    /// <summary>
    /// Reported Events Component.
    /// </summary>
    public class AlbeNixComponent : IAlbeNixEmailComponent
	{
		/// <summary>
		/// Read from resources per instance and passed to folder registration as the folder's
		/// display name and description.
		/// </summary>
		private readonly string constComponentDisplayName = PP_EmailResources.GetString("PP4_EVENTS_COMPONENT_NAME");
        private readonly string constComponentDisplayDescription = PP_EmailResources.GetString("PP4_EVENTS_COMPONENT_DESC");
       	private readonly Size constWizardSize = new Size(600, 450);
		private readonly Size constPropertySize = new Size(600, 450);
	    private readonly bool constCanCreateSubFolders = false;

		private IAlbeNixEmailInstallation _installation;
		private bool  _licenseIsValid;
		private IAlbeNixEmailFolder _parentFolder;
        private ucBaseTaskpad _taskpad;
        private ucBaseTasklist _tasklist;
		private Image _componentIcon;
		private Node _parentNode;

		/// <summary>
		/// No folder is registered here, so ParentFolder and ParentNode stay null unless ParentNode
		/// is set later.
		/// </summary>
		public AlbeNixComponent(QuariTo.AlbeNix.Email.Admin.Common.IAlbeNixEmailInstallation installation)
		{
			_installation = installation;			
			_licenseIsValid = true;
		}

        public AlbeNixComponent(QuariTo.AlbeNix.Email.Admin.Common.IAlbeNixEmailInstallation installation, Node parentNode)
		{
			_installation = installation;			
			_licenseIsValid = true;
			
			//parent node to be determined by PP Core. Add here as reference, used by other components.
			_parentNode=parentNode;
			
			// Called after _installation and _parentNode are assigned, because this instance is
			// handed to the registrator; the returned folder is what ParentFolder exposes.
			_parentFolder=AlbeNixComponentRegistrator.RegisterParentFolder(installation, this, constComponentDisplayName, constComponentDisplayDescription, constCanCreateSubFolders);		

         }

		#region IAlbeNixEmailComponent Members

		public IAlbeNixEmailInstallation Installation
		{
			get
			{
				return _installation;
			}
		}


		public string Name
		{
			get
			{
				// The file name of the module holding this class, taken at runtime rather than
				// from a resource string.
				return Assembly.GetExecutingAssembly().ManifestModule.Name;
			}
		}

		public string ParentComponentName
		{
			get
			{
				return null;
			}
		}
        
        public System.Drawing.Image ComponentIcon
		{
			get
			{	
				// Cached so the embedded bitmap is decoded only on the first read.
				if (_componentIcon == null) 
				{
					_componentIcon = System.Drawing.Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("QuariTo.AlbeNix.Email.Admin.Component.Resources.Window Information.bmp"));
				}
				return _componentIcon;
			}
		}
		/// <summary>
		/// Only the exact, case-sensitive key FOLDER matches, and each call builds a new Image; any
		/// other name yields null.
		/// </summary>
		public System.Drawing.Image GetCustomIcon(string name)
		{
			switch (name)
			{
				case "FOLDER":
					return System.Drawing.Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("QuariTo.AlbeNix.Email.Admin.Component.Resources.folder_16.bmp"));
				default :
					break;
			}
			return null;
		}
			

		public bool ShowComponentIcon
		{
			get
			{
				return true;
			}
		}

         public Node ParentNode
		{
			get
			{
				return _parentNode;	
			}
			set
			{
				_parentNode=value;
			}
		}


		public bool LicenseIsValid
		{
			get
			{
				return _licenseIsValid;
			}
		}

		public ucBaseTaskpad GetDefaultTaskpad(StatusBarUpdateEventHandler statusbarEventHandler, IAlbeNixEmailComponent component)
		{
            // The handler from the first call is kept; later calls return the same taskpad and do
            // not apply their handler.
            if (_taskpad == null)
            {
                _taskpad = new ucDefTaskpad(statusbarEventHandler);
            }

			return _taskpad;
		}

        public ucBaseTasklist GetDefaultTasklist(StatusBarUpdateEventHandler statusbarEventHandler, IAlbeNixEmailFolder folder)
        {
            return null;
        }
		
		/// <param name="alwaysSkipWelcome">true to skip the welcome and initial wizard pages, false to show the welcome and initial wizard pages</param>
		public ucBaseWizard FirstWizardStep(bool alwaysSkipWelcome)
		{
			return null;
		}

		/// <summary>
		/// Each call builds a new array holding one fresh ucStepModified, whatever type is passed.
		/// </summary>
		public ucBaseWizard[] GetPropertyPages(Object type)
		{
			List<ucBaseWizard> myWizards = new List<ucBaseWizard>();
			myWizards.Add(new ucStepModified());

			return myWizards.ToArray();
		}


		public IAlbeNixEmailFolder ParentFolder
		{
			get
			{
				return _parentFolder;	
			}
		}


		public Size MinPropertiesSize
		{
			get
			{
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

        #region Monitoring Folders

        /// <summary>
        /// A new empty list on every read, so callers see no conditions.
        /// </summary>
        public IEnumerable<ICondition> Conditions
        {
            get { return new List<ICondition>(); }
        }

        public IEnumerable<IAction> Actions
        {
            get { return new List<IAction>(); }
        }

        public void RefreshRemoteObjects()
        {
            try
            {
                // Connects to the event list on Installation.Computer, using the UseNetSecurity
                // setting for the connection.
                IEventListEx objEmailEventList = (IEventListEx)RemoteUtils.Connect(Installation.Computer, typeof(QuariTo.AlbeNix.Email.Events.EventListEx), QuariTo.AlbeNix.Email.Common.Settings.Settings.Default.UseNetSecurity);
                objEmailEventList.Reload();
            }
            catch
            {
                //Eat exception as we want to continue anyway;
            }
        }


        #endregion

        #region IAlbeNixEmailComponent Members

        /// <summary>
        /// Because this is false, CreateFolderTree does nothing.
        /// </summary>
        public bool CreateOwnFolderTree
        {
            get { return false; }
        }

        public void CreateFolderTree()
        {
            return;
        }

        #endregion
    }

	#endregion
}
