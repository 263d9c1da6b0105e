/*
 * Provides the editing control for the log-message action: a folder path box, a browse button
 * shown only for a local computer, and a two-item type combo. SetData decodes the action's
 * pipe-separated string into these fields, GetData encodes them back, and ValidateSelection checks
 * the path before it is accepted. The saved control size is loaded in the constructor and written
 * back in Dispose. Most handlers catch exceptions and show them in a frmException dialog instead
 * of letting them propagate.
 */
using System;
using System.Reflection;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Admin.Common;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
    public class ucActLogMessage : ucBaseRuleDialog
    {
        private System.ComponentModel.Container components;
        private System.Windows.Forms.Panel panelOptionsTop;
        private System.Windows.Forms.PictureBox picCategory;
        private System.Windows.Forms.PictureBox picCaption;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblType;
        private Xceed.Editors.WinTextBox txtPath;
        private Xceed.Editors.WinButton btnPath;
        private System.Windows.Forms.Label lblPath;
        private Xceed.Editors.WinPanel winPanel1;
        private Xceed.Editors.WinButton btnComboPosition;
        private Xceed.Editors.WinComboBox comboType;

        /// <summary>
        /// Action that owns this dialog, passed in by ActLogMessage.RuleDialog.
        /// </summary>
        private IAction _action;
        /// <summary>
        /// Set only by SetData. ValidateSelection reads it, so SetData must run before validation.
        /// </summary>
        private IAlbeNixEmailComponent _component;

        public ucActLogMessage(IAction action)
        {
            // InitializeComponent has to come first because the font, layout and text steps below
            // act on the controls it creates.
            try
            {
                InitializeComponent();

                FontUtils.UpdateFont( this);
                LayoutUtils.LoadControlSize( Assembly.GetExecutingAssembly(), this);

                _action = action;

                lblPath.Text = ResourceUtils.GetString("PP4_RULES_FRMLOGMESSAGE_LBLPATH");
                btnPath.Text = ResourceUtils.GetString("BTN_BROWSE");

                lblType.Text = ResourceUtils.GetString("PP4_RULES_FRMLOGMESSAGE_LBLTYPE");
                // The order of these two adds fixes the index mapping. Index 0 is the _XML item
                // and index 1 the _CSV item, which match the X and C tokens in SetData and
                // GetData.
                comboType.Items.Add(ResourceUtils.GetString("PP4_RULES_FRMLOGMESSAGE_COMBO_XML"));
                comboType.Items.Add(ResourceUtils.GetString("PP4_RULES_FRMLOGMESSAGE_COMBO_CSV"));
            }
            catch( Exception exception)
            {
                frmException fe = new frmException( exception);
                fe.ShowDialog();
            }
        }

		protected override void Dispose( bool disposing)
		{
            try
            {
                if ( disposing)
                {
                    // The size is saved only on an explicit dispose and before base.Dispose, while
                    // the control is still usable.
                    LayoutUtils.SaveControlSize( Assembly.GetExecutingAssembly(), this);
                    
                    if (components != null) 
				    {
					    components.Dispose();
				    }
                }
                base.Dispose( disposing);
            }
            catch( Exception exception)
            {
                frmException fe = new frmException( exception);
                fe.ShowDialog();
            }
		}

        #region Implement ucBaseRuleDialog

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

        /// <summary>
        /// Fixed floor of 470 by 220 pixels, independent of the designer size of 368 by 140.
        /// </summary>
        public override System.Drawing.Size MinimumSize
        {
            get
            {
                return new System.Drawing.Size( 470, 220);
            }
        }

        /// <summary>
        /// Splits Data on '|' and treats each token's first character as a tag. P takes the rest of
        /// the token as the path, X selects index 0 and C selects index 1. Empty tokens and unknown
        /// tags are ignored, and a later token overrides an earlier one. For example, "PC:\Logs|C"
        /// gives the path "C:\Logs" and type index 1.
        /// </summary>
        public override void SetData( IAlbeNixEmailComponent component, string Data)
        {
            try
            {
                _component = component;

                // Resets both fields first so that tokens missing from Data fall back to defaults
                // instead of keeping values from an earlier call.
                txtPath.Text = "";
                comboType.SelectedIndex = 0;

                // Browsing is offered only when the installation's computer is local, because the
                // folder picker only sees this machine's drives. The cast assumes the computer
                // object implements IAlbeNixEmailComputer.
                btnPath.Visible = (_component.Installation.Computer as IAlbeNixEmailComputer).IsLocal;

                if ( Data.Length > 0)
                {
                    string[] values = Data.Split("|".ToCharArray());
                    foreach( string value in values)
                    {
                        if ( value.Length > 0)
                        {
                            // Taking the first character is safe because the length check above
                            // excludes empty tokens.
                            switch( value.Substring( 0, 1))
                            {
                                case "P":
                                    txtPath.Text = value.Substring( 1);
                                    break;
                                case "X":
                                    comboType.SelectedIndex = 0;
                                    break;
                                case "C":
                                    comboType.SelectedIndex = 1;
                                    break;
                            }
                        }
                    }
                }
            }
            catch( Exception exception)
            {
                frmException fe = new frmException( exception);
                fe.ShowDialog();
            }
        }

        /// <summary>
        /// Always writes the P token, even for an empty path, then one type token for index 0 or 1.
        /// With no combo selection (index -1) the type token is left out. For example, path
        /// "D:\Logs" with index 1 gives "PD:\Logs|C" and description "D:\Logs".
        /// </summary>
        public override void GetData( out string Data, out string Description)
        {
            // Both out parameters are assigned before the try, so callers get at least "" if
            // something below throws.
            Data = "";
            Description = "";

            try
            {
                Data += "P" + txtPath.Text;
                Description = txtPath.Text;

                switch( comboType.SelectedIndex)
                {
                    case 0:
                        Data += "|X";
                        break;
                    case 1:
                        Data += "|C";
                        break;
                }
            }
            catch( Exception exception)
            {
                frmException fe = new frmException( exception);
                fe.ShowDialog();
            }
        }

        /// <summary>
        /// A path that is empty after trimming always fails. The existence check runs only for a
        /// local computer when ShowMessage is true. Yes creates the folder, No accepts the missing
        /// folder, and Cancel rejects it. A remote path, or a call with ShowMessage false, passes
        /// without touching the disk.
        /// </summary>
        public override bool ValidateSelection( bool ShowMessage)
        {
            try
            {
                if ( txtPath.Text.Trim().Length == 0)
                {   
                    if( ShowMessage)
                        MessageBox.Show( FindForm(), ResourceUtils.GetString("PP4_RULES_FRMLOGMESSAGE_VALIDATION_NODATASPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                if ( (_component.Installation.Computer as IAlbeNixEmailComputer).IsLocal)
                {
                    if( ShowMessage)
                    {
                        // This inner catch covers both the existence test and CreateDirectory.
                        // Either failure shows the exception message and returns false.
                        try
                        {
                            if( !System.IO.Directory.Exists( txtPath.Text))
                            {
                                DialogResult opt = MessageBox.Show( FindForm(), ResourceUtils.GetString("PP4_RULES_FRMLOGMESSAGE_VALIDATION_PATHDOESNOTEXIST"), ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                                switch( opt)
                                {
                                    case DialogResult.Cancel:
                                        return false;

                                    // Choosing No matches neither case, so the method falls
                                    // through to return true without creating the folder.
                                    case DialogResult.Yes:
                                        System.IO.Directory.CreateDirectory( txtPath.Text);
                                        break;
                                }
                            }
                        }
                        catch( Exception ex)
                        {
                            MessageBox.Show( FindForm(), ResourceUtils.GetString("PP4_RULES_FRMLOGMESSAGE_ERR_FAILEDTOCREATEPATH", ex.Message), ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                    }
                }
            }
            catch( Exception exception)
            {
                frmException fe = new frmException( exception);
                fe.ShowDialog();
            }

            // Also reached after the outer catch has shown an exception, so that path returns true
            // as well.
            return true;
        }

        #endregion

        /// <summary>
        /// Keeps the top spacer at half the control height minus 40. For example, a height of 220
        /// gives 70 and the designer height of 140 gives 30.
        /// </summary>
        private void ucActPriMove_Resize(object sender, EventArgs e)
        {
            try
            {
                panelOptionsTop.Height = ((Height / 2) - 40);
            }
            catch( Exception exception)
            {
                frmException fe = new frmException( exception);
                fe.ShowDialog();
            }
        }

        /// <summary>
        /// The path text changes only when the folder dialog closes with OK. Cancel leaves the
        /// current text unchanged.
        /// </summary>
        private void btnPath_Click(object sender, System.EventArgs e)
        {
            using( FolderBrowserDialog folderDialog = new FolderBrowserDialog())
            {
                folderDialog.Description = ResourceUtils.GetString("PP4_RULES_FRMLOGMESSAGE_BROWSEFOLDER_DESC");
                if ( folderDialog.ShowDialog( this) == DialogResult.OK)
                    txtPath.Text = folderDialog.SelectedPath; 
            }
        }

        /// <summary>
        /// The combo's text area is read-only with a hidden caret. Clicking it opens the list when
        /// closed and closes it when open.
        /// </summary>
        private void comboType_TextBoxArea_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            comboType.DroppedDown = !comboType.DroppedDown;
        }

		#region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager( typeof(ucActLogMessage));
            this.panelOptionsTop = new System.Windows.Forms.Panel();
            this.picCategory = new System.Windows.Forms.PictureBox();
            this.picCaption = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.comboType = new Xceed.Editors.WinComboBox();
            this.btnComboPosition = new Xceed.Editors.WinButton();
            this.lblType = new System.Windows.Forms.Label();
            this.txtPath = new Xceed.Editors.WinTextBox();
            this.btnPath = new Xceed.Editors.WinButton();
            this.lblPath = new System.Windows.Forms.Label();
            this.winPanel1 = new Xceed.Editors.WinPanel();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboType.DropDownControl)).BeginInit();
            this.comboType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPath)).BeginInit();
            this.txtPath.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelOptionsTop
            // 
            this.panelOptionsTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelOptionsTop.Location = new System.Drawing.Point(0, 0);
            this.panelOptionsTop.Name = "panelOptionsTop";
            this.panelOptionsTop.Size = new System.Drawing.Size(368, 16);
            this.panelOptionsTop.TabIndex = 22;
            // 
            // picCategory
            // 
            this.picCategory.Image = ((System.Drawing.Image)(resources.GetObject("picCategory.Image")));
            this.picCategory.Location = new System.Drawing.Point(12, 104);
            this.picCategory.Name = "picCategory";
            this.picCategory.Size = new System.Drawing.Size(20, 24);
            this.picCategory.TabIndex = 26;
            this.picCategory.TabStop = false;
            this.picCategory.Visible = false;
            // 
            // picCaption
            // 
            this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
            this.picCaption.Location = new System.Drawing.Point(40, 104);
            this.picCaption.Name = "picCaption";
            this.picCaption.Size = new System.Drawing.Size(20, 20);
            this.picCaption.TabIndex = 25;
            this.picCaption.TabStop = false;
            this.picCaption.Visible = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.comboType);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 70);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(368, 21);
            this.panel1.TabIndex = 1;
            // 
            // comboType
            // 
            this.comboType.AllowFreeText = false;
            this.comboType.Columns.AddRange(new Xceed.Editors.ColumnInfo[] {
                                                                               new Xceed.Editors.ColumnInfo("Column1", typeof(string), 100, -1, Xceed.Editors.ColumnSortDirection.None, true)});
            this.comboType.Controls.Add(this.comboType.TextBoxArea);
            this.comboType.Controls.Add(this.btnComboPosition);
            this.comboType.Dock = System.Windows.Forms.DockStyle.Left;
            this.comboType.DropDownButton = this.btnComboPosition;
            this.comboType.DropDownControl.Size = new System.Drawing.Size(110, 32);
            this.comboType.DropDownControl.TabIndex = 0;
            this.comboType.DropDownResizable = false;
            this.comboType.Location = new System.Drawing.Point(0, 0);
            this.comboType.Name = "comboType";
            this.comboType.Size = new System.Drawing.Size(112, 21);
            this.comboType.TabIndex = 2;
            this.comboType.TextBoxArea.Cursor = System.Windows.Forms.Cursors.Default;
            this.comboType.TextBoxArea.HideCaret = true;
            this.comboType.TextBoxArea.Name = "";
            this.comboType.TextBoxArea.ReadOnly = true;
            this.comboType.TextBoxArea.SelectOnFocus = true;
            this.comboType.TextBoxArea.TabIndex = 0;
            this.comboType.TextBoxArea.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboType_TextBoxArea_MouseDown);
            this.comboType.UIStyle = Xceed.UI.UIStyle.Standard;
            // 
            // btnComboPosition
            // 
            this.btnComboPosition.BackColor = System.Drawing.SystemColors.Control;
            this.btnComboPosition.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.Transparent, Xceed.Editors.ButtonImageType.DropDown);
            this.btnComboPosition.CanSelect = false;
            this.btnComboPosition.CausesValidation = false;
            this.btnComboPosition.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnComboPosition.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnComboPosition.Location = new System.Drawing.Point(94, 0);
            this.btnComboPosition.Name = "btnComboPosition";
            this.btnComboPosition.Size = new System.Drawing.Size(16, 19);
            this.btnComboPosition.TabIndex = 1;
            // 
            // lblType
            // 
            this.lblType.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblType.Location = new System.Drawing.Point(0, 55);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(368, 15);
            this.lblType.TabIndex = 28;
            this.lblType.Text = "type:";
            // 
            // txtPath
            // 
            this.txtPath.Controls.Add(this.txtPath.TextBoxArea);
            this.txtPath.Controls.Add(this.btnPath);
            this.txtPath.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtPath.DropDownButton = null;
            this.txtPath.Location = new System.Drawing.Point(0, 31);
            this.txtPath.Name = "txtPath";
            this.txtPath.Size = new System.Drawing.Size(368, 20);
            this.txtPath.TabIndex = 0;
            this.txtPath.TextBoxArea.Name = "";
            this.txtPath.TextBoxArea.SelectOnFocus = true;
            this.txtPath.TextBoxArea.TabIndex = 0;
            this.txtPath.UIStyle = Xceed.UI.UIStyle.Standard;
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
            // lblPath
            // 
            this.lblPath.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblPath.Location = new System.Drawing.Point(0, 16);
            this.lblPath.Name = "lblPath";
            this.lblPath.Size = new System.Drawing.Size(368, 15);
            this.lblPath.TabIndex = 31;
            this.lblPath.Text = "path:";
            // 
            // winPanel1
            // 
            this.winPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.winPanel1.Location = new System.Drawing.Point(0, 51);
            this.winPanel1.Name = "winPanel1";
            this.winPanel1.Size = new System.Drawing.Size(368, 4);
            this.winPanel1.TabIndex = 32;
            // 
            // ucActLogMessage
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblType);
            this.Controls.Add(this.winPanel1);
            this.Controls.Add(this.txtPath);
            this.Controls.Add(this.lblPath);
            this.Controls.Add(this.picCategory);
            this.Controls.Add(this.picCaption);
            this.Controls.Add(this.panelOptionsTop);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ucActLogMessage";
            this.Size = new System.Drawing.Size(368, 140);
            this.Resize += new System.EventHandler(this.ucActPriMove_Resize);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboType.DropDownControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboType)).EndInit();
            this.comboType.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtPath)).EndInit();
            this.txtPath.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
	}
}
