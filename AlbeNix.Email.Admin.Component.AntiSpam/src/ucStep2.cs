/*
 * Second page of a three-step wizard that edits the secondary actions of the generic action held
 * in ItemDataList.Object: adding an X-header, adding a tag taken from a template, setting an SCL
 * value, and blacklisting the sender or sender IP. Init copies the object's flags and values into
 * the controls, and ValidateData writes every control back to the object before checking the
 * input. GetPrevStep and GetNextStep build the neighbouring pages. The header, tag and SCL
 * checkboxes each enable their own input panel, and those panels start disabled. The constructor
 * and the wizard overrides catch exceptions and show them in an frmException dialog instead of
 * rethrowing.
 */
using System;
using System.Reflection;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Xceed.SmartUI;
using Xceed.Editors;
using Xceed.Grid;
using QuariTo.Common;
using QuariTo.AlbeNix.Email.Admin;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// Summary description for ucStep2.
	/// </summary>
	public class ucStep2 : ucBaseWizard
	{
		private System.ComponentModel.Container components = null;
		private WinPanel winPanel1;
		private WinPanel panelActionsRight;
		private WinCheckBox chkBlacklistIP;
		private WinCheckBox chkBlacklist;
		private System.Windows.Forms.Panel panelSCL;
		private System.Windows.Forms.Panel panel4;
		private WinComboBox comboSCL;
		private WinButton btnComboSCL;
		private System.Windows.Forms.Label lblSCL;
		private System.Windows.Forms.Panel panel6;
		private WinCheckBox chkSCL;
		private System.Windows.Forms.Panel panelTag;
		private WinTextBox txtTemplate;
		private WinButton btnTemplate;
		private System.Windows.Forms.Label lblTag;
		private System.Windows.Forms.Panel panel14;
		private WinCheckBox chkTag;
		private System.Windows.Forms.Panel panelHeader;
		private WinTextBox txtXHeaderName;
		private WinButton btnXHeaderX;
		private WinButton btnXHeaderColon;
		private WinTextBox txtXHeaderValue;
		private System.Windows.Forms.Label lblXHeader;
		private System.Windows.Forms.Panel panel3;
		private WinCheckBox chkHeader;
		private System.Windows.Forms.PictureBox picCaption;
		private Xceed.Grid.VisualGridElementStyle visualGridElementStyle2;

		public ucStep2()
		{
			try
			{
				// This call is required by the Windows Form Designer.
				InitializeComponent();
				// Runs after InitializeComponent so the designer-created controls exist before the
				// font and the saved size are applied.
				FontUtils.UpdateFont(this);

				// Load width and height
				LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);

				// Resources
				chkHeader.Text = ResourceUtils.GetString("PP4_CATEGORIES_WIZARD_STEP2_CHKHEADER");
				lblXHeader.Text = ResourceUtils.GetString("PP4_CATEGORIES_WIZARD_STEP2_LBLHEADERNAMEANDVALUE");
				chkTag.Text = ResourceUtils.GetString("PP4_CATEGORIES_WIZARD_STEP2_CHKADDTAG");
				lblTag.Text = ResourceUtils.GetString("PP4_CATEGORIES_WIZARD_STEP2_LBLTAG");
				btnTemplate.Text = ResourceUtils.GetString("BTN_BROWSE");
				chkSCL.Text = ResourceUtils.GetString("PP4_CATEGORIES_WIZARD_STEP2_CHKSETSCL");
				lblSCL.Text = ResourceUtils.GetString("PP4_CATEGORIES_WIZARD_STEP2_LBLSCLVALUE");

				// Add SCL values
				comboSCL.Items.Add(ResourceUtils.GetString("PP4_RULES_FRMSETSCL_COMBO_-1"));
				// The list position is the stored SCL value. Index 0 is the "-1" entry added just
				// above, indices 1 to 10 are "0" to "9", and indices 11 to 19 are "PLUS_1" to
				// "PLUS_9". ValidateData saves SelectedIndex as the SCL value and Init restores it
				// as an index, so reordering these entries changes what gets saved.
				comboSCL.Items.Add(ResourceUtils.GetString("PP4_RULES_FRMSETSCL_COMBO_0"));
				comboSCL.Items.Add(ResourceUtils.GetString("PP4_RULES_FRMSETSCL_COMBO_1"));
				comboSCL.Items.Add(ResourceUtils.GetString("PP4_RULES_FRMSETSCL_COMBO_2"));
				comboSCL.Items.Add(ResourceUtils.GetString("PP4_RULES_FRMSETSCL_COMBO_3"));
				comboSCL.Items.Add(ResourceUtils.GetString("PP4_RULES_FRMSETSCL_COMBO_4"));
				comboSCL.Items.Add(ResourceUtils.GetString("PP4_RULES_FRMSETSCL_COMBO_5"));
				comboSCL.Items.Add(ResourceUtils.GetString("PP4_RULES_FRMSETSCL_COMBO_6"));
				comboSCL.Items.Add(ResourceUtils.GetString("PP4_RULES_FRMSETSCL_COMBO_7"));
				comboSCL.Items.Add(ResourceUtils.GetString("PP4_RULES_FRMSETSCL_COMBO_8"));
				comboSCL.Items.Add(ResourceUtils.GetString("PP4_RULES_FRMSETSCL_COMBO_9"));
				comboSCL.Items.Add(ResourceUtils.GetString("PP4_RULES_FRMSETSCL_COMBO_PLUS_1"));
				comboSCL.Items.Add(ResourceUtils.GetString("PP4_RULES_FRMSETSCL_COMBO_PLUS_2"));
				comboSCL.Items.Add(ResourceUtils.GetString("PP4_RULES_FRMSETSCL_COMBO_PLUS_3"));
				comboSCL.Items.Add(ResourceUtils.GetString("PP4_RULES_FRMSETSCL_COMBO_PLUS_4"));
				comboSCL.Items.Add(ResourceUtils.GetString("PP4_RULES_FRMSETSCL_COMBO_PLUS_5"));
				comboSCL.Items.Add(ResourceUtils.GetString("PP4_RULES_FRMSETSCL_COMBO_PLUS_6"));
				comboSCL.Items.Add(ResourceUtils.GetString("PP4_RULES_FRMSETSCL_COMBO_PLUS_7"));
				comboSCL.Items.Add(ResourceUtils.GetString("PP4_RULES_FRMSETSCL_COMBO_PLUS_8"));
				comboSCL.Items.Add(ResourceUtils.GetString("PP4_RULES_FRMSETSCL_COMBO_PLUS_9"));
				// The default is index 8, the entry loaded from the COMBO_7 key. Init replaces it
				// only when the object has the SCL flag set and a non-null SCL.
				comboSCL.SelectedIndex = 8;

				chkBlacklist.Text = ResourceUtils.GetString("PP4_CATEGORIES_WIZARD_STEP2_CHKBLACKLIST");
				chkBlacklistIP.Text = ResourceUtils.GetString("PP4_CATEGORIES_WIZARD_STEP2_CHKBLACKLISTIP");
			}
			catch(Exception e)
			{
				// Construction goes on after the dialog closes, so the control may be left with
				// only part of its text and items.
				frmException frm = new frmException(e);
				frm.ShowDialog();
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
				// Saves the size only on an explicit dispose, not when called from a finalizer.
				if(disposing)
				{
					// Save width and height
					LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);

					if(components != null)
					{
						components.Dispose();
					}
				}
				base.Dispose(disposing);
			}
			catch(Exception e)
			{
				frmException frm = new frmException(e);
				frm.ShowDialog();
			}
		}

		//---------------------------------------------------------------------
		public override void Init(out string Title, out string TitleDesc, out string InformationText, out Image WizardImage, out Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
		{
			// system
			StepIndex = 2;
			// This page reports itself as step 2 of 3.
			StepCount = 3;

			// resources
			Title = ResourceUtils.GetString("PP4_CATEGORIES_WIZARD_STEP2_TITLE");
			TitleDesc = ResourceUtils.GetString("PP4_CATEGORIES_WIZARD_STEP2_TITLEDESC");
			InformationText = "";
			// picCaption is hidden and serves only to carry the image used for both the wizard and
			// properties captions.
			WizardImage = picCaption.Image;				  
			PropertiesImage = picCaption.Image;

			// functionality
			EnableBack = true;
			// Every out parameter is assigned before the try block, because the method must leave
			// them all set even when loading from the object throws.
			EnableNext = true;

			try
			{
				// x-header
				chkHeader.Checked = ((IGenericAction)ItemDataList.Object).SecActionAddHeader;
				// Setting Checked raises CheckedChanged, which enables panelHeader. Name and value
				// are copied only when the flag is set and a header exists; otherwise the boxes
				// keep their current text.
				if(chkHeader.Checked && ((IGenericAction)ItemDataList.Object).SecActionHeader != null)
				{
					txtXHeaderName.Text = ((IGenericAction)ItemDataList.Object).SecActionHeader.Name;
					txtXHeaderValue.Text = ((IGenericAction)ItemDataList.Object).SecActionHeader.Value;
				}

				// template							   
				chkTag.Checked = ((IGenericAction)ItemDataList.Object).SecActionAddTag;
				if(chkTag.Checked && ((IGenericAction)ItemDataList.Object).SecActionTag != null)
				{
					txtTemplate.Text = ((IGenericAction)ItemDataList.Object).SecActionTag.Name;
					// Tag holds the ITemplate object itself. ValidateData reads it back, and the
					// tag check there tests it for null.
					txtTemplate.Tag = ((IGenericAction)ItemDataList.Object).SecActionTag;
				}

				// scl
				chkSCL.Checked = ((IGenericAction)ItemDataList.Object).SecActionSetSCL;
				if(chkSCL.Checked && ((IGenericAction)ItemDataList.Object).SecActionSCL != null)
				{
					// The stored value is used directly as a list index. For example, a value of
					// 11 selects the "PLUS_1" entry. A value outside 0 to 19 throws, and the catch
					// below reports it.
					comboSCL.SelectedIndex = ((IGenericAction)ItemDataList.Object).SecActionSCL.Value;
				}

				// blacklist	
				chkBlacklist.Checked = ((IGenericAction)ItemDataList.Object).SecActionBlacklistEmail;
				chkBlacklistIP.Checked = ((IGenericAction)ItemDataList.Object).SecActionBlacklistIP;
			}
			catch(Exception e)
			{
				frmException frm = new frmException(e);
				frm.ShowDialog();
			}
		}

		/// <summary>
		/// Every field is written to the object first, even when it is invalid or its option is
		/// unchecked, so the object changes even when false is returned. The checks then run in
		/// order and the first failure returns false. Passing ShowMessages as false suppresses the
		/// message boxes.
		/// </summary>
		public override bool ValidateData(Boolean ShowMessages)
		{
			try
			{
				// x-header
				((IGenericAction)ItemDataList.Object).SecActionAddHeader = chkHeader.Checked;
				((IGenericAction)ItemDataList.Object).SecActionHeader = new XHeader(txtXHeaderName.Text, txtXHeaderValue.Text);

				// template
				((IGenericAction)ItemDataList.Object).SecActionAddTag = chkTag.Checked;
				((IGenericAction)ItemDataList.Object).SecActionTag = (ITemplate)(txtTemplate.Tag);

				// scl
				((IGenericAction)ItemDataList.Object).SecActionSetSCL = chkSCL.Checked;
				((IGenericAction)ItemDataList.Object).SecActionSCL = new SCL((Int16)(comboSCL.SelectedIndex));

				// blacklist
				((IGenericAction)ItemDataList.Object).SecActionBlacklistEmail = chkBlacklist.Checked;
				((IGenericAction)ItemDataList.Object).SecActionBlacklistIP = chkBlacklistIP.Checked;

				// Validation
				if(chkHeader.Checked && txtXHeaderName.Text.Length == 0)
				{
					// show error message
					if(ShowMessages)
					{
						MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_CATEGORIES_WIZARD_STEP2_VALIDATION_NOHEADERNAMESPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					return false;
				}
				if(chkHeader.Checked && txtXHeaderValue.Text.Length == 0)
				{
					// show error message
					if(ShowMessages)
					{
						MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_CATEGORIES_WIZARD_STEP2_VALIDATION_NOHEADERVALUESPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					return false;
				}
				// Both the header name and the value must pass StringUtils.Is7bit.
				if(chkHeader.Checked && 
					(!StringUtils.Is7bit(txtXHeaderName.Text) || 
					 !StringUtils.Is7bit(txtXHeaderValue.Text)))
				{
					// show error message
					if(ShowMessages)
					{
						MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_CATEGORIES_WIZARD_STEP2_VALIDATION_INVALIDHEADERNAMEORVALUESPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					return false;						  
				}
				// Rejects a name containing a space, period, comma or colon. For example, "Spam
				// Score" fails and "Spam-Score" passes.
				if(chkHeader.Checked &&
				   (txtXHeaderName.Text.Contains(" ") || 
				    txtXHeaderName.Text.Contains(".") || 
					txtXHeaderName.Text.Contains(",") ||
					txtXHeaderName.Text.Contains(":")))
				{
					// show error message
					if(ShowMessages)
					{
						MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_CATEGORIES_WIZARD_STEP2_VALIDATION_INVALIDHEADERNAMEORVALUESPECIFIED2"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					return false;						  
				}
				// The template text box is read-only, so Tag is set only by Init or by choosing a
				// template through the browse button.
				if(chkTag.Checked && txtTemplate.Tag == null)
				{
					// show error message
					if(ShowMessages)
					{
						MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_CATEGORIES_WIZARD_STEP2_VALIDATION_NOTAGSPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					return false;
				}
				// With AllowFreeText off and index 8 set in the constructor, -1 appears only when
				// the selection has been cleared.
				if(chkSCL.Checked && comboSCL.SelectedIndex == -1)
				{
					// show error message
					if(ShowMessages)
					{
						MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_CATEGORIES_WIZARD_STEP2_VALIDATION_NOSCLSPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					return false;
				}
			}
			catch(Exception e)
			{
				frmException frm = new frmException(e);
				frm.ShowDialog();
				// Any exception during write-back or validation counts as invalid data.
				return false;
			}
			// Reached only when every check passed without an exception.
			return true;
		}
 
		public override ucBaseWizard GetPrevStep()
		{
			try
			{
				// A new page instance is built on every call. Null is returned only if
				// construction throws.
				return new ucStep1();
			}
			catch(Exception e)
			{
				frmException frm = new frmException(e);
				frm.ShowDialog();
			}
			return null;
		}

		public override ucBaseWizard GetNextStep()
		{
			try
			{
				return new ucStep3();
			}
			catch(Exception e)
			{
				frmException frm = new frmException(e);
				frm.ShowDialog();
			}
			return null;
		}

		private void chkHeader_CheckedChanged(object sender, System.EventArgs e)
		{
			// Only the X-header input row follows its checkbox here.
			panelHeader.Enabled = chkHeader.Checked;
		}

		private void chkTag_CheckedChanged(object sender, System.EventArgs e)
		{
			panelTag.Enabled = chkTag.Checked;
		}

		private void chkSCL_CheckedChanged(object sender, System.EventArgs e)
		{
			panelSCL.Enabled = chkSCL.Checked;		
		}

		private void btnTag_Click(object sender, EventArgs e)
		{
			// Wired to btnTemplate.Click. It lists templates of type RULES_TAGS, passing the
			// current Tag so the list can show the current selection.
			using(frmSelectTemplate frm = new frmSelectTemplate(this.Installation, TemplateTypeEnum.RULES_TAGS))
			{
				// The wait cursor covers only FillList, not the time the dialog stays open.
				this.ParentForm.Cursor = Cursors.WaitCursor;
				frm.FillList(this.Folder, (ITemplate)(txtTemplate.Tag));
				this.ParentForm.Cursor = Cursors.Default;
				// The selection is applied only on OK. Cancelling keeps the previous text and Tag.
				if(frm.ShowDialog(this.FindForm()) == DialogResult.OK)
				{
					txtTemplate.Text = frm.SelectedTemplate.Name;
					txtTemplate.Tag = frm.SelectedTemplate;
				}						
			}
		}

		private void comboSCL_TextBoxArea_MouseDown(object sender, MouseEventArgs e)
		{
			// The text area is read-only with a hidden caret, so a click anywhere on it opens or
			// closes the list like the drop-down button does.
			comboSCL.DroppedDown = !comboSCL.DroppedDown;
		}

		private void txtXHeaderName_SizeChanged(object sender, System.EventArgs e)
		{
			// txtXHeaderValue is docked inside txtXHeaderName, so it takes half of the name box's
			// width. For example, a width of 420 gives 210.
			txtXHeaderValue.Width = txtXHeaderName.Width / 2;
		}

		/// <summary>
		/// Controls docked Top are laid out in reverse order of adding: chkHeader, added last to
		/// panelActionsRight, ends up at y 0, and chkBlacklistIP, added second, ends up at y 200.
		/// Keep this order when inserting new rows.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucStep2));
			this.visualGridElementStyle2 = new Xceed.Grid.VisualGridElementStyle();
      this.winPanel1 = new Xceed.Editors.WinPanel();
      this.panelActionsRight = new Xceed.Editors.WinPanel();
      this.picCaption = new System.Windows.Forms.PictureBox();
      this.chkBlacklistIP = new Xceed.Editors.WinCheckBox();
      this.chkBlacklist = new Xceed.Editors.WinCheckBox();
      this.panelSCL = new System.Windows.Forms.Panel();
      this.panel4 = new System.Windows.Forms.Panel();
      this.comboSCL = new Xceed.Editors.WinComboBox();
      this.btnComboSCL = new Xceed.Editors.WinButton();
      this.lblSCL = new System.Windows.Forms.Label();
      this.panel6 = new System.Windows.Forms.Panel();
      this.chkSCL = new Xceed.Editors.WinCheckBox();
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
      this.panelSCL.SuspendLayout();
      this.panel4.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.comboSCL)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboSCL.DropDownControl)).BeginInit();
      this.comboSCL.SuspendLayout();
      this.panelTag.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.txtTemplate)).BeginInit();
      this.txtTemplate.SuspendLayout();
      this.panelHeader.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.txtXHeaderName)).BeginInit();
      this.txtXHeaderName.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.txtXHeaderValue)).BeginInit();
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
      this.winPanel1.UIStyle = Xceed.UI.UIStyle.WindowsXP;
      // 
      // panelActionsRight
      // 
      this.panelActionsRight.Controls.Add(this.picCaption);
      this.panelActionsRight.Controls.Add(this.chkBlacklistIP);
      this.panelActionsRight.Controls.Add(this.chkBlacklist);
      this.panelActionsRight.Controls.Add(this.panelSCL);
      this.panelActionsRight.Controls.Add(this.chkSCL);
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
      this.picCaption.Location = new System.Drawing.Point(8, 268);
      this.picCaption.Name = "picCaption";
      this.picCaption.Size = new System.Drawing.Size(28, 32);
      this.picCaption.TabIndex = 9;
      this.picCaption.TabStop = false;
      this.picCaption.Visible = false;
      // 
      // chkBlacklistIP
      // 
      this.chkBlacklistIP.Checked = false;
      this.chkBlacklistIP.CheckState = System.Windows.Forms.CheckState.Unchecked;
      this.chkBlacklistIP.Dock = System.Windows.Forms.DockStyle.Top;
      this.chkBlacklistIP.Location = new System.Drawing.Point(0, 200);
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
      this.chkBlacklist.Location = new System.Drawing.Point(0, 180);
      this.chkBlacklist.Name = "chkBlacklist";
      this.chkBlacklist.Size = new System.Drawing.Size(432, 20);
      this.chkBlacklist.TabIndex = 6;
      this.chkBlacklist.Text = "add sender to blacklist";
      // 
      // panelSCL
      // 
      this.panelSCL.Controls.Add(this.panel4);
      this.panelSCL.Controls.Add(this.lblSCL);
      this.panelSCL.Controls.Add(this.panel6);
      this.panelSCL.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelSCL.Enabled = false;
      this.panelSCL.Location = new System.Drawing.Point(0, 140);
      this.panelSCL.Name = "panelSCL";
      this.panelSCL.Size = new System.Drawing.Size(432, 40);
      this.panelSCL.TabIndex = 5;
      // 
      // panel4
      // 
      this.panel4.Controls.Add(this.comboSCL);
      this.panel4.Dock = System.Windows.Forms.DockStyle.Left;
      this.panel4.Location = new System.Drawing.Point(12, 15);
      this.panel4.Name = "panel4";
      this.panel4.Size = new System.Drawing.Size(140, 25);
      this.panel4.TabIndex = 27;
      // 
      // comboSCL
      // 
      this.comboSCL.AllowFreeText = false;
      this.comboSCL.Columns.AddRange(new Xceed.Editors.ColumnInfo[] {
                                                                       new Xceed.Editors.ColumnInfo("Column1", typeof(string), 100, -1, Xceed.Editors.ColumnSortDirection.None, true)});
      this.comboSCL.Controls.Add(this.comboSCL.TextBoxArea);
      this.comboSCL.Controls.Add(this.btnComboSCL);
      this.comboSCL.Dock = System.Windows.Forms.DockStyle.Top;
      this.comboSCL.DropDownButton = this.btnComboSCL;
      // 
      // comboSCL.DropDownControl
      // 
      this.comboSCL.DropDownControl.Size = new System.Drawing.Size(138, 144);
      this.comboSCL.DropDownControl.TabIndex = 0;
      this.comboSCL.DropDownResizable = false;
      this.comboSCL.Location = new System.Drawing.Point(0, 0);
      this.comboSCL.Name = "comboSCL";
      this.comboSCL.Size = new System.Drawing.Size(140, 21);
      this.comboSCL.TabIndex = 28;
      // 
      // comboSCL.TextBoxArea
      // 
      this.comboSCL.TextBoxArea.Cursor = System.Windows.Forms.Cursors.Default;
      this.comboSCL.TextBoxArea.HideCaret = true;
      this.comboSCL.TextBoxArea.Name = "";
      this.comboSCL.TextBoxArea.ReadOnly = true;
      this.comboSCL.TextBoxArea.SelectOnFocus = true;
      this.comboSCL.TextBoxArea.TabIndex = 0;
      this.comboSCL.TextBoxArea.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboSCL_TextBoxArea_MouseDown);
      this.comboSCL.UIStyle = Xceed.UI.UIStyle.WindowsXP;
      // 
      // btnComboSCL
      // 
      this.btnComboSCL.BackColor = System.Drawing.SystemColors.Control;
      this.btnComboSCL.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.StandardRectangle, Xceed.Editors.ButtonImageType.ComboDropDown);
      this.btnComboSCL.CanSelect = false;
      this.btnComboSCL.CausesValidation = false;
      this.btnComboSCL.Dock = System.Windows.Forms.DockStyle.Right;
      this.btnComboSCL.ForeColor = System.Drawing.SystemColors.ControlText;
      this.btnComboSCL.Location = new System.Drawing.Point(122, 0);
      this.btnComboSCL.Name = "btnComboSCL";
      this.btnComboSCL.Size = new System.Drawing.Size(16, 19);
      this.btnComboSCL.TabIndex = 1;
      // 
      // lblSCL
      // 
      this.lblSCL.Dock = System.Windows.Forms.DockStyle.Top;
      this.lblSCL.Location = new System.Drawing.Point(12, 0);
      this.lblSCL.Name = "lblSCL";
      this.lblSCL.Size = new System.Drawing.Size(420, 15);
      this.lblSCL.TabIndex = 10;
      this.lblSCL.Text = "specify scl value:";
      // 
      // panel6
      // 
      this.panel6.Dock = System.Windows.Forms.DockStyle.Left;
      this.panel6.Location = new System.Drawing.Point(0, 0);
      this.panel6.Name = "panel6";
      this.panel6.Size = new System.Drawing.Size(12, 40);
      this.panel6.TabIndex = 9;
      // 
      // chkSCL
      // 
      this.chkSCL.Checked = false;
      this.chkSCL.CheckState = System.Windows.Forms.CheckState.Unchecked;
      this.chkSCL.Dock = System.Windows.Forms.DockStyle.Top;
      this.chkSCL.Location = new System.Drawing.Point(0, 120);
      this.chkSCL.Name = "chkSCL";
      this.chkSCL.Size = new System.Drawing.Size(432, 20);
      this.chkSCL.TabIndex = 4;
      this.chkSCL.Text = "set scl";
      this.chkSCL.CheckedChanged += new System.EventHandler(this.chkSCL_CheckedChanged);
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
      this.txtTemplate.Controls.Add(this.txtTemplate.TextBoxArea);
      this.txtTemplate.Controls.Add(this.btnTemplate);
      this.txtTemplate.Dock = System.Windows.Forms.DockStyle.Top;
      this.txtTemplate.DropDownButton = null;
      this.txtTemplate.Location = new System.Drawing.Point(12, 16);
      this.txtTemplate.Name = "txtTemplate";
      this.txtTemplate.Size = new System.Drawing.Size(420, 20);
      this.txtTemplate.TabIndex = 10;
      // 
      // txtTemplate.TextBoxArea
      //
      this.txtTemplate.TextBoxArea.Name = "";
      this.txtTemplate.TextBoxArea.ReadOnly = true;
      this.txtTemplate.TextBoxArea.TabIndex = 0;
      this.txtTemplate.TextBoxArea.TabStop = false;
      this.txtTemplate.UIStyle = Xceed.UI.UIStyle.WindowsXP;
      // 
      // btnTemplate
      // 
      this.btnTemplate.Dock = System.Windows.Forms.DockStyle.Right;
      this.btnTemplate.Location = new System.Drawing.Point(394, 0);
      this.btnTemplate.Name = "btnTemplate";
      this.btnTemplate.Size = new System.Drawing.Size(24, 18);
      this.btnTemplate.TabIndex = 1;
      this.btnTemplate.Text = "...";
      this.btnTemplate.Click+=new EventHandler(btnTag_Click);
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
      this.txtXHeaderName.Controls.Add(this.txtXHeaderName.TextBoxArea);
      this.txtXHeaderName.Controls.Add(this.btnXHeaderX);
      this.txtXHeaderName.Controls.Add(this.btnXHeaderColon);
      this.txtXHeaderName.Controls.Add(this.txtXHeaderValue);
      this.txtXHeaderName.Dock = System.Windows.Forms.DockStyle.Top;
      this.txtXHeaderName.DropDownButton = null;
      this.txtXHeaderName.Location = new System.Drawing.Point(12, 16);
      this.txtXHeaderName.Name = "txtXHeaderName";
      this.txtXHeaderName.Size = new System.Drawing.Size(420, 20);
      this.txtXHeaderName.TabIndex = 27;
      // 
      // txtXHeaderName.TextBoxArea
      //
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
      this.txtXHeaderValue.Controls.Add(this.txtXHeaderValue.TextBoxArea);
      this.txtXHeaderValue.Dock = System.Windows.Forms.DockStyle.Right;
      this.txtXHeaderValue.DropDownButton = null;
      this.txtXHeaderValue.Location = new System.Drawing.Point(198, 0);
      this.txtXHeaderValue.Name = "txtXHeaderValue";
      this.txtXHeaderValue.Size = new System.Drawing.Size(220, 18);
      this.txtXHeaderValue.TabIndex = 28;
      // 
      // txtXHeaderValue.TextBoxArea
      //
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
      this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.Name = "ucStep2";
      this.Size = new System.Drawing.Size(432, 300);
      this.winPanel1.ResumeLayout(false);
      this.panelActionsRight.ResumeLayout(false);
      this.panelSCL.ResumeLayout(false);
      this.panel4.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.comboSCL.DropDownControl)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboSCL)).EndInit();
      this.comboSCL.ResumeLayout(false);
      this.panelTag.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.txtTemplate)).EndInit();
      this.txtTemplate.ResumeLayout(false);
      this.panelHeader.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.txtXHeaderName)).EndInit();
      this.txtXHeaderName.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.txtXHeaderValue)).EndInit();
      this.ResumeLayout(false);
    }
  }
}
