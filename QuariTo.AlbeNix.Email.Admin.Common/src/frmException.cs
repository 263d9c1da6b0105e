/*
 * Shows an application-level error dialog for one exception. The constructor builds a plain-text
 * report from the exception and the assemblies loaded in the current AppDomain, and shows it in a
 * read-only text box. When a computer can be resolved from the parent argument, it also writes the
 * report to that computer's log as a fatal entry, and it hides any visible progress form. Exit
 * ends the current thread's message loop. Report, when the connector component is installed, drops
 * the same text as an e-mail into the SMTP outgoing spool directory and then disables itself.
 */
namespace QuariTo.AlbeNix.Email.Admin.Common
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Reflection;
	using System.IO;
	using System.Net.Sockets;
	using System.Text;
	using System.ServiceProcess;
	using System.Management;

	using System.Net.Mail;

	using Interop.ActiveDS;

	using Xceed.Editors;

	using QuariTo.Logging;

	using QuariTo.Exchange.Sisa;

	using QuariTo.Data;

	using QuariTo.Common;

	using QuariTo.AlbeNix.Email.Resources;
	using QuariTo.AlbeNix.Email.Common;

	using QuariTo.AlbeNix.Email.Data.Common;

	/// <summary>
	/// exception form to handle any unknown errors at the app level
	/// </summary>
	public class frmException : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Label lblDesc;
		private System.Windows.Forms.Label lblDetails;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.TextBox txtDetails;
		private System.ComponentModel.Container components = null;
		private Xceed.Editors.WinPanel panelButtons;
		private Xceed.Editors.WinButton btnExit;
		private Xceed.Editors.WinButton btnReport;
		private Xceed.Editors.WinPanel panelButtonsTop1;
		private System.Windows.Forms.Panel panelButtonsTop2;

		/// <summary>
		/// Resolved from the constructor's parent argument. It stays null for any other parent,
		/// including null, and then nothing is logged.
		/// </summary>
		private IAlbeNixEmailComputer Computer = null;
		private Log log = null;

		public frmException(Exception ex)
			: this(null, ex)
		{
		}

		public frmException(object parent, Exception ex)
		{
			InitializeComponent();

			// An installation is checked first and contributes its AlbeNixComputer, while a
			// computer passed directly is used as is.
			if (parent is IAlbeNixEmailInstallation)
			{
				this.Computer = (parent as IAlbeNixEmailInstallation).AlbeNixComputer;
			}
			else if (parent is IAlbeNixEmailComputer)
			{
				this.Computer = (IAlbeNixEmailComputer)parent;
			}

			FontUtils.UpdateFont(this);

			// Replaces the designer's placeholder captions, such as BTN_EXIT, with localized text.
			this.Text = ResourceUtils.GetString("FRMEXCEPTION_CAPTION");

			this.lblTitle.Text = ResourceUtils.GetString("FRMEXCEPTION_CAPTION");
			this.lblDesc.Text = ResourceUtils.GetString("FRMEXCEPTION_LBLDESC");
			this.lblDetails.Text = ResourceUtils.GetString("FRMEXCEPTION_LBLDETAILS");

			this.btnExit.Text = ResourceUtils.GetString("FRMEXCEPTION_BTNEXITAPP");
			this.btnReport.Text = ResourceUtils.GetString("FRMEXCEPTION_BTNREPORT");

			StringBuilder buff = new StringBuilder();
			
			// ex must not be null, since its Message is read here. Each section is closed by a
			// dashed separator line.
			buff.Append("Error:\t" + ex.Message + "\r\n");
			buff.Append("-----------------------------------------------------------\r\n");
			buff.Append("Source:\t" + ex.Source + "\r\n");
			buff.Append("-----------------------------------------------------------\r\n");
			buff.Append("Stack:\t" + ex.StackTrace + "\r\n");
			buff.Append("-----------------------------------------------------------\r\n");
			buff.Append("Assemblies:\r\n\r\n");

			Assembly[] CurrentAssemblies = AppDomain.CurrentDomain.GetAssemblies();

			foreach (Assembly fass in CurrentAssemblies)
			{
				// Each assembly's entry is guarded on its own. If Location, FileInfo or the
				// version lookup throws, the rest of that entry is dropped, lines already appended
				// stay, and the loop goes on to the next assembly.
				try
				{
					buff.Append("Name:\t" + fass.Location + "\r\n");
					FileInfo info = new FileInfo(fass.Location);
					buff.Append("Date:\t" + info.LastWriteTime + "\r\n");
					System.Diagnostics.FileVersionInfo vinfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(fass.Location);
					buff.Append("Version:\t" + vinfo.FileVersion + "\r\n\r\n");
				}
				catch {}
			}

			this.txtDetails.Text = buff.ToString();

			if (this.Computer != null)
			{
				this.Computer.Log.Fatal(this.txtDetails.Text);
			}

			try
			{
				// Hides the progress form reported as currently visible, if there is one. Any
				// failure here is ignored, so the dialog still opens.
				if (ProgressForm.CurrentlyVisible != null)
				{
					((ProgressForm)ProgressForm.CurrentlyVisible).Hide();
				}
			}
			catch {}
		}

		#region button handlers

		/// <summary>
		/// handler to exit application
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnExit_Click(object sender, EventArgs e)
		{
			// ExitThread ends the message loop of the calling thread and closes that thread's
			// windows.
			Application.ExitThread();
		}

		/// <summary>
		/// handler to send error report
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnReport_Click(object sender, EventArgs e)
		{
			// The settings value must parse as a ProductTypeEnum member, or Enum.Parse throws
			// before anything is sent. When the connector component is absent, the click does
			// nothing and the button stays enabled.
			if (ProductInformation.AlbeNixComponentInstalled((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), QuariTo.AlbeNix.Email.Common.Settings.Settings.Default.ProductTypeName), AlbeNixComponentEnum.Connector))
			{
				ProgressForm progress = new ProgressForm(this, ResourceUtils.GetString("FRMEXCEPTION_PROGRESS_SENDINGEMAIL"), false);

				try
				{
					MailMessage message = new MailMessage();

					ADSystemInfo info = new ADSystemInfo();
					// The sender is postmaster at the Active Directory DNS domain that
					// ADSystemInfo reports for this machine.
					message.From = new MailAddress(string.Format("postmaster@{0}", info.DomainDNSName));
					// The recipient comes from resources and passes through EmailAddress, so only
					// its Address part reaches MailAddress.
					message.To.Add(new MailAddress(new EmailAddress(ResourceUtils.GetString("FRMEXCEPTION_REPORT_EMAILTO")).Address));
					message.Subject = ResourceUtils.GetString("FRMEXCEPTION_REPORT_EMAILSUBJECT");
					message.IsBodyHtml = false;
					message.Body = this.txtDetails.Text;
					message.Headers.Add("X-pp-notification", "yes");

					SmtpClient client = new SmtpClient();
					// With a pickup directory, SmtpClient writes the message as a file into the
					// product's outgoing spool folder instead of connecting to a server.
					client.DeliveryMethod = SmtpDeliveryMethod.SpecifiedPickupDirectory;
					client.PickupDirectoryLocation = ProductInformation.GetPath((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), QuariTo.AlbeNix.Email.Common.Settings.Settings.Default.ProductTypeName), AlbeNixPathEnum.SMTPTransportSpoolOutgoing);
					client.Send(message);
				}
				catch
				{
					// Any failure while building or writing the message ends up here. The progress
					// form is hidden first, then one error box is shown.
					progress.Hide();
					System.Windows.Forms.MessageBox.Show(this, ResourceUtils.GetString("FRMEXCEPTION_ERR_FAILEDTOSENDEMAIL"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				}

				// Reached after success and failure alike, so the report button is disabled after
				// a single attempt either way.
				progress.CloseAndDispose();
				this.btnReport.Enabled = false;
				this.btnExit.Focus();
			}
		}

		#endregion

		#region Component Initialization

		/// <summary>
		/// required method for designer support
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmException));
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblTitle = new System.Windows.Forms.Label();
			this.lblDesc = new System.Windows.Forms.Label();
			this.lblDetails = new System.Windows.Forms.Label();
			this.panel3 = new System.Windows.Forms.Panel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.txtDetails = new System.Windows.Forms.TextBox();
			this.panelButtons = new Xceed.Editors.WinPanel();
			this.btnExit = new Xceed.Editors.WinButton();
			this.btnReport = new Xceed.Editors.WinButton();
			this.panelButtonsTop1 = new Xceed.Editors.WinPanel();
			this.panelButtonsTop2 = new System.Windows.Forms.Panel();
			this.panel1.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panelButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.lblTitle);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(52, 10);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(430, 46);
			this.panel1.TabIndex = 0;
			// 
			// lblTitle
			// 
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblTitle.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitle.Location = new System.Drawing.Point(0, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(430, 46);
			this.lblTitle.TabIndex = 1;
			this.lblTitle.Text = "unhandled error occured";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblDesc
			// 
			this.lblDesc.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblDesc.Location = new System.Drawing.Point(52, 56);
			this.lblDesc.Name = "lblDesc";
			this.lblDesc.Size = new System.Drawing.Size(430, 44);
			this.lblDesc.TabIndex = 1;
			this.lblDesc.Text = "albenix has encountered an unknown error. bla bla bla";
			// 
			// lblDetails
			// 
			this.lblDetails.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblDetails.Location = new System.Drawing.Point(52, 100);
			this.lblDetails.Name = "lblDetails";
			this.lblDetails.Size = new System.Drawing.Size(430, 16);
			this.lblDetails.TabIndex = 3;
			this.lblDetails.Text = "error details:";
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.pictureBox1);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel3.Location = new System.Drawing.Point(10, 10);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(42, 267);
			this.panel3.TabIndex = 4;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(42, 46);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBox1.TabIndex = 1;
			this.pictureBox1.TabStop = false;
			// 
			// txtDetails
			// 
			this.txtDetails.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtDetails.Location = new System.Drawing.Point(52, 116);
			this.txtDetails.Multiline = true;
			this.txtDetails.Name = "txtDetails";
			this.txtDetails.ReadOnly = true;
			this.txtDetails.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtDetails.Size = new System.Drawing.Size(430, 132);
			this.txtDetails.TabIndex = 1;
			this.txtDetails.Text = "";
			this.txtDetails.WordWrap = false;
			// 
			// panelButtons
			// 
			this.panelButtons.Controls.Add(this.btnExit);
			this.panelButtons.Controls.Add(this.btnReport);
			this.panelButtons.Controls.Add(this.panelButtonsTop1);
			this.panelButtons.Controls.Add(this.panelButtonsTop2);
			this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelButtons.Location = new System.Drawing.Point(52, 248);
			this.panelButtons.Name = "panelButtons";
			this.panelButtons.Size = new System.Drawing.Size(430, 29);
			this.panelButtons.TabIndex = 0;
			this.panelButtons.UIStyle = Xceed.UI.UIStyle.Office2003;
			// 
			// btnExit
			// 
			this.btnExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnExit.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnExit.Location = new System.Drawing.Point(294, 5);
			this.btnExit.Name = "btnExit";
			this.btnExit.Size = new System.Drawing.Size(136, 24);
			this.btnExit.TabIndex = 1;
			this.btnExit.Text = "BTN_EXIT";
			this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
			// 
			// btnReport
			// 
			this.btnReport.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnReport.Location = new System.Drawing.Point(0, 5);
			this.btnReport.Name = "btnReport";
			this.btnReport.Size = new System.Drawing.Size(92, 24);
			this.btnReport.TabIndex = 2;
			this.btnReport.Text = "BTN_REPORT";
			this.btnReport.Click += new System.EventHandler(this.btnReport_Click);
			// 
			// panelButtonsTop1
			//
			this.panelButtonsTop1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelButtonsTop1.Location = new System.Drawing.Point(0, 1);
			this.panelButtonsTop1.Name = "panelButtonsTop1";
			this.panelButtonsTop1.Size = new System.Drawing.Size(430, 4);
			this.panelButtonsTop1.TabIndex = 0;
			// 
			// panelButtonsTop2
			// 
			this.panelButtonsTop2.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panelButtonsTop2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelButtonsTop2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelButtonsTop2.Location = new System.Drawing.Point(0, 0);
			this.panelButtonsTop2.Name = "panelButtonsTop2";
			this.panelButtonsTop2.Size = new System.Drawing.Size(430, 1);
			this.panelButtonsTop2.TabIndex = 1;
			// 
			// frmException
			// 
			this.AcceptButton = this.btnExit;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.CancelButton = this.btnExit;
			this.ClientSize = new System.Drawing.Size(492, 292);
			this.ControlBox = false;
			this.Controls.Add(this.txtDetails);
			this.Controls.Add(this.lblDetails);
			this.Controls.Add(this.lblDesc);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panelButtons);
			this.Controls.Add(this.panel3);
			this.DockPadding.All = 10;
			this.DockPadding.Bottom = 15;
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(500, 300);
			this.Name = "frmException";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "exception";
			this.panel1.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panelButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
