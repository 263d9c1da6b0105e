/*
 * Lets the user attach an optional schedule to the rule being edited, as one page of a rule
 * wizard. Init reads the rule from ItemDataList.Object, checks one of two radio buttons and keeps
 * the rule's schedule object in txtSchedule.Tag, with its name shown as the text. The browse
 * dialog replaces that Tag, and ValidateData writes it (or null) back to the rule. Outside
 * properties mode, Init subscribes the wizard's description RangeClick handler and Leaving removes
 * it, so the two calls must come in pairs. Most methods catch exceptions and show them in an
 * exception dialog instead of rethrowing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using QuariTo.Logging;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Admin.Common;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	public class ucStep6 : ucBaseWizard
	{
		#region "IDisposable"
		/// <summary>
		/// The control size is saved before the components are released; any failure is shown in a
		/// dialog and not rethrown.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing)
				{
					LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);
					if (components != null) 
					{
						components.Dispose();
					}
				}
				base.Dispose(disposing);
			}
			catch (Exception ex)
			{
				frmException ef = new frmException(ex);
				ef.ShowDialog();
			}
		}
		#endregion


		#region "Constructor"
		/// <summary>
		/// The size is loaded after InitializeComponent so the saved size overrides the designer
		/// size, and the resource strings replace the designer placeholder texts.
		/// </summary>
		public ucStep6()
		{
			try
			{
				// This call is required by the Windows Form Designer.
				InitializeComponent();
				// Update the font
				FontUtils.UpdateFont(this);
				// Update the size
				LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);
				// Update the text
				radioNoSchedule.Text = ResourceUtils.GetString("PP4_RULES_WIZARD_STEP7_RADIONOSCHEDULE");
				radioSchedule.Text = ResourceUtils.GetString("PP4_RULES_WIZARD_STEP7_RADIOUSESCHEDULE");
				this.btnBrowseSchedule.Text = ResourceUtils.GetString("BTN_BROWSE");
			}
			catch (Exception ex)
			{
				frmException ef = new frmException(ex);
				ef.ShowDialog();
			}
		}
		#endregion


		#region "Public Methods"
		public override void Init(
			out string Title, 
			out string TitleDesc, 
			out string InformationText, 
			out System.Drawing.Image WizardImage,
			out System.Drawing.Image PropertiesImage,
			out int StepIndex, 
			out int StepCount, 
			out bool EnableBack, 
			out bool EnableNext)
		{
			// Reported to the wizard as position 7 of a count of 8.
			StepIndex = 7;
			StepCount = 8;
			Title = ResourceUtils.GetString("PP4_RULES_WIZARD_STEP7_TITLE");
			TitleDesc = ResourceUtils.GetString("PP4_RULES_WIZARD_STEP7_TITLELDESC");
			InformationText = "";
			// picCaption is hidden and only serves as the image source for the wizard header and
			// the properties view.
			WizardImage = this.picCaption.Image;
			PropertiesImage = this.picCaption.Image;
			EnableBack = true;
			EnableNext = true;

			try
			{
				// Rule description stuff
				if (!this.PropertiesMode)
				{
					// Enable the description control
					(this.FindForm() as frmWizard).ShowDescription = true;
					(this.FindForm() as frmWizard).DescriptionControl.RangeClick += new QuariTo.Editor.RangeClickEventHandler(ComponentRuleDescriptionUtils.Description_RangeClick);
				}

				// Load the schedule
				IRule Rule = this.ItemDataList.Object as IRule;
				// The schedule object itself goes into the Tag so ValidateData can hand the same
				// instance back to the rule; a null schedule selects the no-schedule option.
				if (Rule.Schedule != null)
				{
					radioSchedule.Checked = true;
					this.txtSchedule.Text = Rule.Schedule.Name;
					this.txtSchedule.Tag = Rule.Schedule;
				}
				else
				{
					this.radioNoSchedule.Checked = true;
				}

				// Update the description
				this.UpdateRuleDescription(RuleDescriptionTypeEnum.FormattedFull, false);
			}
			catch (Exception ex)
			{
				frmException ef = new frmException(ex);
				ef.ShowDialog();
			}
		}

		public override bool ValidateData(bool ShowMessages)
		{
			try
			{
				IRule Rule = this.ItemDataList.Object as IRule;
				// The rule is updated before the check, so a failed check still leaves it with a
				// null schedule, e.g. "use schedule" checked with an empty Tag gives Schedule =
				// null and returns false.
				Rule.Schedule = (this.radioSchedule.Checked ? (this.txtSchedule.Tag as ISchedule) : null);

				// Schedule selected?
				if (this.radioSchedule.Checked && this.txtSchedule.Tag == null)
				{
					if (ShowMessages)
					{
						MessageBox.Show(this.FindForm(), 
							ResourceUtils.GetString("PP4_RULES_WIZARD_STEP7_VALIDATION_NOSCHEDULESELECTED"), 
							ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
							MessageBoxButtons.OK, MessageBoxIcon.Error);
					}

					return false;
				}

				// Done
				return true;
			}
			catch (Exception ex)
			{
				frmException ef = new frmException(ex);
				ef.ShowDialog();
			}
			// Reached only after an exception has been shown, in which case the step reports the
			// data as valid.
			return true;
		}

		public override ucBaseWizard GetNextStep()
		{
			try
			{
				return new ucStep7();
			}
			catch (Exception ex)
			{
				frmException ef = new frmException(ex);
				ef.ShowDialog();
			}
			return null;
		}

		/// <summary>
		/// Removing a newly built delegate works because delegates to the same static method
		/// compare equal.
		/// </summary>
		public override void Leaving()
		{
			if (!this.PropertiesMode)
			{
				(this.FindForm() as frmWizard).DescriptionControl.RangeClick -= new QuariTo.Editor.RangeClickEventHandler(ComponentRuleDescriptionUtils.Description_RangeClick);
			}
		}

		public override ucBaseWizard GetPrevStep()
		{
			try
			{
				return new ucStep5();
			}
			catch (Exception ex)
			{
				frmException ef = new frmException(ex);
				ef.ShowDialog();
			}
			return null;
		}
		#endregion


		#region "Event handlers"
		/// <summary>
		/// Both radio buttons raise CheckedChanged on a switch, so only the newly checked one acts;
		/// the description refresh is skipped while Loading is set.
		/// </summary>
		private void radioNoSchedule_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (this.radioNoSchedule.Checked)
				{
					this.txtSchedule.Enabled = false;

					// Update the description
					if (!this.Loading)
					{
						this.UpdateRuleDescription(RuleDescriptionTypeEnum.FormattedFull, false);
					}
				}
			}
			catch (Exception ex)
			{
				frmException ef = new frmException(ex);
				ef.ShowDialog();
			}
		}

		private void radioSchedule_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				// Enabling the box is what lets the user reach the browse button inside it.
				if (this.radioSchedule.Checked)
				{
					this.txtSchedule.Enabled = true;

					// Update the description
					if (!this.Loading)
					{
						this.UpdateRuleDescription(RuleDescriptionTypeEnum.FormattedFull, false);
					}
				}
			}
			catch (Exception ex)
			{
				frmException ef = new frmException(ex);
				ef.ShowDialog();
			}
		}

		/// <summary>
		/// Cancelling the dialog leaves both the text and the Tag unchanged.
		/// </summary>
		private void btnBrowseSchedule_Click(object sender, EventArgs e)
		{
			using (frmSelectSchedule frm = new frmSelectSchedule(this.Installation, ScheduleTypeEnum.Normal))
			{
				// Fill the list
				this.FindForm().Cursor = Cursors.WaitCursor;
				// The current selection is passed to FillList, and the wait cursor is shown while
				// the list is filled.
				frm.FillList(this.txtSchedule.Tag as ISchedule);
				this.FindForm().Cursor = Cursors.Default;
				
				// Open the schedule selector
				if (frm.ShowDialog(this.FindForm()) == DialogResult.OK)
				{
					this.txtSchedule.Text = frm.SelectedSchedule.Name;
					this.txtSchedule.Tag = frm.SelectedSchedule;

					// Update the description
					this.UpdateRuleDescription(RuleDescriptionTypeEnum.FormattedFull, false);
				}
			}
		}
		#endregion // "Event handlers"


		#region "Windows Form Designer generated code"
		/// <summary>
		/// The browse button sits inside txtSchedule, docked right, and the text area is read-only,
		/// so the schedule can only be set through the dialog.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucStep6));
			this.panelClient = new System.Windows.Forms.Panel();
			this.panelOptions = new System.Windows.Forms.Panel();
			this.txtSchedule = new Xceed.Editors.WinTextBox();
			this.btnBrowseSchedule = new Xceed.Editors.WinButton();
			this.panelProtocolDetailsLeft = new System.Windows.Forms.Panel();
			this.radioSchedule = new System.Windows.Forms.RadioButton();
			this.radioNoSchedule = new System.Windows.Forms.RadioButton();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.panelClient.SuspendLayout();
			this.panelOptions.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtSchedule)).BeginInit();
			this.txtSchedule.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelClient
			// 
			this.panelClient.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                      this.panelOptions,
                                                                                      this.picCaption});
			this.panelClient.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelClient.Location = new System.Drawing.Point(0, 0);
			this.panelClient.Name = "panelClient";
			this.panelClient.Size = new System.Drawing.Size(492, 184);
			this.panelClient.TabIndex = 58;
			// 
			// panelOptions
			// 
			this.panelOptions.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                       this.txtSchedule,
                                                                                       this.panelProtocolDetailsLeft,
                                                                                       this.radioSchedule,
                                                                                       this.radioNoSchedule});
			this.panelOptions.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelOptions.Location = new System.Drawing.Point(0, 0);
			this.panelOptions.Name = "panelOptions";
			this.panelOptions.Size = new System.Drawing.Size(492, 68);
			this.panelOptions.TabIndex = 0;
			// 
			// txtSchedule
			// 
			this.txtSchedule.Controls.Add(this.txtSchedule.TextBoxArea);
			this.txtSchedule.Controls.Add(this.btnBrowseSchedule);
			this.txtSchedule.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtSchedule.DropDownButton = null;
			this.txtSchedule.Location = new System.Drawing.Point(16, 40);
			this.txtSchedule.Name = "txtSchedule";
			this.txtSchedule.Size = new System.Drawing.Size(476, 20);
			this.txtSchedule.TabIndex = 82;
			// 
			// txtSchedule.TextBoxArea
			// 
			this.txtSchedule.TextBoxArea.Name = "";
			this.txtSchedule.TextBoxArea.ReadOnly = true;
			this.txtSchedule.TextBoxArea.TabIndex = 0;
			this.txtSchedule.TextBoxArea.TabStop = false;
			this.txtSchedule.UIStyle = Xceed.UI.UIStyle.Standard;
			// 
			// btnBrowseSchedule
			// 
			this.btnBrowseSchedule.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnBrowseSchedule.Location = new System.Drawing.Point(450, 0);
			this.btnBrowseSchedule.Name = "btnBrowseSchedule";
			this.btnBrowseSchedule.Size = new System.Drawing.Size(24, 18);
			this.btnBrowseSchedule.TabIndex = 1;
			this.btnBrowseSchedule.Text = "...";
			this.btnBrowseSchedule.Click += new System.EventHandler(this.btnBrowseSchedule_Click);
			// 
			// panelProtocolDetailsLeft
			// 
			this.panelProtocolDetailsLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelProtocolDetailsLeft.Location = new System.Drawing.Point(0, 40);
			this.panelProtocolDetailsLeft.Name = "panelProtocolDetailsLeft";
			this.panelProtocolDetailsLeft.Size = new System.Drawing.Size(16, 28);
			this.panelProtocolDetailsLeft.TabIndex = 2;
			// 
			// radioSchedule
			// 
			this.radioSchedule.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioSchedule.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioSchedule.Location = new System.Drawing.Point(0, 20);
			this.radioSchedule.Name = "radioSchedule";
			this.radioSchedule.Size = new System.Drawing.Size(492, 20);
			this.radioSchedule.TabIndex = 1;
			this.radioSchedule.Text = "USE SCHEDULE";
			this.radioSchedule.CheckedChanged += new System.EventHandler(this.radioSchedule_CheckedChanged);
			// 
			// radioNoSchedule
			// 
			this.radioNoSchedule.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioNoSchedule.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioNoSchedule.Location = new System.Drawing.Point(0, 0);
			this.radioNoSchedule.Name = "radioNoSchedule";
			this.radioNoSchedule.Size = new System.Drawing.Size(492, 20);
			this.radioNoSchedule.TabIndex = 0;
			this.radioNoSchedule.Text = "NO SCHEDULE";
			this.radioNoSchedule.CheckedChanged += new System.EventHandler(this.radioNoSchedule_CheckedChanged);
			// 
			// splitter1
			// 
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitter1.Location = new System.Drawing.Point(0, 184);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(492, 4);
			this.splitter1.TabIndex = 59;
			this.splitter1.TabStop = false;
			// 
			// picCaption
			// 
			this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point(224, 104);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(28, 32);
			this.picCaption.TabIndex = 83;
			this.picCaption.TabStop = false;
			this.picCaption.Visible = false;
			// 
			// ucStep6
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.panelClient,
                                                                          this.splitter1});
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ucStep6";
			this.Size = new System.Drawing.Size(492, 188);
			this.panelClient.ResumeLayout(false);
			this.panelOptions.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtSchedule)).EndInit();
			this.txtSchedule.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion


		#region "Member fields"
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel panelClient;
		private System.Windows.Forms.Panel panelOptions;
		private System.Windows.Forms.Panel panelProtocolDetailsLeft;
		private System.Windows.Forms.RadioButton radioSchedule;
		private System.Windows.Forms.RadioButton radioNoSchedule;
        /// <summary>
        /// Text shows the schedule name and Tag holds the chosen ISchedule, or null when none has
        /// been picked.
        /// </summary>
        private Xceed.Editors.WinTextBox txtSchedule;
        private System.Windows.Forms.PictureBox picCaption;
        private Xceed.Editors.WinButton btnBrowseSchedule;
				
		#endregion
	}
}
