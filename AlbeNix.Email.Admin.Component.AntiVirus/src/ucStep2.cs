/*
 * Wizard page, step 2 of 4, where the user picks the actions taken on a message: adding a custom
 * header, adding a tag from a template, and blacklisting the sender's address or IP. Init copies
 * these settings from ItemDataList.Object, cast to IGenericAction, into the controls, and
 * ValidateData writes them back and then checks them. The chosen template object travels in
 * txtTemplate.Tag, which Init, the browse handler and ValidateData all read or set. GetPrevStep
 * and GetNextStep link this page to ucStep1 and ucStep3. Exceptions are shown in a frmException
 * dialog instead of being propagated.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;

using Xceed.Editors;

using QuariTo.Common;
using QuariTo.Data;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	public class ucStep2 : ucBaseWizard
	{
		/// <summary>
		/// Holds designer-created components; it is disposed in Dispose only when not null.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private Xceed.Editors.WinPanel winPanel1;
		private PictureBox picCaption;
		private Xceed.Editors.WinPanel panelActionsRight;
		private Xceed.Editors.WinCheckBox chkBlacklistIP;
		private Xceed.Editors.WinCheckBox chkBlacklist;
		private Panel panelTag;
		private Xceed.Editors.WinTextBox txtTemplate;
		private Xceed.Editors.WinButton btnTemplate;
		private Label lblTag;
		private Panel panel14;
		private Xceed.Editors.WinCheckBox chkTag;
		private Panel panelHeader;
		private Xceed.Editors.WinTextBox txtXHeaderName;
		private Xceed.Editors.WinButton btnXHeaderX;
		private Xceed.Editors.WinButton btnXHeaderColon;
		private Xceed.Editors.WinTextBox txtXHeaderValue;
		private Label lblXHeader;
		private Panel panel3;
		private Xceed.Editors.WinCheckBox chkHeader;
		private Xceed.Grid.VisualGridElementStyle visualGridElementStyle2;

		/// <summary>
		/// InitializeComponent must run first, because the font update, size loading and caption
		/// assignments below all use the controls it creates. The resource strings replace the
		/// designer's placeholder texts.
		/// </summary>
		public ucStep2()
		{
			try
			{
				// This call is required by the Windows.Forms Designer.
				this.InitializeComponent();

                // use fonts from resource file
				FontUtils.UpdateFont(this);

                // initialize wizard size
                LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);

				// page
				this.chkHeader.Text = ResourceUtils.GetString("PP4_ANTIVIRUS_WIZARD_STEP2_CHKHEADER");
				this.lblXHeader.Text = ResourceUtils.GetString("PP4_ANTIVIRUS_WIZARD_STEP2_LBLHEADERNAMEANDVALUE");
				this.chkTag.Text = ResourceUtils.GetString("PP4_ANTIVIRUS_WIZARD_STEP2_CHKADDTAG");
				this.lblTag.Text = ResourceUtils.GetString("PP4_ANTIVIRUS_WIZARD_STEP2_LBLTAG");
				this.btnTemplate.Text = ResourceUtils.GetString("BTN_BROWSE");
				this.chkBlacklist.Text = ResourceUtils.GetString("PP4_ANTIVIRUS_WIZARD_STEP2_CHKBLACKLIST");
				this.chkBlacklistIP.Text = ResourceUtils.GetString("PP4_ANTIVIRUS_WIZARD_STEP2_CHKBLACKLISTIP");
			}
			catch(Exception ex)
			{
				// The dialog is modal, and the constructor then returns normally with whatever
				// setup completed before the failure.
				new frmException(ex).ShowDialog();
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing)
				{
                    // Stores the current size before the base disposal runs, pairing with
                    // LoadControlSize in the constructor so the next instance reopens at this
                    // size.
                    LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);
					if (this.components != null)
					{
						this.components.Dispose();
					}
				}
				base.Dispose(disposing);
			}
			catch(Exception ex)
			{
				new frmException(ex).ShowDialog();
			}
		}

		/// <summary>
		/// Reports step 2 of 4 with Back and Next both enabled, and takes both images from the
		/// hidden picCaption control.
		/// </summary>
		public override void Init(out string Title, out string TitleDesc, out string InformationText, out Image WizardImage, out Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
		{
			StepIndex = 2;
			StepCount = 4;
			// page
			Title = ResourceUtils.GetString("PP4_ANTIVIRUS_WIZARD_STEP2_TITLE");
			TitleDesc = ResourceUtils.GetString("PP4_ANTIVIRUS_WIZARD_STEP2_TITLEDESC");
			InformationText = "";
			WizardImage = this.picCaption.Image;
			PropertiesImage = this.picCaption.Image;
			EnableBack = true;
			EnableNext = true;
			try 
			{
				// actions
				this.chkHeader.Checked = ((IGenericAction) this.ItemDataList.Object).SecActionAddHeader; 
				// Setting Checked raises chkHeader_CheckedChanged, which enables panelHeader. The
				// name and value are loaded only when the flag is set and a header exists;
				// otherwise the boxes keep their empty designer text.
				if (this.chkHeader.Checked && ((IGenericAction) this.ItemDataList.Object).SecActionHeader != null)
				{
					this.txtXHeaderName.Text = ((IGenericAction) this.ItemDataList.Object).SecActionHeader.Name;
					this.txtXHeaderValue.Text = ((IGenericAction) this.ItemDataList.Object).SecActionHeader.Value;
				}
				this.chkTag.Checked = ((IGenericAction) this.ItemDataList.Object).SecActionAddTag;   
                if (this.chkTag.Checked && ((IGenericAction)this.ItemDataList.Object).SecActionTag != null)
				{
					this.txtTemplate.Text = ((IGenericAction) this.ItemDataList.Object).SecActionTag.Name;
					// Tag holds the ITemplate object itself, while Text only shows its name.
					// ValidateData writes Tag back, so the two must be set together.
					this.txtTemplate.Tag = ((IGenericAction) this.ItemDataList.Object).SecActionTag;
				}
				this.chkBlacklist.Checked = ((IGenericAction) this.ItemDataList.Object).SecActionBlacklistEmail;
				this.chkBlacklistIP.Checked = ((IGenericAction) this.ItemDataList.Object).SecActionBlacklistIP;
			}
			catch(Exception ex)
			{
				new frmException(ex).ShowDialog();
			}
		}

		/// <summary>
		/// All values are written to the object before any check runs, so the object is updated
		/// even when false is returned. The header is built from the boxes whatever the checkbox
		/// state. The checks run in order and stop at the first failure, and ShowMessages set to
		/// false suppresses the message boxes.
		/// </summary>
		public override bool ValidateData(bool ShowMessages)
		{
			try
			{
				// actions
				((IGenericAction) this.ItemDataList.Object).SecActionAddHeader = this.chkHeader.Checked;
				((IGenericAction) this.ItemDataList.Object).SecActionHeader = new XHeader(this.txtXHeaderName.Text, this.txtXHeaderValue.Text); 
				((IGenericAction) this.ItemDataList.Object).SecActionAddTag = this.chkTag.Checked;   
				((IGenericAction) this.ItemDataList.Object).SecActionTag = (ITemplate) this.txtTemplate.Tag;
				((IGenericAction) this.ItemDataList.Object).SecActionBlacklistEmail = this.chkBlacklist.Checked;
				((IGenericAction) this.ItemDataList.Object).SecActionBlacklistIP = this.chkBlacklistIP.Checked;
				// check header name and value
				if (this.chkHeader.Checked && this.txtXHeaderName.Text.Length == 0)
				{
					if (ShowMessages) 
						MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_ANTIVIRUS_WIZARD_STEP2_VALIDATION_NOHEADERNAMESPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
				if (this.chkHeader.Checked && this.txtXHeaderValue.Text.Length == 0)
				{
					if (ShowMessages) 
						MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_ANTIVIRUS_WIZARD_STEP2_VALIDATION_NOHEADERVALUESPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
				if (this.chkHeader.Checked)
				{
					// Both the header name and the value must pass StringUtils.Is7bit before the
					// character check below.
					if (!StringUtils.Is7bit(this.txtXHeaderName.Text) || !StringUtils.Is7bit(this.txtXHeaderValue.Text))
					{
						if (ShowMessages) 
							MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_ANTIVIRUS_WIZARD_STEP2_VALIDATION_INVALIDHEADERNAMEORVALUESPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
						return false;
					}
				}
				if (this.chkHeader.Checked)
				{
					// "Spam-Flag" passes this check, while "Spam Flag", "Spam.Flag", "Spam,Flag"
					// or "Spam:Flag" is rejected. The "X-" and ":" shown around the name are flat
					// buttons that cannot take focus, not part of the text.
					if (this.txtXHeaderName.Text.Contains(" ") || this.txtXHeaderName.Text.Contains(".") 
						|| this.txtXHeaderName.Text.Contains(",") || this.txtXHeaderName.Text.Contains(":"))
					{
						if (ShowMessages) 
							MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_ANTIVIRUS_WIZARD_STEP2_VALIDATION_INVALIDHEADERNAMEORVALUESPECIFIED2"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
						return false;
					}
				}
				// Tag is tested rather than Text because the text area is read-only and is set
				// only together with Tag.
				if (this.chkTag.Checked && this.txtTemplate.Tag == null)
				{
					if (ShowMessages) 
						MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_ANTIVIRUS_WIZARD_STEP2_VALIDATION_NOTAGSPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
			}
			catch(Exception ex)
			{
				new frmException(ex).ShowDialog();
			}
			return true;
		}
		
		public override ucBaseWizard GetPrevStep()
		{
			try
			{
				// A new page instance is built on each navigation, so no control state carries
				// over from an earlier visit.
				return new ucStep1();
			}
			catch(Exception ex)
			{
				new frmException(ex).ShowDialog();
			}
			// This point is reached only after an exception has been shown, so callers receive
			// null.
			return null;
		}

		public override ucBaseWizard GetNextStep()
		{
			try
			{
				return new ucStep3();
			}
			catch(Exception ex)
			{
				new frmException(ex).ShowDialog();
			}
			return null;
		}

		private void chkHeader_CheckedChanged(object sender, System.EventArgs e)
		{
			// Both panels start disabled in the designer; these handlers keep each panel's enabled
			// state matched to its checkbox.
			this.panelHeader.Enabled = this.chkHeader.Checked;
		}

		private void chkTag_CheckedChanged(object sender, System.EventArgs e)
		{
			this.panelTag.Enabled = this.chkTag.Checked;
		}

		private void btnTag_Click(object sender, System.EventArgs e)
		{
			// The using block disposes the dialog. The wait cursor covers FillList, which receives
			// the folder and the current template.
			using (frmSelectTemplate dialog = new frmSelectTemplate(this.Installation, TemplateTypeEnum.Tag))
			{
				this.ParentForm.Cursor = Cursors.WaitCursor;
				dialog.FillList(this.Folder, (ITemplate) this.txtTemplate.Tag);
				this.ParentForm.Cursor = Cursors.Default;
				// On any result other than OK, both Text and Tag keep their previous values.
				if (dialog.ShowDialog(this.FindForm()) == DialogResult.OK)
				{
					this.txtTemplate.Text = dialog.SelectedTemplate.Name;
					this.txtTemplate.Tag = dialog.SelectedTemplate;
				}
			}
		}

		private void txtXHeaderName_SizeChanged(object sender, System.EventArgs e)
		{
			// The value box is docked right inside the name box. For example, a name box 420 wide
			// gives a value box 210 wide, and the left part remains for the name.
			this.txtXHeaderValue.Width = this.txtXHeaderName.Width / 2;
		}

		#region Designer genrated code
		/// <summary>
		/// Builds the page as stacked top-docked rows. The header row nests the "X-" button, the
		/// ":" button and the value box inside the name box, and the tag row puts the browse button
		/// inside the read-only template box.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStep2));
            this.visualGridElementStyle2 = new Xceed.Grid.VisualGridElementStyle();
            this.winPanel1 = new Xceed.Editors.WinPanel();
            this.panelActionsRight = new Xceed.Editors.WinPanel();
            this.picCaption = new System.Windows.Forms.PictureBox();
            this.chkBlacklistIP = new Xceed.Editors.WinCheckBox();
            this.chkBlacklist = new Xceed.Editors.WinCheckBox();
            this.panelTag = new System.Windows.Forms.Panel();
            this.txtTemplate = new Xceed.Editors.WinTextBox();
            this.btnTemplate = new Xceed.Editors.WinButton();
            this.lblTag = new System.Windows.Forms.Label();
            this.panel14 = new System.Windows.Forms.Panel();
            this.chkTag = new Xceed.Editors.WinCheckBox();
            this.panelHeader = new System.Windows.Forms.Panel();
            this.txtXHeaderName = new Xceed.Editors.WinTextBox();
            this.btnXHeaderX = new Xceed.Editors.WinButton();
            this.btnXHeaderColon = new Xceed.Editors.WinButton();
            this.txtXHeaderValue = new Xceed.Editors.WinTextBox();
            this.lblXHeader = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.chkHeader = new Xceed.Editors.WinCheckBox();
            this.winPanel1.SuspendLayout();
            this.panelActionsRight.SuspendLayout();
            this.panelTag.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTemplate)).BeginInit();
            this.txtTemplate.SuspendLayout();
            this.panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtXHeaderName)).BeginInit();
            this.txtXHeaderName.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtXHeaderValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
            this.SuspendLayout();
            // 
            // winPanel1
            // 
            this.winPanel1.Controls.Add(this.panelActionsRight);
            this.winPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.winPanel1.Location = new System.Drawing.Point(0, 0);
            this.winPanel1.Name = "winPanel1";
            this.winPanel1.Size = new System.Drawing.Size(432, 296);
            this.winPanel1.TabIndex = 4;
            this.winPanel1.UIStyle = Xceed.UI.UIStyle.WindowsClassic;
            // 
            // panelActionsRight
            // 
            this.panelActionsRight.Controls.Add(this.picCaption);
            this.panelActionsRight.Controls.Add(this.chkBlacklistIP);
            this.panelActionsRight.Controls.Add(this.chkBlacklist);
            this.panelActionsRight.Controls.Add(this.panelTag);
            this.panelActionsRight.Controls.Add(this.chkTag);
            this.panelActionsRight.Controls.Add(this.panelHeader);
            this.panelActionsRight.Controls.Add(this.chkHeader);
            this.panelActionsRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelActionsRight.Location = new System.Drawing.Point(0, 0);
            this.panelActionsRight.Name = "panelActionsRight";
            this.panelActionsRight.Size = new System.Drawing.Size(432, 296);
            this.panelActionsRight.TabIndex = 1;
            // 
            // picCaption
            // 
            this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
            this.picCaption.Location = new System.Drawing.Point(5, 261);
            this.picCaption.Name = "picCaption";
            this.picCaption.Size = new System.Drawing.Size(28, 32);
            this.picCaption.TabIndex = 10;
            this.picCaption.TabStop = false;
            this.picCaption.Visible = false;
            // 
            // chkBlacklistIP
            // 
            this.chkBlacklistIP.Checked = false;
            this.chkBlacklistIP.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chkBlacklistIP.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkBlacklistIP.Location = new System.Drawing.Point(0, 140);
            this.chkBlacklistIP.Name = "chkBlacklistIP";
            this.chkBlacklistIP.Size = new System.Drawing.Size(432, 20);
            this.chkBlacklistIP.TabIndex = 7;
            this.chkBlacklistIP.Text = "add sender ip to blacklist";
            // 
            // chkBlacklist
            // 
            this.chkBlacklist.Checked = false;
            this.chkBlacklist.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chkBlacklist.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkBlacklist.Location = new System.Drawing.Point(0, 120);
            this.chkBlacklist.Name = "chkBlacklist";
            this.chkBlacklist.Size = new System.Drawing.Size(432, 20);
            this.chkBlacklist.TabIndex = 6;
            this.chkBlacklist.Text = "add sender to blacklist";
            // 
            // panelTag
            // 
            this.panelTag.Controls.Add(this.txtTemplate);
            this.panelTag.Controls.Add(this.lblTag);
            this.panelTag.Controls.Add(this.panel14);
            this.panelTag.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTag.Enabled = false;
            this.panelTag.Location = new System.Drawing.Point(0, 80);
            this.panelTag.Name = "panelTag";
            this.panelTag.Size = new System.Drawing.Size(432, 40);
            this.panelTag.TabIndex = 3;
            // 
            // txtTemplate
            // 
            this.txtTemplate.Controls.Add(this.btnTemplate);
            this.txtTemplate.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtTemplate.DropDownButton = null;
            this.txtTemplate.Location = new System.Drawing.Point(12, 16);
            this.txtTemplate.Name = "txtTemplate";
            this.txtTemplate.Size = new System.Drawing.Size(420, 20);
            this.txtTemplate.TabIndex = 10;
            this.txtTemplate.TextBoxArea.Name = "";
            this.txtTemplate.TextBoxArea.ReadOnly = true;
            this.txtTemplate.TextBoxArea.TabIndex = 0;
            this.txtTemplate.TextBoxArea.TabStop = false;
            this.txtTemplate.UIStyle = Xceed.UI.UIStyle.WindowsClassic;
            // 
            // btnTemplate
            // 
            this.btnTemplate.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnTemplate.Location = new System.Drawing.Point(394, 0);
            this.btnTemplate.Name = "btnTemplate";
            this.btnTemplate.Size = new System.Drawing.Size(24, 18);
            this.btnTemplate.TabIndex = 1;
            this.btnTemplate.Text = "...";
            this.btnTemplate.Click += new System.EventHandler(this.btnTag_Click);
            // 
            // lblTag
            // 
            this.lblTag.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTag.Location = new System.Drawing.Point(12, 0);
            this.lblTag.Name = "lblTag";
            this.lblTag.Size = new System.Drawing.Size(420, 16);
            this.lblTag.TabIndex = 9;
            this.lblTag.Text = "template:";
            // 
            // panel14
            // 
            this.panel14.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel14.Location = new System.Drawing.Point(0, 0);
            this.panel14.Name = "panel14";
            this.panel14.Size = new System.Drawing.Size(12, 40);
            this.panel14.TabIndex = 8;
            // 
            // chkTag
            // 
            this.chkTag.Checked = false;
            this.chkTag.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chkTag.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkTag.Location = new System.Drawing.Point(0, 60);
            this.chkTag.Name = "chkTag";
            this.chkTag.Size = new System.Drawing.Size(432, 20);
            this.chkTag.TabIndex = 2;
            this.chkTag.Text = "add tag";
            this.chkTag.CheckedChanged += new System.EventHandler(this.chkTag_CheckedChanged);
            // 
            // panelHeader
            // 
            this.panelHeader.Controls.Add(this.txtXHeaderName);
            this.panelHeader.Controls.Add(this.lblXHeader);
            this.panelHeader.Controls.Add(this.panel3);
            this.panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelHeader.Enabled = false;
            this.panelHeader.Location = new System.Drawing.Point(0, 20);
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.Size = new System.Drawing.Size(432, 40);
            this.panelHeader.TabIndex = 1;
            // 
            // txtXHeaderName
            // 
            this.txtXHeaderName.Controls.Add(this.btnXHeaderX);
            this.txtXHeaderName.Controls.Add(this.btnXHeaderColon);
            this.txtXHeaderName.Controls.Add(this.txtXHeaderValue);
            this.txtXHeaderName.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtXHeaderName.DropDownButton = null;
            this.txtXHeaderName.Location = new System.Drawing.Point(12, 16);
            this.txtXHeaderName.Name = "txtXHeaderName";
            this.txtXHeaderName.Size = new System.Drawing.Size(420, 20);
            this.txtXHeaderName.TabIndex = 27;
            this.txtXHeaderName.TextBoxArea.MaxLength = 50;
            this.txtXHeaderName.TextBoxArea.Name = "";
            this.txtXHeaderName.TextBoxArea.SelectOnFocus = true;
            this.txtXHeaderName.TextBoxArea.TabIndex = 0;
            this.txtXHeaderName.SizeChanged += new System.EventHandler(this.txtXHeaderName_SizeChanged);
            // 
            // btnXHeaderX
            // 
            this.btnXHeaderX.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.None, Xceed.Editors.ButtonImageType.None);
            this.btnXHeaderX.CausesValidation = false;
            this.btnXHeaderX.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnXHeaderX.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnXHeaderX.Location = new System.Drawing.Point(0, 0);
            this.btnXHeaderX.Name = "btnXHeaderX";
            this.btnXHeaderX.Size = new System.Drawing.Size(20, 18);
            this.btnXHeaderX.TabIndex = 1;
            this.btnXHeaderX.TabStop = false;
            this.btnXHeaderX.Text = "X-";
            // 
            // btnXHeaderColon
            // 
            this.btnXHeaderColon.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.None, Xceed.Editors.ButtonImageType.None);
            this.btnXHeaderColon.CausesValidation = false;
            this.btnXHeaderColon.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnXHeaderColon.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnXHeaderColon.Location = new System.Drawing.Point(190, 0);
            this.btnXHeaderColon.Name = "btnXHeaderColon";
            this.btnXHeaderColon.Size = new System.Drawing.Size(8, 18);
            this.btnXHeaderColon.TabIndex = 2;
            this.btnXHeaderColon.TabStop = false;
            this.btnXHeaderColon.Text = ":";
            // 
            // txtXHeaderValue
            // 
            this.txtXHeaderValue.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.txtXHeaderValue.Dock = System.Windows.Forms.DockStyle.Right;
            this.txtXHeaderValue.DropDownButton = null;
            this.txtXHeaderValue.Location = new System.Drawing.Point(198, 0);
            this.txtXHeaderValue.Name = "txtXHeaderValue";
            this.txtXHeaderValue.Size = new System.Drawing.Size(220, 18);
            this.txtXHeaderValue.TabIndex = 28;
            this.txtXHeaderValue.TextBoxArea.MaxLength = 50;
            this.txtXHeaderValue.TextBoxArea.Name = "";
            this.txtXHeaderValue.TextBoxArea.SelectOnFocus = true;
            this.txtXHeaderValue.TextBoxArea.TabIndex = 0;
            this.txtXHeaderValue.TextPadding = new Xceed.Editors.Margins(2, 0, 2, 2);
            // 
            // lblXHeader
            // 
            this.lblXHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblXHeader.Location = new System.Drawing.Point(12, 0);
            this.lblXHeader.Name = "lblXHeader";
            this.lblXHeader.Size = new System.Drawing.Size(420, 16);
            this.lblXHeader.TabIndex = 28;
            this.lblXHeader.Text = "specify x-header";
            // 
            // panel3
            // 
            this.panel3.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(12, 40);
            this.panel3.TabIndex = 9;
            // 
            // chkHeader
            // 
            this.chkHeader.Checked = false;
            this.chkHeader.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chkHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkHeader.Location = new System.Drawing.Point(0, 0);
            this.chkHeader.Name = "chkHeader";
            this.chkHeader.Size = new System.Drawing.Size(432, 20);
            this.chkHeader.TabIndex = 0;
            this.chkHeader.Text = "add x-header";
            this.chkHeader.CheckedChanged += new System.EventHandler(this.chkHeader_CheckedChanged);
            // 
            // ucStep2
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.winPanel1);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ucStep2";
            this.Size = new System.Drawing.Size(432, 300);
            this.winPanel1.ResumeLayout(false);
            this.panelActionsRight.ResumeLayout(false);
            this.panelTag.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtTemplate)).EndInit();
            this.txtTemplate.ResumeLayout(false);
            this.panelHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtXHeaderName)).EndInit();
            this.txtXHeaderName.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtXHeaderValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
