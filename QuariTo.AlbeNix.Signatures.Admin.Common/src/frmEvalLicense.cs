/*
 * Shows a modal dialog that adds one license to the installation's license table. The user picks
 * one of four built-in evaluation keys or types or pastes a 25-character serial. The radio and
 * text handlers keep the serial panel and OK button enabled only while the choice is usable.
 * btnClose_Click runs these steps in order: reject duplicates, validate, confirm a change of
 * product application if needed, then store the key. Every handler except the text-change and help
 * handlers catches its own exceptions and shows them in frmException.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using Microsoft.Win32;
using System.Text;
using System.Data;

using QuariTo.Common;
using QuariTo.ActiveDirectory;
using QuariTo.Data;
using QuariTo.Registry;
using QuariTo.Logging;
using QuariTo.Licenses;
using QuariTo.AlbeNix.Signatures.Data.Common;
using QuariTo.AlbeNix.Signatures.Resources;

using ProgressForm = QuariTo.AlbeNix.Email.Admin.Common.ProgressForm;
namespace QuariTo.AlbeNix.Signatures.Admin.Common
{
	/// <summary>
	/// Dialog for selecting an evaluation license or entering a serial.
	/// </summary>
    public class frmEvalLicense : System.Windows.Forms.Form
    {

        #region Members
        private System.Windows.Forms.Panel panelClient;
        private System.Windows.Forms.Panel panelSep3;
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Panel panelCaption_sep1;
        private System.Windows.Forms.Panel panelCaption_sep2;
        private System.Windows.Forms.Panel panelDesc;
        private System.Windows.Forms.PictureBox picCaption;
        private System.Windows.Forms.LinkLabel linkPurchase;
        private System.Windows.Forms.RadioButton radioLicense;
        private System.Windows.Forms.Panel panelLicense;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.RadioButton radioGAO;
        private System.Windows.Forms.RadioButton radioO365O;
        private System.Windows.Forms.RadioButton radioOOWA;
        private Xceed.Editors.WinPanel panelButtons;
        private Xceed.Editors.WinButton btnHelp;
        private Xceed.Editors.WinPanel panelButtonsTop1;
        private System.Windows.Forms.Panel panelButtonsTop2;
        private Xceed.Editors.WinTextBox txtSerial;
        private Xceed.Editors.WinButton btnPaste;
        private Xceed.Editors.WinButton btnClose;
        private System.Windows.Forms.Label lblTitleDesc;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.RadioButton radioO;
        /// <summary>
        /// Set once in the constructor. It supplies the computer and configuration pipe for
        /// TableLicense, the user passed to AddLicense, and the computer shown in the error
        /// dialogs.
        /// </summary>
        private IAlbeNixSignaturesInstallation _installation;
        #endregion

        #region Constructor & Destructor
		/// <summary>
		/// The designer sets placeholder texts, so these are replaced with resource strings once
		/// InitializeComponent has created the controls. A failure here is shown in a dialog rather
		/// than thrown, so the form can still be returned half-initialised.
		/// </summary>
		public frmEvalLicense(IAlbeNixSignaturesInstallation installation)
		{
			try
			{
				InitializeComponent();
				// Runs after InitializeComponent, once all the controls it may adjust exist.
				FontUtils.UpdateFont(this);					

                #region Members
                _installation = installation;
                #endregion

                #region Language
                // FORM
                this.Text = ResourceUtils.GetString("FRM_EVALLICENSE_CAPTION");

                // LABEL TITLE
                this.lblTitle.Text = ResourceUtils.GetString("FRM_EVALLICENSE_TITLE");
                this.lblTitleDesc.Text = ResourceUtils.GetString("FRM_EVALLICENSE_TITLEDESC");

                // RADIO BUTTON
                this.radioGAO.Text = ResourceUtils.GetString("FRM_LICENSES_APPTYPE_ALBENIXSIGNATURES_PGO");
                this.radioO365O.Text = ResourceUtils.GetString("FRM_LICENSES_APPTYPE_ALBENIXSIGNATURES_POO");
                this.radioOOWA.Text = ResourceUtils.GetString("FRM_LICENSES_APPTYPE_ALBENIXSIGNATURES_PEO");
                this.radioO.Text = ResourceUtils.GetString("FRM_LICENSES_APPTYPE_ALBENIXSIGNATURES_POU");
                this.radioLicense.Text = ResourceUtils.GetString("FRM_EVALLICENSE_RADIOLICENSE");

                // LABEL
                linkPurchase.Text = ResourceUtils.GetString("FRM_EVALLICENSE_LINKADDITIONALINFO");

                // BUTTON
                this.btnClose.Text = ResourceUtils.GetString("BTN_OK");
                this.btnHelp.Text = ResourceUtils.GetString("BTN_HELP");
                #endregion


            }
			catch (Exception exc)
			{
				frmException frm = new frmException(exc, _installation.AlbeNixComputer);
				frm.ShowDialog();
			}
		}
        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                base.Dispose(disposing);
            }
            catch (Exception exc)
            {
                frmException frm = new frmException(exc, _installation.AlbeNixComputer);
                frm.ShowDialog();
            }
        }
        #endregion

        #region btnClose_Click
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Disabling the form blocks further clicks while the license is checked and
				// stored. DoEvents lets the disabled state paint before the slower work starts.
				this.Enabled = false;			
				Application.DoEvents();

				// The five radio buttons share panelClient, so they act as one group and one of
				// them is normally checked.
				string license = "";
				if (radioLicense.Checked)
				{
					// Serial
					license = txtSerial.TextBoxArea.RawText;
				}
				else
				{
					// Evaluation selected
					if (radioGAO.Checked)
						license = "BVQRPXGATYTPIGVNXLPIZLZWP";
					else if (radioO365O.Checked)
						license = "BZKYWIHUTWQIHANHQKBNXJRBF";
					else if (radioOOWA.Checked)
						license = "WSRVNKRJFXVDNEFEIIFNXBONP";
					else if (radioO.Checked)
						license = "UWQGWTPMJZYKOJLMVWGEGNXUR";
				}

				using (TableLicense tableLicense = new TableLicense(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
				{
					// Checked before the License object is built, so an existing key is rejected
					// without validation or a progress form.
					if (tableLicense.LicenseExists(license))
					{
						MessageBox.Show(this, ResourceUtils.GetString("FRM_LICENSES_LICENSEALREADYEXISTS"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}

					using (ProgressForm f = new ProgressForm(this, ResourceUtils.GetString("FRM_LICENSES_PROGRESS_READINGLICENSES"), false))
					{
						// Built with id 0 and null extra data only to inspect the key's validity,
						// type, category and application before it is stored.
						TableLicense.License licenseNew = new TableLicense.License(_installation, 0, license, null, null);

						if (licenseNew.IsValid == false)
						{
							// An invalid trial key is reported as expired, with its expiry date.
							// Any other invalid key gets the generic message.
							if (licenseNew.Type == LicenseProductTypeEnum.Trial || licenseNew.Type == LicenseProductTypeEnum.TrialAnonymous)
							{
								// The progress form is hidden before every message box so the box
								// is not covered by it.
								f.Hide();
								MessageBox.Show(this, ResourceUtils.GetString("FRM_LICENSES_INVALIDLICENSE_EXPIRED", licenseNew.Expires.ToShortDateString()), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
							}
							else
							{
								f.Hide();
								MessageBox.Show(this, ResourceUtils.GetString("FRM_LICENSES_INVALIDLICENSE"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
							}
							return;
						}

						// Only a product-category key is compared, and only with the first stored
						// product license. If its application differs, the user must confirm. All
						// stored product licenses are then deleted, so the stored product licenses
						// all belong to one application.
						if (tableLicense.ProductLicenses.Count > 0 && licenseNew.Category == LicenseCategoryEnum.Product)
						{
							if (licenseNew.Application != ((ISimpleLicense)tableLicense.ProductLicenses[0]).Application)
							{
								f.Hide();
								if (MessageBox.Show(this, ResourceUtils.GetString("FRM_LICENSES_LICENSETYPECHANGE_CONFIRM"), ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
									return;
								// Shown again for the delete and add steps that follow the
								// confirmation.
								f.Show();

								tableLicense.DeleteAllProductLicenses();
							}
						}

						// The cache is flushed before the key is added, after any deletions above.
						tableLicense.FlushCache();
						tableLicense.AddLicense(_installation.User, license);
					}
				}
			}
			catch (Exception exc)
			{
				frmException frm = new frmException(exc, _installation.AlbeNixComputer);
				frm.ShowDialog();
			}
		}
        #endregion


        #region linkPurchase_LinkClicked
		/// <summary>
		/// Starts the browser executable with the order page as its argument. A failed start is
		/// shown in the exception dialog.
		/// </summary>
		private void linkPurchase_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				Process p = new Process();
				p.StartInfo.FileName = "iexplore.exe";
				p.StartInfo.Arguments = "http://www.vendor.example/order.htm";
				p.Start();
			}
			catch (Exception exc)
			{
				frmException frm = new frmException(exc, _installation.AlbeNixComputer);
				frm.ShowDialog();
			}		
		}
        #endregion
        #region radioWebFilter_CheckedChanged
		/// <summary>
		/// Shared by radioLicense, radioGAO, radioO365O and radioOOWA. The serial panel is usable
		/// only in serial mode. OK is always enabled for an evaluation choice; in serial mode it is
		/// enabled only when 25 raw characters are entered.
		/// </summary>
		private void radioWebFilter_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				panelLicense.Enabled = radioLicense.Checked==true;
				btnClose.Enabled = radioLicense.Checked==false || txtSerial.TextBoxArea.RawText.Length == 25;
			}
			catch (Exception exc)
			{
				frmException frm = new frmException(exc, _installation.AlbeNixComputer);
				frm.ShowDialog();
			}				
		}
        #endregion
        #region txtSerial_TextBoxArea_TextChanged
		/// <summary>
		/// Keeps OK disabled until the masked serial is complete. This matters only in serial mode,
		/// since the panel is disabled otherwise.
		/// </summary>
		private void txtSerial_TextBoxArea_TextChanged(object sender, System.EventArgs e)
		{
			btnClose.Enabled = txtSerial.TextBoxArea.RawText.Length == 25;
		}
        #endregion
        #region btnPaste_Click
		/// <summary>
		/// Dashes and outer spaces are stripped, so "ABCDE-FGHIJ-KLMNO-PQRST-UVWXY" (29 characters)
		/// becomes 25 characters and is accepted. Any other length, or a clipboard without text,
		/// which makes strData null so Replace throws, ends in the same "no license in clipboard"
		/// message.
		/// </summary>
		private void btnPaste_Click(object sender, System.EventArgs e)
		{
			try
			{
                IDataObject iData = Clipboard.GetDataObject();
                string strData = (string)iData.GetData("System.String", true);
                strData = strData.Replace("-", "").Trim();
                if (strData.Length != 25)
	                throw new Exception("Invalid clipboard content");

				txtSerial.TextBoxArea.RawText = strData;
			}
			catch
			{
				MessageBox.Show(this, ResourceUtils.GetString("FRM_ADDLICENSE_ERR_NOLIC_INCLIPBOARD"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		#endregion
        private void btnHelp_Click(object sender, System.EventArgs e)
        {
            HelpUtils.ShowHelp(this, "EnterSerial.htm");
        }


        #region InitializeComponent
        /// <summary>
        /// Controls docked Top are laid out in reverse order of adding, so radioGAO, added last,
        /// sits first at y=10. panelLicense starts disabled and radioGAO checked, which matches the
        /// evaluation mode. btnClose is both AcceptButton and CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEvalLicense));
            this.panelDesc = new System.Windows.Forms.Panel();
            this.lblTitleDesc = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.picCaption = new System.Windows.Forms.PictureBox();
            this.panelCaption_sep1 = new System.Windows.Forms.Panel();
            this.panelCaption_sep2 = new System.Windows.Forms.Panel();
            this.panelClient = new System.Windows.Forms.Panel();
            this.linkPurchase = new System.Windows.Forms.LinkLabel();
            this.panelLicense = new System.Windows.Forms.Panel();
            this.txtSerial = new Xceed.Editors.WinTextBox();
            this.btnPaste = new Xceed.Editors.WinButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.radioLicense = new System.Windows.Forms.RadioButton();
            this.panelSep3 = new System.Windows.Forms.Panel();
            this.panelButtons = new Xceed.Editors.WinPanel();
            this.btnClose = new Xceed.Editors.WinButton();
            this.btnHelp = new Xceed.Editors.WinButton();
            this.panelButtonsTop1 = new Xceed.Editors.WinPanel();
            this.panelButtonsTop2 = new System.Windows.Forms.Panel();
            this.radioO = new System.Windows.Forms.RadioButton();
            this.radioOOWA = new System.Windows.Forms.RadioButton();
            this.radioO365O = new System.Windows.Forms.RadioButton();
            this.radioGAO = new System.Windows.Forms.RadioButton();
            this.panelDesc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
            this.panelClient.SuspendLayout();
            this.panelLicense.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSerial)).BeginInit();
            this.txtSerial.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelDesc
            // 
            this.panelDesc.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(48)))), ((int)(((byte)(99)))));
            this.panelDesc.Controls.Add(this.lblTitleDesc);
            this.panelDesc.Controls.Add(this.lblTitle);
            this.panelDesc.Controls.Add(this.picCaption);
            this.panelDesc.Controls.Add(this.panelCaption_sep1);
            this.panelDesc.Controls.Add(this.panelCaption_sep2);
            this.panelDesc.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDesc.Location = new System.Drawing.Point(0, 0);
            this.panelDesc.Name = "panelDesc";
            this.panelDesc.Size = new System.Drawing.Size(442, 40);
            this.panelDesc.TabIndex = 5;
            // 
            // lblTitleDesc
            // 
            this.lblTitleDesc.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitleDesc.ForeColor = System.Drawing.Color.White;
            this.lblTitleDesc.Location = new System.Drawing.Point(32, 20);
            this.lblTitleDesc.Name = "lblTitleDesc";
            this.lblTitleDesc.Size = new System.Drawing.Size(410, 16);
            this.lblTitleDesc.TabIndex = 34;
            this.lblTitleDesc.Text = "[description]";
            // 
            // lblTitle
            // 
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(32, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(410, 20);
            this.lblTitle.TabIndex = 35;
            this.lblTitle.Text = "[PROPERTIES CAPTION]";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTitle.UseMnemonic = false;
            // 
            // picCaption
            // 
            this.picCaption.Dock = System.Windows.Forms.DockStyle.Left;
            this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
            this.picCaption.Location = new System.Drawing.Point(0, 0);
            this.picCaption.Name = "picCaption";
            this.picCaption.Size = new System.Drawing.Size(32, 38);
            this.picCaption.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picCaption.TabIndex = 0;
            this.picCaption.TabStop = false;
            // 
            // panelCaption_sep1
            // 
            this.panelCaption_sep1.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panelCaption_sep1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelCaption_sep1.Location = new System.Drawing.Point(0, 38);
            this.panelCaption_sep1.Name = "panelCaption_sep1";
            this.panelCaption_sep1.Size = new System.Drawing.Size(442, 1);
            this.panelCaption_sep1.TabIndex = 2;
            // 
            // panelCaption_sep2
            // 
            this.panelCaption_sep2.BackColor = System.Drawing.Color.White;
            this.panelCaption_sep2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelCaption_sep2.Location = new System.Drawing.Point(0, 39);
            this.panelCaption_sep2.Name = "panelCaption_sep2";
            this.panelCaption_sep2.Size = new System.Drawing.Size(442, 1);
            this.panelCaption_sep2.TabIndex = 3;
            // 
            // panelClient
            // 
            this.panelClient.Controls.Add(this.linkPurchase);
            this.panelClient.Controls.Add(this.panelLicense);
            this.panelClient.Controls.Add(this.radioLicense);
            this.panelClient.Controls.Add(this.panelSep3);
            this.panelClient.Controls.Add(this.panelButtons);
            this.panelClient.Controls.Add(this.radioO);
            this.panelClient.Controls.Add(this.radioOOWA);
            this.panelClient.Controls.Add(this.radioO365O);
            this.panelClient.Controls.Add(this.radioGAO);
            this.panelClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelClient.Location = new System.Drawing.Point(0, 40);
            this.panelClient.Name = "panelClient";
            this.panelClient.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
            this.panelClient.Size = new System.Drawing.Size(442, 209);
            this.panelClient.TabIndex = 6;
            // 
            // linkPurchase
            // 
            this.linkPurchase.Dock = System.Windows.Forms.DockStyle.Top;
            this.linkPurchase.Location = new System.Drawing.Point(10, 136);
            this.linkPurchase.Name = "linkPurchase";
            this.linkPurchase.Size = new System.Drawing.Size(422, 24);
            this.linkPurchase.TabIndex = 7;
            this.linkPurchase.TabStop = true;
            this.linkPurchase.Text = "purchase";
            this.linkPurchase.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.linkPurchase.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkPurchase_LinkClicked);
            // 
            // panelLicense
            // 
            this.panelLicense.Controls.Add(this.txtSerial);
            this.panelLicense.Controls.Add(this.panel2);
            this.panelLicense.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLicense.Enabled = false;
            this.panelLicense.Location = new System.Drawing.Point(10, 110);
            this.panelLicense.Name = "panelLicense";
            this.panelLicense.Size = new System.Drawing.Size(422, 26);
            this.panelLicense.TabIndex = 6;
            // 
            // txtSerial
            // 
            this.txtSerial.Controls.Add(this.btnPaste);
            this.txtSerial.Dock = System.Windows.Forms.DockStyle.Left;
            this.txtSerial.DropDownButton = null;
            this.txtSerial.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSerial.Location = new System.Drawing.Point(12, 0);
            this.txtSerial.Name = "txtSerial";
            this.txtSerial.Size = new System.Drawing.Size(318, 26);
            this.txtSerial.TabIndex = 14;
            this.txtSerial.TextBoxArea.Mask = ">AAAAA-AAAAA-AAAAA-AAAAA-AAAAA";
            this.txtSerial.TextBoxArea.Name = "";
            this.txtSerial.TextBoxArea.TabIndex = 0;
            this.txtSerial.TextBoxArea.TextChanged += new System.EventHandler(this.txtSerial_TextBoxArea_TextChanged);
            this.txtSerial.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // btnPaste
            // 
            this.btnPaste.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnPaste.Image = ((System.Drawing.Image)(resources.GetObject("btnPaste.Image")));
            this.btnPaste.Location = new System.Drawing.Point(291, 0);
            this.btnPaste.Name = "btnPaste";
            this.btnPaste.Size = new System.Drawing.Size(25, 24);
            this.btnPaste.TabIndex = 1;
            this.btnPaste.Click += new System.EventHandler(this.btnPaste_Click);
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(12, 26);
            this.panel2.TabIndex = 2;
            // 
            // radioLicense
            // 
            this.radioLicense.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioLicense.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioLicense.Location = new System.Drawing.Point(10, 90);
            this.radioLicense.Name = "radioLicense";
            this.radioLicense.Size = new System.Drawing.Size(422, 20);
            this.radioLicense.TabIndex = 5;
            this.radioLicense.Text = "other";
            this.radioLicense.CheckedChanged += new System.EventHandler(this.radioWebFilter_CheckedChanged);
            // 
            // panelSep3
            // 
            this.panelSep3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelSep3.Location = new System.Drawing.Point(10, 176);
            this.panelSep3.Name = "panelSep3";
            this.panelSep3.Size = new System.Drawing.Size(422, 4);
            this.panelSep3.TabIndex = 20;
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.btnClose);
            this.panelButtons.Controls.Add(this.btnHelp);
            this.panelButtons.Controls.Add(this.panelButtonsTop1);
            this.panelButtons.Controls.Add(this.panelButtonsTop2);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Location = new System.Drawing.Point(10, 180);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(422, 29);
            this.panelButtons.TabIndex = 100;
            this.panelButtons.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnClose.Location = new System.Drawing.Point(330, 5);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(92, 24);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "BTN_CLOSE";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnHelp.Location = new System.Drawing.Point(0, 5);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(92, 24);
            this.btnHelp.TabIndex = 2;
            this.btnHelp.Text = "BTN_HELP";
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // panelButtonsTop1
            // 
            this.panelButtonsTop1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelButtonsTop1.Location = new System.Drawing.Point(0, 1);
            this.panelButtonsTop1.Name = "panelButtonsTop1";
            this.panelButtonsTop1.Size = new System.Drawing.Size(422, 4);
            this.panelButtonsTop1.TabIndex = 0;
            // 
            // panelButtonsTop2
            // 
            this.panelButtonsTop2.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panelButtonsTop2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelButtonsTop2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelButtonsTop2.Location = new System.Drawing.Point(0, 0);
            this.panelButtonsTop2.Name = "panelButtonsTop2";
            this.panelButtonsTop2.Size = new System.Drawing.Size(422, 1);
            this.panelButtonsTop2.TabIndex = 1;
            // 
            // radioO
            // 
            this.radioO.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioO.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioO.Location = new System.Drawing.Point(10, 70);
            this.radioO.Name = "radioO";
            this.radioO.Size = new System.Drawing.Size(422, 20);
            this.radioO.TabIndex = 4;
            this.radioO.Text = "Outlook";
            this.radioO.UseMnemonic = false;
            // 
            // radioOOWA
            // 
            this.radioOOWA.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioOOWA.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioOOWA.Location = new System.Drawing.Point(10, 50);
            this.radioOOWA.Name = "radioOOWA";
            this.radioOOWA.Size = new System.Drawing.Size(422, 20);
            this.radioOOWA.TabIndex = 3;
            this.radioOOWA.Text = "Outlool & OWA";
            this.radioOOWA.UseMnemonic = false;
            this.radioOOWA.CheckedChanged += new System.EventHandler(this.radioWebFilter_CheckedChanged);
            // 
            // radioO365O
            // 
            this.radioO365O.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioO365O.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioO365O.Location = new System.Drawing.Point(10, 30);
            this.radioO365O.Name = "radioO365O";
            this.radioO365O.Size = new System.Drawing.Size(422, 20);
            this.radioO365O.TabIndex = 2;
            this.radioO365O.Text = "Office 365 & Outlook";
            this.radioO365O.UseMnemonic = false;
            this.radioO365O.CheckedChanged += new System.EventHandler(this.radioWebFilter_CheckedChanged);
            // 
            // radioGAO
            // 
            this.radioGAO.Checked = true;
            this.radioGAO.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioGAO.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioGAO.Location = new System.Drawing.Point(10, 10);
            this.radioGAO.Name = "radioGAO";
            this.radioGAO.Size = new System.Drawing.Size(422, 20);
            this.radioGAO.TabIndex = 1;
            this.radioGAO.TabStop = true;
            this.radioGAO.Text = "Google Apps & Outlook";
            this.radioGAO.UseMnemonic = false;
            this.radioGAO.CheckedChanged += new System.EventHandler(this.radioWebFilter_CheckedChanged);
            // 
            // frmEvalLicense
            // 
            this.AcceptButton = this.btnClose;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(442, 264);
            this.ControlBox = false;
            this.Controls.Add(this.panelClient);
            this.Controls.Add(this.panelDesc);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(320, 270);
            this.Name = "frmEvalLicense";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 15);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "eval license";
            this.panelDesc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
            this.panelClient.ResumeLayout(false);
            this.panelLicense.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtSerial)).EndInit();
            this.txtSerial.ResumeLayout(false);
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
