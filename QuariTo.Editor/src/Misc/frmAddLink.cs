using System;
using System.Drawing;
using System.Windows.Forms;

using QuariTo.Editor.Resources;

namespace QuariTo.Editor.Misc
{
	/// <summary>
	/// Dialog that collects the address, text and tooltip of a link, in the manner of frmAddImage.
	/// Callers read the public properties after ShowDialog returns OK.
	/// </summary>
	public class frmAddLink : Form
	{
		private TextBox txtSrc = new TextBox();
		private TextBox txtTitle = new TextBox();
		private TextBox txtDesc = new TextBox();
		private Button btnSrc = new Button();
		private Button btnOK = new Button();
		private Button btnCancel = new Button();

		public frmAddLink(bool CanBrowse)
		{
			Text = ResourceUtils.GetString("MULTIEDITOR_ADDLINK_CAPTION");
			Font = new Font("Verdana", 8.25F);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(420, 190);

			AddRow(0, "MULTIEDITOR_ADDLINK_LBLSRC", txtSrc, CanBrowse ? 300 : 390);
			AddRow(1, "MULTIEDITOR_ADDLINK_LBLTITLE", txtTitle, 390);
			AddRow(2, "MULTIEDITOR_ADDLINK_LBLDESC", txtDesc, 390);
			btnSrc.Text = "...";
			btnSrc.SetBounds(320, 28, 85, 23);
			btnSrc.Visible = CanBrowse;
			btnSrc.Click += new EventHandler(btnBrowse_Click);

			btnOK.Text = ResourceUtils.GetString("BTN_OK");
			btnOK.SetBounds(240, 155, 80, 25);
			btnOK.Click += new EventHandler(btnOK_Click);
			btnCancel.Text = ResourceUtils.GetString("BTN_CANCEL");
			btnCancel.SetBounds(325, 155, 80, 25);
			btnCancel.DialogResult = DialogResult.Cancel;
			Controls.AddRange(new Control[] { btnSrc, btnOK, btnCancel });
			AcceptButton = btnOK;
			CancelButton = btnCancel;
			ResourceUtils.UpdateFont(this);
		}

		private void AddRow(int row, string label, TextBox box, int width)
		{
			Label lbl = new Label();
			lbl.Text = ResourceUtils.GetString(label);
			lbl.SetBounds(12, 10 + row * 45, 390, 16);
			box.SetBounds(15, 28 + row * 45, width, 21);
			Controls.Add(lbl);
			Controls.Add(box);
		}

		public string LinkSrc { get { return txtSrc.Text; } set { txtSrc.Text = value; } }
		public string LinkTitle { get { return txtTitle.Text; } set { txtTitle.Text = value; } }
		public string LinkDescription { get { return txtDesc.Text; } set { txtDesc.Text = value; } }

		private void btnBrowse_Click(object sender, EventArgs e)
		{
			OpenFileDialog ofD = new OpenFileDialog();
			ofD.CheckFileExists = true;
			ofD.Filter = ResourceUtils.GetString("MULTIEDITOR_FILTER_LINKS");
			if (ofD.ShowDialog(this) == DialogResult.OK)
				txtSrc.Text = ofD.FileName;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			if (txtSrc.Text.Length == 0)
			{
				MessageBox.Show(this, ResourceUtils.GetString("MULTIEDITOR_ADDLINK_ERROR_MUSTENTERSRC"), ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
