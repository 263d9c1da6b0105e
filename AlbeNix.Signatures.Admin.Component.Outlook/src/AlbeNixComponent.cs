/*
 * Plugs an Outlook signatures component into the admin console's tree. The two-argument
 * constructor checks the installation's license, registers a parent folder for the component and
 * names it. The interface members then hand the console icons, a cached taskpad, wizard and
 * property pages, and size limits. Icons and the taskpad are built on first request and reused.
 * RefreshRemoteObjects asks the remote engine processor on the installation's computer to reload.
 */
using QuariTo.AlbeNix.Signatures.Admin.Common;
using QuariTo.AlbeNix.Signatures.Data.Common;
using System.Reflection;
using System.Collections.Generic;
using System.Drawing;
using QuariTo.Data.Common;
using QuariTo.Common;
using QuariTo.AlbeNix.Signatures.Engine.Outlook;
using QuariTo.AlbeNix.Signatures.Resources;
using QuariTo.AlbeNix.Signatures.Common.Settings;
using Xceed.SmartUI.Controls.TreeView;

namespace QuariTo.AlbeNix.Signatures.Admin.Component
{
	public class AlbeNixComponent : IAlbeNixSignaturesComponent
	{
		readonly string constParentComponentName;
		readonly string constComponentDisplayName = ResourceUtils.GetString("PP4_OUTLOOK_COMPONENT_NAME");
		readonly string constComponentDisplayDescription = ResourceUtils.GetString("PP4_OUTLOOK_COMPONENT_DESC");
		readonly bool constCanCreateSubFolders = true;
        readonly Size constWizardSize = new Size(600, 450);
        readonly Size constPropertySize = new Size(600, 450);

        private IAlbeNixSignaturesInstallation _installation;
        private bool _licenseIsValid;

		private IAlbeNixSignaturesFolder _parentFolder;
	    
		private ucBaseTaskpad _taskpad;
		private Image _componentIcon;
		private Node _parentNode;

		# region construction

        public AlbeNixComponent(IAlbeNixSignaturesInstallation installation)
        {
            _installation = installation;
            // The single-argument constructor treats the license as valid and registers no parent
            // folder, so ParentFolder and ParentNode stay null when the component is built this
            // way.
            _licenseIsValid = true;
        }

		public AlbeNixComponent(IAlbeNixSignaturesInstallation installation, Node parentNode)
		{
            _installation = installation;
            // The license counts only if it is valid and its application flags include the POU
            // bit; any nonzero result of the mask passes, whatever other bits are also set.
            _licenseIsValid = installation.License.IsValid && ((int)installation.License.Application & (int)LicenseApplicationTypeEnum.POU) > 0;

			_parentNode = parentNode;
			_parentFolder = AlbeNixComponentRegistrator.RegisterParentFolder(installation, this, constComponentDisplayName, constComponentDisplayDescription, constCanCreateSubFolders);

			// The folder returned by registration gets its name and description set again here, so
			// these two display strings end up on it.
			_parentFolder.Name = constComponentDisplayName;
			_parentFolder.Description = constComponentDisplayDescription;
		}

		#endregion

		#region IAlbeNixSignaturesComponent interface

		public IAlbeNixSignaturesInstallation Installation
		{
			get { return _installation; }
		}

		public string Name
		{
			get { return Assembly.GetExecutingAssembly().ManifestModule.Name; }
		}

		public string ParentComponentName
		{
			get { return constParentComponentName; }
		}

		public Image ComponentIcon
		{
			get
			{
				// Loaded once from the embedded bitmap and cached, so later calls return the same
				// Image instance.
				if (_componentIcon == null)
				{
                    _componentIcon = Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("QuariTo.AlbeNix.Signatures.Admin.Component.Resources.Outlook_16.bmp"));
				}
				return _componentIcon;
			}
		}

		public Image GetCustomIcon(string name)
		{
			switch(name)
			{
				case "FOLDER":
					// Unlike ComponentIcon, each call decodes a new Image from the embedded
					// resource; any other name falls through to return null.
					return Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("QuariTo.AlbeNix.Signatures.Admin.Component.Resources.folder_16.bmp"));
				default:
					break;
			}

			return null;
		}
		
		public bool ShowComponentIcon
		{
			get { return _licenseIsValid; }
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

		public ucBaseTaskpad GetDefaultTaskpad(StatusBarUpdateEventHandler statusbarEventHandler, IAlbeNixSignaturesComponent component)
		{
			// Only the first call's handler is used; later calls get the cached taskpad, and their
			// handler and component arguments are ignored.
			if (_taskpad == null)
			{
				_taskpad = new ucDefTaskpad(statusbarEventHandler);
			}

			return _taskpad;
		}

		public ucBaseTasklist GetDefaultTasklist(StatusBarUpdateEventHandler statusbarEventHandler, IAlbeNixSignaturesFolder folder)
		{
			return null;
		}

		public ucBaseWizard FirstWizardStep(bool alwaysSkipWelcome)
		{
			// The welcome page ucStep0 is shown only when neither the layout setting for this
			// module name nor the caller asks to skip it.
			if (LayoutUtils.SkipWelcomStepInWizard(Name) || alwaysSkipWelcome)
			{
				return new ucStep1();
			}
			
			return new ucStep0();
		}

		public ucBaseWizard[] GetPropertyPages(object type)
		{
			// The type argument is not consulted; every call returns five new pages in this fixed
			// order.
			List<ucBaseWizard> pages = new List<ucBaseWizard>();
			pages.Add(new ucStep1());
			pages.Add(new ucStep2());
			pages.Add(new ucStep3());
			pages.Add(new ucStep4());
			pages.Add(new ucStepModified());
			
			return pages.ToArray(); ;
		}

		public IAlbeNixSignaturesFolder ParentFolder
		{
			get { return _parentFolder; }
		}

		public Size MinPropertiesSize
		{
			get { return constWizardSize; }
		}

		public Size MinWizardSize
		{
			get { return constPropertySize; }
		}

		public void RefreshRemoteObjects()
		{
			try
			{
				// Reload runs on the engine processor reached on the installation's computer, with
				// net security taken from the common settings.
				IEngineProcessor proc = (IEngineProcessor)RemoteUtils.Connect(_installation.Computer, typeof(Processor), CommonSettings.Default.UseNetSecurity);
				proc.Reload();
			}
			catch
			{
				// If the engine is not reachable. Do not load the signature types.
                // Otherwise a bug randomly appears and the administration panel become unreachable.
			}
		}

		/// <summary>
		/// Returns false, and CreateFolderTree below is empty, so this component builds no folder
		/// tree of its own.
		/// </summary>
		public bool CreateOwnFolderTree { get { return false; } }
		
		public void CreateFolderTree()
		{
		}

		#endregion
	}
}
