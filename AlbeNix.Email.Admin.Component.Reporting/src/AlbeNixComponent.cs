/*
 * Plugs a reporting component into the admin console through the IAlbeNixEmailComponent contract.
 * It supplies display text, icons, a cached taskpad and one property page, and declares no
 * conditions, actions, tasklist or wizard. The two-argument constructor derives license validity
 * from the installation's license type and registers a parent folder. The one-argument constructor
 * does neither, so it marks the license valid and leaves the parent node and folder unset.
 * RefreshRemoteObjects connects to the installation's computer and asks the remote report
 * maintenance and monitor objects to reload.
 */
using System.Collections.Generic;
using System.Text;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Admin.Common;
using Xceed.SmartUI.Controls.TreeView;

using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Common.Settings;
using System.Drawing;
using System.Collections;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	public class AlbeNixComponent: IAlbeNixEmailComponent
	{
		#region Private Member variables

		///Descriptions of this Component.
		private readonly string constComponentDisplayName = ResourceUtils.GetString("PP4_REPORTS_COMPONENT_NAME");
		private readonly string constComponentDisplayDescription = ResourceUtils.GetString("PP4_REPORTS_COMPONENT_DESC");

		private readonly string constParentComponentName = "AlbeNix.Email.Admin.Component.Tools.dll";
		private readonly bool constCanCreateSubFolders = false;

		private readonly System.Drawing.Size constWizardSize = new Size(600, 450);
		private readonly System.Drawing.Size constPropertySize = new Size(600, 450);

		private IAlbeNixEmailInstallation _installation;

		private bool _licenseIsValid;

		private IAlbeNixEmailFolder _parentFolder;

		private ucBaseTaskpad _taskpad;
		/// Icon of this Component.
		private Image _componentIcon;

		private Node _parentNode;
		#endregion Private Member variables

		public AlbeNixComponent(IAlbeNixEmailInstallation installation)
		{
			_installation = installation;

			_licenseIsValid = true;
		}

		public AlbeNixComponent(IAlbeNixEmailInstallation installation, Node parentNode)
		{
			_installation = installation;

			// Only ControlCenter, Elite, the three Proxy tiers and Demo count as licensed. Any
			// other application type leaves the flag false.
			_licenseIsValid = _installation.License.Application == LicenseApplicationTypeEnum.ControlCenter ||
				_installation.License.Application == LicenseApplicationTypeEnum.Elite ||
				_installation.License.Application == LicenseApplicationTypeEnum.Proxy50 ||
				_installation.License.Application == LicenseApplicationTypeEnum.Proxy100 ||
				_installation.License.Application == LicenseApplicationTypeEnum.Proxy250 ||
				_installation.License.Application == LicenseApplicationTypeEnum.Demo;

			_parentNode = parentNode;
			// Registration runs last, after the license flag and parent node are set, and receives
			// this component as an argument.
			_parentFolder = AlbeNixComponentRegistrator.RegisterParentFolder(installation, this,
				constComponentDisplayName, constComponentDisplayDescription, constCanCreateSubFolders);
		}


		/// <summary>
		/// This is the Installation that this component is installed form.
		/// </summary>
		public IAlbeNixEmailInstallation Installation
		{
			get { return _installation; }
		}

		/// <summary>
		/// Get the Name of this Component.
		/// This is the physical name = assembly name
		/// </summary>
		public string Name
		{
			// Reads the module file name of the executing assembly on every call rather than
			// caching it.
			get { return System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.Name; }
		}

        public string ParentComponentName
        {
            get { return constParentComponentName; }
        }
        
        /// <summary>
		/// Get the Icon that corresponds to this Component.
		/// </summary>
		public Image ComponentIcon
		{
			get
			{
				// Loaded lazily from the embedded bitmap on first access; later calls return the
				// same Image instance.
				if (_componentIcon == null)
				{
					_componentIcon = Image.FromStream(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("QuariTo.AlbeNix.Email.Admin.Component.Resources.Chart Bar 2a.bmp"));
				}
				return _componentIcon;
			}
		}
		public Image GetCustomIcon(string name)
		{
			// Only the exact, case-sensitive key "FOLDER" maps to an icon; anything else yields
			// null. Unlike ComponentIcon, each call builds a new Image from the resource stream.
			switch(name)
			{
				case "FOLDER":
					return Image.FromStream(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("QuariTo.AlbeNix.Email.Admin.Component.Resources.folder_16.bmp"));
				default:
					return null;
			}

		}
		
		public bool ShowComponentIcon
		{
			get { return true; }
		}
	
		public Node ParentNode
		{
			get { return _parentNode; }
			set { _parentNode = value; }
		}

		public bool LicenseIsValid
		{
			get { return _licenseIsValid; }
		}
        
		public ucBaseTaskpad GetDefaultTaskpad(StatusBarUpdateEventHandler statusbarEventHandler, IAlbeNixEmailComponent component)
		{
			// Created once with the first caller's status bar handler. Later calls return that
			// instance and ignore their own handler and component arguments.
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
        
		public ucBaseWizard FirstWizardStep(bool alwaysSkipWelcome)
		{
			return null;
		}
		
		/// <summary>
		/// The type argument is not used. Each call returns a new one-element array holding a fresh
		/// ucStepModified.
		/// </summary>
		public ucBaseWizard[] GetPropertyPages(object type)
        {
            List<ucBaseWizard> controls = new List<ucBaseWizard>();
            controls.Add(new ucStepModified());
            return controls.ToArray();
		}

        public IAlbeNixEmailFolder ParentFolder
        {
            get { return _parentFolder; }
        }

        /// <summary>
        /// Both size constants are 600 by 450, so MinPropertiesSize and MinWizardSize yield the
        /// same value.
        /// </summary>
        public Size MinPropertiesSize
		{
			get { return constWizardSize; }
        }

        public Size MinWizardSize
		{
			get { return constPropertySize; }
        }

        /// <summary>
        /// Returns a new empty list on each call, and Actions below does the same.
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
                // Both remote objects live on the installation's computer, and the UseNetSecurity
                // setting is passed to each connection. Maintenance reloads before the monitor.
                // Because the catch below swallows every exception, a failure in the first connect
                // or reload also skips the monitor reload, and the caller gets no signal.
                IReportMaintenance repMaint = (IReportMaintenance)QuariTo.Common.RemoteUtils.Connect(_installation.Computer, typeof(QuariTo.AlbeNix.Email.Reporting.ReportMaintenance), Settings.Default.UseNetSecurity);
                repMaint.Reload();

                IReportMonitor repMon = (IReportMonitor)QuariTo.Common.RemoteUtils.Connect(_installation.Computer, typeof(QuariTo.AlbeNix.Email.Reporting.ReportMonitor), Settings.Default.UseNetSecurity);
                repMon.Reload();
            }
            catch { }
        }

        /// <summary>
        /// Returning false goes with CreateFolderTree below, which does nothing.
        /// </summary>
        public bool CreateOwnFolderTree
        {
            get { return false; }
        }

        public void CreateFolderTree()
		{
		}

	}
}
