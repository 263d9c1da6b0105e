namespace QuariTo.AlbeNix.Email.Admin.Common
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	using QuariTo.AlbeNix.Email.Resources;

	/// <summary>
	/// Asks whether an attachment is opened or saved; Action holds the choice after OK.
	/// </summary>
	public class frmOpenAttachment : System.Windows.Forms.Form
	{
		private Label lblTitle;
		private RadioButton radioOpen;
		private RadioButton radioSave;
		private Button btnOK;
		private Button btnCancel;

		public frmOpenAttachment(string attachmentName, OpenAttachmentTypeEnum defaultAction)
		{
			InitializeComponent();
			FontUtils.UpdateFont(this);
			this.Text = ResourceUtils.GetString("FRM_OPENATTACHMENT_CAPTION");
			this.lblTitle.Text = ResourceUtils.GetString("FRM_OPENATTACHMENT_TITLE", attachmentName);
			this.radioOpen.Text = ResourceUtils.GetString("FRM_OPENATTACHMENT_RADIOOPEN");
			this.radioSave.Text = ResourceUtils.GetString("FRM_OPENATTACHMENT_RADIOSAVE");
			this.btnOK.Text = ResourceUtils.GetString("BTN_OK");
			this.btnCancel.Text = ResourceUtils.GetString("BTN_CANCEL");
			this.radioSave.Checked = (defaultAction == OpenAttachmentTypeEnum.Save);
			this.radioOpen.Checked = !this.radioSave.Checked;
		}

		public OpenAttachmentTypeEnum Action
		{
			get { return radioSave.Checked ? OpenAttachmentTypeEnum.Save : OpenAttachmentTypeEnum.Open; }
		}

		private void InitializeComponent()
		{
			this.lblTitle = new Label();
			this.radioOpen = new RadioButton();
			this.radioSave = new RadioButton();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.SuspendLayout();
			this.lblTitle.Location = new Point(12, 12);
			this.lblTitle.Size = new Size(330, 36);
			this.radioOpen.Location = new Point(24, 52);
			this.radioOpen.Size = new Size(318, 22);
			this.radioSave.Location = new Point(24, 76);
			this.radioSave.Size = new Size(318, 22);
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Location = new Point(186, 110);
			this.btnOK.Size = new Size(75, 25);
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(267, 110);
			this.btnCancel.Size = new Size(75, 25);
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(354, 147);
			this.Controls.AddRange(new Control[] { this.lblTitle, this.radioOpen, this.radioSave, this.btnOK, this.btnCancel });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}
	}
}
