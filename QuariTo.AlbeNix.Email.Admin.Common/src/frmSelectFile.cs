namespace QuariTo.AlbeNix.Email.Admin.Common
{
	using System;
	using System.Drawing;
	using System.IO;
	using System.Windows.Forms;

	using QuariTo.AlbeNix.Email.Resources;

	/// <summary>
	/// Asks for the path of a file on the server. On the local server the path can be browsed for
	/// and must exist; for a remote server it is typed as the server sees it.
	/// </summary>
	public class frmSelectFile : System.Windows.Forms.Form
	{
		private Label lblFile;
		private TextBox txtFile;
		private Button btnBrowse;
		private Button btnOK;
		private Button btnCancel;
		private string _filter;
		private bool _isLocal;

		public frmSelectFile(string filter, bool isLocal)
		{
			InitializeComponent();
			FontUtils.UpdateFont(this);
			_filter = filter;
			_isLocal = isLocal;
			this.Text = ResourceUtils.GetString("FRM_SELECTFILE_CAPTION");
			this.lblFile.Text = ResourceUtils.GetString(isLocal ? "FRM_SELECTFILE_LBLFILE" : "FRM_SELECTFILE_LBLFILE_REMOTE");
			this.btnBrowse.Text = ResourceUtils.GetString("BTN_BROWSE");
			this.btnOK.Text = ResourceUtils.GetString("BTN_OK");
			this.btnCancel.Text = ResourceUtils.GetString("BTN_CANCEL");
			this.btnBrowse.Enabled = isLocal;
			this.btnOK.Enabled = false;
		}

		public string Filename
		{
			get { return txtFile.Text.Trim(); }
		}

		private void txtFile_TextChanged(object sender, EventArgs e)
		{
			btnOK.Enabled = Filename.Length > 0;
		}

		private void btnBrowse_Click(object sender, EventArgs e)
		{
			using (OpenFileDialog dlg = new OpenFileDialog())
			{
				dlg.Filter = _filter;
				dlg.FileName = Filename;
				if (dlg.ShowDialog(this) == DialogResult.OK)
					txtFile.Text = dlg.FileName;
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			if (_isLocal && !File.Exists(Filename))
			{
				MessageBox.Show(this, ResourceUtils.GetString("FRM_SELECTFILE_ERR_FILENOTFOUND", Filename), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			this.DialogResult = DialogResult.OK;
		}

		private void InitializeComponent()
		{
			this.lblFile = new Label();
			this.txtFile = new TextBox();
			this.btnBrowse = new Button();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.SuspendLayout();
			this.lblFile.Location = new Point(12, 12);
			this.lblFile.Size = new Size(410, 20);
			this.txtFile.Location = new Point(12, 36);
			this.txtFile.Size = new Size(329, 22);
			this.txtFile.TextChanged += new EventHandler(this.txtFile_TextChanged);
			this.btnBrowse.Location = new Point(347, 35);
			this.btnBrowse.Size = new Size(75, 25);
			this.btnBrowse.Click += new EventHandler(this.btnBrowse_Click);
			this.btnOK.Location = new Point(266, 72);
			this.btnOK.Size = new Size(75, 25);
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(347, 72);
			this.btnCancel.Size = new Size(75, 25);
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(434, 109);
			this.Controls.AddRange(new Control[] { this.lblFile, this.txtFile, this.btnBrowse, this.btnOK, this.btnCancel });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}
	}
}
