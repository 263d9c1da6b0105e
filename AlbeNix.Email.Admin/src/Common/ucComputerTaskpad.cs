using System;
using System.Drawing;
using System.Windows.Forms;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
	/// <summary>
	/// The taskpad of a registered computer: its display name, address and remoting port.
	/// </summary>
	public class ucComputerTaskpad : ucBaseTaskpad
	{
		private IAlbeNixEmailComputer _computer;
		private Label lblCaption;
		private Label lblDesc;

		public ucComputerTaskpad(IAlbeNixEmailComputer computer, StatusBarUpdateEventHandler statusbarEventHandler)
		{
			try
			{
				InitializeComponent();
				FontUtils.UpdateFont(this);
				_computer = computer;
				StatusBarEvent = statusbarEventHandler;
				lblCaption.Text = _computer.DisplayName;
				lblDesc.Text = ResourceUtils.GetString("PP_COMPUTERPAD_TASKPAD_LBLDESC");
			}
			catch (Exception ex)
			{
				new frmException(ex).ShowDialog();
			}
		}

		public override void UpdateInformation()
		{
			lblDesc.Text = string.Format("{0}: {1} ({2})", _computer.DisplayName, _computer.Name, _computer.RemotePort);
		}

		private void InitializeComponent()
		{
			this.lblCaption = new Label();
			this.lblDesc = new Label();
			this.SuspendLayout();
			this.lblCaption.Dock = DockStyle.Top;
			this.lblCaption.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Bold);
			this.lblCaption.Height = 32;
			this.lblCaption.Name = "lblCaption";
			this.lblCaption.TextAlign = ContentAlignment.MiddleLeft;
			this.lblCaption.UseMnemonic = false;
			this.lblDesc.Dock = DockStyle.Top;
			this.lblDesc.Height = 40;
			this.lblDesc.Name = "lblDesc";
			this.Controls.Add(this.lblDesc);
			this.Controls.Add(this.lblCaption);
			this.Name = "ucComputerTaskpad";
			this.ResumeLayout(false);
		}
	}
}
