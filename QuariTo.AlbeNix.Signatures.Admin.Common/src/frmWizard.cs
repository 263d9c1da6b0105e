using System;
using System.Drawing;
using System.Windows.Forms;
using QuariTo.AlbeNix.Signatures.Resources;

namespace QuariTo.AlbeNix.Signatures.Admin.Common
{
	/// <summary>
	/// The new-item wizard: shows one ucBaseWizard step at a time; Next validates the step and asks it
	/// for the next one, and a step that has none ends the wizard with OK.
	/// </summary>
	public class frmWizard : Form
	{
		private Label lblTitle = new Label();
		private Label lblTitleDesc = new Label();
		private Label lblDataDesc = new Label();
		private Panel panelDesc = new Panel();
		private Panel panelUCClient = new Panel();
		private Panel panelButtons = new Panel();
		private Button btnPrev = new Button();
		private Button btnNext = new Button();
		private Button btnCancel = new Button();
		private ItemDataList _itemDataList;
		private IAlbeNixSignaturesFolder _folder;
		private string _dialogCaption;

		public frmWizard(string caption, string titleDataDescription, ucBaseWizard firstStep, IAlbeNixSignaturesFolder folder, Size minimumWizardSize, string preset, bool showCancel)
		{
			_dialogCaption = caption;
			_folder = folder;
			StartPosition = FormStartPosition.CenterParent;
			ShowInTaskbar = false;
			MinimumSize = minimumWizardSize;
			Size = new Size(Math.Max(minimumWizardSize.Width, 640), Math.Max(minimumWizardSize.Height, 520));
			lblTitle.Font = new Font(Font, FontStyle.Bold);
			lblTitle.SetBounds(8, 6, 600, 18);
			lblTitleDesc.SetBounds(24, 26, 600, 30);
			panelDesc.Dock = DockStyle.Top;
			panelDesc.Height = 60;
			panelDesc.BackColor = SystemColors.Window;
			panelDesc.Controls.AddRange(new Control[] { lblTitle, lblTitleDesc });
			lblDataDesc.Dock = DockStyle.Top;
			lblDataDesc.Text = titleDataDescription;
			panelUCClient.Dock = DockStyle.Fill;
			panelUCClient.AutoScroll = true;
			panelUCClient.AutoScrollMinSize = firstStep.MinSize;
			panelButtons.Dock = DockStyle.Bottom;
			panelButtons.Height = 36;
			foreach (Button b in new Button[] { btnPrev, btnNext, btnCancel })
			{
				b.Dock = DockStyle.Right;
				b.Width = 96;
				panelButtons.Controls.Add(b);
			}
			btnPrev.Text = ResourceUtils.GetString("BTN_PREVIOUS");
			btnCancel.Text = ResourceUtils.GetString("BTN_CANCEL");
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Visible = showCancel;
			CancelButton = btnCancel;
			btnNext.Click += new EventHandler(btnNext_Click);
			btnPrev.Click += new EventHandler(btnPrev_Click);
			Controls.AddRange(new Control[] { panelUCClient, lblDataDesc, panelDesc, panelButtons });
			LayoutUtils.LoadControlSizeEx(_folder.Component.Name, this);

			_itemDataList = new ItemDataList(_folder.Component.Installation);
			_itemDataList.Preset = preset;
			UpdateStep(firstStep);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				LayoutUtils.SaveControlSizeEx(_folder.Component.Name, this);
			base.Dispose(disposing);
		}

		public ucBaseWizard GetCurrentStep()
		{
			return panelUCClient.Controls.Count > 0 ? panelUCClient.Controls[panelUCClient.Controls.Count - 1] as ucBaseWizard : null;
		}

		private void btnNext_Click(object sender, EventArgs e)
		{
			try
			{
				ucBaseWizard step = GetCurrentStep();
				if (step == null || !step.ValidateData(true))
					return;
				ucBaseWizard next = step.GetNextStep();
				if (next == null)
				{
					DialogResult = DialogResult.OK;
					Close();
				}
				else
					UpdateStep(next);
			}
			catch (Exception ex)
			{
				using (frmException f = new frmException(ex)) f.ShowDialog(this);
			}
		}

		private void btnPrev_Click(object sender, EventArgs e)
		{
			ucBaseWizard prev = GetCurrentStep() == null ? null : GetCurrentStep().GetPrevStep();
			if (prev != null)
				UpdateStep(prev);
		}

		private void UpdateStep(ucBaseWizard newStep)
		{
			string title, titleDesc, information;
			Image img, imgIcon;
			int iStep, iStepCount;
			bool prevEnabled, nextEnabled;

			newStep.Loading = true;
			newStep.ItemDataList = _itemDataList;
			newStep.Folder = _folder;
			newStep.Dock = DockStyle.Fill;
			panelUCClient.Controls.Add(newStep);
			newStep.Init(out title, out titleDesc, out information, out img, out imgIcon, out iStep, out iStepCount, out prevEnabled, out nextEnabled);
			newStep.Loading = false;

			Text = _dialogCaption;
			// A step numbered 0 (the welcome step) shows no step in the caption and no title panel.
			if (iStep > 0)
				Text += ResourceUtils.GetString("FRM_WIZARD_CAPTION_STEP", iStepCount.ToString(), iStep.ToString());
			lblTitle.Text = title;
			lblTitleDesc.Text = titleDesc;
			btnNext.Text = (iStep == iStepCount) ? ResourceUtils.GetString("BTN_FINISH") : ResourceUtils.GetString("BTN_NEXT");
			btnNext.Enabled = nextEnabled;
			btnPrev.Enabled = prevEnabled;
			while (panelUCClient.Controls.Count > 1)
			{
				ucBaseWizard old = panelUCClient.Controls[0] as ucBaseWizard;
				if (old != null)
					old.Leaving();
				panelUCClient.Controls.RemoveAt(0);
			}
			panelDesc.Visible = iStep != 0;
			newStep.Focus();
		}
	}
}
