/*
 * Provides the settings panel for a compression rule action. The user picks a single named archive
 * or one archive per item, a level (max, normal or none), an optional Deflate64 flag and an
 * optional password. SetData needs the component for the archive-name field menu; it resets the
 * controls and then applies a '|'-separated option string. GetData writes the same format back,
 * and ValidateSelection checks the inputs first. ValidateSelection can clear the Deflate64 box, so
 * its result changes what a later GetData writes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	public class ucActCompress : QuariTo.AlbeNix.Email.Admin.Common.ucBaseRuleDialog
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox picCaption;
		private System.Windows.Forms.PictureBox picCategory;
		private System.Windows.Forms.Panel panelOptionsTop;
		private System.Windows.Forms.RadioButton radioOne;
		private System.Windows.Forms.Panel panelOneEx;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label lblArchive;
		private System.Windows.Forms.RadioButton radioEach;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Label lblOptions;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.Panel panel6;
		private System.Windows.Forms.RadioButton radioMax;
		private System.Windows.Forms.RadioButton radioNormal;
		private System.Windows.Forms.RadioButton radioNone;
		private System.Windows.Forms.Panel panelPassword;
		private System.Windows.Forms.Panel panel8;
		private System.Windows.Forms.Panel panel9;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lblPassword2;
		private System.Windows.Forms.Label lblPassword;
		private Xceed.Editors.WinTextBox txtPassword;
		private Xceed.Editors.WinTextBox txtPassword2;
		private Xceed.Editors.WinCheckBox chkDeflate64;
		private Xceed.Editors.WinCheckBox chkPassword;
		/// <summary>
		/// Archive-name editor; its field menu is filled in SetData from the installation's merge
		/// fields.
		/// </summary>
		private QuariTo.Editor.resTagEditor teArchive;
		private Xceed.SmartUI.Controls.ToolBar.SmartToolBar toolbarMain;

		private IAction _action;
		/// <summary>
		/// Set by SetData, which is the only shown reader; SetData must run before anything else
		/// that needs the component.
		/// </summary>
		private IAlbeNixEmailComponent _component;

		/// <summary>
		/// Any exception here is shown in frmException and not rethrown, so the control is still
		/// created, possibly with some captions unset.
		/// </summary>
		public ucActCompress(IAction action)
		{
			try
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();
				FontUtils.UpdateFont(this);
				// Restores a saved control size; Dispose saves it again through SaveControlSize,
				// so the two calls act as a pair.
				LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

				//save parameters
				_action = action;

				//initialize strings
				this.radioOne.Text = ResourceUtils.GetString("PP4_RULES_FRMCOMPRESSFILES_RADIOALL");
				this.lblArchive.Text = ResourceUtils.GetString("PP4_RULES_FRMCOMPRESSFILES_LBLFILENAME");
				this.teArchive.TagText = ResourceUtils.GetString("PP4_RULES_FRMCOMPRESSFILES_DEFAULTARCHIVENAME");
				this.radioEach.Text = ResourceUtils.GetString("PP4_RULES_FRMCOMPRESSFILES_RADIOSEPARATE");
				this.lblOptions.Text = ResourceUtils.GetString("PP4_RULES_FRMCOMPRESSFILES_LBLMETHOD");
				this.radioMax.Text = ResourceUtils.GetString("PP4_RULES_FRMCOMPRESSFILES_RADIOMAX");
				this.radioNormal.Text = ResourceUtils.GetString("PP4_RULES_FRMCOMPRESSFILES_RADIONORMAL");
				this.radioNone.Text = ResourceUtils.GetString("PP4_RULES_FRMCOMPRESSFILES_RADIONONE");
				this.chkDeflate64.Text = ResourceUtils.GetString("PP4_RULES_FRMCOMPRESSFILES_CHKDEFLATE64");
				this.chkPassword.Text = ResourceUtils.GetString("PP4_RULES_FRMCOMPRESSFILES_CHKPASSWORD");
				this.lblPassword.Text = ResourceUtils.GetString("PP4_RULES_FRMCOMPRESSFILES_LBLPASSWORD");
				this.lblPassword2.Text = ResourceUtils.GetString("PP4_RULES_FRMCOMPRESSFILES_LBLCONFIRMPASSWORD");
			}
			catch (Exception ex)
			{
				frmException frmEx = new frmException(ex);
				frmEx.ShowDialog();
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
					// Saved only on explicit disposal, so the size restored by the next
					// constructor reflects the last disposed instance.
					LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

					if(components != null)
					{
						components.Dispose();
					}
				}
				base.Dispose( disposing );
			}
			catch (Exception ex)
			{
				frmException frmEx = new frmException(ex);
				frmEx.ShowDialog();
			}
		}

		public override Image CaptionImage
		{
			get {return this.picCaption.Image;}
		}

		public override Image CategoryImage
		{
			get {return this.picCategory.Image;}
		}

		public override Size MinimumSize
		{
			// Reported to the host dialog and fixed at 400 by 430, whatever the layout.
			get {return new Size(400, 430);}
		}

		public override void SetData(IAlbeNixEmailComponent component, string Data)
		{
			try
			{
				_component = component;

                List<string> generic = new List<string>();
                List<string> policy = new List<string>();
                List<string> message = new List<string>();
                List<string> zones = new List<string>();
                List<string> technical = new List<string>();

				// The using block disposes the merge-field table once the names are collected.
				// Only the names are kept.
				using (TableMergeField mf = new TableMergeField(_component.Installation, _component.Installation.AlbeNixComputer.Pipes.Configuration))
				{
					foreach (IMergeField field in mf.MergeFields)
					{
						// Sorts field names into five buckets by type. Types not listed in the
						// switch are dropped from the menu.
						switch (field.Type)
						{
                            case MergeFieldTypeEnum.MessageServer:
								generic.Add(field.Name);
								break;
                            case MergeFieldTypeEnum.DateTime:
								policy.Add(field.Name);
								break;
                            case MergeFieldTypeEnum.MessageContent:
								message.Add(field.Name);
								break;
                            case MergeFieldTypeEnum.Lists:
								zones.Add(field.Name);
								break;
                            case MergeFieldTypeEnum.MessageFile:
								technical.Add(field.Name);
								break;
						}
					}
				}

                // The editor receives the buckets by position, so the argument order must match
                // the switch above, not the list names.
                teArchive.InitFieldMenuEx(generic.ToArray(), policy.ToArray(), message.ToArray(), zones.ToArray(), technical.ToArray());

				//init defaults
				this.radioOne.Checked = true;
				this.teArchive.TagText = ResourceUtils.GetString("PP4_RULES_FRMCOMPRESSFILES_DEFAULTARCHIVENAME");
				this.radioNormal.Checked = true;
				this.chkDeflate64.Checked = false;
				this.chkPassword.Checked = false;
				this.txtPassword.Text = "";
				this.txtPassword2.Text = "";

				// An empty string leaves the defaults above in place.
				if (Data.Length > 0)
				{
					string[] options = Data.Split("|".ToCharArray());

					foreach (string option in options)
					{
						// The first character selects the option and the rest is its value;
						// unknown letters are ignored. For example, "Ofiles.zip|M|D" checks
						// radioOne, sets the name to "files.zip", selects max and checks
						// Deflate64.
						switch (option.Substring(0, 1))
						{
							case "O":
								this.radioOne.Checked = true;
								this.teArchive.TagText = option.Substring(1);
								break;
							case "E":
								this.radioEach.Checked = true;
								break;
							case "M":
								this.radioMax.Checked = true;
								break;
							case "N":
								this.radioNormal.Checked = true;
								break;
							case "S":
								this.radioNone.Checked = true;
								break;
							case "D":
								this.chkDeflate64.Checked = true;
								break;
							case "P":
								this.chkPassword.Checked = true;
								// Both password boxes get the same value, so the mismatch check in
								// ValidateSelection passes on an unchanged reload.
								this.txtPassword.Text = option.Substring(1);
								this.txtPassword2.Text = option.Substring(1);
								break;
						}
					}
				}
			}
			catch (Exception ex)
			{
				frmException frmEx = new frmException(ex);
				frmEx.ShowDialog();
			}
		}

		public override void GetData(out string Data, out string Description)
		{
			// Assigned before the try so both out parameters are set even if an exception is
			// caught. Description is always returned empty.
			Data = "";
			Description = "";

			try
			{
				//compress option
				if (this.radioOne.Checked)
				{
					// Data is still empty at this point, so no separator is added and the string
					// always starts with O or E.
					if (Data.Length > 0) { Data += "|"; }
					Data += "O" + this.teArchive.TagText;
				}
				else
				{
					if (Data.Length > 0) { Data += "|"; }
					Data += "E";
				}

				//compression level
				if (this.radioMax.Checked)
				{
					if (Data.Length > 0) { Data += "|"; }
					Data += "M";
				}
				else if (this.radioNormal.Checked)
				{
					if (Data.Length > 0) { Data += "|"; }
					Data += "N";
				}
				else if (this.radioNone.Checked)
				{
					if (Data.Length > 0) { Data += "|"; }
					Data += "S";
				}

				//deflate64
				if (this.chkDeflate64.Checked)
				{
					if (Data.Length > 0) { Data += "|"; }
					Data += "D";
				}

				//password
				if (this.chkPassword.Checked)
				{
					if (Data.Length > 0) { Data += "|"; }
					// Only the first password box is written. ValidateSelection is where it is
					// compared with the confirmation box.
					Data += "P" + this.txtPassword.Text;
				}
			}
			catch (Exception ex)
			{
				frmException frmEx = new frmException(ex);
				frmEx.ShowDialog();
			}
		}

		public override bool ValidateSelection(bool ShowMessage)
		{
			try
			{
				// Checks run in order and the first failure returns false. With ShowMessage false
				// they fail without any message.
				if (this.radioOne.Checked && this.teArchive.TagText.Length == 0)
				{
					if (ShowMessage)
					{
						MessageBox.Show(this.FindForm(),
							ResourceUtils.GetString("PP4_RULES_FRMCOMPRESSFILES_VALIDATION_NOFILESPECIFIED"),
							ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
							MessageBoxButtons.OK,
							MessageBoxIcon.Error);
					}

					return false;
				}

				if (this.chkPassword.Checked && this.txtPassword.Text.Length == 0)
				{
					if (ShowMessage)
					{
						MessageBox.Show(this.FindForm(),
							ResourceUtils.GetString("PP4_RULES_FRMCOMPRESSFILES_VALIDATION_NOPASSWORDSPECIFIED"),
							ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
							MessageBoxButtons.OK,
							MessageBoxIcon.Error);
					}

					return false;
				}

				if (this.chkPassword.Checked && this.txtPassword.Text != this.txtPassword2.Text)
				{
					if (ShowMessage)
					{
						MessageBox.Show(this.FindForm(),
							ResourceUtils.GetString("PP4_RULES_FRMCOMPRESSFILES_VALIDATION_PASSWORDMISMATCH"), 
							ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), 
							MessageBoxButtons.OK, 
							MessageBoxIcon.Error);
					}
	
					return false;
				}

				// The Deflate64 prompt appears only when ShowMessage is true. Cancel rejects the
				// selection, No unchecks the box and still returns true, and Yes keeps it.
				if (this.chkDeflate64.Checked)
				{
					if (ShowMessage)
					{
						DialogResult result = MessageBox.Show(this.FindForm(),
							ResourceUtils.GetString("PP4_RULES_FRMCOMPRESSFILES_VALIDATION_DEFLATE64WARNING"), 
							ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), 
							MessageBoxButtons.YesNoCancel, 
							MessageBoxIcon.Information);
						if (result == DialogResult.Cancel)
						{
							return false;
						}
						else if (result == DialogResult.No)
						{
							this.chkDeflate64.Checked = false;
						}
					}
				}
			}
			catch (Exception ex)
			{
				frmException frmEx = new frmException(ex);
				frmEx.ShowDialog();
			}

			// Also reached after a caught exception, so an error during validation counts as a
			// pass.
			return true;
		}

		#region Control Eventhandler

		private void ucActPriMove_Resize(object sender, System.EventArgs e)
		{
			try
			{
				// Keeps the top spacer at half the control height minus 150. For example, at the
				// designer height of 413 this gives 206 - 150 = 56 pixels.
				this.panelOptionsTop.Height = (this.Height / 2) - 150;
			}
			catch (Exception ex)
			{
				frmException frmEx = new frmException(ex);
				frmEx.ShowDialog();
			}
		}

		private void radioOne_CheckedChanged(object sender, System.EventArgs e)
		{
			// radioOne and radioEach share one container and form one radio group, so checking
			// radioEach also fires this handler and disables the name panel.
			this.panelOneEx.Enabled = this.radioOne.Checked;
		}

		private void radioNone_CheckedChanged(object sender, System.EventArgs e)
		{
			// With no compression, Deflate64 is disabled and cleared. Max and normal live in
			// panel5 beside it and re-enable it when radioNone is unchecked.
			this.chkDeflate64.Enabled = !this.radioNone.Checked;

			if (this.radioNone.Checked)
			{
				this.chkDeflate64.Checked = false;
			}
		}

		private void chkPassword_CheckedChanged(object sender, System.EventArgs e)
		{
			// panelPassword starts disabled in the designer and is enabled only while the box is
			// checked. This also happens when SetData applies a P option.
			this.panelPassword.Enabled = this.chkPassword.Checked;
		}

		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucActCompress));
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.picCategory = new System.Windows.Forms.PictureBox();
			this.panelOptionsTop = new System.Windows.Forms.Panel();
			this.radioOne = new System.Windows.Forms.RadioButton();
			this.panelOneEx = new System.Windows.Forms.Panel();
			this.lblArchive = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.radioEach = new System.Windows.Forms.RadioButton();
			this.panel4 = new System.Windows.Forms.Panel();
			this.lblOptions = new System.Windows.Forms.Label();
			this.panel5 = new System.Windows.Forms.Panel();
			this.chkDeflate64 = new Xceed.Editors.WinCheckBox();
			this.radioNone = new System.Windows.Forms.RadioButton();
			this.radioNormal = new System.Windows.Forms.RadioButton();
			this.radioMax = new System.Windows.Forms.RadioButton();
			this.panel6 = new System.Windows.Forms.Panel();
			this.panelPassword = new System.Windows.Forms.Panel();
			this.txtPassword2 = new Xceed.Editors.WinTextBox();
			this.lblPassword2 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.txtPassword = new Xceed.Editors.WinTextBox();
			this.lblPassword = new System.Windows.Forms.Label();
			this.panel8 = new System.Windows.Forms.Panel();
			this.panel9 = new System.Windows.Forms.Panel();
			this.chkPassword = new Xceed.Editors.WinCheckBox();
			this.teArchive = new QuariTo.Editor.resTagEditor(AlbeNix.Email.Resources.ResourceUtils.Language);
			this.toolbarMain = new Xceed.SmartUI.Controls.ToolBar.SmartToolBar(this.components);
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picCategory)).BeginInit();
			this.panelOptionsTop.SuspendLayout();
			this.panelOneEx.SuspendLayout();
			this.panel5.SuspendLayout();
			this.panelPassword.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtPassword2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPassword)).BeginInit();
			this.teArchive.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.toolbarMain)).BeginInit();
			this.SuspendLayout();
			// 
			// picCaption
			// 
			this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point(340, 0);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(20, 20);
			this.picCaption.TabIndex = 13;
			this.picCaption.TabStop = false;
			this.picCaption.Visible = false;
			// 
			// picCategory
			// 
			this.picCategory.Image = ((System.Drawing.Image)(resources.GetObject("picCategory.Image")));
			this.picCategory.Location = new System.Drawing.Point(308, -4);
			this.picCategory.Name = "picCategory";
			this.picCategory.Size = new System.Drawing.Size(20, 24);
			this.picCategory.TabIndex = 17;
			this.picCategory.TabStop = false;
			this.picCategory.Visible = false;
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
			// radioOne
			// 
			this.radioOne.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioOne.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioOne.Location = new System.Drawing.Point(0, 16);
			this.radioOne.Name = "radioOne";
			this.radioOne.Size = new System.Drawing.Size(368, 20);
			this.radioOne.TabIndex = 0;
			this.radioOne.Text = "all in one";
			this.radioOne.CheckedChanged += new System.EventHandler(this.radioOne_CheckedChanged);
            // 
            // panelOneEx
            // 
            this.panelOneEx.Controls.Add(this.teArchive);
            this.panelOneEx.Controls.Add(this.lblArchive);
            this.panelOneEx.Controls.Add(this.panel2);
			this.panelOneEx.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelOneEx.Enabled = false;
			this.panelOneEx.Location = new System.Drawing.Point(0, 36);
			this.panelOneEx.Name = "panelOneEx";
			this.panelOneEx.Size = new System.Drawing.Size(368, 49);
			this.panelOneEx.TabIndex = 1;
			// 
			// lblArchive
			// 
			this.lblArchive.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblArchive.Location = new System.Drawing.Point(16, 0);
			this.lblArchive.Name = "lblArchive";
			this.lblArchive.Size = new System.Drawing.Size(352, 16);
			this.lblArchive.TabIndex = 1;
			this.lblArchive.Text = "specify name:";
			// 
			// panel2
			// 
			this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(16, 49);
			this.panel2.TabIndex = 0;
			// 
			// radioEach
			// 
			this.radioEach.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioEach.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioEach.Location = new System.Drawing.Point(0, 85);
			this.radioEach.Name = "radioEach";
			this.radioEach.Size = new System.Drawing.Size(368, 20);
			this.radioEach.TabIndex = 2;
			this.radioEach.Text = "one archive for each";
			// 
			// panel4
			// 
			this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel4.Location = new System.Drawing.Point(0, 105);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(368, 8);
			this.panel4.TabIndex = 29;
			// 
			// lblOptions
			// 
			this.lblOptions.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblOptions.Location = new System.Drawing.Point(0, 113);
			this.lblOptions.Name = "lblOptions";
			this.lblOptions.Size = new System.Drawing.Size(368, 16);
			this.lblOptions.TabIndex = 30;
			this.lblOptions.Text = "options:";
			// 
			// panel5
			// 
			this.panel5.Controls.Add(this.chkDeflate64);
			this.panel5.Controls.Add(this.radioNone);
			this.panel5.Controls.Add(this.radioNormal);
			this.panel5.Controls.Add(this.radioMax);
            this.panel5.Controls.Add(this.panel6);
			this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel5.Location = new System.Drawing.Point(0, 129);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(368, 88);
			this.panel5.TabIndex = 3;
			// 
			// chkDeflate64
			// 
			this.chkDeflate64.Checked = false;
			this.chkDeflate64.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkDeflate64.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkDeflate64.Location = new System.Drawing.Point(0, 60);
			this.chkDeflate64.Name = "chkDeflate64";
			this.chkDeflate64.Size = new System.Drawing.Size(264, 20);
			this.chkDeflate64.TabIndex = 8;
			this.chkDeflate64.Text = "deflate64";
			this.chkDeflate64.UIStyle = Xceed.UI.UIStyle.System;
			// 
			// radioNone
			// 
			this.radioNone.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioNone.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioNone.Location = new System.Drawing.Point(0, 40);
			this.radioNone.Name = "radioNone";
			this.radioNone.Size = new System.Drawing.Size(264, 20);
			this.radioNone.TabIndex = 7;
			this.radioNone.Text = "none";
			this.radioNone.CheckedChanged += new System.EventHandler(this.radioNone_CheckedChanged);
			// 
			// radioNormal
			// 
			this.radioNormal.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioNormal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioNormal.Location = new System.Drawing.Point(0, 20);
			this.radioNormal.Name = "radioNormal";
			this.radioNormal.Size = new System.Drawing.Size(264, 20);
			this.radioNormal.TabIndex = 6;
			this.radioNormal.Text = "normal";
			// 
			// radioMax
			// 
			this.radioMax.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioMax.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioMax.Location = new System.Drawing.Point(0, 0);
			this.radioMax.Name = "radioMax";
			this.radioMax.Size = new System.Drawing.Size(264, 20);
			this.radioMax.TabIndex = 5;
			this.radioMax.Text = "max";
			// 
			// panel6
			// 
			this.panel6.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel6.Location = new System.Drawing.Point(264, 0);
			this.panel6.Name = "panel6";
			this.panel6.Size = new System.Drawing.Size(104, 88);
			this.panel6.TabIndex = 4;
			// 
			// panelPassword
			// 
			this.panelPassword.Controls.Add(this.txtPassword2);
			this.panelPassword.Controls.Add(this.lblPassword2);
			this.panelPassword.Controls.Add(this.panel1);
			this.panelPassword.Controls.Add(this.txtPassword);
			this.panelPassword.Controls.Add(this.lblPassword);
			this.panelPassword.Controls.Add(this.panel8);
			this.panelPassword.Controls.Add(this.panel9);
			this.panelPassword.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelPassword.Enabled = false;
			this.panelPassword.Location = new System.Drawing.Point(0, 237);
			this.panelPassword.Name = "panelPassword";
			this.panelPassword.Size = new System.Drawing.Size(368, 84);
			this.panelPassword.TabIndex = 5;
			// 
			// txtPassword2
			// 
			this.txtPassword2.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtPassword2.DropDownButton = null;
			this.txtPassword2.Location = new System.Drawing.Point(16, 56);
			this.txtPassword2.Name = "txtPassword2";
			this.txtPassword2.Size = new System.Drawing.Size(248, 20);
			this.txtPassword2.TabIndex = 8;
			this.txtPassword2.TextBoxArea.MaxLength = 50;
			this.txtPassword2.TextBoxArea.Name = "";
			this.txtPassword2.TextBoxArea.PasswordChar = '*';
			this.txtPassword2.TextBoxArea.SelectOnFocus = true;
			this.txtPassword2.TextBoxArea.TabIndex = 0;
			this.txtPassword2.UIStyle = Xceed.UI.UIStyle.System;
			// 
			// lblPassword2
			// 
			this.lblPassword2.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblPassword2.Location = new System.Drawing.Point(16, 40);
			this.lblPassword2.Name = "lblPassword2";
			this.lblPassword2.Size = new System.Drawing.Size(248, 16);
			this.lblPassword2.TabIndex = 4;
			this.lblPassword2.Text = "confirm password:";
			// 
			// panel1
			// 
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(16, 36);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(248, 4);
			this.panel1.TabIndex = 6;
			// 
			// txtPassword
			// 
			this.txtPassword.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtPassword.DropDownButton = null;
			this.txtPassword.Location = new System.Drawing.Point(16, 16);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.Size = new System.Drawing.Size(248, 20);
			this.txtPassword.TabIndex = 7;
			this.txtPassword.TextBoxArea.MaxLength = 50;
			this.txtPassword.TextBoxArea.Name = "";
			this.txtPassword.TextBoxArea.PasswordChar = '*';
			this.txtPassword.TextBoxArea.SelectOnFocus = true;
			this.txtPassword.TextBoxArea.TabIndex = 0;
			this.txtPassword.UIStyle = Xceed.UI.UIStyle.System;
			// 
			// lblPassword
			// 
			this.lblPassword.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblPassword.Location = new System.Drawing.Point(16, 0);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Size = new System.Drawing.Size(248, 16);
			this.lblPassword.TabIndex = 1;
			this.lblPassword.Text = "specify password:";
			// 
			// panel8
			// 
			this.panel8.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel8.Location = new System.Drawing.Point(0, 0);
			this.panel8.Name = "panel8";
			this.panel8.Size = new System.Drawing.Size(16, 84);
			this.panel8.TabIndex = 0;
			// 
			// panel9
			// 
			this.panel9.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel9.Location = new System.Drawing.Point(264, 0);
			this.panel9.Name = "panel9";
			this.panel9.Size = new System.Drawing.Size(104, 84);
			this.panel9.TabIndex = 3;
			// 
			// chkPassword
			// 
			this.chkPassword.Checked = false;
			this.chkPassword.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkPassword.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkPassword.Location = new System.Drawing.Point(0, 217);
			this.chkPassword.Name = "chkPassword";
			this.chkPassword.Size = new System.Drawing.Size(368, 20);
			this.chkPassword.TabIndex = 4;
			this.chkPassword.Text = "password";
			this.chkPassword.UIStyle = Xceed.UI.UIStyle.System;
			this.chkPassword.CheckedChanged += new System.EventHandler(this.chkPassword_CheckedChanged);
			// 
			// teArchive
			// 
            this.teArchive.BackColor = System.Drawing.SystemColors.Window;
            this.teArchive.Controls.Add(this.toolbarMain);
			this.teArchive.Dock = System.Windows.Forms.DockStyle.Top;
			this.teArchive.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.teArchive.Location = new System.Drawing.Point(16, 16);
			this.teArchive.Name = "teArchive";
			this.teArchive.Size = new System.Drawing.Size(352, 32);
			this.teArchive.TabIndex = 5;
			this.teArchive.TagText = "";
            // 
            // toolbarMain
            // 
            this.toolbarMain.BackColor = System.Drawing.SystemColors.Window;
            this.toolbarMain.Dock = System.Windows.Forms.DockStyle.Right;
            this.toolbarMain.Location = new System.Drawing.Point(312, 0);
            this.toolbarMain.Name = "toolbarMain";
            this.toolbarMain.Size = new System.Drawing.Size(40, 32);
            this.toolbarMain.TabIndex = 1;
			// 
			// ucActCompress
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.panelPassword);
			this.Controls.Add(this.chkPassword);
			this.Controls.Add(this.panel5);
			this.Controls.Add(this.lblOptions);
			this.Controls.Add(this.panel4);
			this.Controls.Add(this.radioEach);
			this.Controls.Add(this.panelOneEx);
			this.Controls.Add(this.radioOne);
			this.Controls.Add(this.panelOptionsTop);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "ucActCompress";
			this.Size = new System.Drawing.Size(368, 413);
			this.Resize += new System.EventHandler(this.ucActPriMove_Resize);
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picCategory)).EndInit();
			this.panelOptionsTop.ResumeLayout(false);
			this.panelOneEx.ResumeLayout(false);
			this.panel5.ResumeLayout(false);
			this.panelPassword.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtPassword2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPassword)).EndInit();
			this.teArchive.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.toolbarMain)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

	}
}
