/*
 * Final wizard step for an IP range: it edits the range's name, description and enabled flag. Init
 * copies these from the IIpRange held in ItemDataList.Object into the controls. ValidateData
 * writes the control values back into that object and, in add mode, rejects a blank or
 * already-used name. GetNextStep stores that object as a new range and then adds each element
 * found in ItemDataList.AdditionalObjects["ITEMS"]. Since GetNextStep reads only the object, edits
 * reach storage only if ValidateData has run first.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Admin.Common;
using System.Collections.Generic;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using System.Reflection;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// Summary description for ucStep3.
	/// </summary>
	public class ucStep3 : ucBaseWizard
	{
		#region UserControls

        /// <summary>
        /// Hidden at design time; its image is used only as the wizard and properties image that
        /// Init hands back.
        /// </summary>
        private PictureBox picCaption;
        private Xceed.Editors.WinPanel winPanel1;
        private Xceed.Editors.WinCheckBox chkEnable;
        private Xceed.Editors.WinPanel winPanel2;
        private Xceed.Editors.WinTextBox txtIPRNGDesc;
        private Label lblIPRNGDesc;
        private Panel panelSep1;
        private Xceed.Editors.WinTextBox txtIPRNGName;
        private Label lblIPRNGName;
		#endregion

		#region Disposing, Constructors

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// InitializeComponent must run first, because the font, size and text calls that follow
		/// act on the controls it creates. Any error is shown in a dialog instead of being thrown,
		/// so the control can come out partly set up.
		/// </summary>
		public ucStep3()
		{
            try
            {
                // This call is required by the Windows.Forms Designer.
                InitializeComponent();

                FontUtils.UpdateFont(this);
                // Restores a stored size for this control; Dispose stores it again with
                // SaveControlSize.
                LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);

                lblIPRNGName.Text = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_IPRNG_STEP3_LBLIPRNGNAME");
                lblIPRNGDesc.Text = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_IPRNG_STEP3_LBLIPRNGDESC");

                chkEnable.Text = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_IPRNG_STEP3_CHKENABLE");
            }
            catch (Exception exception)
            {
                frmException exceptionDlg = new frmException(exception);
                exceptionDlg.ShowDialog();
            }
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            try
            {
                if (disposing)
                {
                    // Saves the size only on an explicit dispose, while the child controls still
                    // exist.
                    LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);

                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                // Sits inside the try, so a failure in base disposal is also reported through the
                // exception dialog.
                base.Dispose(disposing);
            }
            catch (Exception exception)
            {
                frmException exceptionDlg = new frmException(exception);
                exceptionDlg.ShowDialog();
            }
		}

		#endregion

        #region Utility

        /// <summary>
        /// Reports this as step 3 of 3 with both Back and Next enabled. In properties mode the
        /// title and description both use the same generic tab caption.
        /// </summary>
        public override void Init(
            out string Title,
            out string TitleDesc,
            out string InformationText,
            out Image WizardImage,
            out Image PropertiesImage,
            out int StepIndex,
            out int StepCount,
            out bool EnableBack,
            out bool EnableNext)
        {
            StepIndex = 3;
            StepCount = 3;

            if (PropertiesMode)
            {
                Title = ResourceUtils.GetString("ALLFORMS_TABDESC");
                TitleDesc = ResourceUtils.GetString("ALLFORMS_TABDESC");
            }
            else
            {
                Title = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_IPRNG_STEP3_TITLE");
                TitleDesc = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_IPRNG_STEP3_TITLEDESC");
            }

            InformationText = "";

            WizardImage = picCaption.Image;
            PropertiesImage = picCaption.Image;

            EnableBack = true;
            EnableNext = true;

            // Each read uses an "as" cast. If the object is not an IIpRange, the member access
            // throws, the dialog is shown, and the controls keep their designer defaults.
            try
            {
                // Init
                chkEnable.Checked = (ItemDataList.Object as IIpRange).Enabled;
                txtIPRNGName.Text = (ItemDataList.Object as IIpRange).Name;
                txtIPRNGDesc.Text = (ItemDataList.Object as IIpRange).Description;
                txtIPRNGName.Focus();

                // When editing an existing range, the name row and its separator are hidden.
                // ValidateData likewise skips its name checks in this mode.
                if (PropertiesMode)
                {
                    lblIPRNGName.Visible = false;
                    txtIPRNGName.Visible = false;
                    panelSep1.Visible = false;
                }
            }
            catch (Exception exception)
            {
                frmException exceptionDlg = new frmException(exception);
                exceptionDlg.ShowDialog();
            }
        }

        /// <summary>
        /// Copies the controls into the shared object before any check, so the object is changed
        /// even when validation then fails. After an exception has been reported, control falls
        /// through to return true.
        /// </summary>
        public override bool ValidateData(bool ShowMessages) 
        {
            TableIpRange TableIPRange;

            try
            {
                // Update data

                (ItemDataList.Object as IIpRange).Name = txtIPRNGName.Text;
                (ItemDataList.Object as IIpRange).Description = txtIPRNGDesc.Text;
                (ItemDataList.Object as IIpRange).Enabled = chkEnable.Checked;

                // Check on other controls

                if (!PropertiesMode) // If AddMode
                {
                    // The name is trimmed before the check, so a name of "   " counts as empty and
                    // is rejected.
                    if (txtIPRNGName.Text.Trim().Length == 0)
                    {
                        if (ShowMessages)
                        {
                            MessageBox.Show(this,
                                ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_IPRNG_STEP3_VALIDATION_NONAMESPECIFIED"),
                                ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                        }
                        txtIPRNGName.Focus();
                        return false;
                    }

                    // The table object is opened per call and disposed by the using block,
                    // whatever the check returns.
                    using (TableIPRange = new TableIpRange(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                    {
                        // The current object is passed along with the typed name; a true result
                        // blocks the step and returns focus to the name box.
                        if (TableIPRange.IpRangeExists(txtIPRNGName.Text, (IIpRange)ItemDataList.Object))
                        {
                            if (ShowMessages)
                            {
                                MessageBox.Show(FindForm(),
                                    ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_SURBL_STEP2_VALIDATION_ITEMEXISTS", txtIPRNGName.Text),
                                    ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                            }
                            txtIPRNGName.Focus();
                            return false;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                frmException exceptionDlg = new frmException(exception);
                exceptionDlg.ShowDialog();
            }

            return true;
        }

        /// <summary>
        /// Builds a new step 2 control on every call; returns null if its construction throws.
        /// </summary>
        public override ucBaseWizard GetPrevStep()
        {
            try
            {
                return new ucStep2();
            }
            catch (Exception exception)
            {
                frmException exceptionDlg = new frmException(exception);
                exceptionDlg.ShowDialog();
            }
            return null;
        }

        /// <summary>
        /// Saves the range and its elements, then returns null on every path, whether saving
        /// succeeded or the error dialog was shown.
        /// </summary>
        public override ucBaseWizard GetNextStep()
        {
            TableIpRange tableIpRange;
            TableIPRangeElem tableIpRangeElem;
            IIpRange ipRange;

            try
            {
                // Add this filter to DB

                using (ProgressForm progressForm = new ProgressForm(FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_SAVING"), false))
                {
                    // The progress form stays open, and the table stays in use, until all inserts
                    // below have finished.
                    using (tableIpRange = new TableIpRange(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                    {
                        ipRange = (IIpRange)ItemDataList.Object;
                        // ipRange is replaced with the object AddIpRange returns, so the elements
                        // below are tied to the stored range. The order id comes from
                        // tableIpRange.NextOrderId and the folder from the base wizard.
                        ipRange = tableIpRange.AddIpRange(
                            Installation.User,
                            tableIpRange.NextOrderId,
                            Folder,
                            ipRange.Type,
                            ipRange.Scope,
                            ipRange.Name,
                            ipRange.Description,
                            ipRange.Enabled,
                            ipRange.ProcessNext,
                            ipRange.GenericAction,
                            ipRange.Log);

                        // Elements are added one by one after the range. If one fails, the range
                        // and any earlier elements stay added, because nothing here removes them.
                        using (tableIpRangeElem = new TableIPRangeElem(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                        {
                            // The "ITEMS" entry is enumerated as a plain IEnumerable, and each
                            // item is cast to IIpRangeElem; only its type, address and mask are
                            // copied.
                            foreach (QuariTo.AlbeNix.Email.Data.Common.IIpRangeElem item in (IEnumerable)ItemDataList.AdditionalObjects["ITEMS"])
                            {
                                tableIpRangeElem.AddIpRangeElem(Installation.User,
                                    ipRange,
                                    item.Type,
                                    item.IpAddress,
                                    item.Mask);
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                frmException exceptionDlg = new frmException(exception);
                exceptionDlg.ShowDialog();
            }

            return null;
        }

        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucStep3));
            this.picCaption = new System.Windows.Forms.PictureBox();
            this.winPanel1 = new Xceed.Editors.WinPanel();
            this.chkEnable = new Xceed.Editors.WinCheckBox();
            this.winPanel2 = new Xceed.Editors.WinPanel();
            this.txtIPRNGDesc = new Xceed.Editors.WinTextBox();
            this.lblIPRNGDesc = new System.Windows.Forms.Label();
            this.panelSep1 = new System.Windows.Forms.Panel();
            this.txtIPRNGName = new Xceed.Editors.WinTextBox();
            this.lblIPRNGName = new System.Windows.Forms.Label();
            this.winPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtIPRNGDesc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIPRNGName)).BeginInit();
            this.SuspendLayout();
            // 
            // picCaption
            // 
            this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
            this.picCaption.Location = new System.Drawing.Point(8, 260);
            this.picCaption.Name = "picCaption";
            this.picCaption.Size = new System.Drawing.Size(28, 32);
            this.picCaption.TabIndex = 17;
            this.picCaption.TabStop = false;
            this.picCaption.Visible = false;
            // 
            // winPanel1
            // 
            this.winPanel1.Controls.Add(this.chkEnable);
            this.winPanel1.Controls.Add(this.winPanel2);
            this.winPanel1.Controls.Add(this.txtIPRNGDesc);
            this.winPanel1.Controls.Add(this.lblIPRNGDesc);
            this.winPanel1.Controls.Add(this.panelSep1);
            this.winPanel1.Controls.Add(this.txtIPRNGName);
            this.winPanel1.Controls.Add(this.lblIPRNGName);
            this.winPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.winPanel1.Location = new System.Drawing.Point(0, 0);
            this.winPanel1.Name = "winPanel1";
            this.winPanel1.Size = new System.Drawing.Size(492, 144);
            this.winPanel1.TabIndex = 29;
            this.winPanel1.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // chkEnable
            // 
            this.chkEnable.Checked = false;
            this.chkEnable.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chkEnable.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkEnable.Location = new System.Drawing.Point(0, 112);
            this.chkEnable.Name = "chkEnable";
            this.chkEnable.Size = new System.Drawing.Size(492, 20);
            this.chkEnable.TabIndex = 31;
            this.chkEnable.Text = "enable";
            this.chkEnable.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // winPanel2
            // 
            this.winPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.winPanel2.Location = new System.Drawing.Point(0, 108);
            this.winPanel2.Name = "winPanel2";
            this.winPanel2.Size = new System.Drawing.Size(492, 4);
            this.winPanel2.TabIndex = 25;
            // 
            // txtIPRNGDesc
            // 
            this.txtIPRNGDesc.Controls.Add(this.txtIPRNGDesc.TextBoxArea);
            this.txtIPRNGDesc.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtIPRNGDesc.DropDownButton = null;
            this.txtIPRNGDesc.Location = new System.Drawing.Point(0, 56);
            this.txtIPRNGDesc.Name = "txtIPRNGDesc";
            this.txtIPRNGDesc.Size = new System.Drawing.Size(492, 52);
            this.txtIPRNGDesc.TabIndex = 24;
            // 
            // txtIPRNGDesc.TextBoxArea
            // 
            this.txtIPRNGDesc.TextBoxArea.AcceptsReturn = true;
            this.txtIPRNGDesc.TextBoxArea.MaxLength = 200;
            this.txtIPRNGDesc.TextBoxArea.Multiline = true;
            this.txtIPRNGDesc.TextBoxArea.Name = "";
            this.txtIPRNGDesc.TextBoxArea.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtIPRNGDesc.TextBoxArea.SelectOnFocus = true;
            this.txtIPRNGDesc.TextBoxArea.TabIndex = 0;
            // 
            // lblIPRNGDesc
            // 
            this.lblIPRNGDesc.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblIPRNGDesc.Location = new System.Drawing.Point(0, 40);
            this.lblIPRNGDesc.Name = "lblIPRNGDesc";
            this.lblIPRNGDesc.Size = new System.Drawing.Size(492, 16);
            this.lblIPRNGDesc.TabIndex = 23;
            this.lblIPRNGDesc.Text = "PP30_FILTERS_WIZARD_STEP3_LBLFILTERDESC";
            // 
            // panelSep1
            // 
            this.panelSep1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSep1.Location = new System.Drawing.Point(0, 36);
            this.panelSep1.Name = "panelSep1";
            this.panelSep1.Size = new System.Drawing.Size(492, 4);
            this.panelSep1.TabIndex = 22;
            // 
            // txtIPRNGName
            // 
            this.txtIPRNGName.Controls.Add(this.txtIPRNGName.TextBoxArea);
            this.txtIPRNGName.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtIPRNGName.DropDownButton = null;
            this.txtIPRNGName.Location = new System.Drawing.Point(0, 16);
            this.txtIPRNGName.Name = "txtIPRNGName";
            this.txtIPRNGName.Size = new System.Drawing.Size(492, 20);
            this.txtIPRNGName.TabIndex = 20;
            // 
            // txtIPRNGName.TextBoxArea
            // 
            this.txtIPRNGName.TextBoxArea.MaxLength = 100;
            this.txtIPRNGName.TextBoxArea.Name = "";
            this.txtIPRNGName.TextBoxArea.SelectOnFocus = true;
            this.txtIPRNGName.TextBoxArea.TabIndex = 0;
            // 
            // lblIPRNGName
            // 
            this.lblIPRNGName.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblIPRNGName.Location = new System.Drawing.Point(0, 0);
            this.lblIPRNGName.Name = "lblIPRNGName";
            this.lblIPRNGName.Size = new System.Drawing.Size(492, 16);
            this.lblIPRNGName.TabIndex = 19;
            this.lblIPRNGName.Text = "PP30_FILTERS_WIZARD_STEP3_LBLFILTERNAME";
            // 
            // ucStep3
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.winPanel1);
            this.Controls.Add(this.picCaption);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ucStep3";
            this.Size = new System.Drawing.Size(492, 316);
            this.winPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtIPRNGDesc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIPRNGName)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
