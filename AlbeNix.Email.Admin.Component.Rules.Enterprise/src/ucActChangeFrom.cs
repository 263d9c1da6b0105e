/*
 * Edits and stores a rule action whose setting is either an email address or a domain, kept as one
 * string: a leading "E" or "D" followed by the value. ActChangeFrom holds the action's fixed
 * metadata and its current selection. Its RuleDialog property creates one ucActChangeFrom on first
 * use and keeps it. SetData loads a stored string into the control's radios and text boxes, and
 * GetData builds the string and a display description back from them. UpdateDataDescription runs
 * SetData and then GetData to recompute both values.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// User control with two radio buttons, each paired with a text box; the email box also carries
	/// a button that opens a user picker.
	/// </summary>
	public class ucActChangeFrom : ucBaseRuleDialog
	{
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.PictureBox picCategory;
		private System.Windows.Forms.Panel panelOptionsTop;
		private System.Windows.Forms.RadioButton radioEmail;
		private System.Windows.Forms.RadioButton radioDomain;
		private System.Windows.Forms.Panel panel1;
        private Xceed.Editors.WinTextBox txtEmail;
        private Xceed.Editors.WinButton btnEmail;
        private Xceed.Editors.WinTextBox txtDomain;
        private Xceed.Editors.WinPanel panelEmail;
        private Xceed.Editors.WinPanel winPanel1;
        private Xceed.Editors.WinPanel winPanel2;
        private Xceed.Editors.WinPanel winPanel3;
		private System.Windows.Forms.PictureBox picCaption;
		private QuariTo.AlbeNix.Email.Data.Common.IAction _action;
		private QuariTo.AlbeNix.Email.Admin.Common.IAlbeNixEmailComponent	_component;

		/// <summary>
		/// Any exception is shown in an exception dialog rather than thrown to the caller; the
		/// radio captions are replaced with resource strings after the saved size is restored.
		/// </summary>
		public ucActChangeFrom(QuariTo.AlbeNix.Email.Data.Common.IAction action)
		{
			try
			{
				InitializeComponent();

				FontUtils.UpdateFont(this);
				// Restores a size stored under this assembly; Dispose saves it again under the
				// same key so the size the user left persists.
				LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(),this);

				_action = action;
				radioEmail.Text = ResourceUtils.GetString("PP4_RULES_FRMCHANGEFROM_RADIOEMAIL");
				radioDomain.Text = ResourceUtils.GetString("PP4_RULES_FRMCHANGEFROM_RADIODOMAIN");
			}
			catch (Exception ex)
			{
				frmException exForm = new frmException(ex);
				exForm.ShowDialog();	
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
				if( disposing )
				{
					// The size is saved before the child components are disposed, while the
					// control still reports its final size.
					LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(),this);

					if(components != null)
					{
						components.Dispose();
					}
				}
				base.Dispose( disposing );
			}
			catch (Exception ex)
			{
				frmException exForm = new frmException(ex);
				exForm.ShowDialog();	
			}
		}

		public override System.Drawing.Image CaptionImage
		{
			get
			{
				return picCaption.Image;
			}
		}

		public override System.Drawing.Image CategoryImage
		{
			get
			{
				return picCategory.Image;
			}
		}

		public override System.Drawing.Size MinimumSize
		{
			get
			{
				// Fixed at 450x240 whatever the current or designer size (368x176).
				return new Size(450,240);
			}
		}

		public override void SetData(QuariTo.AlbeNix.Email.Admin.Common.IAlbeNixEmailComponent component, String Data)
		{
			try
			{
                // Kept for btnEmail_Click, which needs it to find the users component, so SetData
                // has to run before that button is used.
                _component = component;
				//Parse Data
				radioEmail.Checked = true;
				radioDomain.Checked = false;
				txtEmail.Text = "";
				txtDomain.Text = "";

				if (Data.Length > 0)
				{
					switch (Data.Substring(0,1))
					{
						case "E":
							radioEmail.Checked = true;
							txtEmail.Text = Data.Substring(1);
							break;
						case "D":
							radioDomain.Checked = true;
							txtDomain.Text = Data.Substring(1);
							break;
					}
				}
			}
			catch (Exception ex)
			{
				frmException exForm = new frmException(ex);
				exForm.ShowDialog();	
			}
		}

		public override void GetData(out String Data, out String Description)
		{
			// Both outputs stay empty if neither radio is checked; Description is the value
			// without its prefix, e.g. domain "example.com" gives Data "Dexample.com" and
			// Description "example.com".
			Data = "";
			Description = "";

			try
			{
				if (radioEmail.Checked)
				{
					Data = "E" + txtEmail.Text;
					Description = txtEmail.Text;
				}
				else if (radioDomain.Checked)
				{
					Data = "D" + txtDomain.Text;
					Description = txtDomain.Text;
				}
			}
			catch (Exception ex)
			{
				frmException exForm = new frmException(ex);
				exForm.ShowDialog();	
			}
		}

		/// <summary>
		/// Missing mode or empty text always returns false; format problems only block when
		/// ShowMessage is true and the user answers No, so a silent check lets a malformed value
		/// pass.
		/// </summary>
		public override bool ValidateSelection(bool ShowMessage)
		{
			//If nothing is specified, it's not valid
			try
			{
				if (radioEmail.Checked == false && radioDomain.Checked == false)
				{
					if (ShowMessage) 
					{
						MessageBox.Show(FindForm(),ResourceUtils.GetString("PP4_RULES_FRMCHANGEFROM_VALIDATION_NOOPTIONSPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					}

					return false;
				}

				if (radioEmail.Checked && txtEmail.Text.Length == 0)
				{
					if (ShowMessage) 
					{
						MessageBox.Show(FindForm(),ResourceUtils.GetString("PP4_RULES_FRMCHANGEFROM_VALIDATION_NOEMAILSPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					}

					return false;
				}

				if (radioDomain.Checked && txtDomain.Text.Length == 0)
				{
					if (ShowMessage) 
					{
						MessageBox.Show(FindForm(),ResourceUtils.GetString("PP4_RULES_FRMCHANGEFROM_VALIDATION_NODOMAINSPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					}

					return false;
				}

				if (radioEmail.Checked)
				{
					// Only checks that an "@" and a "." appear anywhere: "user@host" triggers the
					// warning, "a.b@c" does not.
					if (txtEmail.Text.IndexOf("@") == -1 || txtEmail.Text.IndexOf(".") == -1)
					{
						if (ShowMessage) 
						{
							if (MessageBox.Show(FindForm(),ResourceUtils.GetString("PP4_RULES_FRMCHANGEFROM_VALIDATION_INVALIDEMAIL", txtEmail.Text), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
							{
								return false;
							}
						}
					}
				}

				if (radioDomain.Checked)
				{
					if (txtDomain.Text.IndexOf(".") == -1 || txtDomain.Text.IndexOf("@") != -1)
					{
						if (ShowMessage) 
						{
							if (MessageBox.Show(FindForm(),ResourceUtils.GetString("PP4_RULES_FRMCHANGEFROM_VALIDATION_INVALIDDOMAIN", txtDomain.Text), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
							{
								return false;
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				frmException exForm = new frmException(ex);
				exForm.ShowDialog();	
			}

			//Everything seems to be ok
			return true;
		}

		private void ucActPriMove_Resize(object sender, System.EventArgs e)
		{
			try
			{
				// The top spacer grows with the control, and the radios and panels docked below it
				// move down with it; at height 240 the spacer is 70 pixels, at 176 it is 38.
				panelOptionsTop.Height = this.Height/2 - 50;
			}
			catch (Exception ex)
			{
				frmException exForm = new frmException(ex);
				exForm.ShowDialog();	
			}
		}

		private void radioEmail_CheckedChanged(object sender, System.EventArgs e)
		{
			// Only the selected mode's box is editable; txtDomain starts disabled in the designer
			// to match the default email mode.
			txtEmail.Enabled = radioEmail.Checked;
		}

		private void radioDomain_CheckedChanged(object sender, System.EventArgs e)
		{
			txtDomain.Enabled = radioDomain.Checked;
		}

		private void btnEmail_Click(object sender, System.EventArgs e)
		{
			try
			{
				//Find the compoent
				QuariTo.AlbeNix.Email.Admin.Common.IAlbeNixEmailComponent userComponent = _component.Installation.GetComponent("AlbeNix.Email.Admin.Component.Users.dll");
				if (userComponent == null)
				{
					throw new Exception("Users component not found");
				}

				//Show the dialog
				using (frmSelectUser dlg = new frmSelectUser(userComponent,false))
				{
					dlg.FillList(true);
					// The picked addresses replace the email text only when the dialog returns OK;
					// a cancel leaves the box unchanged.
					if (dlg.ShowDialog(FindForm()) == DialogResult.OK)
					{
                        txtEmail.Text = dlg.SelectedAddresses;
					}
				}
			}
			catch (Exception ex)
			{
				frmException exForm = new frmException(ex);
				exForm.ShowDialog();	
			}
		}

		#region Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucActChangeFrom));
			this.picCategory = new System.Windows.Forms.PictureBox();
			this.panelOptionsTop = new System.Windows.Forms.Panel();
			this.radioEmail = new System.Windows.Forms.RadioButton();
			this.radioDomain = new System.Windows.Forms.RadioButton();
			this.panel1 = new System.Windows.Forms.Panel();
			this.txtEmail = new Xceed.Editors.WinTextBox();
			this.btnEmail = new Xceed.Editors.WinButton();
			this.txtDomain = new Xceed.Editors.WinTextBox();
			this.panelEmail = new Xceed.Editors.WinPanel();
			this.winPanel1 = new Xceed.Editors.WinPanel();
			this.winPanel2 = new Xceed.Editors.WinPanel();
			this.winPanel3 = new Xceed.Editors.WinPanel();
			this.picCaption = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.txtEmail)).BeginInit();
			this.txtEmail.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtDomain)).BeginInit();
			this.panelEmail.SuspendLayout();
			this.winPanel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// picCategory
			// 
			this.picCategory.Image = ((System.Drawing.Image)(resources.GetObject("picCategory.Image")));
			this.picCategory.Location = new System.Drawing.Point(12, 128);
			this.picCategory.Name = "picCategory";
			this.picCategory.Size = new System.Drawing.Size(20, 24);
			this.picCategory.TabIndex = 17;
			this.picCategory.TabStop = false;
			this.picCategory.Visible = false;
			// 
			// panelOptionsTop
			// 
			this.panelOptionsTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelOptionsTop.Location = new System.Drawing.Point(0, 0);
			this.panelOptionsTop.Name = "panelOptionsTop";
			this.panelOptionsTop.Size = new System.Drawing.Size(368, 16);
			this.panelOptionsTop.TabIndex = 25;
			// 
			// radioEmail
			// 
			this.radioEmail.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioEmail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioEmail.Location = new System.Drawing.Point(0, 16);
			this.radioEmail.Name = "radioEmail";
			this.radioEmail.Size = new System.Drawing.Size(368, 20);
			this.radioEmail.TabIndex = 0;
			this.radioEmail.Text = "email";
			this.radioEmail.CheckedChanged += new System.EventHandler(this.radioEmail_CheckedChanged);
			// 
			// radioDomain
			// 
			this.radioDomain.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioDomain.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioDomain.Location = new System.Drawing.Point(0, 60);
			this.radioDomain.Name = "radioDomain";
			this.radioDomain.Size = new System.Drawing.Size(368, 20);
			this.radioDomain.TabIndex = 2;
			this.radioDomain.Text = "domain";
			this.radioDomain.CheckedChanged += new System.EventHandler(this.radioDomain_CheckedChanged);
			// 
			// panel1
			// 
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 56);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(368, 4);
			this.panel1.TabIndex = 30;
			// 
			// txtEmail
			// 
			this.txtEmail.Controls.Add(this.txtEmail.TextBoxArea);
			this.txtEmail.Controls.Add(this.btnEmail);
			this.txtEmail.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtEmail.DropDownButton = null;
			this.txtEmail.Location = new System.Drawing.Point(16, 0);
			this.txtEmail.Name = "txtEmail";
			this.txtEmail.Size = new System.Drawing.Size(352, 20);
			this.txtEmail.TabIndex = 1;
			this.txtEmail.TextBoxArea.Name = "";
			this.txtEmail.TextBoxArea.SelectOnFocus = true;
			this.txtEmail.TextBoxArea.TabIndex = 0;
			this.txtEmail.UIStyle = Xceed.UI.UIStyle.Office2003;
			// 
			// btnEmail
			// 
			this.btnEmail.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnEmail.Location = new System.Drawing.Point(326, 0);
			this.btnEmail.Name = "btnEmail";
			this.btnEmail.Size = new System.Drawing.Size(24, 18);
			this.btnEmail.TabIndex = 1;
			this.btnEmail.Text = "...";
			this.btnEmail.Click += new System.EventHandler(this.btnEmail_Click);
			// 
			// txtDomain
			// 
			this.txtDomain.Controls.Add(this.txtDomain.TextBoxArea);
			this.txtDomain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtDomain.DropDownButton = null;
			this.txtDomain.Enabled = false;
			this.txtDomain.Location = new System.Drawing.Point(16, 0);
			this.txtDomain.Name = "txtDomain";
			this.txtDomain.Size = new System.Drawing.Size(352, 20);
			this.txtDomain.TabIndex = 3;
			this.txtDomain.TextBoxArea.Name = "";
			this.txtDomain.TextBoxArea.SelectOnFocus = true;
			this.txtDomain.TextBoxArea.TabIndex = 0;
			this.txtDomain.UIStyle = Xceed.UI.UIStyle.Office2003;
			// 
			// panelEmail
			// 
			this.panelEmail.Controls.Add(this.txtEmail);
			this.panelEmail.Controls.Add(this.winPanel1);
			this.panelEmail.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelEmail.Location = new System.Drawing.Point(0, 36);
			this.panelEmail.Name = "panelEmail";
			this.panelEmail.Size = new System.Drawing.Size(368, 20);
			this.panelEmail.TabIndex = 1;
			// 
			// winPanel1
			// 
			this.winPanel1.Dock = System.Windows.Forms.DockStyle.Left;
			this.winPanel1.Location = new System.Drawing.Point(0, 0);
			this.winPanel1.Name = "winPanel1";
			this.winPanel1.Size = new System.Drawing.Size(16, 20);
			this.winPanel1.TabIndex = 2;
			// 
			// winPanel2
			// 
			this.winPanel2.Controls.Add(this.txtDomain);
			this.winPanel2.Controls.Add(this.winPanel3);
			this.winPanel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.winPanel2.Location = new System.Drawing.Point(0, 80);
			this.winPanel2.Name = "winPanel2";
			this.winPanel2.Size = new System.Drawing.Size(368, 20);
			this.winPanel2.TabIndex = 3;
			// 
			// winPanel3
			// 
			this.winPanel3.Dock = System.Windows.Forms.DockStyle.Left;
			this.winPanel3.Location = new System.Drawing.Point(0, 0);
			this.winPanel3.Name = "winPanel3";
			this.winPanel3.Size = new System.Drawing.Size(16, 20);
			this.winPanel3.TabIndex = 3;
			// 
			// picCaption
			// 
			this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point(40, 132);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(20, 20);
			this.picCaption.TabIndex = 31;
			this.picCaption.TabStop = false;
			this.picCaption.Visible = false;
			// 
			// ucActChangeFrom
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.picCaption);
			this.Controls.Add(this.winPanel2);
			this.Controls.Add(this.radioDomain);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panelEmail);
			this.Controls.Add(this.radioEmail);
			this.Controls.Add(this.panelOptionsTop);
			this.Controls.Add(this.picCategory);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ucActChangeFrom";
			this.Size = new System.Drawing.Size(368, 176);
			this.Resize += new System.EventHandler(this.ucActPriMove_Resize);
			((System.ComponentModel.ISupportInitialize)(this.txtEmail)).EndInit();
			this.txtEmail.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtDomain)).EndInit();
			this.panelEmail.ResumeLayout(false);
			this.winPanel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}

	/// <summary>
	/// Action descriptor: fixed name, category, descriptions and constant, plus mutable selection
	/// state (Selected, Data, DataDescription, OrderId).
	/// </summary>
	public class ActChangeFrom : QuariTo.AlbeNix.Email.Data.Common.IAction
	{
		private QuariTo.AlbeNix.Email.Admin.Common.IAlbeNixEmailComponent	_component;
		private bool	_LicenseIsValid;
		private int		_defOrderId;
		private int		_orderId;
		private String	_category;
		private QuariTo.AlbeNix.Email.Data.Common.RuleSecondaryActionEnum _constant;
		private String	_name;
		private String	_description;
		private bool	_selected;
		private String	_data;
		private String	_dataDescription;
		private String	_unselectedDescription;
		private String	_selectedDescription;
		private bool	_needData;
		private System.Windows.Forms.UserControl	_ruleDialog;

		public ActChangeFrom(QuariTo.AlbeNix.Email.Admin.Common.IAlbeNixEmailComponent	component)
		{
			_component = component;
			// The license counts as valid only for the four listed application types.
			_LicenseIsValid = ((component.Installation.License.Application == QuariTo.AlbeNix.Email.Data.Common.LicenseApplicationTypeEnum.PPEmail) ||
							   (component.Installation.License.Application == QuariTo.AlbeNix.Email.Data.Common.LicenseApplicationTypeEnum.PPNews) ||								 
							   (component.Installation.License.Application == QuariTo.AlbeNix.Email.Data.Common.LicenseApplicationTypeEnum.PPTrial) ||
								 (component.Installation.License.Application == QuariTo.AlbeNix.Email.Data.Common.LicenseApplicationTypeEnum.PPDiscovery));
			// 24 is also kept as the default so that ResetSelection can put the order back after
			// it was changed through OrderId.
			_orderId = 24;
			_defOrderId = _orderId;
			_category = ResourceUtils.GetString("PP4_RULES_ACTIONS_CATEGORY_MODIFYMESSAGE");
			_constant = QuariTo.AlbeNix.Email.Data.Common.RuleSecondaryActionEnum.SAChangeFrom;
			_name = ResourceUtils.GetString("PP4_RULES_ACTIONS_CHANGEFROM_NAME");
			_description = ResourceUtils.GetString("PP4_RULES_ACTIONS_CHANGEFROM_DESC");
			_unselectedDescription = ResourceUtils.GetString("PP4_RULES_ACTIONS_CHANGEFROM_UNSELECTED_DESC");
			_selectedDescription = ResourceUtils.GetString("PP4_RULES_ACTIONS_CHANGEFROM_SELECTED_DESC");
			_needData = true;
			_ruleDialog = null;
			// Starts unselected with empty data, so HasData is false until Data is set.
			ResetSelection();
		}

		public bool	RuleTypeIsValid(QuariTo.AlbeNix.Email.Data.Common.RuleTypeEnum type)
		{
			return ((type == QuariTo.AlbeNix.Email.Data.Common.RuleTypeEnum.Common) || 
					(type == QuariTo.AlbeNix.Email.Data.Common.RuleTypeEnum.Inbound) || 
					(type == QuariTo.AlbeNix.Email.Data.Common.RuleTypeEnum.Outbound));
		}

		/// <summary>
		/// Built once on first access and reused afterwards; the control gets this action as its
		/// constructor argument.
		/// </summary>
		public System.Windows.Forms.UserControl RuleDialog
		{
			get
			{
				if (_ruleDialog == null) 
				{
					_ruleDialog = new ucActChangeFrom(this);
				}
				return _ruleDialog;
			}
		}

		public int OrderId
		{
			get
			{
				return _orderId;
			}

			set
			{
				_orderId = value;
			}
		}
		
		public int DefaultOrderId
		{
			get
			{
				return _defOrderId;
			}
		}


		public bool LicenseIsValid
		{
			get
			{
				return _LicenseIsValid;
			}
		}
		
		public String	Category
		{
			get
			{
				return _category;
			}
		}

		public QuariTo.AlbeNix.Email.Data.Common.RuleSecondaryActionEnum	Constant
		{
			get
			{
				return _constant;
			}
		}

		public String	Name
		{
			get
			{
				return _name;
			}
		}

		public String	Description
		{
			get
			{
				return _description;
			}
		}

		public bool	Selected
		{
			get
			{
				return _selected;
			}

			set
			{
				_selected = value;
			}
		}

		public bool HasData
		{
			get
			{
				// True for any non-empty string, including a lone prefix such as "E".
				return !(String.IsNullOrEmpty(_data));
			}
		}
		
		public String	Data
		{
			get
			{
				return _data;
			}

			set
			{
				_data = value;
			}
		}

		public String	DataDescription
		{
			get
			{
				return _dataDescription;
			}

			set
			{
				_dataDescription = value;
			}
		}

		public String	UnselectedDescription
		{
			get
			{
				return _unselectedDescription;
			}
		}

		public String	SelectedDescription
		{
			get
			{
				return _selectedDescription;
			}
		}

		public bool	NeedData
		{
			get
			{
				return _needData;
			}
		}

		/// <summary>
		/// Clears the selection and data and puts OrderId back to its default of 24.
		/// </summary>
		public void	ResetSelection()
		{
			_selected = false;
			_data = "";
			_dataDescription = "";
			_orderId = _defOrderId;
		}

		/// <summary>
		/// Loads _data into the dialog and reads it back, which rewrites both fields into the
		/// dialog's form; e.g. "Xfoo" falls back to email mode with an empty box and comes back as
		/// Data "E" with an empty description. First use also creates the dialog.
		/// </summary>
		public void UpdateDataDescription()
		{
			(RuleDialog as ucBaseRuleDialog).SetData(_component, _data);
			(RuleDialog as ucBaseRuleDialog).GetData(out _data, out _dataDescription);			
		}
	}
}
