/*
 * Wraps an IMonitoringFolder record for the admin tree. Most folder properties pass straight
 * through to that record, and the class adds tree context (the owning component and the parent
 * tree node) plus per-user permissions loaded on first use. Path strings are built by walking the
 * Parent chain upward. The wizard and properties methods can first reset the installation's
 * condition and action selections, then show modal dialogs, using the tree node's form as owner
 * when one exists. The installation comes from the component, and it is cast to
 * IAlbeNixEmailInstallation wherever conditions, actions, the user or the computer pipes are
 * needed.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
	public class AlbeNixEmailMonitoringFolder : IAlbeNixEmailMonitoringFolder, IAlbeNixEmailFolder
	{
		//primary interface
		private IAlbeNixEmailComponent				_component;
		/// <summary>
		/// The underlying folder record. Every pass-through property reads or writes it, so edits
		/// made through this wrapper land on that object.
		/// </summary>
		private IMonitoringFolder						_monFolder;
		/// <summary>
		/// Tree node the folder sits under. It may be null, and then the wizard opens without an
		/// owner form, centred on the primary screen.
		/// </summary>
		private Xceed.SmartUI.Controls.TreeView.Node	_parentNode;
		private ISimpleAdminPermission					_permissions;

		public AlbeNixEmailMonitoringFolder(IAlbeNixEmailComponent component, IMonitoringFolder monFolder, Xceed.SmartUI.Controls.TreeView.Node parentNode)
		{
			_component	= component;
			_monFolder	= monFolder;
			_parentNode	= parentNode;

			// Permissions start unloaded. The Permissions getter fills this on first read and
			// keeps it for the life of this object.
			_permissions	= null;
		}

		public IAlbeNixEmailComponent Component
		{
			get { return _component; }
		}

		public Xceed.SmartUI.Controls.TreeView.Node ParentNode
		{
			get { return _parentNode; }
		}

		//IAlbeNixEmailFolder interface
		public QuariTo.Data.Common.IInstallation Installation
		{
			get{ return _component.Installation; }
		}
		public ISimpleAdminPermission Permissions
		{
			get
			{
				// Loaded once per instance. If the lookup returns null, the field stays null and
				// the next read queries the table again.
				if(_permissions == null)
				{
					// Requires the installation to be an IAlbeNixEmailInstallation, otherwise
					// the cast throws. The table is disposed as soon as the lookup returns.
					using(TableMonitoringFolderPermissions tablePerms = new TableMonitoringFolderPermissions(this.Installation, ((IAlbeNixEmailInstallation)this.Installation).AlbeNixComputer.Pipes.Configuration))
						_permissions = tablePerms.GetMonitoringPermissionsByFolderIDAndUser(this.Id, ((IAlbeNixEmailInstallation)this.Installation).User, true);
				}

				return _permissions;
			}
		}

		//IMonitoringFolder interface
		public int Id
		{
			get{ return _monFolder.Id; }
		}
		public IMonitoringFolder Parent
		{
			get{ return _monFolder.Parent; }
		}
		public MonitoringFolderTypeEnum Type
		{
			get { return _monFolder.Type; }
			set { _monFolder.Type = value; }
		}
		public string Name
		{
			get { return _monFolder.Name; }
			set { _monFolder.Name = value; }
		}
		public string FullName
		{
			get
			{
				System.Text.StringBuilder name = new System.Text.StringBuilder();

				name.Append(this.Name);
				// Each pass prepends a parent name and a backslash. For Name "C" with parents "B"
				// and then root "A", this gives "B\C" and then "A\B\C".
				for(IMonitoringFolder folder = this.Parent; folder != null; folder = folder.Parent)
				{
					name.Insert(0, @"\");
					name.Insert(0, folder.Name);
				}

				return name.ToString();
			}
		}
		public string Description
		{
			get{ return _monFolder.Description; }
			set{ _monFolder.Description = value; }
		}
		public string Path
		{
			get{ return _monFolder.Path; }
			set{ _monFolder.Path = value; }
		}
		public IFolderActionSettings FolderAction
		{
			get{ return _monFolder.FolderAction; }
			set{ _monFolder.FolderAction = value; }
		}
		public INotification Notification
		{
			get{ return _monFolder.Notification; }
			set{ _monFolder.Notification = value; }
		}
		public bool HasDeliveryConfirmation
		{
			get{ return _monFolder.HasDeliveryConfirmation; }
			set{ _monFolder.HasDeliveryConfirmation = value; }
		}
		public string DeliveryConfirmation
		{
			get{ return _monFolder.DeliveryConfirmation; }
			set{ _monFolder.DeliveryConfirmation = value; }
		}
		public bool HasMoveConfirmation
		{
			get{ return _monFolder.HasMoveConfirmation; }
			set{ _monFolder.HasMoveConfirmation = value; }
		}
		public string MoveConfirmation
		{
			get{ return _monFolder.MoveConfirmation; }
			set{ _monFolder.MoveConfirmation = value; }
		}
		public bool HasDeleteConfirmation
		{
			get{ return _monFolder.HasDeleteConfirmation; }
			set{ _monFolder.HasDeleteConfirmation = value; }
		}
		public string DeleteConfirmation
		{
			get{ return _monFolder.DeleteConfirmation; }
			set{ _monFolder.DeleteConfirmation = value; }
		}
		public QuariTo.Data.Common.IUserModification Created
		{
			get{ return _monFolder.Created; }
		}
		public QuariTo.Data.Common.IUserModification LastModified
		{
			get{ return _monFolder.LastModified; }
		}
		public bool NewRecord
		{
			get{ return _monFolder.NewRecord; }
			set{ _monFolder.NewRecord = value; }
		}
		public bool ChangedRecord
		{
			get{ return _monFolder.ChangedRecord; }
			set{ _monFolder.ChangedRecord = value; }
		}
		public bool DeleteRecord
		{
			get{ return _monFolder.DeleteRecord; }
			set{ _monFolder.DeleteRecord = value; }
		}
		public string FolderTree
		{
			get
			{
				// Same upward walk as FullName, but it starts at this folder and uses "/". The
				// separator is added only once text exists, so "C" under "B" under "A" becomes
				// "C", "B/C", then "A/B/C".
				System.Text.StringBuilder _folder = new System.Text.StringBuilder();
				IMonitoringFolder _temp = this;

				do
				{
					if(_folder.Length > 0)
						_folder.Insert(0, @"/");

					_folder.Insert(0, _temp.Name);

					_temp = _temp.Parent;

				} while(_temp != null);
			
				return _folder.ToString();
			}
		}
		public IAlbeNixEmailFolder CreateNewFolderDialog(System.Windows.Forms.Form parent, bool focusOnNode)
		{
			return null;
		}
		/// <summary>
		/// The shorter overloads fill in defaults and all end in the form-taking overload. When no
		/// first step is given, it comes from the component's FirstWizardStep(false), and
		/// ShowCancel defaults to true.
		/// </summary>
		public bool NewItemWizard(string WizardCaption, string TitleDataDescriptionCaption, string Preset, bool ResetConditionsAndActions)
		{
			return NewItemWizard(WizardCaption, TitleDataDescriptionCaption, _component.FirstWizardStep(false), Preset, true, ResetConditionsAndActions);
		}
		public bool NewItemWizard(string WizardCaption, string TitleDataDescriptionCaption, string Preset, bool ShowCancel, bool ResetConditionsAndActions)
		{
			return NewItemWizard(WizardCaption, TitleDataDescriptionCaption, _component.FirstWizardStep(false), Preset, ShowCancel, ResetConditionsAndActions);
		}
		public bool NewItemWizard(string WizardCaption, string TitleDataDescriptionCaption, ucBaseWizard firstStep, string Preset, bool ResetConditionsAndActions)
		{
			return NewItemWizard(WizardCaption, TitleDataDescriptionCaption, firstStep, Preset, true, ResetConditionsAndActions);
		}
		public bool NewItemWizard(string WizardCaption, string TitleDataDescriptionCaption, ucBaseWizard firstStep, string Preset, bool ShowCancel, bool ResetConditionsAndActions)
		{
			// The owner form is found from the tree control that holds the parent node. The cast
			// assumes that control is a Windows Forms Control.
			if(this.ParentNode != null)
				return NewItemWizard(((System.Windows.Forms.Control)this.ParentNode.ParentSmartControl).FindForm(), WizardCaption, TitleDataDescriptionCaption, firstStep, Preset, ShowCancel, ResetConditionsAndActions);
			else
				return NewItemWizard((System.Windows.Forms.Form)null, WizardCaption, TitleDataDescriptionCaption, firstStep, Preset, ShowCancel, ResetConditionsAndActions);
		}
		/// <summary>
		/// Returns true only when the wizard closes with DialogResult.OK. Cancel, any other result,
		/// or an exception gives false.
		/// </summary>
		public bool NewItemWizard(System.Windows.Forms.Form ParentForm, string WizardCaption, string TitleDataDescriptionCaption, ucBaseWizard firstStep, string Preset, bool ShowCancel, bool ResetConditionsAndActions)
		{
			try
			{
				// The wait cursor is set, and DoEvents lets it paint before the selection reset
				// and the dialog construction run.
				if(ParentForm != null)
					ParentForm.Cursor = System.Windows.Forms.Cursors.WaitCursor;
				System.Windows.Forms.Application.DoEvents();

				//initialize our global condition reflection
				if(ResetConditionsAndActions)
				{
					((IAlbeNixEmailInstallation)this.Installation).Conditions.ResetSelections();
					((IAlbeNixEmailInstallation)this.Installation).Actions.ResetSelections();
				}

				using(frmWizard dlg = new frmWizard(WizardCaption, TitleDataDescriptionCaption, firstStep, this, this.Component.MinWizardSize, Preset, ShowCancel))
				{
					// The cursor is restored once the dialog is built, before it is shown modally.
					if(ParentForm != null)
						ParentForm.Cursor = System.Windows.Forms.Cursors.Default;

					if(ParentForm != null)
						return (dlg.ShowDialog(ParentForm) == DialogResult.OK);
					else
					{
						// With no owner, the dialog is placed by hand at the centre of the primary
						// screen and shown in the taskbar. For example, a 600x400 dialog on a
						// 1920x1080 screen gets Left 660 and Top 340.
						dlg.StartPosition = FormStartPosition.Manual;
						dlg.ShowInTaskbar = true;
						dlg.Left = (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width / 2) - (dlg.Width / 2);
						dlg.Top	 = (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height / 2) - (dlg.Height / 2);
						return (dlg.ShowDialog() == DialogResult.OK);
					}
				}
			}
			catch(Exception ex)
			{
				// Any exception from the reset, the construction or the display of the wizard is
				// shown in an exception dialog, and the method then falls through to return false.
				frmException dlg = new frmException(ex);
				dlg.ShowDialog();
			}

			return false;
		}
		/// <summary>
		/// Unlike NewItemWizard, this needs a non-null parentForm, because it sets that form's
		/// cursor and uses it as owner. Exceptions are not caught here.
		/// </summary>
		public bool ItemProperties(System.Windows.Forms.Form parentForm, ucBaseWizard[] pages, object Item, string FormCaption, string TitleCaption, string TitleDesc, string TitleDataDesc, string AdditionalInfo, bool ResetConditionsAndActions)
		{
			parentForm.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			System.Windows.Forms.Application.DoEvents();

			//initialize our global condition and action reflection
			if(ResetConditionsAndActions)
			{
				((IAlbeNixEmailInstallation)this.Installation).Conditions.ResetSelections();
				((IAlbeNixEmailInstallation)this.Installation).Actions.ResetSelections();
			}

			bool SetupSucceed = false;
			// frmProperties reports through SetupSucceed whether its pages set up. If they did
			// not, the dialog is disposed without being shown and false is returned.
			using(frmProperties dlg = new frmProperties(pages, this, this.Component.MinPropertiesSize, false, Item, FormCaption, TitleCaption, TitleDesc, TitleDataDesc, AdditionalInfo, null, out SetupSucceed))
			{
				parentForm.Cursor = System.Windows.Forms.Cursors.Default;
				if(!SetupSucceed)
					return false;

				return (dlg.ShowDialog(parentForm) == DialogResult.OK);
			}
		}
		public bool FolderProperties(System.Windows.Forms.Form parentForm)
		{
			return false;
		}
		public bool FolderProperties(System.Windows.Forms.Form parentForm, bool canEdit)
		{
			return false;
		}

		// to avoid namespace conflicts
		IAdminFolder IAdminFolder.Parent
		{
			// Explicit implementation so IAdminFolder.Parent does not clash with the
			// IMonitoringFolder Parent. The cast throws if the parent is not an
			// IAlbeNixEmailFolder.
			get{ return (IAlbeNixEmailFolder)this.Parent; }
		}

		public string ComponentName
		{
			get{ return _component.Name; }
		}

		public bool CreateSubFolder
		{
			get { return true; }
		}
	}
}
