using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Admin.Common;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// Step 3 of the report job wizard: all monitoring folders or the checked ones. The choice is kept
	/// in IFolderReport.AllFolders and AdditionalObjects["SEL_FOLDERS"], which ucStep6 saves.
	/// </summary>
	public class ucStep3 : ucBaseWizard
	{
		private Panel panelClient;
		private RadioButton radioAllFolders;
		private RadioButton radioSelFolders;
		private CheckedListBox listFolders;
		private PictureBox picCaption;

		public ucStep3()
		{
			try
			{
				InitializeComponent();
				FontUtils.UpdateFont(this);
				radioAllFolders.Text = ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_STEP3_RADIOALLFOLDERS");
				radioSelFolders.Text = ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_STEP3_RADIOSELFOLDERS");
			}
			catch (Exception ex)
			{
				frmException ferr = new frmException(ex);
				ferr.ShowDialog();
			}
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStep3));
			this.panelClient = new Panel();
			this.radioAllFolders = new RadioButton();
			this.radioSelFolders = new RadioButton();
			this.listFolders = new CheckedListBox();
			this.picCaption = new PictureBox();
			this.panelClient.SuspendLayout();
			this.SuspendLayout();
			this.radioAllFolders.Location = new Point(8, 8);
			this.radioAllFolders.Size = new Size(400, 20);
			this.radioAllFolders.Name = "radioAllFolders";
			this.radioAllFolders.CheckedChanged += new EventHandler(this.radioAllFolders_CheckedChanged);
			this.radioSelFolders.Location = new Point(8, 32);
			this.radioSelFolders.Size = new Size(400, 20);
			this.radioSelFolders.Name = "radioSelFolders";
			this.radioSelFolders.CheckedChanged += new EventHandler(this.radioAllFolders_CheckedChanged);
			this.listFolders.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.listFolders.CheckOnClick = true;
			this.listFolders.Location = new Point(24, 56);
			this.listFolders.Size = new Size(440, 200);
			this.listFolders.Name = "listFolders";
			this.listFolders.ItemCheck += new ItemCheckEventHandler(this.listFolders_ItemCheck);
			this.panelClient.Controls.Add(this.listFolders);
			this.panelClient.Controls.Add(this.radioSelFolders);
			this.panelClient.Controls.Add(this.radioAllFolders);
			this.panelClient.Dock = DockStyle.Fill;
			this.panelClient.Name = "panelClient";
			this.picCaption.Image = ((Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Name = "picCaption";
			this.picCaption.Visible = false;
			this.Controls.Add(this.panelClient);
			this.Controls.Add(this.picCaption);
			this.Name = "ucStep3";
			this.Size = new Size(480, 272);
			this.panelClient.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		public override void Init(out string Title, out string TitleDesc, out string InformationText, out Image WizardImage, out Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
		{
			StepIndex = 3;
			StepCount = 6;
			Title = ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_STEP3_TITLE");
			TitleDesc = ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_STEP3_TITLEDESC");
			InformationText = "";
			WizardImage = picCaption.Image;
			PropertiesImage = picCaption.Image;
			EnableBack = true;
			EnableNext = true;

			try
			{
				if (this.PropertiesMode)
				{
					(this.FindForm() as frmProperties).ShowDescription = true;
					(this.FindForm() as frmProperties).DescriptionControl.RangeClick += new QuariTo.Editor.RangeClickEventHandler(ComponentFolderReportDescriptionUtils.Description_RangeClick);
				}
				else
				{
					(this.FindForm() as frmWizard).ShowDescription = true;
					(this.FindForm() as frmWizard).DescriptionControl.RangeClick += new QuariTo.Editor.RangeClickEventHandler(ComponentFolderReportDescriptionUtils.Description_RangeClick);
				}

				// The folder clause of the job's description is written once this step was shown.
				if (!this.ItemDataList.AdditionalObjects.ContainsKey("STEP_FOLDERS"))
				{
					this.ItemDataList.AdditionalObjects.Add("STEP_FOLDERS", true);
				}

				List<IMonitoringFolder> selected = this.ItemDataList.AdditionalObjects.ContainsKey("SEL_FOLDERS") ? (List<IMonitoringFolder>)this.ItemDataList.AdditionalObjects["SEL_FOLDERS"] : new List<IMonitoringFolder>();
				using (TableMonitoringFolder tableFolders = new TableMonitoringFolder(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
				{
					foreach (IMonitoringFolder mf in tableFolders.MonitoringFolders)
					{
						listFolders.Items.Add(new FolderItem(mf), selected.Exists(delegate(IMonitoringFolder s) { return s.Id == mf.Id; }));
					}
				}

				if ((this.ItemDataList.Object as IFolderReport).AllFolders)
				{
					radioAllFolders.Checked = true;
				}
				else
				{
					radioSelFolders.Checked = true;
				}
				UpdateRuleDescription(RuleDescriptionTypeEnum.ReportingRule, false);
			}
			catch (Exception ex)
			{
				frmException ferr = new frmException(ex);
				ferr.ShowDialog();
			}
		}

		public override bool ValidateData(bool ShowMessages)
		{
			try
			{
				List<IMonitoringFolder> folders = new List<IMonitoringFolder>();
				foreach (FolderItem item in listFolders.CheckedItems)
				{
					folders.Add(item.Folder);
				}
				this.ItemDataList.AdditionalObjects.Remove("SEL_FOLDERS");
				this.ItemDataList.AdditionalObjects.Add("SEL_FOLDERS", folders);
				(this.ItemDataList.Object as IFolderReport).AllFolders = radioAllFolders.Checked;

				if (radioSelFolders.Checked && folders.Count == 0)
				{
					if (ShowMessages)
					{
						MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_STEP3_VALIDATION_NOFOLDERSELECTED"), ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					return false;
				}
			}
			catch (Exception ex)
			{
				frmException ferr = new frmException(ex);
				ferr.ShowDialog();
			}
			return true;
		}

		public override ucBaseWizard GetPrevStep()
		{
			RemoveDescriptionHandler();
			switch ((this.ItemDataList.Object as IFolderReport).Type)
			{
				case FolderReportTypeEnum.User:
					return new ucStep2_user();
				case FolderReportTypeEnum.Admin:
					return new ucStep2_admin();
			}
			return null;
		}

		public override ucBaseWizard GetNextStep()
		{
			RemoveDescriptionHandler();
			switch ((this.ItemDataList.Object as IFolderReport).Type)
			{
				case FolderReportTypeEnum.User:
					return new ucStep4_user();
				case FolderReportTypeEnum.Admin:
					return new ucStep4_admin();
			}
			return null;
		}

		private void RemoveDescriptionHandler()
		{
			if (this.PropertiesMode)
			{
				(this.FindForm() as frmProperties).DescriptionControl.RangeClick -= new QuariTo.Editor.RangeClickEventHandler(ComponentFolderReportDescriptionUtils.Description_RangeClick);
			}
			else
			{
				(this.FindForm() as frmWizard).DescriptionControl.RangeClick -= new QuariTo.Editor.RangeClickEventHandler(ComponentFolderReportDescriptionUtils.Description_RangeClick);
			}
		}

		private void radioAllFolders_CheckedChanged(object sender, EventArgs e)
		{
			listFolders.Enabled = radioSelFolders.Checked;
			ValidateData(false);
			UpdateRuleDescription(RuleDescriptionTypeEnum.ReportingRule, false);
		}

		private void listFolders_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			// ItemCheck is raised before the check state changes, so the status is refreshed afterwards.
			BeginInvoke(new MethodInvoker(delegate { ValidateData(false); UpdateRuleDescription(RuleDescriptionTypeEnum.ReportingRule, true); }));
		}

		private class FolderItem
		{
			public readonly IMonitoringFolder Folder;
			public FolderItem(IMonitoringFolder folder) { Folder = folder; }
			public override string ToString() { return Folder.Name; }
		}
	}
}
