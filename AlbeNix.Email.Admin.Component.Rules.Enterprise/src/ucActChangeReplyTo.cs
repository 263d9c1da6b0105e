/*
 * Configures a rule action identified as RuleSecondaryActionEnum.ChangeReplyTo, whose setting is
 * either an email address or a domain. ActChangeReplyTo holds the action's fixed metadata,
 * selection state and stored Data string, and creates ucActChangeReplyTo as its editing dialog on
 * first use. Both share one encoding: "E" followed by an address, or "D" followed by a domain.
 * SetData parses that string into the radio buttons and text boxes, GetData rebuilds it, and
 * ValidateSelection checks the input. SetData must run before the address picker button is used,
 * because it supplies the component that the picker relies on.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// Dialog for the Reply-To action; it edits the action's Data string through the SetData,
	/// GetData and ValidateSelection overrides.
	/// </summary>
	public class ucActChangeReplyTo : ucBaseRuleDialog
	{
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.PictureBox picCategory;
		private Xceed.Editors.WinPanel winPanel2;
		private Xceed.Editors.WinTextBox txtDomain;
		private Xceed.Editors.WinPanel winPanel3;
		private System.Windows.Forms.RadioButton radioDomain;
		private System.Windows.Forms.Panel panel1;
		private Xceed.Editors.WinPanel panelEmail;
		private Xceed.Editors.WinTextBox txtEmail;
		private Xceed.Editors.WinButton btnEmail;
		private Xceed.Editors.WinPanel winPanel1;
		private System.Windows.Forms.RadioButton radioEmail;
		private System.Windows.Forms.PictureBox picCaption;
		private System.Windows.Forms.Panel panelOptionsTop;
		private QuariTo.AlbeNix.Email.Data.Common.IAction _action;
		/// <summary>
		/// Stays null until SetData runs; btnEmail_Click reads it to reach the installation.
		/// </summary>
		private QuariTo.AlbeNix.Email.Admin.Common.IAlbeNixEmailComponent _component;

		public ucActChangeReplyTo(IAction action):base()
		{
			try
			{
				// InitializeComponent must run first, because the font and saved-size helpers walk
				// controls that it creates.
				InitializeComponent();
				FontUtils.UpdateFont(this);
				LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(),this);
										
				_action = action;

				// Replaces the designer's placeholder captions with localized text.
				radioEmail.Text = ResourceUtils.GetString("PP4_RULES_FRMCHANGEREPLYTO_RADIOEMAIL");
				radioDomain.Text = ResourceUtils.GetString("PP4_RULES_FRMCHANGEREPLYTO_RADIODOMAIN");

			}
			catch(Exception ex)
			{
				// Errors are shown in an exception dialog instead of propagating, so construction
				// still finishes if a step fails.
				frmException exform = new frmException(ex);
				exform.ShowDialog();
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
					// Saves the current size for the next LoadControlSize before child components
					// are released.
					LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(),this);
					if (components != null) 
					{
						components.Dispose();
					}
				}
				base.Dispose( disposing );
			}
			catch(Exception ex)
			{
				frmException exform = new frmException(ex);
				exform.ShowDialog();
			}
		}

		public override System.Drawing.Image CaptionImage
		{
			get { return picCaption.Image; }
		}
		public override System.Drawing.Image CategoryImage
		{
			get { return picCategory.Image; }
		}

		public override Size MinimumSize
		{
			get{ return new Size(450,240);}
		}

		public override void SetData(IAlbeNixEmailComponent component,string Data)
		{
			_component = component;
			radioEmail.Checked = true;
			radioDomain.Checked = false;
			txtEmail.Text = "";
			txtDomain.Text = "";
			try
			{
				if (Data.Length>0)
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
			catch(Exception ex)
			{
				frmException exform = new frmException(ex);
				exform.ShowDialog();
			}
		}

		public override void GetData(out string Data, out string Description)
		{
			// If neither radio is checked, both outputs stay empty. Description is the bare text,
			// without the prefix letter.
			Data = "";
			Description = "";
			try
			{
				if (radioEmail.Checked)
				{
					Data = "E"+txtEmail.Text;
					Description = txtEmail.Text;
				}
				else if (radioDomain.Checked)
				{
					Data = "D"+txtDomain.Text;
					Description = txtDomain.Text;
				}
			}
			catch(Exception ex)
			{
				frmException exform = new frmException(ex);
				exform.ShowDialog();
			}
		}

		public override bool ValidateSelection(bool ShowMessage)
		{
			try
			{
				// Hard failures are checked first and always return false: no option chosen, or
				// the chosen box is empty. The format warnings below can then be overridden by the
				// user.
				if (!radioEmail.Checked && !radioDomain.Checked)
				{
					if (ShowMessage) MessageBox.Show(this.FindForm(),ResourceUtils.GetString("PP4_RULES_FRMCHANGEREPLYTO_VALIDATION_NOOPTIONSPECIFIED"),ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}	
				else if (radioEmail.Checked && txtEmail.Text.Length==0)
				{
					if (ShowMessage) MessageBox.Show(this.FindForm(),ResourceUtils.GetString("PP4_RULES_FRMCHANGEREPLYTO_VALIDATION_NOEMAILSPECIFIED"),ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
				else if (radioDomain.Checked && txtDomain.Text.Length==0)
				{
					if (ShowMessage) MessageBox.Show(this.FindForm(),ResourceUtils.GetString("PP4_RULES_FRMCHANGEREPLYTO_VALIDATION_NODOMAINSPECIFIED"),ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}

				// A rough format check requiring both "@" and ".". "joe@host" triggers a Yes/No
				// warning; answering Yes accepts it. With ShowMessage false, the value passes.
				if (radioEmail.Checked)
					if (txtEmail.Text.IndexOf("@")==-1 || txtEmail.Text.IndexOf(".")==-1)
					{
						if (ShowMessage)
							if (MessageBox.Show(this.FindForm(),ResourceUtils.GetString("PP4_RULES_FRMCHANGEREPLYTO_VALIDATION_INVALIDEMAIL",txtEmail.Text),ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No) 
								return false;
					}	
					

				if (radioDomain.Checked)
					if (txtDomain.Text.IndexOf(".")==-1 || txtDomain.Text.IndexOf("@")!=-1)
					{
						if (ShowMessage)
							if (MessageBox.Show(this.FindForm(),ResourceUtils.GetString("PP4_RULES_FRMCHANGEREPLYTO_VALIDATION_INVALIDDOMAIN",txtDomain.Text),ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No) 
								return false;
					}	
			}
			catch(Exception ex)
			{
				frmException exform = new frmException(ex);
				exform.ShowDialog();
			}
			// Also reached after an exception has been reported in the catch above.
			return true;
		}

		private void ucActPriMove_Resize(object sender, System.EventArgs e)
		{
			try
			{
				// Sizes the top spacer to half the height minus 50, pushing the options down. A
				// height of 240 gives a 70-pixel spacer.
				panelOptionsTop.Height=this.Height/2-50;
			}
			catch(Exception ex)
			{
				frmException exform = new frmException(ex);
				exform.ShowDialog();
			}
		}

		private void radioEmail_CheckedChanged(object sender, System.EventArgs e)
		{
			// Only the selected option's text box is editable. The designer starts txtDomain
			// disabled to match the default email mode.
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
				// Finds the users component by its assembly file name through the installation
				// held in _component.
				IAlbeNixEmailComponent _user = _component.Installation.GetComponent("AlbeNix.Email.Admin.Component.Users.dll");

				if (_user==null)
					throw new Exception("Users component not found");

				using (frmSelectUser frm = new frmSelectUser(_user,false))
				{
					// Fills the picker's list before showing it modally. Only an OK result
					// replaces txtEmail, with the picker's SelectedAddresses.
					frm.FillList(true);
					if (frm.ShowDialog(this.FindForm())==DialogResult.OK)
					{
						txtEmail.Text = frm.SelectedAddresses;
					}
				}
			}
			catch(Exception ex)
			{
				frmException exform = new frmException(ex);
				exform.ShowDialog();
			}
		}
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucActChangeReplyTo));
			this.picCategory = new System.Windows.Forms.PictureBox();
			this.panelOptionsTop = new System.Windows.Forms.Panel();
			this.winPanel2 = new Xceed.Editors.WinPanel();
			this.txtDomain = new Xceed.Editors.WinTextBox();
			this.winPanel3 = new Xceed.Editors.WinPanel();
			this.radioDomain = new System.Windows.Forms.RadioButton();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panelEmail = new Xceed.Editors.WinPanel();
			this.txtEmail = new Xceed.Editors.WinTextBox();
			this.btnEmail = new Xceed.Editors.WinButton();
			this.winPanel1 = new Xceed.Editors.WinPanel();
			this.radioEmail = new System.Windows.Forms.RadioButton();
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.winPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtDomain)).BeginInit();
			this.panelEmail.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtEmail)).BeginInit();
			this.txtEmail.SuspendLayout();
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
			// winPanel2
			// 
			this.winPanel2.Controls.Add(this.txtDomain);
			this.winPanel2.Controls.Add(this.winPanel3);
			this.winPanel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.winPanel2.Location = new System.Drawing.Point(0, 80);
			this.winPanel2.Name = "winPanel2";
			this.winPanel2.Size = new System.Drawing.Size(368, 20);
			this.winPanel2.TabIndex = 34;
			// 
			// txtDomain
			// 
			this.txtDomain.Controls.Add(this.txtDomain.TextBoxArea);
			this.txtDomain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtDomain.DropDownButton = null;
			this.txtDomain.Enabled = false;
			this.txtDomain.Location = new System.Drawing.Point(16, 0);
			this.txtDomain.Name = "txtDomain";
			// 
			// txtDomain.TextBoxArea
			// 
			this.txtDomain.TextBoxArea.Name = "";
			this.txtDomain.TextBoxArea.SelectOnFocus = true;
			this.txtDomain.TextBoxArea.TabIndex = 0;
			this.txtDomain.Size = new System.Drawing.Size(352, 20);
			this.txtDomain.TabIndex = 3;
			this.txtDomain.UIStyle = Xceed.UI.UIStyle.Fixed2003;
			// 
			// winPanel3
			// 
			this.winPanel3.Dock = System.Windows.Forms.DockStyle.Left;
			this.winPanel3.Location = new System.Drawing.Point(0, 0);
			this.winPanel3.Name = "winPanel3";
			this.winPanel3.Size = new System.Drawing.Size(16, 20);
			this.winPanel3.TabIndex = 3;
			// 
			// radioDomain
			// 
			this.radioDomain.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioDomain.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioDomain.Location = new System.Drawing.Point(0, 60);
			this.radioDomain.Name = "radioDomain";
			this.radioDomain.Size = new System.Drawing.Size(368, 20);
			this.radioDomain.TabIndex = 33;
			this.radioDomain.Text = "domain";
			this.radioDomain.CheckedChanged += new System.EventHandler(this.radioDomain_CheckedChanged);
			// 
			// panel1
			// 
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 56);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(368, 4);
			this.panel1.TabIndex = 35;
			// 
			// panelEmail
			// 
			this.panelEmail.Controls.Add(this.txtEmail);
			this.panelEmail.Controls.Add(this.winPanel1);
			this.panelEmail.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelEmail.Location = new System.Drawing.Point(0, 36);
			this.panelEmail.Name = "panelEmail";
			this.panelEmail.Size = new System.Drawing.Size(368, 20);
			this.panelEmail.TabIndex = 32;
			// 
			// txtEmail
			// 
			this.txtEmail.Controls.Add(this.txtEmail.TextBoxArea);
			this.txtEmail.Controls.Add(this.btnEmail);
			this.txtEmail.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtEmail.DropDownButton = null;
			this.txtEmail.Location = new System.Drawing.Point(16, 0);
			this.txtEmail.Name = "txtEmail";
			// 
			// txtEmail.TextBoxArea
			// 
			this.txtEmail.TextBoxArea.Name = "";
			this.txtEmail.TextBoxArea.SelectOnFocus = true;
			this.txtEmail.TextBoxArea.TabIndex = 0;
			this.txtEmail.Size = new System.Drawing.Size(352, 20);
			this.txtEmail.TabIndex = 1;
			this.txtEmail.UIStyle = Xceed.UI.UIStyle.Fixed2003;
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
			// winPanel1
			// 
			this.winPanel1.Dock = System.Windows.Forms.DockStyle.Left;
			this.winPanel1.Location = new System.Drawing.Point(0, 0);
			this.winPanel1.Name = "winPanel1";
			this.winPanel1.Size = new System.Drawing.Size(16, 20);
			this.winPanel1.TabIndex = 2;
			// 
			// radioEmail
			// 
			this.radioEmail.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioEmail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioEmail.Location = new System.Drawing.Point(0, 16);
			this.radioEmail.Name = "radioEmail";
			this.radioEmail.Size = new System.Drawing.Size(368, 20);
			this.radioEmail.TabIndex = 31;
			this.radioEmail.Text = "email";
			this.radioEmail.CheckedChanged += new System.EventHandler(this.radioEmail_CheckedChanged);
			// 
			// picCaption
			// 
			this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point(44, 128);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(20, 20);
			this.picCaption.TabIndex = 36;
			this.picCaption.TabStop = false;
			this.picCaption.Visible = false;
			// 
			// ucActChangeReplyTo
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
			this.Name = "ucActChangeReplyTo";
			this.Size = new System.Drawing.Size(368, 156);
			this.Resize += new System.EventHandler(this.ucActPriMove_Resize);
			this.winPanel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtDomain)).EndInit();
			this.panelEmail.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtEmail)).EndInit();
			this.txtEmail.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}

	/// <summary>
	/// Describes the Reply-To action to the rule engine: its ordering, category, license and
	/// rule-type eligibility, and the user's selection and data.
	/// </summary>
	public class ActChangeReplyTo:IAction
	{
		IAlbeNixEmailComponent _component;
		// Data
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
	
		// Creation Functions
		public ActChangeReplyTo(IAlbeNixEmailComponent component)
		{
			_component = component;

			// The action is licensed only for these four application types.
			_LicenseIsValid = (component.Installation.License.Application == LicenseApplicationTypeEnum.PP40Enterprise ||
							   component.Installation.License.Application == LicenseApplicationTypeEnum.PP40Whole ||
							   component.Installation.License.Application == LicenseApplicationTypeEnum.PP40EnterPartial ||
							   component.Installation.License.Application == LicenseApplicationTypeEnum.PP40Partial);

			// 25 is both the starting and the default order; ResetSelection restores it after
			// OrderId is changed.
			_orderId = 25;
			_defOrderId = _orderId;
			_category = ResourceUtils.GetString("PP4_RULES_ACTIONS_CATEGORY_MODIFYMESSAGE");
			_constant = RuleSecondaryActionEnum.ChangeReplyTo;
			_name = ResourceUtils.GetString("PP4_RULES_ACTIONS_CHANGEREPLYTO_NAME");
			_description = ResourceUtils.GetString("PP4_RULES_ACTIONS_CHANGEREPLYTO_DESC");
			_unselectedDescription = ResourceUtils.GetString("PP4_RULES_ACTIONS_CHANGEREPLYTO_UNSELECTED_DESC");
			_selectedDescription = ResourceUtils.GetString("PP4_RULES_ACTIONS_CHANGEREPLYTO_SELECTED_DESC");
			_needData = true;
			_ruleDialog = null;
			this.ResetSelection();
		}

		// Public Functions
		public bool RuleTypeIsValid(RuleTypeEnum type)
		{
			// Allowed for inbound, outbound and entire-message rules; any other rule type is
			// rejected.
			return (type == RuleTypeEnum.Inbound || type == RuleTypeEnum.Outbound || type == RuleTypeEnum.EntireMessage);
		}

		// Public Properties
		public UserControl RuleDialog
		{
			get
			{
				// Created on first access and then cached, so every caller shares one dialog per
				// action.
				if (_ruleDialog==null)
					_ruleDialog = new ucActChangeReplyTo(this);
				return _ruleDialog;
			}
		}
		public int OrderId
		{
			get{return _orderId;}
			set{_orderId = value;}
		}
		public int DefaultOrderId
		{
			get{return _defOrderId;}
		}
		public bool LicenseIsValid
		{
			get{return _LicenseIsValid;}
		}
		public string Category
		{
			get{return _category;}
		}
		public RuleSecondaryActionEnum Constant
		{
			get{return _constant;}
		}
		public string Name
		{
			get{return _name;}
		}
		public string Description
		{
			get{return _description;}
		}
		public bool Selected
		{
			get{return _selected;}
			set{_selected=value;}
		}
		public bool HasData
		{
			// False for both null and empty data.
			get{return (_data!=null && _data.Length>0);}
		}
		public string Data
		{
			get{return _data;}
			set{_data = value;}
		}
		public string DataDescription
		{
			get{return _dataDescription;}
			set{_dataDescription = value;}
		}
		public string UnselectedDescription
		{
			get{return _unselectedDescription;}
		}
		public string SelectedDescription
		{
			get{return _selectedDescription;}
		}
		public bool NeedData
		{
			get{return _needData;}
		}
		// Public Methods
		public void ResetSelection()
		{
			// Clears the selection and data, and restores the default order.
			_selected = false;
			_data = "";
			_dataDescription = "";
			_orderId = _defOrderId;
		}
		/// <summary>
		/// Sends _data through the dialog's SetData and then GetData, which rebuilds both _data and
		/// _dataDescription. "Dexample.org" keeps its data and gets the description "example.org",
		/// while "Zabc" becomes "E" with an empty description. This also overwrites the dialog's
		/// current control values.
		/// </summary>
		public void UpdateDataDescription()
		{
			((ucBaseRuleDialog)this.RuleDialog).SetData(_component, this._data);
			((ucBaseRuleDialog)this.RuleDialog).GetData(out _data,out _dataDescription);
		}

	}
}
