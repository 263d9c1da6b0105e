/*
 * Plugs the disclaimer rules into the admin host as a component. It reports its identity, icons,
 * license state and UI sizes, hands out the taskpad, tasklist, wizard steps and property pages,
 * and supplies the condition and action objects the rule editor lists. Only the constructor that
 * takes a parent node registers a parent folder, passing this instance to the registrator, so
 * ParentFolder and ParentNode stay null after the one-argument constructor. Icon, taskpad and
 * tasklist are created on first request and then reused, while pages, conditions and actions are
 * built fresh on each call.
 */
using System.Drawing;
using System.Reflection;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;


using Xceed.SmartUI;
using Xceed.SmartUI.Controls.TreeView;

using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Admin.Common;


namespace QuariTo.AlbeNix.Email.Admin.Component
{
	public class AlbeNixComponent : IAlbeNixEmailComponent
	{

		IAlbeNixEmailInstallation _installation;
		bool _licenseIsValid;
		IAlbeNixEmailFolder _parentFolder;
		ucBaseTaskpad _taskpad;
		ucBaseTasklist _tasklist;
		Image _componentIcon;



        // Parent AlbeNixComponent to an existing or new structure
        Node _parentNode;


        readonly string constComponentDisplayName = ResourceUtils.GetString("PP4_DISCLAIMERS_COMPONENT_NAME");
		readonly string constComponentDisplayDescription = ResourceUtils.GetString("PP4_DISCLAIMERS_COMPONENT_DESC");
		readonly string constParentComponentName = "AlbeNix.Email.Admin.Component.Rules.dll";
		readonly bool constCanCreateSubFolders = true;
		/// <summary>
		/// Both sizes are 600 by 450 pixels, so MinPropertiesSize and MinWizardSize report the same
		/// value.
		/// </summary>
		readonly Size constWizardSize = new Size(600, 450);
		readonly Size constPropertySize = new Size(600, 450);



        /// <summary>
        /// The license counts as valid here without inspecting the installation, and no parent
        /// folder or parent node is set.
        /// </summary>
        public AlbeNixComponent(IAlbeNixEmailInstallation installation)
        {
			_installation = installation;
			_licenseIsValid = true;
		}


        public AlbeNixComponent(IAlbeNixEmailInstallation installation, Node parentNode)
        {
			_installation = installation;
			// Valid for Evaluation, Production, StandAlone, DestinationFilter,
			// MultiTenancyStandbyInstance and Hybrid; any other application type, such as
			// MultiTenancyMainInstance, leaves LicenseIsValid false.
			_licenseIsValid = (_installation.License.Application == LicenseApplicationTypeEnum.Evaluation) ||
						  (_installation.License.Application == LicenseApplicationTypeEnum.Production) ||
						  (_installation.License.Application == LicenseApplicationTypeEnum.StandAlone) ||
						  (_installation.License.Application == LicenseApplicationTypeEnum.DestinationFilter) ||
						  (_installation.License.Application == LicenseApplicationTypeEnum.MultiTenancyStandbyInstance) ||
						  (_installation.License.Application == LicenseApplicationTypeEnum.Hybrid);

			_parentNode = parentNode;
			// The registrator receives this instance along with the display name, description and
			// sub-folder flag, and the folder it returns backs ParentFolder.
			_parentFolder = AlbeNixComponentRegistrator.RegisterParentFolder(installation, this, constComponentDisplayName, constComponentDisplayDescription, constCanCreateSubFolders);
		}


        #region IAlbeNixEmailComponent Members

        public IAlbeNixEmailInstallation Installation
		{
			get { return _installation; }
		}

		public string Name
		{
			// The component is identified by the file name of its module, for example
			// "AlbeNix.Email.Admin.Component.Disclaimer.dll" when built under that name.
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
				// The embedded bitmap is loaded once and cached, so later calls return the same
				// Image object.
				if (_componentIcon == null)
				  _componentIcon = Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("QuariTo.AlbeNix.Email.Admin.Component.Resources.Email 4 Search.bmp"));
				
				return _componentIcon; 
			}
		}

		/// <summary>
		/// Only the key FOLDER is recognized, and it yields a new Image on every call; any other
		/// name, including null, falls through to return null.
		/// </summary>
		public Image GetCustomIcon(string name)
		{
			switch (name)
			{
				case "FOLDER": return Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("QuariTo.AlbeNix.Email.Admin.Component.Resources.folder_16.bmp"));
			}

			return null;
		}

		public bool ShowComponentIcon
		{
			// Evaluation is absent here, unlike the constructor's license test, so an evaluation
			// installation counts as licensed yet shows no icon.
			get { return
			   (_installation.License.Application == LicenseApplicationTypeEnum.Production) ||
			   (_installation.License.Application == LicenseApplicationTypeEnum.StandAlone) ||
			   (_installation.License.Application == LicenseApplicationTypeEnum.DestinationFilter) ||
			   (_installation.License.Application == LicenseApplicationTypeEnum.MultiTenancyStandbyInstance) ||
			   (_installation.License.Application == LicenseApplicationTypeEnum.Hybrid); }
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
			// The handler only matters on the first call; later calls return the cached taskpad
			// whatever handler is passed.
			if (_taskpad == null)
				_taskpad = new ucDefTaskpad(statusbarEventHandler);

			return _taskpad;
		}

		public ucBaseTasklist GetDefaultTasklist(StatusBarUpdateEventHandler statusbarEventHandler, IAlbeNixEmailFolder folder)
		{
			if (_tasklist == null)
				_tasklist = new ucDefTasklist(statusbarEventHandler);

			return _tasklist;
		}

		public ucBaseWizard FirstWizardStep(bool alwaysSkipWelcome)
		{
			// The welcome page ucStep0 is shown only when neither the layout setting for this
			// component's Name nor the caller asks to skip it.
			if (LayoutUtils.SkipWelcomStepInWizard(Name) || alwaysSkipWelcome)
				return new ucStep1();
			else
				return new ucStep0();
		}

		public ucBaseWizard[] GetPropertyPages(object type)
		{
			// List order defines the property tab indices: ucStep1 is tab 0, ucStep2 is tab 1 and
			// ucStep6 is tab 5, which are the indexes ShowRuleDescriptionDialog switches to.
			List<ucBaseWizard> pages = new List<ucBaseWizard>();

			pages.Add(new ucStep1());
			pages.Add(new ucStep2());
            pages.Add(new ucStep3());
			pages.Add(new ucStep4());
			pages.Add(new ucStep5());
			pages.Add(new ucStep6());
			pages.Add(new ucStep7());
			pages.Add(new ucStepModified());
			
			return pages.ToArray();
		}

		public IAlbeNixEmailFolder ParentFolder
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

		public IEnumerable<ICondition> Conditions
		{
			get
			{
				// Each access builds new condition objects bound to this component, so state set
				// on one enumeration is not seen through another.
				List<ICondition> conditions = new List<ICondition>();

				conditions.Add(new CondMsgEncrypted(this));
				conditions.Add(new CondMsgPriority(this));
				conditions.Add(new CondMsgSens(this));
				conditions.Add(new CondMsgSigned(this));
				conditions.Add(new CondMsgLanguage(this));

				return conditions;
			}
		}

		public IEnumerable<IAction> Actions
		{
			get
			{
				List<IAction> actions = new List<IAction>();

				actions.Add(new ActAddDisclaimer(this));
				actions.Add(new ActRandomDisclaimer(this));

				return actions;
			}
		}

		public void RefreshRemoteObjects()
		{
		}

		public bool CreateOwnFolderTree { get { return false; } }
		public void CreateFolderTree() { }
		#endregion
	}
}
