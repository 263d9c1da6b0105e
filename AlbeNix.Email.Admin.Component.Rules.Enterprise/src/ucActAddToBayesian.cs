/*
 * Edits the setting of a rule action that picks one of two Bayesian databases, legitimate or spam,
 * from a read-only drop-down. The constructor fills the list in a fixed order, so the stored data
 * is only the selected index. SetData turns a saved string back into that index, and GetData turns
 * the index into a data string plus a localized description. Control size is loaded in the
 * constructor and saved on disposal, and exceptions in these steps are shown in the exception form
 * instead of being passed to the caller.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	public class ucActAddToBayesian : ucBaseRuleDialog
	{
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Panel panelOptionsTop;
		private System.Windows.Forms.PictureBox picCategory;
		private System.Windows.Forms.PictureBox picCaption;
		private System.Windows.Forms.Label lblDatabase;
		private System.Windows.Forms.Panel panelDatabase;
		private Xceed.Editors.WinComboBox comboDB;
		private Xceed.Editors.WinButton btnComboDB;
		private IAction _action;
		private IAlbeNixEmailComponent _component;

		public ucActAddToBayesian(IAction action)
		{
			try
			{
				// This call is required by the Windows.Forms Designer.
				InitializeComponent();
				
				// Update font
				FontUtils.UpdateFont(this);

				// Load control size
				LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

				// set vars
				_action = action;

				// add text
				lblDatabase.Text = ResourceUtils.GetString("PP4_RULES_FRMADDTOBAYESIAN_LBLBAYESIANDATABASE");
				// The order of these two adds fixes the stored value: index 0 means legitimate and
				// index 1 means spam, and both GetData and SetData depend on that.
				comboDB.Items.Add(new object[] { ResourceUtils.GetString("PP4_RULES_FRMADDTOBAYESIAN_COMBO_LEGITIMATE") });
				comboDB.Items.Add(new object[] { ResourceUtils.GetString("PP4_RULES_FRMADDTOBAYESIAN_COMBO_SPAM") });
			}
			catch (Exception ex)
			{
				frmException frmException = new frmException(ex);
				frmException.ShowDialog();
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
				// Control size is saved only on an explicit dispose, and before the components and
				// the base control are torn down.
				if( disposing )
				{
					// Save control size
					LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

					if (components != null) 
					{
						components.Dispose();
					}
				}
				base.Dispose( disposing );
			}
			catch (Exception ex)
			{
				frmException frmExceptionForm = new frmException(ex);
				frmExceptionForm.ShowDialog();
			}
		}
		
		#region Implemented Abstract Methods
		
		/// <summary>
		/// The caption and category images come from picture boxes that stay hidden and exist only
		/// to carry their resource images.
		/// </summary>
		public override Image CaptionImage
		{
			get { return this.picCaption.Image; }
		}

		public override Image CategoryImage
		{
			get { return this.picCategory.Image; }
		}
    
		public override Size MinimumSize
		{
			get { return new System.Drawing.Size(480, 190); }
		}
    
		public override void SetData(IAlbeNixEmailComponent component, string Data)
		{
			try
			{
				_component = component;
				// Selecting the first entry up front means an empty Data string leaves legitimate
				// selected, while "1" switches to spam.
				comboDB.SelectedIndex = 0;
				if (Data.Length > 0)
				{
					comboDB.SelectedIndex = Convert.ToInt32(Data);
				}
			}
			catch (Exception ex)
			{
				frmException frmExceptionForm = new frmException(ex);
				frmExceptionForm.ShowDialog();
			}
		}
    
		public override void GetData(out string Data, out string Description)
		{
			Data = "";
			Description = "";
			try
			{
				// set strings
				Data = comboDB.SelectedIndex.ToString();
				// Any index other than 0 gets the spam description, so the text matches the second
				// list entry.
				Description = comboDB.SelectedIndex == 0 ? ResourceUtils.GetString("PP4_RULES_ACTIONS_ADDTOBAYESIAN_DESC_LEGITIMATE") : ResourceUtils.GetString("PP4_RULES_ACTIONS_ADDTOBAYESIAN_DESC_SPAM");
			}
			catch (Exception ex)
			{
				frmException frmExceptionForm = new frmException(ex);
				frmExceptionForm.ShowDialog();
			}
		}
    
		public override bool ValidateSelection(bool ShowMessage)
		{
			return true;
		}
		
		#endregion
		
		private void ucActPriMove_Resize(object sender, System.EventArgs e)
		{
			try
			{
				// Keeps the top spacer at half the control height minus 24 pixels; for example, a
				// height of 190 gives 190 / 2 - 24 = 71.
				this.panelOptionsTop.Height = this.Height / 2 - 24;
			}
			catch (Exception ex)
			{
				frmException frmExceptionForm = new frmException(ex);
				frmExceptionForm.ShowDialog();
			}
		}

		private void comboDB_TextBoxArea_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The text area is read-only with a hidden caret, so a click on it opens or closes the
			// list, just as the drop-down button does.
			this.comboDB.DroppedDown = !this.comboDB.DroppedDown;
		}

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucActAddToBayesian));
			this.panelOptionsTop = new System.Windows.Forms.Panel();
			this.picCategory = new System.Windows.Forms.PictureBox();
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.lblDatabase = new System.Windows.Forms.Label();
			this.panelDatabase = new System.Windows.Forms.Panel();
			this.comboDB = new Xceed.Editors.WinComboBox();
			this.btnComboDB = new Xceed.Editors.WinButton();
			this.panelDatabase.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.comboDB)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboDB.DropDownControl)).BeginInit();
			this.comboDB.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelOptionsTop
			// 
			this.panelOptionsTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelOptionsTop.Location = new System.Drawing.Point(0, 0);
			this.panelOptionsTop.Name = "panelOptionsTop";
			this.panelOptionsTop.Size = new System.Drawing.Size(368, 16);
			this.panelOptionsTop.TabIndex = 25;
			// 
			// picCategory
			// 
			this.picCategory.Image = ((System.Drawing.Image)(resources.GetObject("picCategory.Image")));
			this.picCategory.Location = new System.Drawing.Point(4, 64);
			this.picCategory.Name = "picCategory";
			this.picCategory.Size = new System.Drawing.Size(20, 24);
			this.picCategory.TabIndex = 27;
			this.picCategory.TabStop = false;
			this.picCategory.Visible = false;
			// 
			// picCaption
			// 
			this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point(28, 64);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(20, 20);
			this.picCaption.TabIndex = 26;
			this.picCaption.TabStop = false;
			this.picCaption.Visible = false;
			// 
			// lblDatabase
			// 
			this.lblDatabase.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblDatabase.Location = new System.Drawing.Point(0, 16);
			this.lblDatabase.Name = "lblDatabase";
			this.lblDatabase.Size = new System.Drawing.Size(368, 16);
			this.lblDatabase.TabIndex = 28;
			this.lblDatabase.Text = "specify database:";
			// 
			// panelDatabase
			// 
			this.panelDatabase.Controls.Add(this.comboDB);
			this.panelDatabase.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelDatabase.Location = new System.Drawing.Point(0, 32);
			this.panelDatabase.Name = "panelDatabase";
			this.panelDatabase.Size = new System.Drawing.Size(368, 21);
			this.panelDatabase.TabIndex = 29;
			// 
			// comboDB
			// 
			this.comboDB.AllowFreeText = false;
			this.comboDB.Columns.AddRange(new Xceed.Editors.ColumnInfo[] {
																			 new Xceed.Editors.ColumnInfo("Column1", typeof(string), 100, -1, Xceed.Editors.ColumnSortDirection.None, true)});
			this.comboDB.Controls.Add(this.comboDB.TextBoxArea);
			this.comboDB.Controls.Add(this.btnComboDB);
			this.comboDB.Dock = System.Windows.Forms.DockStyle.Left;
			this.comboDB.DropDownButton = this.btnComboDB;
			this.comboDB.DropDownControl.Size = new System.Drawing.Size(258, 32);
			this.comboDB.DropDownControl.TabIndex = 0;
			this.comboDB.DropDownResizable = false;
			this.comboDB.Location = new System.Drawing.Point(0, 0);
			this.comboDB.Name = "comboDB";
			this.comboDB.TextBoxArea.Cursor = System.Windows.Forms.Cursors.Default;
			this.comboDB.TextBoxArea.HideCaret = true;
			this.comboDB.TextBoxArea.Name = "";
			this.comboDB.TextBoxArea.ReadOnly = true;
			this.comboDB.TextBoxArea.SelectOnFocus = true;
			this.comboDB.TextBoxArea.TabIndex = 0;
			this.comboDB.TextBoxArea.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboDB_TextBoxArea_MouseDown);
			this.comboDB.UIStyle = Xceed.UI.UIStyle.MicrosoftWindowsXP;
			this.comboDB.Size = new System.Drawing.Size(260, 21);
			this.comboDB.TabIndex = 2;
			// 
			// btnComboDB
			// 
			this.btnComboDB.BackColor = System.Drawing.SystemColors.Control;
			this.btnComboDB.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.Resource, Xceed.Editors.ButtonImageType.ScrollButtons);
			this.btnComboDB.CanSelect = false;
			this.btnComboDB.CausesValidation = false;
			this.btnComboDB.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnComboDB.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnComboDB.Location = new System.Drawing.Point(242, 0);
			this.btnComboDB.Name = "btnComboDB";
			this.btnComboDB.Size = new System.Drawing.Size(16, 19);
			this.btnComboDB.TabIndex = 1;
			// 
			// ucActAddToBayesian
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.panelDatabase);
			this.Controls.Add(this.lblDatabase);
			this.Controls.Add(this.picCategory);
			this.Controls.Add(this.picCaption);
			this.Controls.Add(this.panelOptionsTop);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ucActAddToBayesian";
			this.Size = new System.Drawing.Size(368, 104);
			this.Resize += new System.EventHandler(this.ucActPriMove_Resize);
			this.panelDatabase.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.comboDB.DropDownControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboDB)).EndInit();
			this.comboDB.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
