/*
 * Shows an unhandled-error dialog, keeps a per-user registry list of computers to administer, and
 * caches Office 365 users and groups in a file. The dialog's report button and logging depend on
 * an optional computer object: its IsLocal flag, its Log, and the installation stored in the Tag
 * of the first item under its ParentNode. Computer objects come from the registry subkeys under
 * the product path's Computers key. The same key is written and removed by the static helpers. The
 * cache keeps only the user and group fields it needs and is saved with BinarySerialize.
 */
using ProgressForm = QuariTo.AlbeNix.Email.Admin.Common.ProgressForm;
namespace QuariTo.AlbeNix.Signatures.Admin.Common {
    using System;
    using System.Reflection;
    using Microsoft.Win32;
    using System.Windows.Forms;
    using System.Diagnostics;
    using System.IO;
	using System.Drawing;
    using System.Collections;
    using System.ComponentModel;
	using QuariTo.Logging;
    using QuariTo.Common;
    using System.Data.SqlClient;
    using QuariTo.Data.Common;
    using QuariTo.Registry;
	using Signatures.Common.Settings;
	using Resources;
    using System.Security.Principal;
	using System.Collections.Generic;
	using Signatures.Data.Common;
	using System.Text;
	using System.Net.Mail;
	using Xceed.Editors;
    
    #region forms
	
    #region frmException
    
    /// <summary>
    /// Error dialog built around one exception; the details text it assembles is shown, logged and,
    /// for a local computer, can be emailed.
    /// </summary>
    public class frmException : System.Windows.Forms.Form {
        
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
		/// May be null; when null, nothing is logged and the report button stays hidden.
		/// </summary>
		private IAlbeNixSignaturesComputer Computer;
		private QuariTo.Logging.Log log;
        
        public frmException(Exception ex) : 
				this(ex, null) {
		}
        
        /// <summary>
        /// The captions set from resources replace the placeholder texts that InitializeComponent
        /// assigns, so InitializeComponent must run first.
        /// </summary>
        public frmException(Exception ex, IAlbeNixSignaturesComputer computer) {
			//
			// Required for Win Form Designer support
			//
            	
            this.InitializeComponent();
            this.Computer = computer;
            
            QuariTo.AlbeNix.Signatures.Resources.FontUtils.UpdateFont(this);
            
			this.Text = ResourceUtils.GetString("FRMEXCEPTION_CAPTION");
            lblTitle.Text = ResourceUtils.GetString("FRMEXCEPTION_CAPTION");
            lblDesc.Text = ResourceUtils.GetString("FRMEXCEPTION_LBLDESC");
            lblDetails.Text = ResourceUtils.GetString("FRMEXCEPTION_LBLDETAILS");
            this.btnExit.Text = ResourceUtils.GetString("FRMEXCEPTION_BTNEXITAPP");
            this.btnReport.Text = ResourceUtils.GetString("FRMEXCEPTION_BTNREPORT");
                                   
            // Layout of the report is the error message, source and stack, then one
            // Name/Date/Version block per loaded assembly, separated by dashed lines.
            StringBuilder s = new StringBuilder();
            
            s.Append("Error:\t" + ex.Message + "\r\n");
            s.Append("-----------------------------------------------------------\r\n");
            s.Append("Source:\t" + ex.Source + "\r\n");
            s.Append("-----------------------------------------------------------\r\n");
            s.Append("Stack:\t" + ex.StackTrace + "\r\n");
            s.Append("-----------------------------------------------------------\r\n");
            s.Append("Assemblies:\r\n\r\n");
			
			Assembly[] assems = AppDomain.CurrentDomain.GetAssemblies();
			foreach (Assembly assem in assems) {
				// Getting the location, file date or version can throw for assemblies without a
				// file on disk; the empty catch skips those, so such an entry may show only its
				// Name line or nothing at all.
				try {
					s.Append("Name:\t" + assem.Location + "\r\n");
					FileInfo f = new FileInfo(assem.Location);
					s.Append("Date:\t" + f.LastWriteTime + "\r\n");
					FileVersionInfo info = System.Diagnostics.FileVersionInfo.GetVersionInfo(assem.Location);
					s.Append("Version:\t" + info.FileVersion+ "\r\n\r\n");
				}
				catch {
				}
			}
			this.txtDetails.Text = s.ToString();

			// The full report text goes to the computer's log at fatal level before the user does
			// anything.
			if (this.Computer != null)
				this.Computer.Log.Fatal(this.txtDetails.Text);
            
			// Reporting is offered only for a local computer, and the click handler checks the
			// same condition again.
			this.btnReport.Visible = this.Computer != null && this.Computer.IsLocal;

			// Hides whichever progress form is showing so it doesn't stay up alongside this
			// dialog; any error while doing this is ignored.
			try {
				if (ProgressForm.CurrentlyVisible != null)
					(ProgressForm.CurrentlyVisible as ProgressForm).Hide();
			}
			catch {}
        }
        
        /// <summary>
        /// Ends the message loop of the current thread; Enter and Esc also reach this button
        /// because it is both the AcceptButton and the CancelButton.
        /// </summary>
        private void btnExit_Click(object sender, System.EventArgs e) {
			Application.ExitThread();
        }
        
        private void btnReport_Click(object sender, System.EventArgs e) {
			if (this.Computer!=null && this.Computer.IsLocal) {
				// Expects the Tag of the first item under the parent node to be an installation;
				// this cast sits outside the try, so a different Tag or an empty Items collection
				// throws from the click handler.
				IAlbeNixSignaturesInstallation installation = (IAlbeNixSignaturesInstallation) this.Computer.ParentNode.Items[0].Tag;
					
				ProgressForm progress = new ProgressForm(this, ResourceUtils.GetString("FRMEXCEPTION_PROGRESS_SENDINGEMAIL"), false);

				try {
					MailMessage message = new MailMessage();
					// Sender comes from the SYS_EMAIL_FROM system parameter, with "<>" as its
					// fallback; the recipient comes from a resource string.
					message.From = new MailAddress(new QuariTo.Common.EmailAddress(installation.GetSystemParameter("SYS_EMAIL_FROM", "<>")).Address);
					message.To.Add(new MailAddress(new QuariTo.Common.EmailAddress(ResourceUtils.GetString("FRMEXCEPTION_REPORT_EMAILTO")).Address));
					message.Subject = ResourceUtils.GetString("FRMEXCEPTION_REPORT_EMAILSUBJECT");
					message.IsBodyHtml = false;
					message.Body = txtDetails.Text;
					message.Headers.Add("X-pp-notification", "yes");

					SmtpClient smtp = new SmtpClient(installation.GetSystemParameter("SYS_EMAIL_SERVER", "127.0.0.1"),
						installation.GetSystemParameter("SYS_EMAIL_PORT", 25));
						
					smtp.DeliveryMethod = SmtpDeliveryMethod.Network;
					smtp.Send(message);
				}
				catch {
					progress.Hide();
					MessageBox.Show(this,
						ResourceUtils.GetString("FRMEXCEPTION_ERR_FAILEDTOSENDEMAIL"),
						ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
						MessageBoxButtons.OK,
						MessageBoxIcon.Error);
				}

				// Runs after both success and failure, so the progress form is always closed here.
				progress.CloseAndDispose();

				// The button is disabled after one attempt, whether or not it succeeded, so each
				// dialog sends at most one report.
				this.btnReport.Enabled = false;
				this.btnExit.Focus();
			}
        }
        
        /// <summary>
        /// Docking follows the reverse of the order in which controls are added, so panel3 (added
        /// last) takes the left strip first. The button panel then takes the bottom, the title and
        /// labels stack at the top, and txtDetails fills what remains.
        /// </summary>
        private void InitializeComponent() {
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
            this.lblTitle.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.panelButtons.UIStyle = Xceed.UI.UIStyle.Explorer;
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
            this.DockPadding.Bottom = 15;
            this.DockPadding.Left = 10;
            this.DockPadding.Right = 10;
            this.DockPadding.Top = 10;
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
    }
    
#endregion
#endregion
    
    #region classes
    
    #region AlbeNixSignaturesComputer
    
    /// <summary>
    /// Holds one computer's registration values as passed in, plus the tree node and registry key
    /// that link it to the UI and to the registry.
    /// </summary>
    public class AlbeNixSignaturesComputer : IAlbeNixSignaturesComputer, QuariTo.Common.IComputer {
        
        private bool _administratorPermissions;
        private ProductTypeEnum _productType;
        private string _displayName;
        private string _name;
        private IAlbeNixSignaturesPipeNames _pipes;
        private int _remotePort;
        private Log _log;
        /// <summary>
        /// Tree node whose first item's Tag the exception dialog reads as the installation.
        /// </summary>
        private Xceed.SmartUI.Controls.TreeView.Node _parentNode;
        /// <summary>
        /// Writable key of this computer's registration; the object keeps it open and never
        /// disposes it.
        /// </summary>
        private Microsoft.Win32.RegistryKey _registryKey;

		public AlbeNixSignaturesComputer(Xceed.SmartUI.Controls.TreeView.Node parentNode, bool administratorPermissions, ProductTypeEnum productType,
				string displayName, string name, IAlbeNixSignaturesPipeNames pipes, int remotePort, Microsoft.Win32.RegistryKey registryKey, Log log) {
			this._parentNode = parentNode;
			this._administratorPermissions = administratorPermissions;
            this._productType = productType;
            this._displayName = displayName;
            this._name = name;
            this._pipes = pipes;
            this._remotePort = remotePort;
            this._registryKey = registryKey;
            this._log = log;
        }

		public bool AdministratorPermissions {
			get {
				return this._administratorPermissions;
			}
        }
        
        public ProductTypeEnum ProductType {
            get {
                return this._productType;
            }
        }
        
        public string DisplayName {
            get {
                return this._displayName;
            }
        }
        
        public string Name {
            get {
                return this._name;
            }
        }

		public IAlbeNixSignaturesPipeNames Pipes {
			get {
				return this._pipes;
			}
		}
		
		public int RemotePort {
			get {
				return this._remotePort;
			}
		}
		
		/// <summary>
		/// Builds a fresh TableInstallation and a fresh list on every get, so each access queries
		/// the configuration again.
		/// </summary>
		public List<IAlbeNixSignaturesInstallation> Installations {
            get {
				List<IAlbeNixSignaturesInstallation> result = new List<IAlbeNixSignaturesInstallation>();
				TableInstallation tableInstallation = new TableInstallation(this, this._pipes.Configuration);
				foreach (IInstallation installation in tableInstallation.Installations)
					result.Add(new AlbeNixSignaturesInstallation(installation, this._parentNode, this.AdministratorPermissions));

				return result;
            }
        }

		/// <summary>
		/// True when the name matches the configured local computer name (case-sensitive), or the
		/// machine name or "localhost" (case-insensitive). For example, "LOCALHOST" or "mypc" on
		/// machine "MYPC" both give true.
		/// </summary>
		public bool IsLocal {
			get {
				return this._name.Equals(
					Signatures.Common.Settings.CommonSettings.Default.LocalComputerName) ||
					String.Compare(this._name, Environment.MachineName, true)==0 ||
					String.Compare(this._name, @"localhost", true)==0;
			}
		}

		public Microsoft.Win32.RegistryKey ParentRegistryKey {
			get {
				return this._registryKey;
			}
			set {
				this._registryKey = value;
			}
		}
		
		public Log Log {
			get {
				return this._log;
			}
			set {
				this._log = value;
			}
		}
		
		public Xceed.SmartUI.Controls.TreeView.Node ParentNode {
			set {
				this._parentNode = value;
			}
			get {
				return this._parentNode;
			}
		}
        
        /// <summary>
        /// Each subkey name under HKCU\&lt;product path&gt;\Computers becomes a computer name. The
        /// path always uses the Signature product, while productType is only stored on the created
        /// objects.
        /// </summary>
        public static List<IAlbeNixSignaturesComputer> GetLocalComputerRegistrations(ProductTypeEnum productType, 
				Xceed.SmartUI.Controls.TreeView.Node parentNode, IAlbeNixSignaturesPipeNames pipes, Log log) {
            List<IAlbeNixSignaturesComputer> result = new List<IAlbeNixSignaturesComputer>();
            string registryPath = string.Format(@"{0}\Computers", RegistryAccess.GetProductPath(ProductTypeEnum.Signature,false));
            using (RegistryKey root = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(registryPath)) {
				// A missing Computers key gives an empty list rather than an error.
				if (root!=null) {
					foreach (string computerName in root.GetSubKeyNames()) {
					    using (RegistryKey key = root.OpenSubKey(computerName)) {
						    string displayName;
						    displayName = (string) root.OpenSubKey(computerName).GetValue("DisplayName");
						    // An empty display name or the marker "%LOCAL%" is shown using the
						    // localized local-server caption.
						    if (string.IsNullOrEmpty(displayName) || displayName.Equals("%LOCAL%"))
							    displayName = ResourceUtils.GetString("FRM_MAINFORM_LOCALSERVER_NODE");
						    IAlbeNixSignaturesComputer computerRegistration = new AlbeNixSignaturesComputer(
								    parentNode,
								    QuariTo.Common.Security.CurrentUserIsAdministrator(),
								    productType,
								    displayName,
								    computerName,
								    pipes,
								    (int) key.GetValue("Port"),
								    (root.OpenSubKey(computerName,true)),
									log);

						    result.Add(computerRegistration);
					    }
					}
				}
            }

            return result;
        }

		/// <summary>
		/// Determines if the registration of a specific solution exists, on the local computer
		/// </summary>
		public static bool LocalComputerRegistrationExists(IAlbeNixSignaturesComputer computer) {
			// Registration is keyed by the computer's Name as a subkey of the Computers key.
			string registryPath = string.Format(@"{0}\Computers\{1}", RegistryAccess.GetProductPath(ProductTypeEnum.Signature,false), computer.Name);
			if (Microsoft.Win32.Registry.CurrentUser.OpenSubKey(registryPath)==null)
				return false;
			return true;
		}

		/// <summary>
		/// Adds the local computer registration for AlbeNix.
		/// </summary>
		public static void AddLocalComputerRegistration(IAlbeNixSignaturesComputer computer, Log log) {
			List<IAlbeNixSignaturesComputer> result = new List<IAlbeNixSignaturesComputer>();
			string registryPath = string.Format(@"{0}\Computers", RegistryAccess.GetProductPath(ProductTypeEnum.Signature,false));
			// CreateSubKey opens the key if it exists, so calling this for an existing computer
			// overwrites its DisplayName and Port.
			using (RegistryKey root = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(registryPath)) {
				if (root == null)
					throw new Exception(string.Format("Registry path '{0}' not found", registryPath));

				using (RegistryKey computerSubKey = root.CreateSubKey(computer.Name)) {
					computerSubKey.SetValue("DisplayName", computer.DisplayName);
					// An int is written as a DWORD, which matches the (int) cast when the
					// registrations are read back.
					computerSubKey.SetValue("Port", computer.RemotePort);
				}

				// A writable handle is opened after the using block closes the creating one, and
				// it is handed to the computer, which owns it from then on.
				computer.ParentRegistryKey = root.OpenSubKey(computer.Name, true);
				computer.Log = log;
			}
		}

		/// <summary>
		/// Deletes the local computer registration for AlbeNix.
		/// </summary>
		public static void DeleteLocalComputerRegistration(IAlbeNixSignaturesComputer computer) {
			List<IAlbeNixSignaturesComputer> result = new List<IAlbeNixSignaturesComputer>();
			string registryPath = string.Format(@"{0}\Computers", RegistryAccess.GetProductPath(ProductTypeEnum.Signature,false));
			using (RegistryKey root = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(registryPath, true)) {
				if (root == null)
					throw new Exception(string.Format("Registry path '{0}' not found", registryPath));

				// Removes the computer's subkey and everything below it; a missing subkey throws
				// ArgumentException.
				root.DeleteSubKeyTree(computer.Name);
			}
		}
    }
    
    #endregion

	#region Office365UserCache

	/// <summary>
	/// The Serializable attribute lets the runtime binary serializers write this object and the
	/// objects in its list.
	/// </summary>
	[Serializable]
	public class Office365UserCache {
		/// <summary>
		/// Cache file lives in an "AlbeNix Signatures" folder under the roaming application data
		/// folder of the current user.
		/// </summary>
		private static string filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "AlbeNix Signatures");
		private static string fileName = Path.Combine(filePath, "pps_o365cache.dat");
		private DateTime _cacheCreated;
		private List<QuariTo.Office365.Office365Object> _objects;
		
		/// <summary>
		/// Copies only groups and users, with a reduced set of fields; any other object type is
		/// dropped. Each Id is converted with new Guid, which throws when the Id is not in a form
		/// Guid accepts.
		/// </summary>
		public Office365UserCache(List<QuariTo.Office365.Office365Object> objects) {
			this._cacheCreated = DateTime.Now;
			this._objects = new List<QuariTo.Office365.Office365Object>();
			
			foreach (QuariTo.Office365.Office365Object o in objects) {
				if (o is QuariTo.Office365.Office365Group) {
					QuariTo.Office365.Office365Group g = (QuariTo.Office365.Office365Group) o;
					this._objects.Add(new QuariTo.Office365.Office365Group(
						new Guid(g.Id), g.Name, null));
					// only add what's needed
				}
				else if (o is QuariTo.Office365.Office365User) {
					QuariTo.Office365.Office365User u = (QuariTo.Office365.Office365User) o;
					this._objects.Add(new QuariTo.Office365.Office365User(
						new Guid(u.Id), u.LoginName, u.FullName, u.FirstName, u.LastName, u.EmailAddress, null));
						// only add what's needed
				}
			}
		}

		public List<QuariTo.Office365.Office365Object> Objects 
		{
			get { return this._objects; }
		}
		
		/// <summary>
		/// Creates the folder on first save and overwrites any earlier cache file.
		/// </summary>
		public void SaveCache() {
			if (!Directory.Exists(filePath))
				Directory.CreateDirectory(filePath);
			File.WriteAllBytes(fileName, BinarySerialize.ToBuffer(this));
		}
		
		/// <summary>
		/// Returns null when the folder or the file is missing. Read or deserialization errors are
		/// passed on to the caller.
		/// </summary>
		public static Office365UserCache GetCache() {
			if (!Directory.Exists(filePath))
				return null;
				
			if (!File.Exists(fileName))
				return null;

			return (Office365UserCache) BinarySerialize.ToObject(File.ReadAllBytes(fileName));
		}
	}
	
	#endregion

#endregion
}
