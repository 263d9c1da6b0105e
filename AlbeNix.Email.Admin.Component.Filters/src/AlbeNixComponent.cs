using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Resources;
using System.Windows.Forms;
using Xceed.SmartUI.Controls.TreeView;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.Exchange.Sisa;
using System.Reflection;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// Filter component of the admin console. It hangs under the options component and builds its
	/// wizard and property pages from the filter type.
	/// </summary>
	public class AlbeNixComponent : IAlbeNixEmailComponent
	{
		/// <summary>
		/// Beinhaltet die aktuelle Einstellungen
		/// </summary>
		private IAlbeNixEmailInstallation _installation;

		/// <summary>
		/// Set in the constructor and never changed afterwards. The root-folder constructor always
		/// sets it to true, without checking the licence.
		/// </summary>
		private bool _licenseIsValid;
		private IAlbeNixEmailFolder _parentFolder;
		private ucBaseTaskpad _taskpad;
		private ucBaseTasklist _tasklist;
		private System.Drawing.Image _componentIcon;
		private Xceed.SmartUI.Controls.TreeView.Node _parentNode;

		#region Component Constants

		private readonly string constComponentDisplayName = ResourceUtils.GetString("PP4_FILTERS_COMPONENT_NAME");
		private readonly string constComponentDisplayDescription = ResourceUtils.GetString("PP4_FILTERS_COMPONENT_DESC");

		/// <summary>
		/// Must match the Name of the parent component's assembly, because this component registers
		/// itself under that parent.
		/// </summary>
		private readonly string constParentComponentName = "AlbeNix.Email.Admin.Component.Options.dll";
		private readonly bool constCanCreateSubFolders = true;
		private readonly Size constWizardSize = new Size(600, 450);
		private readonly Size constPropertySize = new Size(600, 450);

		#endregion

		/// <summary>
		/// Für Hauptordner
		/// </summary>
		public AlbeNixComponent(IAlbeNixEmailInstallation installation)
		{
			this._installation = installation;
			// The root-folder constructor skips the licence check and leaves the parent node and
			// parent folder null.
			this._licenseIsValid = true;
		}

		/// <summary>
		/// Alle anderen 
		/// </summary>
		/// <param name="installation"></param>
		public AlbeNixComponent(IAlbeNixEmailInstallation installation, Xceed.SmartUI.Controls.TreeView.Node parentNode)
		{
			this._installation = installation;
			// Accepted editions. Compare ShowComponentIcon: it omits Web, so a Web licence is
			// valid but the icon stays hidden.
			this._licenseIsValid = _installation.License.Application == LicenseApplicationTypeEnum.AntiSpam || _installation.License.Application == LicenseApplicationTypeEnum.Basic || _installation.License.Application == LicenseApplicationTypeEnum.Professional
				|| _installation.License.Application == LicenseApplicationTypeEnum.Enterprise || _installation.License.Application == LicenseApplicationTypeEnum.Discovery || _installation.License.Application == LicenseApplicationTypeEnum.Web || _installation.License.Application == LicenseApplicationTypeEnum.Essentials_Mail || _installation.License.Application == LicenseApplicationTypeEnum.Profes_Mail_AS || _installation.License.Application == LicenseApplicationTypeEnum.Internet_Security || _installation.License.Application == LicenseApplicationTypeEnum.Internet_Access;
			this._parentNode = parentNode;
			// Runs after _parentNode is assigned, because registration receives this instance and
			// may read its state.
			this._parentFolder = AlbeNixComponentRegistrator.RegisterParentFolder(installation, this, constComponentDisplayName, constComponentDisplayDescription, constCanCreateSubFolders);
		}

		#region IAlbeNixEmailComponent Members

		/// <summary>
		/// Gets the current installation.
		/// </summary>
		/// <value>The installation.</value>
		public IAlbeNixEmailInstallation Installation
		{
			get { return this._installation; }
		}

		/// <summary>
		/// Gets the assembly File name.
		/// </summary>
		/// <value>The name.</value>
		public string Name
		{
			// The file name of the executing assembly. FirstWizardStep and the layout helpers use
			// it as a key.
			get { return System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.Name; }
		}

		/// <summary>
		/// Which component is the parent?
		/// </summary>
		public string ParentComponentName
		{
			get { return this.constParentComponentName; }
		}

		/// <summary>
		/// Gets the Image.
		/// </summary>
		/// <value>The component icon.</value>
		public Image ComponentIcon
		{
			get
			{
				// Created once and cached for the life of the component. GetCustomIcon, by
				// contrast, builds a new Image on every call.
				if (this._componentIcon == null)
				{
					// The resource name includes the default namespace and folder, spaces
					// included. If the file is renamed, GetManifestResourceStream returns null and
					// Image.FromStream throws.
					this._componentIcon = Image.FromStream(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("QuariTo.AlbeNix.Email.Admin.Component.Resources.Symbol Filter.bmp")); ;
				}
				return this._componentIcon;
			}
		}
		/// <summary>
		/// return a custom icon by name (at the moment for "FOLDER")
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public Image GetCustomIcon(string name)
		{
			switch (name)
			{
				case "FOLDER":
					return Image.FromStream(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("QuariTo.AlbeNix.Email.Admin.Component.Resources.folder_16.bmp"));
			}
			// Any name other than "FOLDER" returns null, so callers must handle a missing icon.
			return null;
		}

		/// <summary>
		/// Shoud the component icon be shown?
		/// </summary>
		public bool ShowComponentIcon
		{
			get
			{
				return this._installation.License.Application == LicenseApplicationTypeEnum.Internet_Access || this._installation.License.Application == LicenseApplicationTypeEnum.AntiSpam || this._installation.License.Application == LicenseApplicationTypeEnum.Basic
								 || this._installation.License.Application == LicenseApplicationTypeEnum.Professional || this._installation.License.Application == LicenseApplicationTypeEnum.Enterprise || this._installation.License.Application == LicenseApplicationTypeEnum.Internet_Security || this._installation.License.Application == LicenseApplicationTypeEnum.Profes_Mail_AS || this._installation.License.Application == LicenseApplicationTypeEnum.Essentials_Mail || this._installation.License.Application == LicenseApplicationTypeEnum.Discovery;
			}
		}

		/// <summary>
		/// Gets or sets the Tree node.
		/// </summary>
		/// <value>The parent node.</value>
		public Xceed.SmartUI.Controls.TreeView.Node ParentNode
		{
			get { return this._parentNode; }
			set { this._parentNode = value; }
		}

		/// <summary>
		/// Is the license valid?
		/// </summary>
		public bool LicenseIsValid
		{
			get { return this._licenseIsValid; }
		}

		/// <summary>
		/// Gets the default taskpad.
		/// </summary>
		/// <returns></returns>
		public ucBaseTaskpad GetDefaultTaskpad(StatusBarUpdateEventHandler statusbarEventHandler, IAlbeNixEmailComponent component)
		{
			// Created once and reused. The status bar handler from later calls is ignored.
			if (this._taskpad == null)
			{
				this._taskpad = new ucDefTaskpad(statusbarEventHandler);
			}
			return this._taskpad;
		}

		/// <summary>
		/// Gets the default tasklist.
		/// </summary>
		/// <returns></returns>
		public ucBaseTasklist GetDefaultTasklist(StatusBarUpdateEventHandler statusbarEventHandler, IAlbeNixEmailFolder folder)
		{
			// Same caching as the taskpad. The folder argument is not used.
			if (this._tasklist == null)
			{
				this._tasklist = new ucDefTasklist(statusbarEventHandler);
			}
			return this._tasklist;
		}

		/// <summary>
		/// Gets the first wizard step.
		/// </summary>
		/// <returns></returns>
		public ucBaseWizard FirstWizardStep(bool alwaysSkipWelcome)
		{
			// Either the stored layout preference or the caller can skip the welcome page.
			if (LayoutUtils.SkipWelcomStepInWizard(this.Name) || alwaysSkipWelcome)
			{
				return new ucStep1();
			}
			return new ucStep0();
		}

		/// <summary>
		/// Gets the wizard steps.
		/// </summary>
		/// <returns></returns>
		public ucBaseWizard[] GetPropertyPages(object type)
		{
			List<ucBaseWizard> pages = new List<ucBaseWizard>();
			// A predefined anti-spam type gets only its editor page, plus a category page for the
			// Bulk variants, and never ucStep3. Any other value is cast to FilterTypeEnum, which
			// throws InvalidCastException for a non-enum object.
			if (type is PredefinedFilterTypeEnum)
			{
				switch ((PredefinedFilterTypeEnum)type)
				{
					case PredefinedFilterTypeEnum.AntiSpam_Regular:
						pages.Add(new ucStep2_email());
						break;
					case PredefinedFilterTypeEnum.AntiSpam_Bulk:
						pages.Add(new ucStep2_email());
						pages.Add(new ucStepSpamCategory());
						break;
					case PredefinedFilterTypeEnum.AntiSpam_Regular_Content:
						pages.Add(new ucStep2_word());
						break;
					case PredefinedFilterTypeEnum.AntiSpam_Bulk_Content:
						pages.Add(new ucStep2_word());
						pages.Add(new ucStepSpamCategory());
						break;
				}
			}
			else
			{
				switch ((FilterTypeEnum)type)
				{
					case FilterTypeEnum.RegExEmail:
						pages.Add(new ucStep2_email());
						break;
					case FilterTypeEnum.RegExFile:
						pages.Add(new ucStep2_file());
						break;
					case FilterTypeEnum.RegExWord:
						pages.Add(new ucStep2_word());
						break;
				}
				// Non-predefined types always get ucStep3, even when the type matches no case.
				pages.Add(new ucStep3());
			}
			// The modification page is always last. For example, AntiSpam_Bulk gives email,
			// category, modified (three pages), and RegExFile gives file, ucStep3, modified.
			pages.Add(new ucStepModified());

			return pages.ToArray();
		}

		/// <summary>
		/// Gets the component parent folder.
		/// </summary>
		/// <returns></returns>
		public IAlbeNixEmailFolder ParentFolder
		{
			get { return this._parentFolder; }
		}
		/// <summary>
		/// Some non user-changable properties
		/// </summary>
		public Size MinPropertiesSize
		{
			// Returns the wizard size and MinWizardSize returns the property size. Both are
			// 600x450, so the swap has no visible effect.
			get { return this.constWizardSize; }
		}
		/// <summary>
		/// Some non user-changable properties
		/// </summary>
		public Size MinWizardSize
		{
			get { return this.constPropertySize; }
		}

		/// <summary>
		/// No conditions here.
		/// </summary>
		public IEnumerable<ICondition> Conditions
		{
			// A new empty list on each call, so callers cannot add to shared state.
			get { return new List<ICondition>(); }
		}
		/// <summary>
		/// No Actions here.
		/// </summary>
		public IEnumerable<IAction> Actions
		{
			get { return new List<IAction>(); }
		}

		/// <summary>
		/// noch nicht implementiert
		/// </summary>
		/// <returns></returns>
		public void RefreshRemoteObjects()
		{
		}

		/// <summary>
		/// Gets the Property, Does the component have own rootfolder node?
		/// </summary>
		public bool CreateOwnFolderTree
		{
			get { return false; }
		}

		/// <summary>
		/// Should the tree be created?
		/// </summary>
		public void CreateFolderTree()
		{
		}

		#endregion
	}
}
