using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// Adds a Crystal report (name, description and the .rpt file in the reports folder) to the
	/// folder, or replaces an existing one with the values entered.
	/// </summary>
	public class frmAddReport : Form
	{
		private readonly IAlbeNixEmailInstallation _installation;
		private readonly IAlbeNixEmailFolder _folder;
		private readonly ISqlReport _report;
		private TextBox txtName;
		private TextBox txtDescription;
		private TextBox txtFilename;
		private Button btnBrowse;
		private Button btnOK;
		private Button btnCancel;

		public frmAddReport(IAlbeNixEmailInstallation installation, IAlbeNixEmailFolder folder)
			: this(installation, folder, null)
		{
		}

		public frmAddReport(IAlbeNixEmailInstallation installation, IAlbeNixEmailFolder folder, ISqlReport report)
		{
			_installation = installation;
			_folder = folder;
			_report = report;
			InitializeComponent();
			FontUtils.UpdateFont(this);
			this.Text = ResourceUtils.GetString(report == null ? "PP4_REPORTS_FRMADDREPORT_CAPTION" : "PP4_REPORTS_FRMADDREPORT_CAPTION_EDIT");
			btnOK.Text = ResourceUtils.GetString("BTN_OK");
			btnCancel.Text = ResourceUtils.GetString("BTN_CANCEL");
			if (report != null)
			{
				txtName.Text = report.Name;
				txtDescription.Text = report.Description;
				txtFilename.Text = report.Filename;
			}
		}

		private void InitializeComponent()
		{
			txtName = new TextBox(); txtDescription = new TextBox(); txtFilename = new TextBox();
			btnBrowse = new Button(); btnOK = new Button(); btnCancel = new Button();
			string[] labels = { "PP4_REPORTS_FRMADDREPORT_LBLNAME", "PP4_REPORTS_FRMADDREPORT_LBLDESCRIPTION", "PP4_REPORTS_FRMADDREPORT_LBLFILENAME" };
			TextBox[] boxes = { txtName, txtDescription, txtFilename };
			for (int i = 0; i < boxes.Length; i++)
			{
				Label label = new Label();
				label.Text = ResourceUtils.GetString(labels[i]);
				label.Location = new Point(12, 15 + i * 30);
				label.Size = new Size(100, 20);
				boxes[i].Location = new Point(115, 12 + i * 30);
				boxes[i].Size = new Size(i == 2 ? 230 : 265, 20);
				boxes[i].Name = labels[i];
				Controls.Add(label);
				Controls.Add(boxes[i]);
			}
			btnBrowse.Text = "...";
			btnBrowse.Location = new Point(350, 71);
			btnBrowse.Size = new Size(30, 22);
			btnBrowse.Click += new EventHandler(btnBrowse_Click);
			btnOK.Location = new Point(224, 110);
			btnOK.Size = new Size(75, 23);
			btnOK.Name = "btnOK";
			btnOK.Click += new EventHandler(btnOK_Click);
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Location = new Point(305, 110);
			btnCancel.Size = new Size(75, 23);
			Controls.AddRange(new Control[] { btnBrowse, btnOK, btnCancel });
			AcceptButton = btnOK;
			CancelButton = btnCancel;
			ClientSize = new Size(392, 145);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
		}

		private void btnBrowse_Click(object sender, EventArgs e)
		{
			using (OpenFileDialog ofd = new OpenFileDialog())
			{
				ofd.Filter = "Crystal Reports (*.rpt)|*.rpt";
				// Reports are looked up by file name in the reports folder (frmReport).
				if (ofd.ShowDialog(this) == DialogResult.OK)
					txtFilename.Text = Path.GetFileName(ofd.FileName);
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			try
			{
				if (txtName.Text.Trim().Length == 0 || txtFilename.Text.Trim().Length == 0)
				{
					MessageBox.Show(this, ResourceUtils.GetString("PP4_REPORTS_FRMADDREPORT_VALIDATION_NONAME"), ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
				using (TableSqlReport table = new TableSqlReport(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
				{
					// Only a report's schedule can be updated in place, so an edited report is stored anew.
					if (_report != null)
						table.DeleteSqlReport(_report);
					table.AddSqlReport(_installation.User, _folder, txtName.Text.Trim(), txtDescription.Text,
						SqlReportTypeEnum.Normal, _report != null ? _report.LicenseType : _installation.License.Application,
						_report != null ? _report.AutoGenerateInterval : SqlReportAutoGenerateIntervalEnum.NotAvailable,
						_report != null ? _report.AutoGenerate : null, txtFilename.Text.Trim(),
						_report != null ? _report.Display : new TableSqlReport.SqlReportDisplay(),
						_report != null && _report.CanFilter ? _report.Filter : null);
				}
				DialogResult = DialogResult.OK;
			}
			catch (Exception ex)
			{
				frmException ferr = new frmException(ex);
				ferr.ShowDialog();
			}
		}
	}
}
