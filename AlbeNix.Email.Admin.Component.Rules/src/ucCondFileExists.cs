/*
 * Edits a rule condition that asks whether a message has an attachment of a chosen kind: any,
 * inline or standard. The constructor fills the combo box. SetData then maps a stored data string
 * onto a combo index, and GetData maps the index back to a data string and a localized
 * description, so both rely on those items being added first. ValidateSelection fails only when
 * nothing is picked. The constructor, Dispose, the three data methods and the resize handler catch
 * their own exceptions and show them in an error dialog instead of passing them to the caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Xceed.Editors;

using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// Editor for the attachment condition. The combo order fixes the index used in SetData and
	/// GetData: 0 is any attachment, 1 is inline, 2 is standard (non-inline).
	/// </summary>
	public class ucCondFileExists : ucBaseRuleDialog
	{
		/// <summary>
		/// Both picture boxes are hidden in the designer and only hold the resource images that
		/// CaptionImage and CategoryImage return.
		/// </summary>
		private System.Windows.Forms.PictureBox picCategory;
		private System.Windows.Forms.PictureBox picCaption;
        private System.ComponentModel.Container components = null;
        
        private System.Windows.Forms.Panel panelOptions;
        /// <summary>
        /// Empty top-docked spacer whose height the resize handler sets, which pushes the combo row
        /// down inside panelOptions.
        /// </summary>
        private System.Windows.Forms.Panel panelOptionsTop;
        private System.Windows.Forms.Panel panel2;
        private WinPanel winPanel2;
        private WinComboBox comboCheck;
        private WinButton btnCheck;
        private Label lblExists;
        /// <summary>
        /// Left-docked 4-pixel gap between the combo box and the label.
        /// </summary>
        private Panel panel1;

        private ICondition _condition;
        private IAlbeNixEmailComponent _component;

        #region Constructor
		/// <summary>
		/// The condition passed in is only stored in _condition; the combo selection is set later
		/// by SetData, not from this argument.
		/// </summary>
		public ucCondFileExists(ICondition condition)
		{
            // Any exception is shown in an error dialog instead of being thrown, so a failure
            // leaves a partly built control that still works.
            try
            {
                //
                // Required for Windows Form Designer support
                //
                InitializeComponent();

                FontUtils.UpdateFont(this);

                // Restores the size saved in Dispose, so a user's resize is kept between sessions.
                LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

                _condition = condition;

                // The order of these three items must match the index switch in SetData and
                // GetData.
                comboCheck.Items.Add(ResourceUtils.GetString("ALLFORMS_COMBO_RANGE_ANYATTACHMANET"));
                comboCheck.Items.Add(ResourceUtils.GetString("ALLFORMS_COMBO_RANGE_INLINEATTACHMENT"));
                comboCheck.Items.Add(ResourceUtils.GetString("ALLFORMS_COMBO_RANGE_STANDARDATTACHMENT"));
                // Replaces the designer's placeholder text "exists" with the localized string.
                lblExists.Text = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMFILEEXISTS_LBLEXISTS");
            }
            catch (Exception ex)
            {
                frmException f = new frmException(ex);
                f.ShowDialog();
            }
		}
        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    // Saves the size before disposing, while the control still has valid
                    // dimensions.
                    LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                // Runs for both values of disposing; only the size save and the component cleanup
                // need disposing to be true.
                base.Dispose(disposing);
            }
            catch (Exception ex)
            {
                frmException f = new frmException(ex);
                f.ShowDialog();
            }
        }
        #endregion

        #region Properties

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
            // Fixed lower bound for the layout, whatever the designer size is.
            get { return new Size(360, 180); }
        }
        #endregion

        #region SetData,GetData
        public override void SetData(IAlbeNixEmailComponent component, string Data)
        {
            try
            {
                _component = component;

                //for an old condition
                if (Data.IndexOf("I") != -1 && Data.IndexOf("N") == -1)
                {
                    comboCheck.SelectedIndex = 1;
                }
                else if (Data.IndexOf("I") == -1 && Data.IndexOf("N") != -1)
                {
                    comboCheck.SelectedIndex = 2;
                }
                else
                {
                    comboCheck.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                frmException f = new frmException(ex);
                f.ShowDialog();
            }
        }

		/// <summary>
		/// Data always ends as one of three strings, and each maps back through SetData to the same
		/// index: "I|N" to 0, "I" to 1, "N" to 2.
		/// </summary>
		public override  void GetData(out string Data, out string Description)
		{
			// Outputs are set first so that callers get empty strings if the switch throws.
			Data="";
			Description="";

            try
            {
                switch (comboCheck.SelectedIndex)
                {
                    // The default case also covers index -1 (nothing selected), so that state
                    // saves as any attachment.
                    default:
                        // The pipe is only a separator; SetData ignores it and checks for the two
                        // letters alone.
                        Data += "I|N";
                        // "file exists"
                        Description = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMFILEEXISTS_DESCRIPTION_ANY");
                        break;
                    case 1:
                        Data += "I";
                        // "inline file exists"
                        Description = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMFILEEXISTS_DESCRIPTION_INLINE");
                        break;
                    case 2:
                        Data += "N";
                        // "non inline file exists"
                        Description = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMFILEEXISTS_DESCRIPTION_NONINLINE");
                        break;
                }
            }
            catch (Exception ex)
            {
                frmException f = new frmException(ex);
                f.ShowDialog();
            }
		}

		public override bool ValidateSelection(bool ShowMessage)
		{
            try
            {
                // Only a missing selection fails validation. If checking throws, the method still
                // returns true.
                if (comboCheck.SelectedIndex == -1)
                {
                    if (ShowMessage == true)
                    {
                        // FindForm makes the form that hosts this control the owner of the message
                        // box.
                        MessageBox.Show(this.FindForm()
                                        ,
                            //"You must specify attachment type."
                                        ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMFILEEXISTS_VALIDATION_NOOPTIONSPECIFIED")
                                        ,
                                        ResourceUtils.GetString("MSGBOX_ERROR_CAPTION")
                                        , MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                frmException f = new frmException(ex);
                f.ShowDialog();
            }
			return true;
		}

		#endregion

        #region Resize
        /// <summary>
        /// This handler is attached to this control's Resize event in InitializeComponent, whatever
        /// its name suggests. Because panelOptions is docked Left, its height follows the control's
        /// height.
        /// </summary>
        private void ucCondFileSize_Resize(object sender, System.EventArgs e)
        {
            try
            {
                // Keeps the combo row near the vertical middle. With a panel height of 100, the
                // top spacer becomes 40.
                panelOptionsTop.Height = panelOptions.Height / 2 - 10;
            }
            catch (Exception ex)
            {
                frmException f = new frmException(ex);
                f.ShowDialog();
            }
        }
        #endregion

        #region Controller Events

        #region Dropdown events
        private void comboCheck_TextBoxArea_MouseDown(object sender, MouseEventArgs e)
        {
            // The text area is read-only, so a click toggles the dropdown to make the whole field
            // act like a button.
            comboCheck.DroppedDown = !comboCheck.DroppedDown;
        }

        #endregion

        #endregion

        #region Windows Form Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucCondFileExists));
            this.picCategory = new System.Windows.Forms.PictureBox();
            this.picCaption = new System.Windows.Forms.PictureBox();
            this.panelOptions = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.winPanel2 = new Xceed.Editors.WinPanel();
            this.comboCheck = new Xceed.Editors.WinComboBox();
            this.btnCheck = new Xceed.Editors.WinButton();
            this.panelOptionsTop = new System.Windows.Forms.Panel();
            this.lblExists = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelOptions.SuspendLayout();
            this.panel2.SuspendLayout();
            this.winPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboCheck)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboCheck.DropDownControl)).BeginInit();
            this.comboCheck.SuspendLayout();
            this.SuspendLayout();
            // 
            // picCategory
            // 
            this.picCategory.Image = ((System.Drawing.Image)(resources.GetObject("picCategory.Image")));
            this.picCategory.Location = new System.Drawing.Point(4, 56);
            this.picCategory.Name = "picCategory";
            this.picCategory.Size = new System.Drawing.Size(20, 24);
            this.picCategory.TabIndex = 17;
            this.picCategory.TabStop = false;
            this.picCategory.Visible = false;
            // 
            // picCaption
            // 
            this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
            this.picCaption.Location = new System.Drawing.Point(28, 56);
            this.picCaption.Name = "picCaption";
            this.picCaption.Size = new System.Drawing.Size(20, 20);
            this.picCaption.TabIndex = 13;
            this.picCaption.TabStop = false;
            this.picCaption.Visible = false;
            // 
            // panelOptions
            // 
            this.panelOptions.Controls.Add(this.panel2);
            this.panelOptions.Controls.Add(this.panelOptionsTop);
            this.panelOptions.Controls.Add(this.picCategory);
            this.panelOptions.Controls.Add(this.picCaption);
            this.panelOptions.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelOptions.Location = new System.Drawing.Point(0, 0);
            this.panelOptions.Name = "panelOptions";
            this.panelOptions.Size = new System.Drawing.Size(288, 100);
            this.panelOptions.TabIndex = 18;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblExists);
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Controls.Add(this.winPanel2);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 20);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(288, 20);
            this.panel2.TabIndex = 24;
            // 
            // winPanel2
            // 
            this.winPanel2.Controls.Add(this.comboCheck);
            this.winPanel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.winPanel2.Location = new System.Drawing.Point(0, 0);
            this.winPanel2.Name = "winPanel2";
            this.winPanel2.Size = new System.Drawing.Size(180, 20);
            this.winPanel2.TabIndex = 2;
            // 
            // comboCheck
            // 
            this.comboCheck.AllowFreeText = false;
            this.comboCheck.Columns.AddRange(new Xceed.Editors.ColumnInfo[] {
            new Xceed.Editors.ColumnInfo("Column1", typeof(string), 100, -1, Xceed.Editors.ColumnSortDirection.None, true)});
            this.comboCheck.Controls.Add(this.comboCheck.TextBoxArea);
            this.comboCheck.Controls.Add(this.btnCheck);
            this.comboCheck.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboCheck.DropDownButton = this.btnCheck;
            this.comboCheck.DropDownControl.Size = new System.Drawing.Size(178, 48);
            this.comboCheck.DropDownControl.TabIndex = 0;
            this.comboCheck.DropDownResizable = false;
            this.comboCheck.Location = new System.Drawing.Point(0, 0);
            this.comboCheck.Name = "comboCheck";
            this.comboCheck.Size = new System.Drawing.Size(180, 20);
            this.comboCheck.TabIndex = 2;
            // 
            // comboCheck.TextBoxArea
            // 
            this.comboCheck.TextBoxArea.Cursor = System.Windows.Forms.Cursors.Default;
            this.comboCheck.TextBoxArea.HideCaret = true;
            this.comboCheck.TextBoxArea.Name = "";
            this.comboCheck.TextBoxArea.ReadOnly = true;
            this.comboCheck.TextBoxArea.SelectOnFocus = true;
            this.comboCheck.TextBoxArea.TabIndex = 0;
            this.comboCheck.TextBoxArea.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboCheck_TextBoxArea_MouseDown);
            this.comboCheck.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // btnCheck
            // 
            this.btnCheck.BackColor = System.Drawing.SystemColors.Control;
            this.btnCheck.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.OfficeXP, Xceed.Editors.ButtonImageType.ComboBox);
            this.btnCheck.CanSelect = false;
            this.btnCheck.CausesValidation = false;
            this.btnCheck.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnCheck.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnCheck.Location = new System.Drawing.Point(162, 0);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(16, 18);
            this.btnCheck.TabIndex = 1;
            // 
            // panelOptionsTop
            // 
            this.panelOptionsTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelOptionsTop.Location = new System.Drawing.Point(0, 0);
            this.panelOptionsTop.Name = "panelOptionsTop";
            this.panelOptionsTop.Size = new System.Drawing.Size(288, 20);
            this.panelOptionsTop.TabIndex = 0;
            // 
            // lblExists
            // 
            this.lblExists.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblExists.Location = new System.Drawing.Point(184, 0);
            this.lblExists.Name = "lblExists";
            this.lblExists.Size = new System.Drawing.Size(104, 20);
            this.lblExists.TabIndex = 3;
            this.lblExists.Text = "exists";
            this.lblExists.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(180, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(4, 20);
            this.panel1.TabIndex = 4;
            // 
            // ucCondFileExists
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.panelOptions);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Name = "ucCondFileExists";
            this.Size = new System.Drawing.Size(308, 100);
            this.Resize += new System.EventHandler(this.ucCondFileSize_Resize);
            this.panelOptions.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.winPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboCheck.DropDownControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboCheck)).EndInit();
            this.comboCheck.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

	}
}
