/*
 * Defines a mail-rule action that sets a message's priority, along with the Windows Forms control
 * used to edit it. ActSetPriority holds the action's state: whether it is selected, its order, a
 * one-letter data code and a localized description of that code. Its RuleDialog property creates
 * one ucActSetPriority on first use and reuses it. The control turns the code H, N or L into one
 * of three radio buttons through SetData, and turns the checked button back into a code and
 * description through GetData. UpdateDataDescription passes the stored code through SetData and
 * then GetData, so the description is rebuilt from the code.
 */
using System;
using System.Reflection;
using System.Drawing;
using System.Windows.Forms;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// Editor control for the priority action. Every method catches its own exceptions and shows
	/// them in a frmException dialog instead of passing them to the caller.
	/// </summary>
	public class ucActSetPriority : ucBaseRuleDialog
	{
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.PictureBox picCaption;
		private System.Windows.Forms.PictureBox picCategory;
		private System.Windows.Forms.Panel panelOptionsTop;
		private System.Windows.Forms.RadioButton radioHigh;
		private System.Windows.Forms.RadioButton radioNormal;
		private System.Windows.Forms.RadioButton radioLow;
		private IAction _action;
		/// <summary>
		/// Assigned by SetData each time the control is loaded with data.
		/// </summary>
		private IAlbeNixEmailComponent _component;

		/// <summary>
		/// InitializeComponent must run first, because the font, size and text calls below act on
		/// the controls it creates. The designer captions are then replaced with localized strings.
		/// </summary>
		public ucActSetPriority(IAction action)
		{
			try
			{
				InitializeComponent();
				FontUtils.UpdateFont(this);
				LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);

				_action = action;
				
				this.radioHigh.Text = ResourceUtils.GetString("PP4_RULES_FRMSETPRIORITY_RADIOHIGH");
				this.radioNormal.Text = ResourceUtils.GetString("PP4_RULES_FRMSETPRIORITY_RADIONORMAL");
				this.radioLow.Text = ResourceUtils.GetString("PP4_RULES_FRMSETPRIORITY_RADIOLOW");
			}
			catch(Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}

		/// <summary>
		/// Saves the control size while disposing. This pairs with the LoadControlSize call in the
		/// constructor, so a size the user changed is kept for the next time.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
			{
				if(disposing)
				{
					LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);
					if (components != null)
					{
						components.Dispose();
					}
				}
				base.Dispose(disposing);
			}
			catch(Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}

		public override System.Drawing.Image CaptionImage { get { return picCaption.Image; } }
		public override System.Drawing.Image CategoryImage { get { return picCategory.Image; } }		
		public override System.Drawing.Size MinimumSize { get { return new System.Drawing.Size(450, 200);} }

		/// <summary>
		/// All three buttons are cleared first, so an empty or unknown code leaves nothing checked.
		/// For example, "N" checks only radioNormal, while "X" leaves all three clear and
		/// ValidateSelection then rejects the dialog.
		/// </summary>
		public override void SetData(IAlbeNixEmailComponent component, string Data)
		{
			try 
			{
				_component = component;

				radioHigh.Checked = false;
				radioNormal.Checked = false;
				radioLow.Checked = false;
				
				if(Data.Length > 0) 
				{
					switch(Data)
					{
						case "H":
							radioHigh.Checked = true;
							break;
						case "N":
							radioNormal.Checked = true;
							break;
						case "L":
							radioLow.Checked = true;
							break;
					}
				}
			}
			catch(Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}

		/// <summary>
		/// Both outputs start empty and stay empty when no button is checked. If more than one
		/// button is checked, High wins over Normal, and Normal wins over Low.
		/// </summary>
		public override void GetData(out string Data, out string Description)
		{
			Data = "";
			Description = "";
			
			try {
				if (radioHigh.Checked) {
					Data = "H";
					Description = ResourceUtils.GetString("PP4_RULES_FRMSETPRIORITY_DESCRIPTION_HIGH");
				}
				else if (radioNormal.Checked) {
					Data = "N";
					Description = ResourceUtils.GetString("PP4_RULES_FRMSETPRIORITY_DESCRIPTION_NORMAL");
				}
				else if (radioLow.Checked) {
					Data = "L";
					Description = ResourceUtils.GetString("PP4_RULES_FRMSETPRIORITY_DESCRIPTION_LOW");
				}
			}
			catch(Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}

		/// <summary>
		/// Returns false only when no priority is chosen. The error message box appears only when
		/// ShowMessage is true.
		/// </summary>
		public override bool ValidateSelection(bool ShowMessage)
		{
			try
			{
				if(!radioHigh.Checked && !radioNormal.Checked && !radioLow.Checked)
				{
					if(ShowMessage) 
					{
						MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_RULES_FRMSETPRIORITY_VALIDATION_NODATASPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Stop);  
					}
					return false;
				}
			}
			catch(Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
			return true;
		}

		private void ucActPriMove_Resize(object sender, System.EventArgs e)
		{
			try
			{
				// The top panel acts as a spacer that pushes the docked radio buttons down.
				// Integer division is used, so a height of 156 gives 156 / 2 - 30 = 48.
				panelOptionsTop.Height = this.Height / 2 - 30;
			}
			catch(Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucActSetPriority));
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.picCategory = new System.Windows.Forms.PictureBox();
			this.panelOptionsTop = new System.Windows.Forms.Panel();
			this.radioHigh = new System.Windows.Forms.RadioButton();
			this.radioNormal = new System.Windows.Forms.RadioButton();
			this.radioLow = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// picCaption
			// 
			this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point(36, 128);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(20, 20);
			this.picCaption.TabIndex = 13;
			this.picCaption.TabStop = false;
			this.picCaption.Visible = false;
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
			// radioHigh
			// 
			this.radioHigh.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioHigh.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioHigh.Location = new System.Drawing.Point(0, 16);
			this.radioHigh.Name = "radioHigh";
			this.radioHigh.Size = new System.Drawing.Size(368, 20);
			this.radioHigh.TabIndex = 26;
			this.radioHigh.Text = "high";
			// 
			// radioNormal
			// 
			this.radioNormal.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioNormal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioNormal.Location = new System.Drawing.Point(0, 36);
			this.radioNormal.Name = "radioNormal";
			this.radioNormal.Size = new System.Drawing.Size(368, 20);
			this.radioNormal.TabIndex = 27;
			this.radioNormal.Text = "normal";
			// 
			// radioLow
			// 
			this.radioLow.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioLow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioLow.Location = new System.Drawing.Point(0, 56);
			this.radioLow.Name = "radioLow";
			this.radioLow.Size = new System.Drawing.Size(368, 20);
			this.radioLow.TabIndex = 28;
			this.radioLow.Text = "low";
			// 
			// ucActSetPriority
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.radioLow);
			this.Controls.Add(this.radioNormal);
			this.Controls.Add(this.radioHigh);
			this.Controls.Add(this.panelOptionsTop);
			this.Controls.Add(this.picCategory);
			this.Controls.Add(this.picCaption);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ucActSetPriority";
			this.Size = new System.Drawing.Size(368, 156);
			this.Resize += new System.EventHandler(this.ucActPriMove_Resize);
			this.ResumeLayout(false);

		}
	}

	/// <summary>
	/// IAction implementation for the set-priority rule action. It keeps its own selection, order
	/// and data, and it lazily owns its editor control.
	/// </summary>
	public class ActSetPriority : IAction
	{
		private IAlbeNixEmailComponent _component;
		private bool _LicenseIsValid;
		private int _defOrderId;
		private int _orderId;
		private string _category;
		private RuleSecondaryActionEnum _constant;
		private string _name;
		private string _description;
		private bool   _selected;
		private string _data;
		private string _dataDescription;
		private string _unselectedDescription;
		private string _selectedDescription;
		private bool   _needData;
		private System.Windows.Forms.UserControl _ruleDialog;
		
		public ActSetPriority (IAlbeNixEmailComponent component)
		{
			_component = component;
			// The action counts as licensed only for these four license application types.
			_LicenseIsValid = component.Installation.License.Application == (LicenseApplicationTypeEnum.Enterprise)
				||			  component.Installation.License.Application == (LicenseApplicationTypeEnum.Workgroup)
				||			  component.Installation.License.Application == (LicenseApplicationTypeEnum.Foundation)
				||			  component.Installation.License.Application == (LicenseApplicationTypeEnum.Professional);

			// The default order is fixed at 23, and ResetSelection restores it.
			_orderId					= 23;
			_defOrderId					= _orderId;
			_category					= ResourceUtils.GetString("PP4_RULES_ACTIONS_CATEGORY_MODIFYMESSAGE");
			_constant					= RuleSecondaryActionEnum.SetPriority;
			_name						= ResourceUtils.GetString("PP4_RULES_ACTIONS_SETPRIORITY_NAME");
			_description				= ResourceUtils.GetString("PP4_RULES_ACTIONS_SETPRIORITY_DESC");
			_unselectedDescription		= ResourceUtils.GetString("PP4_RULES_ACTIONS_SETPRIORITY_UNSELECTED_DESC");
			_selectedDescription		= ResourceUtils.GetString("PP4_RULES_ACTIONS_SETPRIORITY_SELECTED_DESC");
			_needData					= true;
			_ruleDialog					= null;

			ResetSelection();
		}

		public bool RuleTypeIsValid(RuleTypeEnum type)
		{
			// Accepted for Global, Inbound and Outbound rules; any other rule type is refused.
			return (type == RuleTypeEnum.Global || type == RuleTypeEnum.Inbound || type == RuleTypeEnum.Outbound);
		}

		public System.Windows.Forms.UserControl RuleDialog
		{
			get 
			{ 
				// Built on first access and then reused, so this action always works with the same
				// editor instance.
				if(_ruleDialog == null) 
					_ruleDialog = new ucActSetPriority(this); 
				return _ruleDialog;
			}
		}

		public int OrderId { get {return _orderId;} set {_orderId = value;} }
		public int DefaultOrderId { get {return _defOrderId;} }
		public bool LicenseIsValid { get {return _LicenseIsValid;} }
		public string Category { get {return _category;} }
		public RuleSecondaryActionEnum Constant { get {return _constant;} }
		public string Name { get {return _name;} }
		public string Description { get {return _description;} }
		public bool Selected { get {return _selected;} set {_selected = value;} }
		/// <summary>
		/// False when the data is null or empty.
		/// </summary>
		public bool HasData { get {return _data != null && _data.Length > 0;} }
		public string Data { get {return _data;} set {_data = value;} }
		public string DataDescription { get {return _dataDescription;} set {_dataDescription = value;} }
		public string UnselectedDescription { get {return _unselectedDescription;} }
		public string SelectedDescription { get {return _selectedDescription;} }
		public bool NeedData { get {return _needData;} }
		
		/// <summary>
		/// Clears the selection and data and restores the default order. The constructor calls it,
		/// so a new action starts in the same state as a reset one.
		/// </summary>
		public void ResetSelection ()
		{
			_selected = false;
			_data = "";
			_dataDescription = "";
			_orderId = _defOrderId;
		}

		/// <summary>
		/// Loads _data into the dialog and reads it back, creating the dialog if it does not exist
		/// yet. For example, "L" comes back as "L" with the localized low description, while an
		/// unknown code comes back as an empty code with an empty description.
		/// </summary>
		public void UpdateDataDescription()
		{
			((ucActSetPriority) RuleDialog).SetData(_component, _data);
			((ucActSetPriority) RuleDialog).GetData(out _data, out _dataDescription);
		}
	}
}
