/*
 * Shows a modal dialog that hosts a rule editor control (ucBaseRuleDialog) for a condition, an
 * action or a primary move/redirect action, and hands the edited data back to the caller. Each
 * constructor gets the editor, loads a saved window size under the key "<component name>_<editor
 * name>", fills the header, docks the editor into panelUCClient and passes it the incoming data
 * through SetData. Pressing OK asks the editor to validate. Only when validation passes are its
 * data and description copied into Data and Description and the dialog closed with
 * DialogResult.OK. OK and Cancel both save the window size under the same key. Exceptions raised
 * in the constructors and handlers are shown in frmException rather than passed on.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
	#region *** frmRuleOptionsDialog ***
	/// <summary>
	/// This Dialog can be used to edit the options of a rule condition or action
	/// </summary>
	public class frmRuleOptionsDialog: Form
	{
		#region *** members ***
		private Panel   panelClient;
		public  Panel   panelUCClient;
		private System.ComponentModel.Container components;
		private Panel   panelDesc;
		public  PictureBox picCaption;
		private Panel   panelCaption_sep2;
		private Panel   panelCaption_sep1;
		private Xceed.Editors.WinPanel  panelButtons;
		private Xceed.Editors.WinButton btnOK;
		private Panel   panelButtonsSep1;
		private Xceed.Editors.WinButton btnCancel;
		private Xceed.Editors.WinButton btnHelp;
		private Xceed.Editors.WinPanel  panelButtonsTop1;
		private Panel   panelButtonsTop2;
		private Label   lblTitleDesc;
		private Label   lblTitle;
		private Panel   panelSep1;

		/// <summary>
		/// Gives the first half of the layout key, is passed to SetData and is used to open help.
		/// </summary>
		private IAlbeNixEmailComponent _component;
		private ICondition _condition;
		private IAction    _action;
		/// <summary>
		/// Set only by the primary-action constructor, where it picks the header strings.
		/// </summary>
		private RuleActionEnum _priaction;

		/// <summary>
		/// The hosted editor; its Name is the second half of the layout key, so a size is stored
		/// for each pair of component and editor, e.g. "X" and "Y" give "X_Y".
		/// </summary>
		private ucBaseRuleDialog _ruleDialog;

		/// <summary>
		/// Stays "" unless OK passes validation, so after Cancel both Data and Description return
		/// empty strings.
		/// </summary>
		private string _data      = "";
		private string _desc      = "";
		#endregion

		#region *** constructor ***
		public frmRuleOptionsDialog(IAlbeNixEmailComponent component, ICondition condition, string data)
		{
			try
			{
				InitializeComponent();
				_component = component;
				_condition = condition;
	            // If RuleDialog is not a ucBaseRuleDialog the cast throws, and the catch below
	            // shows the error with the form only partly set up.
	            _ruleDialog = (ucBaseRuleDialog) _condition.RuleDialog;

				LayoutUtils.LoadControlSizeEx(_component.Name + "_" + _ruleDialog.Name, this);      
				this.Text          = _condition.Name;
				lblTitle.Text      = _condition.Name;
				lblTitleDesc.Text  = _condition.Description;
				picCaption.Image   = _ruleDialog.CaptionImage;
				this.MinimumSize   = _ruleDialog.MinimumSize;
                this.Size          = _ruleDialog.MinimumSize;
				this.btnOK.Text    = ResourceUtils.GetString("BTN_OK");
				this.btnCancel.Text= ResourceUtils.GetString("BTN_CANCEL");
				this.btnHelp.Text  = ResourceUtils.GetString("BTN_HELP");

				// The editor is docked to fill the panel and is parented before SetData loads the
				// caller's data into it.
				_ruleDialog.Dock = DockStyle.Fill;
				this.panelUCClient.Controls.Add(_ruleDialog);
				_ruleDialog.SetData(_component, data);
			}
			catch(Exception exp)
			{
				frmException dlg = new frmException(exp);
				dlg.ShowDialog();
			}
		}

		public frmRuleOptionsDialog(IAlbeNixEmailComponent component, IAction action, string data)
		{
			try
			{
				InitializeComponent();
				_component = component;
				_action = action;
	            _ruleDialog = (ucBaseRuleDialog) _action.RuleDialog;

				LayoutUtils.LoadControlSizeEx(_component.Name + "_" + _ruleDialog.Name, this);      
				this.Text          = _action.Name;
				lblTitle.Text      = _action.Name;
				lblTitleDesc.Text  = _action.Description;
				picCaption.Image   = _ruleDialog.CaptionImage;
				this.MinimumSize   = _ruleDialog.MinimumSize;
                this.Size          = _ruleDialog.MinimumSize;
				this.btnOK.Text    = ResourceUtils.GetString("BTN_OK");
				this.btnCancel.Text= ResourceUtils.GetString("BTN_CANCEL");
				this.btnHelp.Text  = ResourceUtils.GetString("BTN_HELP");

				_ruleDialog.Dock = DockStyle.Fill;
				this.panelUCClient.Controls.Add(_ruleDialog);
				_ruleDialog.SetData(_component, data);
			}
			catch(Exception exp)
			{
				frmException dlg = new frmException(exp);
				dlg.ShowDialog();
			}
		}

		public frmRuleOptionsDialog(IAlbeNixEmailComponent component, RuleActionEnum priaction, ucBaseRuleDialog ruleDialog, string data)
		{
			try
			{
				InitializeComponent();
				_component = component;
				_priaction = priaction;
				_ruleDialog = ruleDialog;
              
				LayoutUtils.LoadControlSizeEx(_component.Name + "_" + _ruleDialog.Name, this);
				// Only MOVE and REDIRECT are handled; any other value leaves the designer texts
				// "RuleDescriptionForm", "[PROPERTIES CAPTION]" and "[description]" in the header.
				switch(_priaction)
				{
					//Move
					case RuleActionEnum.MOVE:
						this.Text         = ResourceUtils.GetString("PP4_RULES_ACTIONS_PRIMOVE_NAME");
						lblTitle.Text     = ResourceUtils.GetString("PP4_RULES_ACTIONS_PRIMOVE_NAME");
						lblTitleDesc.Text = ResourceUtils.GetString("PP4_RULES_ACTIONS_PRIMOVE_DESC");
						break;
					//Redirect
					case RuleActionEnum.REDIRECT:
						this.Text         = ResourceUtils.GetString("PP4_RULES_ACTIONS_PRIREDIRECT_NAME");
						lblTitle.Text     = ResourceUtils.GetString("PP4_RULES_ACTIONS_PRIREDIRECT_NAME");
						lblTitleDesc.Text = ResourceUtils.GetString("PP4_RULES_ACTIONS_PRIREDIRECT_DESC");
						break;
				}
				picCaption.Image   = _ruleDialog.CaptionImage;
				this.MinimumSize   = _ruleDialog.MinimumSize;
                this.Size          = _ruleDialog.MinimumSize;
				this.btnOK.Text    = ResourceUtils.GetString("BTN_OK");
				this.btnCancel.Text= ResourceUtils.GetString("BTN_CANCEL");
				this.btnHelp.Text  = ResourceUtils.GetString("BTN_HELP");

				_ruleDialog.Dock = DockStyle.Fill;
				this.panelUCClient.Controls.Add(_ruleDialog);
				_ruleDialog.SetData(_component, data);
			}
			catch(Exception exp)
			{
				frmException dlg = new frmException(exp);
				dlg.ShowDialog();
			}
		}
		#endregion

		#region *** Dispose ***
		/// <summary>
		/// The hosted editor is a child of panelUCClient, so base.Dispose disposes it along with
		/// the form's other controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try 
			{
			 if( disposing )
			 {
			  if(components != null)
			  {
			   components.Dispose();
			  }
			 }
			 base.Dispose(disposing);
			}
			catch(Exception exp)
			{
				frmException dlg = new frmException(exp);
				dlg.ShowDialog();
			}
		}
		#endregion
        
		#region *** properties ***
		/// <summary>
		/// Holds what the editor's GetData returned on a successful OK; read it only when
		/// ShowDialog returned OK.
		/// </summary>
		public string Data
		{
			get { return _data;}
		}

		public string Description
		{
			get { return _desc;}
		}
		#endregion

		#region *** events ***
		/// <summary>
		/// The size is saved before validation, so it is stored even when validation fails and the
		/// dialog stays open.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			try 
			{
				LayoutUtils.SaveControlSizeEx(_component.Name + "_" + _ruleDialog.Name, this);
				if(_ruleDialog.ValidateSelection(true))
				{
					// Data and description are read only after validation succeeds, so a rejected
					// selection never reaches Data.
					_ruleDialog.GetData(out _data, out _desc);
					DialogResult = DialogResult.OK;
					Close();
				}
			}
			catch(Exception exp)
			{
				frmException dlg = new frmException(exp);
				dlg.ShowDialog();
			}
		}

		/// <summary>
		/// Closing with DialogResult.Cancel comes from btnCancel.DialogResult set in
		/// InitializeComponent; this handler only saves the size.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			try 
			{
				LayoutUtils.SaveControlSizeEx(_component.Name + "_" + _ruleDialog.Name, this);
			}
			catch(Exception exp)
			{
				frmException dlg = new frmException(exp);
				dlg.ShowDialog();
			}
		}


		private void btnHelp_Click(object sender, System.EventArgs e)
		{
			// Help is chosen from the hosted editor and the component, not from this form.
			HelpUtils.ShowWizardHelp(_ruleDialog, _component);
		}
		#endregion

		#region *** InitializeComponent ***
		/// <summary>
		/// Designer layout: a 40-pixel header docked at the top, the editor area filling the middle
		/// and the button strip at the bottom. AcceptButton is btnOK, so Enter runs the same
		/// validation path as clicking OK. Button texts here are resource keys that the
		/// constructors replace with localized strings.
		/// </summary>
		private void InitializeComponent()
		{
         System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof (frmRuleOptionsDialog));
         this.panelClient = new System.Windows.Forms.Panel();
         this.panelUCClient = new System.Windows.Forms.Panel();
         this.panelButtons = new Xceed.Editors.WinPanel();
         this.btnOK = new Xceed.Editors.WinButton();
         this.panelButtonsSep1 = new System.Windows.Forms.Panel();
         this.btnCancel = new Xceed.Editors.WinButton();
         this.btnHelp = new Xceed.Editors.WinButton();
         this.panelButtonsTop1 = new Xceed.Editors.WinPanel();
         this.panelButtonsTop2 = new System.Windows.Forms.Panel();
         this.panelDesc = new System.Windows.Forms.Panel();
         this.lblTitleDesc = new System.Windows.Forms.Label();
         this.lblTitle = new System.Windows.Forms.Label();
         this.picCaption = new System.Windows.Forms.PictureBox();
         this.panelCaption_sep2 = new System.Windows.Forms.Panel();
         this.panelCaption_sep1 = new System.Windows.Forms.Panel();
         this.panelSep1 = new System.Windows.Forms.Panel();
         this.panelClient.SuspendLayout();
         this.panelButtons.SuspendLayout();
         this.panelDesc.SuspendLayout();
         this.SuspendLayout();
         // 
         // panelClient
         // 
         this.panelClient.Controls.Add(this.panelUCClient);
         this.panelClient.Controls.Add(this.panelSep1);
         this.panelClient.Controls.Add(this.panelButtons);
         this.panelClient.Dock = System.Windows.Forms.DockStyle.Fill;
         this.panelClient.DockPadding.Left = 10;
         this.panelClient.DockPadding.Right = 10;
         this.panelClient.DockPadding.Top = 10;
         this.panelClient.Location = new System.Drawing.Point(0, 40);
         this.panelClient.Name = "panelClient";
         this.panelClient.Size = new System.Drawing.Size(524, 206);
         this.panelClient.TabIndex = 5;
         // 
         // panelUCClient
         // 
         this.panelUCClient.Dock = System.Windows.Forms.DockStyle.Fill;
         this.panelUCClient.DockPadding.Bottom = 2;
         this.panelUCClient.Location = new System.Drawing.Point(10, 10);
         this.panelUCClient.Name = "panelUCClient";
         this.panelUCClient.Size = new System.Drawing.Size(504, 161);
         this.panelUCClient.TabIndex = 0;
         // 
         // panelButtons
         // 
         this.panelButtons.Controls.Add(this.btnOK);
         this.panelButtons.Controls.Add(this.panelButtonsSep1);
         this.panelButtons.Controls.Add(this.btnCancel);
         this.panelButtons.Controls.Add(this.btnHelp);
         this.panelButtons.Controls.Add(this.panelButtonsTop1);
         this.panelButtons.Controls.Add(this.panelButtonsTop2);
         this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
         this.panelButtons.Location = new System.Drawing.Point(10, 177);
         this.panelButtons.Name = "panelButtons";
         this.panelButtons.Size = new System.Drawing.Size(504, 29);
         this.panelButtons.TabIndex = 100;
         this.panelButtons.UIStyle = Xceed.UI.UIStyle.Office2003;
         // 
         // btnOK
         // 
         this.btnOK.Dock = System.Windows.Forms.DockStyle.Right;
         this.btnOK.Location = new System.Drawing.Point(316, 5);
         this.btnOK.Name = "btnOK";
         this.btnOK.Size = new System.Drawing.Size(92, 24);
         this.btnOK.TabIndex = 0;
         this.btnOK.Text = "BTN_OK";
         this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
         // 
         // panelButtonsSep1
         // 
         this.panelButtonsSep1.Dock = System.Windows.Forms.DockStyle.Right;
         this.panelButtonsSep1.Location = new System.Drawing.Point(408, 5);
         this.panelButtonsSep1.Name = "panelButtonsSep1";
         this.panelButtonsSep1.Size = new System.Drawing.Size(4, 24);
         this.panelButtonsSep1.TabIndex = 4;
         // 
         // btnCancel
         // 
         this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
         this.btnCancel.Location = new System.Drawing.Point(412, 5);
         this.btnCancel.Name = "btnCancel";
         this.btnCancel.Size = new System.Drawing.Size(92, 24);
         this.btnCancel.TabIndex = 1;
         this.btnCancel.Text = "BTN_CANCEL";
         this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
         // 
         // btnHelp
         // 
         this.btnHelp.Dock = System.Windows.Forms.DockStyle.Left;
         this.btnHelp.Location = new System.Drawing.Point(0, 5);
         this.btnHelp.Name = "btnHelp";
         this.btnHelp.Size = new System.Drawing.Size(92, 24);
         this.btnHelp.TabIndex = 2;
         this.btnHelp.Text = "BTN_HELP";
         this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
         // 
         // panelButtonsTop1
         // 
         this.panelButtonsTop1.Dock = System.Windows.Forms.DockStyle.Top;
         this.panelButtonsTop1.Location = new System.Drawing.Point(0, 1);
         this.panelButtonsTop1.Name = "panelButtonsTop1";
         this.panelButtonsTop1.Size = new System.Drawing.Size(504, 4);
         this.panelButtonsTop1.TabIndex = 0;
         // 
         // panelButtonsTop2
         // 
         this.panelButtonsTop2.BackColor = System.Drawing.SystemColors.ControlDark;
         this.panelButtonsTop2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.panelButtonsTop2.Dock = System.Windows.Forms.DockStyle.Top;
         this.panelButtonsTop2.Location = new System.Drawing.Point(0, 0);
         this.panelButtonsTop2.Name = "panelButtonsTop2";
         this.panelButtonsTop2.Size = new System.Drawing.Size(504, 1);
         this.panelButtonsTop2.TabIndex = 1;
         // 
         // panelDesc
         // 
         this.panelDesc.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(15)), ((System.Byte)(48)), ((System.Byte)(99)));
         this.panelDesc.Controls.Add(this.lblTitleDesc);
         this.panelDesc.Controls.Add(this.lblTitle);
         this.panelDesc.Controls.Add(this.picCaption);
         this.panelDesc.Controls.Add(this.panelCaption_sep2);
         this.panelDesc.Controls.Add(this.panelCaption_sep1);
         this.panelDesc.Dock = System.Windows.Forms.DockStyle.Top;
         this.panelDesc.Location = new System.Drawing.Point(0, 0);
         this.panelDesc.Name = "panelDesc";
         this.panelDesc.Size = new System.Drawing.Size(524, 40);
         this.panelDesc.TabIndex = 6;
         // 
         // lblTitleDesc
         // 
         this.lblTitleDesc.Dock = System.Windows.Forms.DockStyle.Top;
         this.lblTitleDesc.ForeColor = System.Drawing.Color.White;
         this.lblTitleDesc.Location = new System.Drawing.Point(32, 20);
         this.lblTitleDesc.Name = "lblTitleDesc";
         this.lblTitleDesc.Size = new System.Drawing.Size(492, 16);
         this.lblTitleDesc.TabIndex = 6;
         this.lblTitleDesc.Text = "[description]";
         // 
         // lblTitle
         // 
         this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
         this.lblTitle.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.lblTitle.ForeColor = System.Drawing.Color.White;
         this.lblTitle.Location = new System.Drawing.Point(32, 0);
         this.lblTitle.Name = "lblTitle";
         this.lblTitle.Size = new System.Drawing.Size(492, 20);
         this.lblTitle.TabIndex = 7;
         this.lblTitle.Text = "[PROPERTIES CAPTION]";
         this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         this.lblTitle.UseMnemonic = false;
         // 
         // picCaption
         // 
         this.picCaption.Dock = System.Windows.Forms.DockStyle.Left;
         this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
         this.picCaption.Location = new System.Drawing.Point(0, 0);
         this.picCaption.Name = "picCaption";
         this.picCaption.Size = new System.Drawing.Size(32, 38);
         this.picCaption.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
         this.picCaption.TabIndex = 0;
         this.picCaption.TabStop = false;
         // 
         // panelCaption_sep2
         // 
         this.panelCaption_sep2.BackColor = System.Drawing.SystemColors.ControlDark;
         this.panelCaption_sep2.Dock = System.Windows.Forms.DockStyle.Bottom;
         this.panelCaption_sep2.Location = new System.Drawing.Point(0, 38);
         this.panelCaption_sep2.Name = "panelCaption_sep2";
         this.panelCaption_sep2.Size = new System.Drawing.Size(524, 1);
         this.panelCaption_sep2.TabIndex = 2;
         // 
         // panelCaption_sep1
         // 
         this.panelCaption_sep1.BackColor = System.Drawing.Color.White;
         this.panelCaption_sep1.Dock = System.Windows.Forms.DockStyle.Bottom;
         this.panelCaption_sep1.Location = new System.Drawing.Point(0, 39);
         this.panelCaption_sep1.Name = "panelCaption_sep1";
         this.panelCaption_sep1.Size = new System.Drawing.Size(524, 1);
         this.panelCaption_sep1.TabIndex = 3;
         // 
         // panelSep1
         // 
         this.panelSep1.Dock = System.Windows.Forms.DockStyle.Bottom;
         this.panelSep1.Location = new System.Drawing.Point(10, 171);
         this.panelSep1.Name = "panelSep1";
         this.panelSep1.Size = new System.Drawing.Size(504, 6);
         this.panelSep1.TabIndex = 101;
         // 
         // frmRuleOptionsDialog
         // 
         this.AcceptButton = this.btnOK;
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
         this.BackColor = System.Drawing.SystemColors.Window;
         this.CancelButton = this.btnCancel;
         this.ClientSize = new System.Drawing.Size(524, 261);
         this.MinimumSize = new System.Drawing.Size(524, 261);
         this.ControlBox = false;
         this.Controls.Add(this.panelClient);
         this.Controls.Add(this.panelDesc);
         this.DockPadding.Bottom = 15;
         this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.MinimizeBox = false;
         this.Name = "frmRuleOptionsDialog";
         this.ShowInTaskbar = false;
         this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
         this.Text = "RuleDescriptionForm";
         this.panelClient.ResumeLayout(false);
         this.panelButtons.ResumeLayout(false);
         this.panelDesc.ResumeLayout(false);
         this.ResumeLayout(false);

		}
		#endregion
	}
	#endregion
}
