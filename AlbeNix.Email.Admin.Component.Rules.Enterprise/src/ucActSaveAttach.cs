/*
 * Keeps a folder path as the data of a rule action and supplies the control for editing it.
 * ActSaveAttach holds the action's state (selection, path, description and order id) and creates a
 * single ucActSaveAttach on first use as its dialog. SetData gives the dialog the component and
 * the stored path, and shows the browse button only when the installation's computer is local.
 * GetData returns the path text as both the data and the description. ValidateSelection rejects an
 * empty path and, on a local computer, creates the folder if it is missing.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

using Xceed.Editors;

using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;

#endregion

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	#region Controls

	/// <summary>
	/// Folder-path editor for the action. The constructor, Dispose, SetData, GetData and
	/// ValidateSelection show any exception in frmException instead of passing it to the caller.
	/// </summary>
	public class ucActSaveAttach : ucBaseRuleDialog
	{
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.PictureBox picCaption;
		private System.Windows.Forms.Panel panelOptionsTop;
		private System.Windows.Forms.Label lblFolder;
		private System.Windows.Forms.PictureBox picCategory;
		private WinTextBox txtPath;
		private WinButton btnPath;

		private IAction _action;
		/// <summary>
		/// Set by SetData and read by ValidateSelection, so SetData must run before validation.
		/// </summary>
		private IAlbeNixEmailComponent _component;

		public ucActSaveAttach(IAction action)
		{
			try
			{
				// This call is required by the Windows.Forms Designer.
				InitializeComponent();

				QuariTo.AlbeNix.Email.Resources.FontUtils.UpdateFont(this);
				// Restores the size that Dispose stores through SaveControlSize, keyed by this
				// assembly and control.
				LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);

				_action = action;

				lblFolder.Text = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_RULES_FRMSAVEATTACHMENTS_LBLFOLDER");
				btnPath.Text = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("BTN_BROWSE");
			}
			catch(Exception ex)
			{
				frmException exDialog = new frmException(ex); exDialog.ShowDialog();
			}
		}

		// Clean up any resources being used.
		protected override void Dispose( bool disposing )
		{
			try
			{
				if (disposing)
				{
					// Stored while the control is still intact, before the designer components are
					// released.
					LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);

					if(components != null)
						components.Dispose();
				}

				base.Dispose(disposing);
			}
			catch(Exception ex)
			{
				frmException exDialog = new frmException(ex); exDialog.ShowDialog();
			}
		}

		// returns an image to be used as the Caption icon for the rule
		public override Image CaptionImage
		{
			get
			{
				return picCaption.Image;
			}
		}

		// returns an image to be used as the category icon for the rule
		public override Image CategoryImage
		{
			get
			{
				return picCategory.Image;
			}
		}

		// returns the minimum control size
		public override Size MinimumSize
		{
			get
			{
				return new Size(470, 200);
			}
		}

		public override void SetData(IAlbeNixEmailComponent component, string Data)
		{
			try
			{
				_component = component;
				
				// is it local or remote?
				IAlbeNixEmailComputer ppComp = _component.Installation.Computer as IAlbeNixEmailComputer;
				// FolderBrowserDialog browses this machine's file system, so the button is offered
				// only when the installation's computer is local.
				btnPath.Visible = ppComp.IsLocal;

				// The stored data is the folder path itself, shown unchanged.
				txtPath.Text = Data;
			}
			catch(Exception ex)
			{
				frmException exDialog = new frmException(ex); exDialog.ShowDialog();
			}
		}

		public override void GetData(out string Data, out string Description)
		{
			Data = "";
			Description = "";
			
			try
			{
				// Path text becomes both the data and the description, so the rule shows the
				// folder it uses. If reading fails, both keep the empty strings set above.
				Data = txtPath.Text;
				Description = txtPath.Text;
			}
			catch(Exception ex)
			{
				frmException exDialog = new frmException(ex); exDialog.ShowDialog();
			}
		}

		public override bool ValidateSelection(bool ShowMessage)
		{
			try
			{
				// path name specified?
				if (txtPath.Text.Length == 0)
				{
					if (ShowMessage) MessageBox.Show(FindForm(), QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_RULES_FRMSAVEATTACHMENTS_VALIDATION_NOFOLDERSPECIFIED"), QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);

					return false;
				}

				IAlbeNixEmailComputer ppComp = _component.Installation.Computer as IAlbeNixEmailComputer;
				// On a remote computer only the non-empty check applies; nothing is checked on
				// disk.
				if (ppComp.IsLocal)
				{
					try
					{
						// Validation creates a missing folder on the spot. If creation throws (bad
						// characters, no access), the invalid-folder message names the path and
						// the method returns false.
						if (!Directory.Exists(txtPath.Text))
							Directory.CreateDirectory(txtPath.Text);
					}
					catch
					{
						if (ShowMessage) MessageBox.Show(FindForm(), QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_RULES_FRMSAVEATTACHMENTS_VALIDATION_INVALIDFOLDER", txtPath.Text), QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);

						return false;
					}
				}
			}
			catch(Exception ex)
			{
				frmException exDialog = new frmException(ex); exDialog.ShowDialog();
			}
			
			// Reached when the checks pass, and also after the outer catch has shown an unexpected
			// exception.
			return true;
		}

		private void btnPath_Click(object sender, EventArgs e)
		{
			// The using block disposes the dialog. On Cancel the text box keeps its previous path.
			using (FolderBrowserDialog dialog = new FolderBrowserDialog())
			{
				dialog.Description = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_RULES_FRMSAVEATTACHMENTS_BROWSEFOLDER_DESC");
					
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					txtPath.Text = dialog.SelectedPath;
				}
			}
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			ResourceManager resources = new ResourceManager(typeof(ucActSaveAttach));
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.panelOptionsTop = new System.Windows.Forms.Panel();
			this.picCategory = new System.Windows.Forms.PictureBox();
			this.lblFolder = new System.Windows.Forms.Label();
			this.txtPath = new Xceed.Editors.WinTextBox();
			this.btnPath = new Xceed.Editors.WinButton();
			this.panelOptionsTop.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtPath)).BeginInit();
			this.txtPath.SuspendLayout();
			this.SuspendLayout();
			// 
			// picCaption
			// 
			this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point(48, 0);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(20, 20);
			this.picCaption.TabIndex = 13;
			this.picCaption.TabStop = false;
			this.picCaption.Visible = false;
			// 
			// panelOptionsTop
			// 
			this.panelOptionsTop.Controls.Add(this.picCaption);
			this.panelOptionsTop.Controls.Add(this.picCategory);
			this.panelOptionsTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelOptionsTop.Location = new System.Drawing.Point(0, 0);
			this.panelOptionsTop.Name = "panelOptionsTop";
			this.panelOptionsTop.Size = new System.Drawing.Size(368, 16);
			this.panelOptionsTop.TabIndex = 25;
			// 
			// picCategory
			// 
			this.picCategory.Image = ((System.Drawing.Image)(resources.GetObject("picCategory.Image")));
			this.picCategory.Location = new System.Drawing.Point(24, 0);
			this.picCategory.Name = "picCategory";
			this.picCategory.Size = new System.Drawing.Size(20, 24);
			this.picCategory.TabIndex = 34;
			this.picCategory.TabStop = false;
			this.picCategory.Visible = false;
			// 
			// lblFolder
			// 
			this.lblFolder.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblFolder.Location = new System.Drawing.Point(0, 16);
			this.lblFolder.Name = "lblFolder";
			this.lblFolder.Size = new System.Drawing.Size(368, 16);
			this.lblFolder.TabIndex = 32;
			this.lblFolder.Text = "folder";
			// 
			// txtPath
			// 
			this.txtPath.Controls.Add(this.txtPath.TextBoxArea);
			this.txtPath.Controls.Add(this.btnPath);
			this.txtPath.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtPath.DropDownButton = null;
			this.txtPath.Location = new System.Drawing.Point(0, 32);
			this.txtPath.Name = "txtPath";
			this.txtPath.Size = new System.Drawing.Size(368, 20);
			this.txtPath.TabIndex = 33;
			this.txtPath.TextBoxArea.Name = "";
			this.txtPath.TextBoxArea.SelectOnFocus = true;
			this.txtPath.TextBoxArea.TabIndex = 0;
			this.txtPath.UIStyle = Xceed.UI.UIStyle.Office2003;
			// 
			// btnPath
			// 
			this.btnPath.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnPath.Location = new System.Drawing.Point(342, 0);
			this.btnPath.Name = "btnPath";
			this.btnPath.Size = new System.Drawing.Size(24, 18);
			this.btnPath.TabIndex = 1;
			this.btnPath.Text = "...";
			this.btnPath.Click += new System.EventHandler(this.btnPath_Click);
			// 
			// ucActSaveAttach
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.txtPath);
			this.Controls.Add(this.lblFolder);
			this.Controls.Add(this.panelOptionsTop);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ucActSaveAttach";
			this.Size = new System.Drawing.Size(368, 88);
			this.panelOptionsTop.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtPath)).EndInit();
			this.txtPath.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
	#endregion

	/// <summary>
	/// Rule action whose data is one folder path. Edits go through the single ucActSaveAttach that
	/// RuleDialog creates.
	/// </summary>
	public class ActSaveAttach : IAction
	{
		private IAlbeNixEmailComponent _component;

		private bool _LicenseIsValid;

		private int _defOrderId;
		private int _orderId;
		private string _category;
		private RuleSecondaryActionEnum _constant;
		private string _name;
		private string _description;

		private bool _selected;
		private string _data;
		private string _dataDescription;
		private string _unselectedDescription;
		private string _selectedDescription;
		private bool _needData;
		private UserControl _ruleDialog;

		public ActSaveAttach(IAlbeNixEmailComponent component)
		{
			_component = component;
			// Valid for four application types: Enterprise, Departmental, Smarthost and MailHub.
			_LicenseIsValid = (component.Installation.License.Application == LicenseApplicationTypeEnum.Enterprise) ||
				              (component.Installation.License.Application == LicenseApplicationTypeEnum.Departmental) ||
				              (component.Installation.License.Application == LicenseApplicationTypeEnum.Smarthost) ||
				              (component.Installation.License.Application == LicenseApplicationTypeEnum.MailHub);

			// The default order is the enum value itself. _defOrderId keeps it so that
			// ResetSelection can restore it after the OrderId setter has changed _orderId.
			_orderId = (int)RuleSecondaryActionEnum.SaveAttach;
			_defOrderId = _orderId;
			_category = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_RULES_ACTIONS_CATEGORY_DUPLICATION");
			_constant = RuleSecondaryActionEnum.SaveAttach;
			_name =	QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_RULES_ACTIONS_SAVEATTACHMENTS_NAME");
			_description = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_RULES_ACTIONS_SAVEATTACHMENTS_DESC");
			_unselectedDescription = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_RULES_ACTIONS_SAVEATTACHMENTS_UNSELECTED_DESC");
			_selectedDescription = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_RULES_ACTIONS_SAVEATTACHMENTS_SELECTED_DESC");

			_needData = true;
			_ruleDialog = null;

			// Must follow the assignment of _defOrderId, which it copies into _orderId. It leaves
			// the action unselected with empty data and description.
			ResetSelection();
		}

		public bool RuleTypeIsValid(RuleTypeEnum type)
		{
			// Allowed for incoming, outgoing and stub rules; any other rule type is refused.
			return ((type == RuleTypeEnum.Incoming) ||
					(type == RuleTypeEnum.Outgoing)	||
					(type == RuleTypeEnum.Stub));
		}

		public UserControl RuleDialog
		{
			get
			{
				// Created once and then reused, so every caller and UpdateDataDescription edit the
				// same control.
				if (_ruleDialog == null)
				{
					_ruleDialog = new ucActSaveAttach(this);
				}

				return _ruleDialog;
			}
		}

		public int OrderId
		{
			get { return _orderId; }
			set { _orderId = value; }
		}
		
		public int DefaultOrderId
		{
			get { return _defOrderId; }
		}

		public bool LicenseIsValid
		{
			get { return _LicenseIsValid; }
		}

		public string Category
		{
			get { return _category; }
		}

		public RuleSecondaryActionEnum Constant
		{
			get { return _constant; }
		}

		public string Name
		{
			get { return _name; }
		}

		public string Description
		{
			get { return _description; }
		}

		public bool Selected
		{
			get { return _selected; }
			set { _selected = value; }
		}

		public bool HasData
		{
			// Any non-empty path counts as data, including one made only of spaces.
			get { return (string.IsNullOrEmpty(_data) == false); }
		}

		public string Data
		{
			get { return _data; }
			set { _data = value; }
		}

		public string DataDescription
		{
			get { return _dataDescription; }
			set { _dataDescription = value; }
		}

		public string UnselectedDescription
		{
			get { return _unselectedDescription; }
		}

		public string SelectedDescription
		{
			get { return _selectedDescription; }
		}

		public bool NeedData
		{
			get { return _needData; }
		}

		public void ResetSelection()
		{
			this._selected = false;
			this._data = "";
			this._dataDescription = "";
			this._orderId = _defOrderId;
		}

		/// <summary>
		/// Round trip through the dialog: SetData puts _data into the text box and GetData reads it
		/// back. Because GetData returns the text for both values, _dataDescription ends up equal
		/// to the path; for example, a path of D:\Saved gives a description of D:\Saved. The first
		/// call creates the dialog, and the cast holds because RuleDialog always returns a
		/// ucActSaveAttach.
		/// </summary>
		public void UpdateDataDescription()
		{
			(RuleDialog as ucBaseRuleDialog).SetData(_component, _data);
			(RuleDialog as ucBaseRuleDialog).GetData(out _data, out _dataDescription);
		}
	}
}
