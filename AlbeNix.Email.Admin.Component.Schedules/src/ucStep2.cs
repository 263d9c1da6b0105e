/*
 * A wizard and property page that edits the name and description of the schedule held in
 * ItemDataList.Object. Init copies both values into the text boxes. ValidateData copies them back
 * and, in wizard mode, rejects a blank name or one that already exists. GetNextStep then stores
 * the schedule through TableSchedule.AddSchedule. It reads the fields from the object, not from
 * the text boxes, so edits reach the store only after ValidateData has copied them. Exceptions are
 * shown in an frmException dialog instead of being rethrown. Each page's size is restored in the
 * constructor and saved in Dispose, keyed by this assembly.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Data;
using System.Windows.Forms;
using Xceed.Editors;
using Xceed.UI;
using Xceed.SmartUI;
using Xceed.SmartUI.Controls;
using Xceed.Grid;

using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Admin.Component
{	
	public class ucStep2 : ucBaseWizard
	{
        private Xceed.Editors.WinPanel winPanel1;
        private System.Windows.Forms.Label lblScheduleName;
        private Xceed.Editors.WinTextBox txtScheduleName;
        private System.Windows.Forms.Panel panelSep1;
        private System.Windows.Forms.Label lblScheduleDesc;
        private Xceed.Editors.WinTextBox txtScheduleDesc;
        private System.Windows.Forms.PictureBox picCaption;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

		/// <summary>
		/// InitializeComponent must run first, because every later step touches the controls it
		/// creates. If any step throws, the dialog is shown and a partly set up control is still
		/// returned.
		/// </summary>
		public ucStep2()
		{
            try
            {
                InitializeComponent();

                FontUtils.UpdateFont(this);

                LayoutUtils.LoadControlSize(typeof(ucStep2).Assembly, this);

                lblScheduleName.Text = ResourceUtils.GetString("PP4_SCHEDULES_WIZARD_STEP2_LBLSCHEDULENAME");
                lblScheduleDesc.Text = ResourceUtils.GetString("PP4_SCHEDULES_WIZARD_STEP2_LBLSCHEDULEDESC");

            }
            catch (Exception saveException)
            {
                frmException frmException = new frmException(saveException);
                frmException.ShowDialog();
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
                    // The size is saved before the base disposal, and only when disposing is true.
                    LayoutUtils.SaveControlSize(typeof(ucStep2).Assembly, this);

                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                base.Dispose(disposing);
            }
            catch (Exception saveException)
            {
                frmException frmException = new frmException(saveException);
                frmException.ShowDialog();
            }
        }

        public override void Init(out string Title, out string TitleDesc, out string InformationText, out Image WizardImage, out Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
        {
            // Index 2 of 2 marks this page as the last step.
            StepIndex = 2;
            StepCount = 2;

            // In properties mode, the title and its description both use the same resource string.
            if (PropertiesMode)
            {
                Title = ResourceUtils.GetString("ALLFORMS_TABDESC");
                TitleDesc = ResourceUtils.GetString("ALLFORMS_TABDESC");
            }
            else
            {
                Title = ResourceUtils.GetString("PP4_SCHEDULES_WIZARD_STEP2_TITLE");
                TitleDesc = ResourceUtils.GetString("PP4_SCHEDULES_WIZARD_STEP2_TITLEDESC");
            }
            InformationText = "";
            // picCaption is hidden and serves only to carry the step image.
            WizardImage = picCaption.Image;
            PropertiesImage = picCaption.Image;
            EnableBack = true;
            EnableNext = true;

            try
            {
                // If the object is not an ISchedule, the as-cast gives null, and the resulting
                // exception is caught and shown below.
                txtScheduleName.Text = (ItemDataList.Object as ISchedule).Name;
                txtScheduleDesc.Text = (ItemDataList.Object as ISchedule).Description;
                
                // In properties mode the name cannot be edited. The name row and its separator are
                // hidden, and the Top-docked description moves up.
                if(PropertiesMode)
                {
                    lblScheduleName.Visible = false;
                    txtScheduleName.Visible = false;
                    panelSep1.Visible = false;
                }
            }
            catch (Exception saveException)
            {
                frmException frmException = new frmException(saveException);
                frmException.ShowDialog();
            }
        }

        /// <summary>
        /// Returns false for a blank name, a name that already exists, or an exception; otherwise
        /// it returns true. Properties mode only copies the fields back.
        /// </summary>
        public override bool ValidateData(bool ShowMessages)
        {
            try
            {
                (ItemDataList.Object as ISchedule).Name = txtScheduleName.Text;
                (ItemDataList.Object as ISchedule).Description = txtScheduleDesc.Text;

                // The fields are copied before the checks run, so a rejected name still stays on
                // the schedule object. Example: "   " trims to length 0 and returns false.
                if (!PropertiesMode)
                {
                    if (txtScheduleName.Text.Trim().Length == 0)
                    {
                        if (ShowMessages)
                        {
                            MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_SCHEDULES_WIZARD_STEP2_VALIDATION_EMPTYNAME"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        txtScheduleName.Focus();
                        return false;
                    }
                    // The table is opened over the configuration pipe and disposed by the using
                    // block. The name is checked exactly as typed, without trimming.
                    using (TableSchedule table = new TableSchedule(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                    {
                        if (table.ScheduleExists(txtScheduleName.Text))
                        {
                            if (ShowMessages)
                            {
                                MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_TEMPLATES_WIZARD_STEP3_VALIDATION_ITEMEXISTS", txtScheduleName.Text), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            txtScheduleName.Focus();
                            return false;
                        }
                    }
                }
            }
            catch (Exception saveException)
            {
                frmException frmException = new frmException(saveException);
                frmException.ShowDialog();
                return false;
            }
            // Validation returns true only when no exception has been shown.
            return true;
        }

        /// <summary>
        /// Always returns a new ucStep1, even when the wizard began at ucStep0.
        /// </summary>
        public override ucBaseWizard GetPrevStep()
        {
            try
            {

                return new ucStep1();
            }
            catch (Exception saveException)
            {
                frmException frmException = new frmException(saveException);
                frmException.ShowDialog();
            }
            return null;
        }

        /// <summary>
        /// On success it returns null, meaning there is no further step. AddSchedule receives the
        /// installation's user, this page's Folder, and every schedule field.
        /// </summary>
        public override ucBaseWizard GetNextStep()
        {
            try
            {
                using (TableSchedule table = new TableSchedule(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                {
                    // A direct cast, unlike the as-casts in Init. A wrong type throws
                    // InvalidCastException, which the catch below turns into the dialog and
                    // returns this.
                    ISchedule schedule = (ISchedule)(ItemDataList.Object);
                    // AddSchedule returning null means the write failed. The user sees an error,
                    // and the step returns itself so that the wizard stays open, as on an exception.
                    if (table.AddSchedule(Installation.User, Folder, schedule.Type, schedule.Name, schedule.Description, schedule.UseWeekSchedule, schedule.WeekScheduleDisplay, schedule.WeekSchedule, schedule.UseDateSchedule, schedule.IgnoreYear, schedule.DateOperator, schedule.Date1, schedule.Date2) == null)
                    {
                        MessageBox.Show(this.FindForm(), ResourceUtils.GetString("ALLFORMS_ERR_DB_WRITING", "Failed to write schedule entry"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return this;
                    }
                }
            }
            catch (Exception saveException)
            {
                frmException frmException = new frmException(saveException);
                frmException.ShowDialog();
                return this;
            }
            return null;
        }

        #region Component Designer generated code
        /// <summary>
        /// Top-docked controls are stacked in reverse order of Add, so lblScheduleName, added last,
        /// sits at the top. The label texts set here are replaced in the constructor. The name
        /// allows at most 100 characters, and the multiline description at most 200.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucStep2));
            this.winPanel1 = new Xceed.Editors.WinPanel();
            this.txtScheduleDesc = new Xceed.Editors.WinTextBox();
            this.lblScheduleDesc = new System.Windows.Forms.Label();
            this.panelSep1 = new System.Windows.Forms.Panel();
            this.txtScheduleName = new Xceed.Editors.WinTextBox();
            this.lblScheduleName = new System.Windows.Forms.Label();
            this.picCaption = new System.Windows.Forms.PictureBox();
            this.winPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtScheduleDesc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScheduleName)).BeginInit();
            this.SuspendLayout();
            // 
            // winPanel1
            // 
            this.winPanel1.Controls.Add(this.txtScheduleDesc);
            this.winPanel1.Controls.Add(this.lblScheduleDesc);
            this.winPanel1.Controls.Add(this.panelSep1);
            this.winPanel1.Controls.Add(this.txtScheduleName);
            this.winPanel1.Controls.Add(this.lblScheduleName);
            this.winPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.winPanel1.Location = new System.Drawing.Point(0, 0);
            this.winPanel1.Name = "winPanel1";
            this.winPanel1.Size = new System.Drawing.Size(492, 124);
            this.winPanel1.TabIndex = 23;
            this.winPanel1.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // txtScheduleDesc
            // 
            this.txtScheduleDesc.Controls.Add(this.txtScheduleDesc.TextBoxArea);
            this.txtScheduleDesc.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtScheduleDesc.DropDownButton = null;
            this.txtScheduleDesc.Location = new System.Drawing.Point(0, 56);
            this.txtScheduleDesc.Name = "txtScheduleDesc";
            this.txtScheduleDesc.Size = new System.Drawing.Size(492, 52);
            this.txtScheduleDesc.TabIndex = 24;
            // 
            // txtScheduleDesc.TextBoxArea
            // 
            this.txtScheduleDesc.TextBoxArea.AcceptsReturn = true;
            this.txtScheduleDesc.TextBoxArea.MaxLength = 200;
            this.txtScheduleDesc.TextBoxArea.Multiline = true;
            this.txtScheduleDesc.TextBoxArea.Name = "";
            this.txtScheduleDesc.TextBoxArea.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtScheduleDesc.TextBoxArea.SelectOnFocus = true;
            this.txtScheduleDesc.TextBoxArea.TabIndex = 0;
            // 
            // lblScheduleDesc
            // 
            this.lblScheduleDesc.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblScheduleDesc.Location = new System.Drawing.Point(0, 40);
            this.lblScheduleDesc.Name = "lblScheduleDesc";
            this.lblScheduleDesc.Size = new System.Drawing.Size(492, 16);
            this.lblScheduleDesc.TabIndex = 23;
            this.lblScheduleDesc.Text = "PP30_FILTERS_WIZARD_STEP3_LBLFILTERDESC";
            // 
            // panelSep1
            // 
            this.panelSep1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSep1.Location = new System.Drawing.Point(0, 36);
            this.panelSep1.Name = "panelSep1";
            this.panelSep1.Size = new System.Drawing.Size(492, 4);
            this.panelSep1.TabIndex = 22;
            // 
            // txtScheduleName
            // 
            this.txtScheduleName.Controls.Add(this.txtScheduleName.TextBoxArea);
            this.txtScheduleName.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtScheduleName.DropDownButton = null;
            this.txtScheduleName.Location = new System.Drawing.Point(0, 16);
            this.txtScheduleName.Name = "txtScheduleName";
            this.txtScheduleName.Size = new System.Drawing.Size(492, 20);
            this.txtScheduleName.TabIndex = 20;
            // 
            // txtScheduleName.TextBoxArea
            // 
            this.txtScheduleName.TextBoxArea.MaxLength = 100;
            this.txtScheduleName.TextBoxArea.Name = "";
            this.txtScheduleName.TextBoxArea.SelectOnFocus = true;
            this.txtScheduleName.TextBoxArea.TabIndex = 0;
            // 
            // lblScheduleName
            // 
            this.lblScheduleName.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblScheduleName.Location = new System.Drawing.Point(0, 0);
            this.lblScheduleName.Name = "lblScheduleName";
            this.lblScheduleName.Size = new System.Drawing.Size(492, 16);
            this.lblScheduleName.TabIndex = 19;
            this.lblScheduleName.Text = "PP30_FILTERS_WIZARD_STEP3_LBLFILTERNAME";
            // 
            // picCaption
            // 
            this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
            this.picCaption.Location = new System.Drawing.Point(12, 180);
            this.picCaption.Name = "picCaption";
            this.picCaption.Size = new System.Drawing.Size(28, 32);
            this.picCaption.TabIndex = 24;
            this.picCaption.TabStop = false;
            this.picCaption.Visible = false;
            // 
            // ucStep2
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.picCaption);
            this.Controls.Add(this.winPanel1);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Name = "ucStep2";
            this.Size = new System.Drawing.Size(492, 264);
            this.winPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtScheduleDesc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScheduleName)).EndInit();
            this.ResumeLayout(false);
        }
		#endregion
	}
}
