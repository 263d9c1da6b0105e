/*
 * Lets the user choose whether a monitored folder's display is paged and how many items each page
 * holds. LoadPropertyData stores the setting item in ItemDataList. Init copies its Paging and
 * ItemsPerPage values into the radio buttons and the page-size box, and SavePropertyData writes
 * the control values back and persists them through TableSettings. Init and SavePropertyData both
 * read the item that LoadPropertyData placed in ItemDataList.Object, so it has to be called first.
 * The event handlers keep the page-size box enabled only while paging is on and limit its value to
 * whole numbers from 1 to 9999.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

using Xceed.Editors;
using Xceed.UI;

using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
    public class ucStep_FolderOptions : QuariTo.AlbeNix.Email.Admin.Common.ucBaseWizard
    {
        /// <summary>
        /// Hidden at runtime; it only carries the resource image that Init hands back as both the
        /// wizard image and the properties image.
        /// </summary>
        private System.Windows.Forms.PictureBox picCaption;
        private System.Windows.Forms.RadioButton radioNoPaging;
        private System.Windows.Forms.RadioButton radioUsePaging;
        private Xceed.Editors.WinPanel panelPaging;
        private Xceed.Editors.WinPanel panelPagingLeft;
        private System.Windows.Forms.Label lblPageSize;
        private Xceed.Editors.WinNumericTextBox txtPageSize;
        /// <summary>
        /// InitializeComponent never assigns this container, so it stays null and the null check in
        /// Dispose skips it.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public ucStep_FolderOptions()
        {
            // The controls have to exist before the font update and the localized texts below can
            // be applied to them.
            InitializeComponent();

            // do post-initialization font-setting
            FontUtils.UpdateFont(this);

            // These resource strings replace the placeholder texts set in InitializeComponent.
            radioNoPaging.Text = ResourceUtils.GetString("PP4_FOLDERS_STEP_FOLDEROPTIONS_RADIONOPAGING");
            radioUsePaging.Text = ResourceUtils.GetString("PP4_FOLDERS_STEP_FOLDEROPTIONS_RADIOUSEPAGING");
            lblPageSize.Text = ResourceUtils.GetString("PP4_FOLDERS_STEP_FOLDEROPTIONS_LBLPAGESIZE");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Reports this page as step 1 of 1 with Back and Next enabled and an empty information
        /// text, then loads the stored values into the controls.
        /// </summary>
        public override void Init(out string Title, out string TitleDesc, out string InformationText, out Image WizardImage, out Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
        {
            Title = ResourceUtils.GetString("PP4_FOLDERS_STEP_FOLDEROPTIONS_TITLE");
            TitleDesc = ResourceUtils.GetString("PP4_FOLDERS_STEP_FOLDEROPTIONS_TITLEDESC");
            InformationText = "";
            WizardImage = picCaption.Image;
            PropertiesImage = picCaption.Image;
            StepIndex = 1;
            StepCount = 1;
            EnableBack = true;
            EnableNext = true;

            try
            {
                // Both lookups use "as" casts, so a setting that is not an ISetting holding
                // IMonitoringFolderDisplaySettings fails with a NullReferenceException, which the
                // catch below shows in the exception dialog instead of throwing out of Init.
                switch ((((ItemDataList.Object as ISetting).Data as IMonitoringFolderDisplaySettings).Paging))
                {
                    case MonitoringFolderPagingEnum.Yes:
                        // Checking this button raises radioUsePaging_CheckedChanged, which enables
                        // the page-size panel, and the other radio button in the same container is
                        // cleared automatically.
                        radioUsePaging.Checked = true;
                        break;

                    // Any Paging value other than Yes or No leaves the designer default, so "no
                    // paging" stays selected.
                    case MonitoringFolderPagingEnum.No:
                        radioNoPaging.Checked = true;
                        break;
                }

                // The stored size is loaded even when paging is off, so the number is kept and
                // shown again if the user switches paging back on.
                txtPageSize.Value = ((ItemDataList.Object as ISetting).Data as IMonitoringFolderDisplaySettings).ItemsPerPage;
            }
            catch (Exception ex)
            {
                // All out parameters were assigned before the try, so Init still returns normally
                // once the dialog closes.
                QuariTo.AlbeNix.Email.Admin.Common.frmException dlgException = new QuariTo.AlbeNix.Email.Admin.Common.frmException(ex);
                dlgException.ShowDialog();
            }
        }

        /// <summary>
        /// Always accepts; the page-size range is enforced instead by txtPageSize_Validating, which
        /// cancels leaving the box for out-of-range values.
        /// </summary>
        public override bool ValidateData(bool ShowMessages)
        {
            return true;
        }

        public override bool LoadPropertyData(object Item)
        {
            // Unlike Init and SavePropertyData, this method has no try block, so an item that is
            // not an ISetting throws here after Object has already been set.
            ItemDataList.Object = Item;
            // LastModified is captured from the loaded item, so it reflects the state when the
            // item was loaded.
            ItemDataList.LastModified = (Item as ISetting).LastModified;

            return true;
        }

        public override bool SavePropertyData()
        {
            try
            {
                // A TableSettings instance is opened for each save and disposed by the using block
                // whether UpdateSetting returns or throws.
                using (TableSettings Settings = new TableSettings(Installation, Computer.Pipes.Configuration))
                {
                    ISetting Setting = ItemDataList.Object as ISetting;
                    IMonitoringFolderDisplaySettings Data = Setting.Data as IMonitoringFolderDisplaySettings;

                    // Paging is taken only from radioUsePaging, so any state where it is unchecked
                    // saves No.
                    Data.Paging = (radioUsePaging.Checked) ? MonitoringFolderPagingEnum.Yes : MonitoringFolderPagingEnum.No;
                    // The box's DataType is int, so a typed 25, for example, is saved as
                    // ItemsPerPage 25.
                    Data.ItemsPerPage = Convert.ToInt32(txtPageSize.Value);

                    Settings.UpdateSetting(Installation.User, Setting.Type, Setting.Name, Setting.Version, Data);
                }
            }
            catch (Exception ex)
            {
                QuariTo.AlbeNix.Email.Admin.Common.frmException dlgException = new QuariTo.AlbeNix.Email.Admin.Common.frmException(ex);
                dlgException.ShowDialog();
                return false;
            }

            // Returns true only when the save succeeded; a failure shows the exception dialog and returns false.
            return true;
        }

        private void radioUsePaging_CheckedChanged(object sender, EventArgs e)
        {
            // The page-size panel is enabled only while "use paging" is checked; its designer
            // default is disabled to match "no paging" being checked at start.
            panelPaging.Enabled = radioUsePaging.Checked;
        }

        /// <summary>
        /// Attached in InitializeComponent to the box's inner TextBoxArea rather than to
        /// txtPageSize itself.
        /// </summary>
        private void txtPageSize_TextBoxArea_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Blocks the decimal separators and the minus sign at the keystroke, so only whole
            // non-negative numbers can be typed before range validation runs.
            if ((e.KeyChar == ',') || (e.KeyChar == '.') || (e.KeyChar == '-'))
            {
                // Marking the key as handled drops the character before it reaches the text.
                e.Handled = true;
            }
        }

        private void txtPageSize_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                // For example, 25 passes, while 0 or 12000 shows the error and cancels.
                int MessageMin = 1;
                int MessageMax = 9999;

                // The range is 1 to 9999 inclusive; a value of 0 or 10000 cancels validation and
                // keeps focus in the box. Any exception here, such as an empty value failing the
                // int cast, is swallowed and validation passes.
                if ((int)(sender as WinNumericTextBox).Value < MessageMin || (int)(sender as WinNumericTextBox).Value > MessageMax)
                {
                    // The message is shown only while the box is enabled, but out-of-range input
                    // is still cancelled either way.
                    if ((sender as WinNumericTextBox).Enabled)
                    {
                        // The two bounds are passed as arguments to the resource message.
                        System.Windows.Forms.MessageBox.Show(FindForm(), ResourceUtils.GetString("ALLFORMS_NUMERICVALUEINVALID", MessageMin.ToString(), MessageMax.ToString()), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    e.Cancel = true;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Docked controls are added in reverse of their on-screen order because WinForms docks the
        /// most recently added control first. This stacks "no paging", "use paging" and the
        /// page-size row from the top, and inside that row places the 16-pixel spacer, the label
        /// and the box from the left.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucStep_FolderOptions));
            this.picCaption = new System.Windows.Forms.PictureBox();
            this.radioNoPaging = new System.Windows.Forms.RadioButton();
            this.radioUsePaging = new System.Windows.Forms.RadioButton();
            this.panelPaging = new Xceed.Editors.WinPanel();
            this.txtPageSize = new Xceed.Editors.WinNumericTextBox();
            this.lblPageSize = new System.Windows.Forms.Label();
            this.panelPagingLeft = new Xceed.Editors.WinPanel();
            this.panelPaging.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPageSize)).BeginInit();
            this.SuspendLayout();
            // 
            // picCaption
            // 
            this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
            this.picCaption.Location = new System.Drawing.Point(20, 120);
            this.picCaption.Name = "picCaption";
            this.picCaption.Size = new System.Drawing.Size(32, 32);
            this.picCaption.TabIndex = 7;
            this.picCaption.TabStop = false;
            this.picCaption.Visible = false;
            // 
            // radioNoPaging
            // 
            this.radioNoPaging.Checked = true;
            this.radioNoPaging.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioNoPaging.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioNoPaging.Location = new System.Drawing.Point(0, 0);
            this.radioNoPaging.Name = "radioNoPaging";
            this.radioNoPaging.Size = new System.Drawing.Size(504, 20);
            this.radioNoPaging.TabIndex = 8;
            this.radioNoPaging.TabStop = true;
            this.radioNoPaging.Text = "no paging";
            // 
            // radioUsePaging
            // 
            this.radioUsePaging.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioUsePaging.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioUsePaging.Location = new System.Drawing.Point(0, 20);
            this.radioUsePaging.Name = "radioUsePaging";
            this.radioUsePaging.Size = new System.Drawing.Size(504, 20);
            this.radioUsePaging.TabIndex = 9;
            this.radioUsePaging.Text = "use paging";
            this.radioUsePaging.CheckedChanged += new System.EventHandler(this.radioUsePaging_CheckedChanged);
            // 
            // panelPaging
            // 
            this.panelPaging.Controls.Add(this.txtPageSize);
            this.panelPaging.Controls.Add(this.lblPageSize);
            this.panelPaging.Controls.Add(this.panelPagingLeft);
            this.panelPaging.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelPaging.Enabled = false;
            this.panelPaging.Location = new System.Drawing.Point(0, 40);
            this.panelPaging.Name = "panelPaging";
            this.panelPaging.Size = new System.Drawing.Size(504, 20);
            this.panelPaging.TabIndex = 10;
            this.panelPaging.UIStyle = Xceed.UI.UIStyle.WindowsClassic;
            // 
            // txtPageSize
            // 
            this.txtPageSize.AllowDropDown = false;
            this.txtPageSize.Controls.Add(this.txtPageSize.TextBoxArea);
            this.txtPageSize.DataType = typeof(int);
            this.txtPageSize.Dock = System.Windows.Forms.DockStyle.Left;
            this.txtPageSize.DropDownButton = null;
            this.txtPageSize.DropDownControl.CausesValidation = false;
            this.txtPageSize.DropDownControl.Size = new System.Drawing.Size(135, 110);
            this.txtPageSize.DropDownControl.TabIndex = 0;
            this.txtPageSize.Location = new System.Drawing.Point(180, 0);
            this.txtPageSize.Name = "txtPageSize";
            this.txtPageSize.Size = new System.Drawing.Size(60, 20);
            this.txtPageSize.TabIndex = 11;
            this.txtPageSize.TextBoxArea.Name = "";
            this.txtPageSize.TextBoxArea.TabIndex = 0;
            this.txtPageSize.TextBoxArea.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPageSize_TextBoxArea_KeyPress);
            this.txtPageSize.Validating += new System.ComponentModel.CancelEventHandler(this.txtPageSize_Validating);
            // 
            // lblPageSize
            // 
            this.lblPageSize.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblPageSize.Location = new System.Drawing.Point(16, 0);
            this.lblPageSize.Name = "lblPageSize";
            this.lblPageSize.Size = new System.Drawing.Size(170, 20);
            this.lblPageSize.TabIndex = 1;
            this.lblPageSize.Text = "Page size:";
            this.lblPageSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelPagingLeft
            // 
            this.panelPagingLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelPagingLeft.Location = new System.Drawing.Point(0, 0);
            this.panelPagingLeft.Name = "panelPagingLeft";
            this.panelPagingLeft.Size = new System.Drawing.Size(16, 20);
            this.panelPagingLeft.TabIndex = 0;
            // 
            // ucStep_FolderOptions
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.panelPaging);
            this.Controls.Add(this.radioUsePaging);
            this.Controls.Add(this.radioNoPaging);
            this.Controls.Add(this.picCaption);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ucStep_FolderOptions";
            this.Size = new System.Drawing.Size(504, 204);
            this.panelPaging.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtPageSize)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
