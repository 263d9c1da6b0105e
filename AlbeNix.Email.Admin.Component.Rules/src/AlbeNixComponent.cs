/*
 * Acts as the rules component in the admin tree. It exposes the installation, license state,
 * icons, taskpad and property page, and it builds the lists of conditions and actions offered to
 * the rule editors. The two-argument constructor checks the license and registers the parent
 * folder, while the one-argument constructor does neither and treats the license as valid. Icons
 * and the taskpad are created lazily and cached. Conditions, Actions and GetPropertyPages build
 * new objects on every call, and each condition and action receives this component so it can read
 * the installation and license.
 */
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;

using Xceed.UI;
using Xceed.Grid;
using Xceed.SmartUI;
using Xceed.SmartUI.Controls;
using Xceed.SmartUI.Controls.TreeView;

using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Resources;



namespace QuariTo.AlbeNix.Email.Admin.Component
{
	public class AlbeNixComponent : IAlbeNixEmailComponent
	{
		/// <summary>
		/// This value is passed to the folder registration and returned by CreateOwnFolderTree;
		/// because it is false, no sub folders are created.
		/// </summary>
		readonly bool constCanCreateSubFolders = false;
		readonly string constComponentDisplayName = ResourceUtils.GetString("PP4_RULEPARENT_COMPONENT_NAME");
		readonly string constComponentDisplayDescription = ResourceUtils.GetString("PP4_RULEPARENT_COMPONENT_DESC");
		readonly Size constWizardSize = new Size(600, 450);
		readonly Size constPropertySize = new Size(600, 450);

		IAlbeNixEmailInstallation _installation;
		bool _licenseIsValid;
		IAlbeNixEmailFolder _parentFolder;
		ucBaseTaskpad _taskpad;
		Image _componentIcon;




		Node _parentNode;

		/// <summary>
		/// The license is taken as valid without a check, no parent node is set and no parent
		/// folder is registered, so ParentFolder stays null.
		/// </summary>
		public AlbeNixComponent(IAlbeNixEmailInstallation installation)
		{
			_installation = installation;
			_licenseIsValid = true;
		}

		/// <summary>
		/// Nine license application types are accepted, and any other type leaves LicenseIsValid
		/// false. The registration call receives this instance before the constructor returns, with
		/// _parentNode already assigned.
		/// </summary>
		public AlbeNixComponent(IAlbeNixEmailInstallation installation, Node parentNode)
		{
			_installation = installation;
			// PESUPP-7 check license
			_licenseIsValid =
			(_installation.License.Application == LicenseApplicationTypeEnum.Connect) ||
			(_installation.License.Application == LicenseApplicationTypeEnum.ConnectPro) ||
			(_installation.License.Application == LicenseApplicationTypeEnum.Protect) ||
			(_installation.License.Application == LicenseApplicationTypeEnum.Messenger) ||
			(_installation.License.Application == LicenseApplicationTypeEnum.EvaluationPP4) ||
			(_installation.License.Application == LicenseApplicationTypeEnum.Archive) ||
			(_installation.License.Application == LicenseApplicationTypeEnum.ConnectPlusXM75K) ||
			(_installation.License.Application == LicenseApplicationTypeEnum.ConnectPlusXM150K) ||
			(_installation.License.Application == LicenseApplicationTypeEnum.ConnectPlusHA);
			_parentNode = parentNode;
			_parentFolder = AlbeNixComponentRegistrator.RegisterParentFolder(installation, this, constComponentDisplayName, constComponentDisplayDescription, constCanCreateSubFolders);
		}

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
				// The name is the file name of the executing assembly's manifest module, so
				// renaming the assembly file changes it.
				return (Assembly.GetExecutingAssembly().ManifestModule.Name);
			}
		}

		public string ParentComponentName
		{
			get
			{
				return (null);
			}
		}

		public Image ComponentIcon
		{
			get
			{
				// The icon is read from the embedded resource on the first request and cached for
				// later reads.
				if (_componentIcon == null)
				{
					_componentIcon = Image.FromStream((Assembly.GetExecutingAssembly().GetManifestResourceStream("QuariTo.AlbeNix.Email.Admin.Component.Resources.Email 4 Search.bmp")));
				}

				return (_componentIcon);
			}
		}

		public Image GetCustomIcon(string name)
		{
			// The match is case-sensitive and only "FOLDER" is recognized. Each call decodes a new
			// Image from the resource, and any other name returns null.
			switch (name)
			{
				case "FOLDER":
					return Image.FromStream((Assembly.GetExecutingAssembly().GetManifestResourceStream("QuariTo.AlbeNix.Email.Admin.Component.Resources.folder_16.bmp")));

				default:
					return null;
			}
		}

		public bool ShowComponentIcon
		{
			get
			{
				return (true);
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
				_parentNode = value;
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
			// The taskpad is built once with the first status bar handler passed in; later calls
			// return the same instance and ignore their arguments.
			if (_taskpad == null)
			{
				_taskpad = new ucDefTaskpad(statusbarEventHandler);
			}
			return _taskpad;
		}

		public ucBaseTasklist GetDefaultTasklist(StatusBarUpdateEventHandler statusbarEventHandler, IAlbeNixEmailFolder folder)
		{
			// We will not be creating tasklist
			return null;
		}

		// Called when a new rule is created
		public ucBaseWizard FirstWizardStep(bool alwaysSkipWelcome)
		{
			// No wizard step is supplied; null is returned whatever alwaysSkipWelcome is.
			return (null);
		}


		// Get a single page for displaying properties
		public ucBaseWizard[] GetPropertyPages(object type)
		{
			// The type argument is not consulted; every call returns a new one-element array
			// holding a fresh ucStepModified page.
			List<ucBaseWizard> propPages = new List<ucBaseWizard>();

			propPages.Add(new ucStepModified());

			return propPages.ToArray();
		}

		public IAlbeNixEmailFolder ParentFolder
		{
			get
			{
				return (this._parentFolder);
			}
		}   // END - ParentFolder property

		public Size MinPropertiesSize
		{
			get
			{
				return (constWizardSize);
			}
		}

		public Size MinWizardSize
		{
			get
			{
				return (constPropertySize);
			}
		}


		public IEnumerable<ICondition> Conditions
		{
			get
			{
				// Each read builds a new list of eight new condition objects, so any state set on
				// one set of conditions is not seen in the next.
				List<ICondition> cl = new List<ICondition>();

				cl.Add(new CondSubjectInFilter(this));
				cl.Add(new CondBodyInFilter(this));
				cl.Add(new CondDBTrigger(this));
				cl.Add(new CondHeaderNameValue(this));
				cl.Add(new CondFileExists(this));
				cl.Add(new CondMsgReport(this));
				cl.Add(new CondSenderInFilter(this));
				cl.Add(new CondRecipientInFilter(this));

				return cl;
			}
		}



		public IEnumerable<IAction> Actions
		{
			get
			{
				// Each read builds three new actions, and the ActSendBCC constructor repeats its
				// license check and resets its selection and order every time.
				List<IAction> al = new List<IAction>();

				al.Add(new ActAddvCard(this));
				al.Add(new ActReplaceInSubj(this));
				al.Add(new ActSendBCC(this));

				return al;
			}
		}

		public void RefreshRemoteObjects()
		{
		}

		public bool CreateOwnFolderTree
		{
			get
			{
				return this.constCanCreateSubFolders;
			}
		}

		public void CreateFolderTree()
		{
			// No implementation - add does not need sub folders
		}
	}	// class AlbeNixComponent
} // END - QuariTo.AlbeNix.Email.Admin.Component namespace
