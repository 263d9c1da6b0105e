namespace QuariTo.AlbeNix.Email.Admin.Common
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	using QuariTo.AlbeNix.Email.Resources;

	/// <summary>
	/// Asks for a licence serial number: five groups of five characters, typed with or without
	/// dashes. SerialNumber holds the 25 characters without dashes, as the licence table stores them.
	/// </summary>
	public class frmAddLicense : System.Windows.Forms.Form
	{
		private Label lblSerial;
		private TextBox txtSerial;
		private Button btnOK;
		private Button btnCancel;

		public frmAddLicense()
		{
			InitializeComponent();
			FontUtils.UpdateFont(this);
			this.Text = ResourceUtils.GetString("FRM_ADDLICENSE_CAPTION");
			this.lblSerial.Text = ResourceUtils.GetString("FRM_ADDLICENSE_LBLSERIAL");
			this.btnOK.Text = ResourceUtils.GetString("BTN_OK");
			this.btnCancel.Text = ResourceUtils.GetString("BTN_CANCEL");
			this.btnOK.Enabled = false;
		}

		public string SerialNumber
		{
			get { return txtSerial.Text.Replace("-", "").Trim().ToUpperInvariant(); }
		}

		private void txtSerial_TextChanged(object sender, EventArgs e)
		{
			this.btnOK.Enabled = (SerialNumber.Length == 25);
		}

		private void InitializeComponent()
		{
			this.lblSerial = new Label();
			this.txtSerial = new TextBox();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.SuspendLayout();
			this.lblSerial.Location = new Point(12, 12);
			this.lblSerial.Size = new Size(330, 20);
			this.txtSerial.Font = new Font("Courier New", 9.75F);
			this.txtSerial.Location = new Point(12, 36);
			this.txtSerial.MaxLength = 29;
			this.txtSerial.Size = new Size(330, 22);
			this.txtSerial.TextChanged += new EventHandler(this.txtSerial_TextChanged);
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Location = new Point(186, 72);
			this.btnOK.Size = new Size(75, 25);
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(267, 72);
			this.btnCancel.Size = new Size(75, 25);
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(354, 109);
			this.Controls.AddRange(new Control[] { this.lblSerial, this.txtSerial, this.btnOK, this.btnCancel });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}
	}
}
