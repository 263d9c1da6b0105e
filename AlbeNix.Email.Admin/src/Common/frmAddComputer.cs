using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
	/// <summary>
	/// Asks for the computer to register: its address (ComputerIP, the name the pipes and
	/// remoting connect to) and the name shown in the tree (ComputerName, the address when left empty).
	/// </summary>
	public class frmAddComputer : Form
	{
		private Label lblComputerIP;
		private TextBox txtComputerIP;
		private Label lblComputerName;
		private TextBox txtComputerName;
		private Xceed.Editors.WinButton btnOK;
		private Xceed.Editors.WinButton btnCancel;

		public frmAddComputer()
		{
			try
			{
				InitializeComponent();
				FontUtils.UpdateFont(this);
				LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);

				this.Text = ResourceUtils.GetString("PP_MAINPAD_TASKPAD_MENU_ADDINSTALLATION");
				this.btnOK.Text = ResourceUtils.GetString("BTN_OK");
				this.btnCancel.Text = ResourceUtils.GetString("BTN_CANCEL");
			}
			catch (Exception ex)
			{
				new frmException(ex).ShowDialog();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);
			base.Dispose(disposing);
		}

		public string ComputerIP
		{
			get { return txtComputerIP.Text.Trim(); }
		}

		public string ComputerName
		{
			get { return (txtComputerName.Text.Trim().Length > 0) ? txtComputerName.Text.Trim() : ComputerIP; }
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			if (ComputerIP.Length == 0)
			{
				txtComputerIP.Focus();
				return;
			}
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void InitializeComponent()
		{
			this.lblComputerIP = new Label();
			this.txtComputerIP = new TextBox();
			this.lblComputerName = new Label();
			this.txtComputerName = new TextBox();
			this.btnOK = new Xceed.Editors.WinButton();
			this.btnCancel = new Xceed.Editors.WinButton();
			this.SuspendLayout();
			this.lblComputerIP.Location = new Point(12, 15);
			this.lblComputerIP.Size = new Size(110, 16);
			this.lblComputerIP.Text = "Computer (address):";
			this.txtComputerIP.Location = new Point(125, 12);
			this.txtComputerIP.Name = "txtComputerIP";
			this.txtComputerIP.Size = new Size(200, 20);
			this.lblComputerName.Location = new Point(12, 43);
			this.lblComputerName.Size = new Size(110, 16);
			this.lblComputerName.Text = "Display name:";
			this.txtComputerName.Location = new Point(125, 40);
			this.txtComputerName.Name = "txtComputerName";
			this.txtComputerName.Size = new Size(200, 20);
			this.btnOK.Location = new Point(154, 75);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(80, 23);
			this.btnOK.Text = "ok";
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(245, 75);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(80, 23);
			this.btnCancel.Text = "cancel";
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(340, 110);
			this.Controls.AddRange(new Control[] { this.lblComputerIP, this.txtComputerIP, this.lblComputerName, this.txtComputerName, this.btnOK, this.btnCancel });
			this.Font = new Font("Tahoma", 8.25F);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAddComputer";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}
	}
}
