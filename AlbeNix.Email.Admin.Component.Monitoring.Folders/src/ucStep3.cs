/*
 * Wizard step three of four for a monitoring folder's three confirmation settings: deliver, move
 * and delete. Each setting is a check box paired with a multiline text box. Init copies the flags
 * and texts from the shared IMonitoringFolder in ItemDataList.Object into the controls.
 * ValidateData writes them back and then checks them. GetPrevStep and GetNextStep link this step
 * to ucStep2 and ucStep4. Each check box handler enables or disables its own text box.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Drawing;
using System.Drawing.Imaging;
using Microsoft.Win32;
using System.Windows.Forms;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.AntiSpam.Bayesian.BayesianFilter;
using Xceed.SmartUI.UIStyle;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	public partial class ucStep3 : QuariTo.AlbeNix.Email.Admin.Common.ucBaseWizard
	{
		private Xceed.Editors.WinCheckBox chkDeliver;
		private Xceed.Editors.WinPanel winPanel1;
		private System.Windows.Forms.TextBox txtDeliver;
		private System.Windows.Forms.Panel panel1;
		private Xceed.Editors.WinCheckBox chkMove;
		private Xceed.Editors.WinPanel winPanel2;
		private System.Windows.Forms.TextBox txtMove;
		private System.Windows.Forms.Panel panel2;
		private Xceed.Editors.WinCheckBox chkDelete;
		private Xceed.Editors.WinPanel winPanel3;
		private System.Windows.Forms.TextBox txtDelete;
		private System.Windows.Forms.PictureBox picCaption;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Any failure in setup or resource loading is shown in an exception dialog and not
		/// rethrown, so the control can still be created with default captions.
		/// </summary>
		public ucStep3()
		{
			try
			{
				// This call is required by the Windows.Forms Designer.
				InitializeComponent();

				// Update font
				FontUtils.UpdateFont(this);

				// Update size
				LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);

				// Update resources on the control
				chkDeliver.Text = ResourceUtils.GetString("PP4_FOLDERS_WIZARD_STEP3_CHKDELIVER");
				chkMove.Text = ResourceUtils.GetString("PP4_FOLDERS_WIZARD_STEP3_CHKMOVE");
				chkDelete.Text = ResourceUtils.GetString("PP4_FOLDERS_WIZARD_STEP3_CHKDELETE");
			}
			catch(Exception ex)
			{
				new QuariTo.AlbeNix.Email.Admin.Common.frmException(ex).ShowDialog();
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
				// The control size is saved only on an explicit dispose, not when called from a
				// finalizer.
				if( disposing )
				{
					// Save size
					LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);

					if( components != null )
					{
						components.Dispose();
					}
				}
				base.Dispose( disposing );
			}
			catch(Exception ex)
			{
				new QuariTo.AlbeNix.Email.Admin.Common.frmException(ex).ShowDialog();
			}
		}

		/// <summary>
		/// All out values are assigned before the try block, so they are set even if reading the
		/// folder fails. StepIndex 3 and StepCount 4 mark this as the third of four steps.
		/// </summary>
		public override void Init(out string Title, 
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
			StepCount = 4;
			Title = ResourceUtils.GetString("PP4_FOLDERS_WIZARD_STEP3_TITLE");
			TitleDesc = ResourceUtils.GetString("PP4_FOLDERS_WIZARD_STEP3_TITLEDESC");
			InformationText = "";
			WizardImage = picCaption.Image;
			PropertiesImage = picCaption.Image;
			EnableBack = true;
			EnableNext = true;

			try
			{
				// The cast throws if the shared object is not an IMonitoringFolder. That error is
				// caught below and shown, leaving the controls at their designer defaults.
				IMonitoringFolder oFolder = (IMonitoringFolder)ItemDataList.Object;
				// Setting Checked can raise the CheckedChanged handlers, which enable the matching
				// text box for a stored flag.
				chkDeliver.Checked = oFolder.HasDeliveryConfirmation;
				txtDeliver.Text = oFolder.DeliveryConfirmation;
				chkMove.Checked = oFolder.HasMoveConfirmation;
				txtMove.Text = oFolder.MoveConfirmation;
				chkDelete.Checked = oFolder.HasDeleteConfirmation;
				txtDelete.Text = oFolder.DeleteConfirmation;
			}
			catch(Exception ex)
			{
				new QuariTo.AlbeNix.Email.Admin.Common.frmException(ex).ShowDialog();
			}
		}

		/// <summary>
		/// Returns true when every checked option has text. ShowMessages false lets a caller test
		/// the page without showing message boxes.
		/// </summary>
		public override bool ValidateData(bool ShowMessages) 
		{
			try
			{
				// Store properties
				IMonitoringFolder oFolder = (IMonitoringFolder)ItemDataList.Object;
				// The values are stored before validation, so the folder keeps the edits even when
				// this method returns false. Texts are stored whatever the check box state.
				oFolder.HasDeliveryConfirmation = chkDeliver.Checked;
				oFolder.DeliveryConfirmation = txtDeliver.Text;
				oFolder.HasMoveConfirmation = chkMove.Checked;
				oFolder.MoveConfirmation = txtMove.Text;
				oFolder.HasDeleteConfirmation = chkDelete.Checked;
				oFolder.DeleteConfirmation = txtDelete.Text;

				// The checks run in order deliver, move, delete, and only the first failure is
				// reported. For example, with delivery checked and its text empty, one message is
				// shown and false is returned. The move and delete checks are not reached.
				if( chkDeliver.Checked && String.IsNullOrEmpty(txtDeliver.Text))
				{
					if( ShowMessages )
					{
						// No confirmation text
						MessageBox.Show(FindForm(), 
							ResourceUtils.GetString("PP4_FOLDERS_WIZARD_STEP3_ERR_NODELIVERTEXT"), 
							ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), 
							MessageBoxButtons.OK, 
							MessageBoxIcon.Stop);
					}
					return false;
				}
				if( chkMove.Checked && String.IsNullOrEmpty(txtMove.Text))
				{
					if( ShowMessages )
					{
						// No confirmation text
						MessageBox.Show(FindForm(), 
							ResourceUtils.GetString("PP4_FOLDERS_WIZARD_STEP3_ERR_NOMOVETEXT"), 
							ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), 
							MessageBoxButtons.OK, 
							MessageBoxIcon.Stop);
					}
					return false;
				}
				if( chkDelete.Checked && String.IsNullOrEmpty(txtDelete.Text))
				{
					if( ShowMessages )
					{
						// No confirmation text
						MessageBox.Show(FindForm(), 
							ResourceUtils.GetString("PP4_FOLDERS_WIZARD_STEP3_ERR_NODELETETEXT"), 
							ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), 
							MessageBoxButtons.OK, 
							MessageBoxIcon.Stop);
					}
					return false;
				}
			}
			catch(Exception ex)
			{
				new QuariTo.AlbeNix.Email.Admin.Common.frmException(ex).ShowDialog();
			}
			return true;
		}

		/// <summary>
		/// Each call builds a new step instance. Null is returned only after an exception has been
		/// shown.
		/// </summary>
		public override ucBaseWizard GetPrevStep()
		{
			try
			{
				// Return form
				return new ucStep2();
			}
			catch(Exception ex)
			{
				new QuariTo.AlbeNix.Email.Admin.Common.frmException(ex).ShowDialog();
			}
			return null;
		}

		public override ucBaseWizard GetNextStep()
		{
			try
			{
				// Return form
				return new ucStep4();
			}
			catch(Exception ex)
			{
				new QuariTo.AlbeNix.Email.Admin.Common.frmException(ex).ShowDialog();
			}
			return null;
		}

		/// <summary>
		/// Checking the box moves focus to the text box and selects its text, so typing replaces
		/// the text. Unchecking only disables the box and keeps the text, which ValidateData still
		/// stores.
		/// </summary>
		private void chkDeliver_CheckedChanged(object sender, System.EventArgs e)
		{
			txtDeliver.Enabled = chkDeliver.Checked;
			if(txtDeliver.Enabled) 
			{
				txtDeliver.Focus();
				txtDeliver.SelectAll();
			}		
		}
		private void chkMove_CheckedChanged(object sender, System.EventArgs e)
		{
			txtMove.Enabled = chkMove.Checked;
			if(txtMove.Enabled) 
			{
				txtMove.Focus();
				txtMove.SelectAll();
			}		
		}
		private void chkDelete_CheckedChanged(object sender, System.EventArgs e)
		{
			txtDelete.Enabled = chkDelete.Checked;
			if(txtDelete.Enabled) 
			{
				txtDelete.Focus();
				txtDelete.SelectAll();
			}		
		}
	}
}
