/*
 * Wizard step that lets the user choose between no schedule and a selected schedule for the auto
 * reply in ItemDataList.Object. Init copies HasSchedule and Schedule from that IAutoReply into the
 * radio buttons and the read-only text box, and keeps the schedule object itself in
 * txtSchedule.Tag. btnSchedule_Click replaces that Tag through a selection dialog, and
 * ValidateData writes both values back to the auto reply. The CheckedChanged handlers enable the
 * schedule picker only while the schedule option is selected. Most methods show exceptions in
 * frmException instead of passing them on.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Reflection;
using System.Windows.Forms;

using Xceed.Editors;
using Xceed.UI;
using Xceed.Grid;

using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// Wizard step for choosing the schedule of an auto reply.
	/// </summary>
	public class ucStep3 : ucBaseWizard
	{
		private System.ComponentModel.Container components = null;

		private System.Windows.Forms.Panel panelOptions;
		private System.Windows.Forms.Panel panelOptionsDetail;
		private System.Windows.Forms.Panel panelProtocolDetailsLeft;
		private System.Windows.Forms.RadioButton radioSchedule;
		private System.Windows.Forms.RadioButton radioNoSchedule;
		private Xceed.Editors.WinTextBox txtSchedule;
		private System.Windows.Forms.PictureBox picCaption;
		private Xceed.Editors.WinButton btnSchedule;

		public ucStep3()
		{
			try
			{
				// This call is required by the Windows.Forms Designer.
				InitializeComponent();

				// Apply font
				FontUtils.UpdateFont(this);

				// Apply layout
				LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);

				// Text
				radioNoSchedule.Text = ResourceUtils.GetString("PP4_AUTOREPLY_WIZARD_STEP3_RADIONOSCHEDULE");
				radioSchedule.Text = ResourceUtils.GetString("PP4_AUTOREPLY_WIZARD_STEP3_RADIOUSESCHEDULE");
			}
			catch (Exception ex)
			{
				frmException frm = new frmException( ex );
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
				if( disposing )
				{
					// Stores the current size before disposal, pairing with LoadControlSize in the
					// constructor.
					LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);

					if( components != null )
						components.Dispose();
				}
				base.Dispose( disposing );
			}
			catch (Exception ex)
			{
				frmException frm = new frmException( ex );
				frm.ShowDialog();
			}
		}

		#region Public functions
		public override void Init(out string Title, out string TitleDesc, out string InformationText, out Image WizardImage, out Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
		{
			// Set the StepIndex and StepCount variables first
			StepIndex = 3;
			// Fixed position in the wizard: this is step 3 of 4.
			StepCount = 4;
			
			// Define translatable strings
			Title = ResourceUtils.GetString("PP4_AUTOREPLY_WIZARD_STEP3_TITLE");
			TitleDesc = ResourceUtils.GetString("PP4_AUTOREPLY_WIZARD_STEP3_TITLEDESC");
			InformationText = "";

			// The caption image
			WizardImage = this.picCaption.Image;
			// picCaption is hidden and serves only as the holder of this image.
			PropertiesImage = this.picCaption.Image;

			// Should we enable or disable the buttons?
			EnableBack = true;
			EnableNext = true;

			// Initialize the data
			try
			{
				// Schedule
				radioSchedule.Checked = (this.ItemDataList.Object as IAutoReply).HasSchedule;
				// Tag is filled only when a schedule exists, so HasSchedule true with a null
				// Schedule leaves Tag null, and ValidateData will then reject the step. Checking
				// radioSchedule fires its CheckedChanged handler, which enables the picker panel.
				if (radioSchedule.Checked && (this.ItemDataList.Object as IAutoReply).Schedule != null)
				{
					txtSchedule.Text = (this.ItemDataList.Object as IAutoReply).Schedule.Name;
					txtSchedule.Tag = (this.ItemDataList.Object as IAutoReply).Schedule;
				}
			} 
			catch (Exception ex)
			{
				frmException frm = new frmException( ex );
				frm.ShowDialog();
			}
		}

		public override bool ValidateData(bool ShowMessages)
		{
			// Store the entered parameters
			try
			{
				// Schedule
				(this.ItemDataList.Object as IAutoReply).HasSchedule = radioSchedule.Checked;
				(this.ItemDataList.Object as IAutoReply).Schedule = (ISchedule)txtSchedule.Tag;
				// Both values are stored before this check, so a rejected step has already updated
				// the auto reply. The Tag is written even when no schedule is chosen, which keeps
				// an earlier pick together with HasSchedule false.
				if ((radioSchedule.Checked)
					&& (txtSchedule.Tag == null))
				{
					if (ShowMessages)
					{
						MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_AUTOREPLY_WIZARD_STEP3_VALIDATION_NOSCHEDULESPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					return false;
				}
			}
			catch (Exception ex)
			{
				frmException frm = new frmException( ex );
				frm.ShowDialog();
			}

			// Also reached after a caught exception, so a failure while storing still lets the
			// wizard move on.
			return true;
		}

		public override ucBaseWizard GetNextStep()
		{
			// Return the new ucStep
			try
			{
				// Each move creates a new step instance, which reloads its fields from the shared
				// data in its own Init.
				return new ucStep4();
			}
			catch (Exception ex)
			{
				frmException frm = new frmException( ex );
				frm.ShowDialog();
			}
			return null;
		}

		public override ucBaseWizard GetPrevStep()
		{
			// Return the new ucStep
			try
			{
				return new ucStep2();
			}
			catch (Exception ex)
			{
				frmException frm = new frmException( ex );
				frm.ShowDialog();
			}
			return null;
		}
		#endregion

		#region event handlers
		private void radioNoSchedule_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (radioNoSchedule.Checked)
				{
					// Each handler reacts only to its own button becoming checked; switching
					// buttons raises both events, so together they cover both directions.
					panelOptionsDetail.Enabled = false;
				}
			}
			catch (Exception ex)
			{
				frmException frm = new frmException( ex );
				frm.ShowDialog();
			}
		}

		private void radioSchedule_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (radioSchedule.Checked)
				{
					panelOptionsDetail.Enabled = true;
				}
			}
			catch (Exception ex)
			{
				frmException frm = new frmException( ex );
				frm.ShowDialog();
			}
		}
		#endregion

		private void btnSchedule_Click(object sender, System.EventArgs e)
		{
			using (frmSelectSchedule frm = new frmSelectSchedule(this.Installation, ScheduleTypeEnum.Filepath))
			{
				// The wait cursor covers FillList, which receives the current Tag as the existing
				// selection.
				this.ParentForm.Cursor = Cursors.WaitCursor;
				frm.FillList((ISchedule)txtSchedule.Tag);
				this.ParentForm.Cursor = Cursors.Default;

				// On cancel, both the text and the Tag keep their previous values.
				if (frm.ShowDialog(this.FindForm()) == DialogResult.OK)
				{
					txtSchedule.Text = frm.SelectedSchedule.Name;
					txtSchedule.Tag = frm.SelectedSchedule;
				}
			}
		}

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStep3));
			this.panelOptions = new System.Windows.Forms.Panel();
			this.panelOptionsDetail = new System.Windows.Forms.Panel();
			this.txtSchedule = new Xceed.Editors.WinTextBox();
			this.btnSchedule = new Xceed.Editors.WinButton();
			this.panelProtocolDetailsLeft = new System.Windows.Forms.Panel();
			this.radioSchedule = new System.Windows.Forms.RadioButton();
			this.radioNoSchedule = new System.Windows.Forms.RadioButton();
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.panelOptions.SuspendLayout();
			this.panelOptionsDetail.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtSchedule)).BeginInit();
			this.txtSchedule.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
			this.SuspendLayout();
			// 
			// panelOptions
			// 
			this.panelOptions.Controls.Add(this.panelOptionsDetail);
			this.panelOptions.Controls.Add(this.panelProtocolDetailsLeft);
			this.panelOptions.Controls.Add(this.radioSchedule);
			this.panelOptions.Controls.Add(this.radioNoSchedule);
			this.panelOptions.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelOptions.Location = new System.Drawing.Point(0, 0);
			this.panelOptions.Name = "panelOptions";
			this.panelOptions.Size = new System.Drawing.Size(476, 72);
			this.panelOptions.TabIndex = 9;
			// 
			// panelOptionsDetail
			// 
			this.panelOptionsDetail.Controls.Add(this.txtSchedule);
			this.panelOptionsDetail.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelOptionsDetail.Enabled = false;
			this.panelOptionsDetail.Location = new System.Drawing.Point(16, 40);
			this.panelOptionsDetail.Name = "panelOptionsDetail";
			this.panelOptionsDetail.Size = new System.Drawing.Size(460, 32);
			this.panelOptionsDetail.TabIndex = 3;
			// 
			// txtSchedule
			// 
			this.txtSchedule.Controls.Add(this.btnSchedule);
			this.txtSchedule.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtSchedule.DropDownButton = null;
			this.txtSchedule.Location = new System.Drawing.Point(0, 0);
			this.txtSchedule.Name = "txtSchedule";
			this.txtSchedule.Size = new System.Drawing.Size(460, 20);
			this.txtSchedule.TabIndex = 85;
			this.txtSchedule.TextBoxArea.Name = "";
			this.txtSchedule.TextBoxArea.ReadOnly = true;
			this.txtSchedule.TextBoxArea.TabIndex = 0;
			this.txtSchedule.TextBoxArea.TabStop = false;
			this.txtSchedule.UIStyle = Xceed.UI.UIStyle.System;
			// 
			// btnSchedule
			// 
			this.btnSchedule.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnSchedule.Location = new System.Drawing.Point(434, 0);
			this.btnSchedule.Name = "btnSchedule";
			this.btnSchedule.Size = new System.Drawing.Size(24, 18);
			this.btnSchedule.TabIndex = 1;
			this.btnSchedule.Text = "...";
			this.btnSchedule.Click += new System.EventHandler(this.btnSchedule_Click);
			// 
			// panelProtocolDetailsLeft
			// 
			this.panelProtocolDetailsLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelProtocolDetailsLeft.Location = new System.Drawing.Point(0, 40);
			this.panelProtocolDetailsLeft.Name = "panelProtocolDetailsLeft";
			this.panelProtocolDetailsLeft.Size = new System.Drawing.Size(16, 32);
			this.panelProtocolDetailsLeft.TabIndex = 2;
			// 
			// radioSchedule
			// 
			this.radioSchedule.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioSchedule.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioSchedule.Location = new System.Drawing.Point(0, 20);
			this.radioSchedule.Name = "radioSchedule";
			this.radioSchedule.Size = new System.Drawing.Size(476, 20);
			this.radioSchedule.TabIndex = 1;
			this.radioSchedule.Text = "USE SCHEDULE";
			this.radioSchedule.CheckedChanged += new System.EventHandler(this.radioSchedule_CheckedChanged);
			// 
			// radioNoSchedule
			// 
			this.radioNoSchedule.Checked = true;
			this.radioNoSchedule.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioNoSchedule.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioNoSchedule.Location = new System.Drawing.Point(0, 0);
			this.radioNoSchedule.Name = "radioNoSchedule";
			this.radioNoSchedule.Size = new System.Drawing.Size(476, 20);
			this.radioNoSchedule.TabIndex = 0;
			this.radioNoSchedule.TabStop = true;
			this.radioNoSchedule.Text = "NO SCHEDULE";
			this.radioNoSchedule.CheckedChanged += new System.EventHandler(this.radioNoSchedule_CheckedChanged);
			// 
			// picCaption
			// 
			this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point(224, 104);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(28, 32);
			this.picCaption.TabIndex = 10;
			this.picCaption.TabStop = false;
			this.picCaption.Visible = false;
			// 
			// ucStep3
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.picCaption);
			this.Controls.Add(this.panelOptions);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ucStep3";
			this.Size = new System.Drawing.Size(476, 240);
			this.panelOptions.ResumeLayout(false);
			this.panelOptionsDetail.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtSchedule)).EndInit();
			this.txtSchedule.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
