/*
 * Shows a dialog where the user picks one of three evaluation products or enters a 25-character
 * serial, then stores that key in the installation's license table. The constructor fills the
 * captions from resource strings. The radio and text handlers keep the OK button enabled only
 * while a choice can be submitted, and the paste button fills the serial box from the clipboard.
 * On OK, btnClose_Click chooses the key, rejects duplicates, inspects it, may replace existing
 * product licenses after confirmation, and then adds it. A small exception type that carries a
 * file name and an installation follows the form.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Common;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
	/// <summary>
	/// Evaluation license setup dialog.
	/// </summary>
	public class frmEvalLicense
		: System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panelClient;
		private System.Windows.Forms.Panel panelSep3;
		private System.ComponentModel.Container components = null;

		private System.Windows.Forms.Panel 
			panelCaption_sep1
			, panelCaption_sep2
			, panelDesc;
		private System.Windows.Forms.PictureBox picCaption;
		private System.Windows.Forms.LinkLabel linkPurchase;
		private System.Windows.Forms.RadioButton radioLicense;
		private System.Windows.Forms.Panel panelLicense;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.RadioButton radioDisclaimers;
		private System.Windows.Forms.RadioButton radioSpamFilter;
		private System.Windows.Forms.RadioButton radioEnterprise;
		private Xceed.Editors.WinPanel panelButtons;
		private Xceed.Editors.WinButton btnHelp;
		private Xceed.Editors.WinPanel panelButtonsTop1;
		private System.Windows.Forms.Panel panelButtonsTop2;
		private Xceed.Editors.WinTextBox txtSerial;
		private Xceed.Editors.WinButton btnPaste;
		private Xceed.Editors.WinButton btnClose;
		private System.Windows.Forms.Label lblTitleDesc;
		private System.Windows.Forms.Label lblTitle;
	
		/// <summary>
		/// Installation given to the constructor; used to open the license table, reach its
		/// configuration pipe and supply the user when a license is added.
		/// </summary>
		private IAlbeNixEmailInstallation _installation = null;
	
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="installation"></param>
		public frmEvalLicense(IAlbeNixEmailInstallation installation)
		{
			try
			{
				//
				// Required for Windows Form Designer support
				//
				this.InitializeComponent();
				// Called after InitializeComponent, once every child control exists.
				FontUtils.UpdateFont(this);
				_installation = installation;

				this.Text = ResourceUtils.GetString("FRM_EVALLICENSE_CAPTION");
				this.lblTitle.Text = ResourceUtils.GetString("FRM_EVALLICENSE_TITLE");
				this.lblTitleDesc.Text = ResourceUtils.GetString("FRM_EVALLICENSE_TITLEDESC");
				this.radioDisclaimers.Text = ResourceUtils.GetString("FRM_EVALLICENSE_RADIODISCLAIMERS");
				this.radioSpamFilter.Text = ResourceUtils.GetString("FRM_EVALLICENSE_RADIOSPAMFILTER");
				this.radioEnterprise.Text = ResourceUtils.GetString("FRM_EVALLICENSE_RADIOMAILSECURITY");
				this.radioLicense.Text = ResourceUtils.GetString("FRM_EVALLICENSE_RADIOLICENSE");
				this.linkPurchase.Text = ResourceUtils.GetString("FRM_EVALLICENSE_LINKADDITIONALINFO");
				this.btnClose.Text = ResourceUtils.GetString("BTN_OK");
				this.btnHelp.Text = ResourceUtils.GetString("BTN_HELP");
			}
			catch(Exception ex)
			{
				// A failure here is shown and swallowed, so construction still completes and the
				// form may open with some designer texts in place of localized ones.
				frmException f = new frmException(ex);
				f.ShowDialog();
			}
		
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
			{
				
				if(disposing)
				{
					if(this.components != null)
					{
						this.components.Dispose();
					}
				}
				base.Dispose(disposing);
			}
			catch(Exception ex)
			{
				frmException f = new frmException(ex);
				f.ShowDialog();
			}
		}


		private void btnClose_Click(object sender, System.EventArgs e)
		{
			try
			{
				string license = "";
                // With radioLicense off, the key is the fixed evaluation key for whichever product
                // radio is checked; with it on, the key is the typed serial. If no radio matches,
                // the key stays empty and the length check below returns.
                if(!this.radioLicense.Checked)
				{
                   if(this.radioDisclaimers.Checked)
					   license = "DISCLAIMEREVALKEYXXXXXXXX";
                   else if(this.radioSpamFilter.Checked)
					   license = "SPAMFILTEREVALKEYXXXXXXXX";
					else if(this.radioEnterprise.Checked)
					   license = "ENTERPRISEEVALKEYXXXXXXXX";
				}
				else
				{
					license = this.txtSerial.TextBoxArea.RawText;
				}
	
				// The key must be 25 characters once dashes are removed: a 29-character dashed
				// serial gives 25 and passes. Anything else returns silently and leaves the dialog
				// open.
				if((license == null) || (license == "") || (license.Replace("-","").Length != 25))
					return;

				// Disabling the form and pumping pending messages lets it repaint as disabled
				// before the table work; the finally block re-enables it on every exit path.
				this.Enabled = false;
				System.Windows.Forms.Application.DoEvents();

				using(TableLicense licenses = new TableLicense(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
				{
					if(licenses.LicenseExists(license))
					{
						//Already exists!
						MessageBox.Show(
							this
							,ResourceUtils.GetString("FRM_LICENSES_LICENSEALREADYEXISTS")
							,ResourceUtils.GetString("MSGBOX_ERROR_CAPTION")
							,MessageBoxButtons.OK
							,MessageBoxIcon.Error
							);
						return;
					}
				
					using(ProgressForm pr = new ProgressForm(
							  this
							  ,ResourceUtils.GetString("FRM_LICENSES_PROGRESS_READINGLICENSES")
							  ,false
							  ))
					{
						// Parses the key into a license object whose IsValid, Type, Expires,
						// Category and Application drive the checks below.
						TableLicense.License l = new TableLicense.License(_installation, 0, license, null, null);
					
						if(!l.IsValid)
						{
							pr.Hide();
							// Evaluation and family-trial keys get a message that includes their
							// expiry date; other invalid keys get a generic message.
							if(l.Type == LicenseProductTypeEnum.Evaluation 
								|| l.Type == LicenseProductTypeEnum.TrialForFamilyID)
							{
								MessageBox.Show(
									this
									,ResourceUtils.GetString("FRM_LICENSES_INVALIDLICENSE_EXPIRED", l.Expires.ToShortDateString())
									,ResourceUtils.GetString("MSGBOX_ERROR_CAPTION")
									,MessageBoxButtons.OK
									,MessageBoxIcon.Error
									);
							}
							else
							{
								MessageBox.Show(
									this
									,ResourceUtils.GetString("FRM_LICENSES_INVALIDLICENSE")
									,ResourceUtils.GetString("MSGBOX_ERROR_CAPTION")
									,MessageBoxButtons.OK
									,MessageBoxIcon.Error
									);
							}
						}
					
						if(licenses.ProductLicenses.Count > 0)
						{

							// Replacement happens only when the new key is a product license for a
							// different application than the first stored product license.
							// Declining the prompt returns with nothing written and the dialog
							// still open. Accepting deletes all product licenses before the new
							// one is added.
							if(l.Category == LicenseCategoryEnum.Product)
							{
								if(l.Application != licenses.ProductLicenses[0].Application)
								{
									//replace licenses confirmation
									pr.Hide();
									if(MessageBox.Show(
										this
										,ResourceUtils.GetString("FRM_LICENSES_LICENSETYPECHANGE_CONFIRM")
										,ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION")
										,MessageBoxButtons.YesNo
										,MessageBoxIcon.Warning
										) != DialogResult.Yes)
										return;
									pr.Show();
								
									licenses.DeleteAllProductLicenses();
								}
							}						
						}
					
						//Flush the licenses table cache
						licenses.FlushCache();
						// The license is recorded under the installation's current user.
						licenses.AddLicense(_installation.User, license);
					}
				}
		
				// Reached only after the key was added, because every earlier exit returns or
				// throws first; setting it closes the modal dialog.
				this.DialogResult = DialogResult.OK;
			}
			catch(Exception ex)
			{
				frmException f = new frmException(ex);
				f.ShowDialog();
			}
			finally
			{
				this.Enabled = true;
			}
		}

		private void linkPurchase_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				// Opens the purchase page in an external browser process; a failure to start it is
				// reported through frmException.
				System.Diagnostics.Process p = new System.Diagnostics.Process();
				p.StartInfo.FileName = "iexplore.exe";
				p.StartInfo.Arguments = "http://www.vendor-shop.example/order.htm";
				p.Start();
			}
			catch(Exception ex)
			{
				frmException f = new frmException(ex);
				f.ShowDialog();
			}
		}

		private void radioWebFilter_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Shared by all four radios: the serial panel is editable only for radioLicense,
				// and OK is enabled for any evaluation choice or when the serial is exactly 25
				// characters.
				this.panelLicense.Enabled = this.radioLicense.Checked;
				this.btnClose.Enabled = 
					!this.radioLicense.Checked 
					|| this.txtSerial.TextBoxArea.RawText.Length == 25;
			}
			catch(Exception ex)
			{
				frmException f = new frmException(ex);
				f.ShowDialog();
			}
		}

		private void txtSerial_TextBoxArea_TextChanged(object sender, EventArgs e)
		{
			// Checks only the length, not which radio is checked; this matches the radio handler's
			// rule for radioLicense, since the serial box sits inside panelLicense.
			this.btnClose.Enabled = this.txtSerial.TextBoxArea.RawText.Length == 25;
		}

		private void btnPaste_Click(object sender, System.EventArgs e)
		{
			try
			{
				IDataObject dataObj = Clipboard.GetDataObject();
				string license = (string) dataObj.GetData("System.String", true);
				// Dashes are removed and surrounding whitespace trimmed, so a dashed 29-character
				// serial copied with a trailing space becomes 25 characters and is accepted.
				license = license.Replace("-", "").Trim();
				if(license.Length != 25)
				{
					throw new Exception("Invalid clipboard content");
				}
				this.txtSerial.TextBoxArea.RawText = license;
			}
			catch
			{
				// Any failure ends here with one generic message, including a clipboard without
				// text (the null cast fails on Replace) or a wrong length.
				MessageBox.Show(this,
					ResourceUtils.GetString("FRM_ADDLICENSE_ERR_NOLIC_INCLIPBOARD"), 
					ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), 
					MessageBoxButtons.OK, MessageBoxIcon.Error);			
			}
		}

		private void btnHelp_Click(object sender, System.EventArgs e)
		{
			// Opens the help topic for entering a serial, with this form as the owner.
			HelpUtils.ShowHelp(this, "EnterSerial.htm");
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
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
			this.radioEnterprise = new System.Windows.Forms.RadioButton();
			this.panelSep3 = new System.Windows.Forms.Panel();
			this.panelButtons = new Xceed.Editors.WinPanel();
			this.btnClose = new Xceed.Editors.WinButton();
			this.btnHelp = new Xceed.Editors.WinButton();
			this.panelButtonsTop1 = new Xceed.Editors.WinPanel();
			this.panelButtonsTop2 = new System.Windows.Forms.Panel();
			this.radioSpamFilter = new System.Windows.Forms.RadioButton();
			this.radioDisclaimers = new System.Windows.Forms.RadioButton();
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
			this.panelDesc.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(15)), ((System.Byte)(48)), ((System.Byte)(99)));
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
			this.lblTitle.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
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
			this.panelClient.Controls.Add(this.radioEnterprise);
			this.panelClient.Controls.Add(this.panelSep3);
			this.panelClient.Controls.Add(this.panelButtons);
			this.panelClient.Controls.Add(this.radioSpamFilter);
			this.panelClient.Controls.Add(this.radioDisclaimers);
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
			this.linkPurchase.Location = new System.Drawing.Point(10, 116);
			this.linkPurchase.Name = "linkPurchase";
			this.linkPurchase.Size = new System.Drawing.Size(422, 24);
			this.linkPurchase.TabIndex = 22;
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
			this.panelLicense.Location = new System.Drawing.Point(10, 90);
			this.panelLicense.Name = "panelLicense";
			this.panelLicense.Size = new System.Drawing.Size(422, 26);
			this.panelLicense.TabIndex = 24;
			// 
			// txtSerial
			// 
			this.txtSerial.Controls.Add(this.btnPaste);
			this.txtSerial.Dock = System.Windows.Forms.DockStyle.Left;
			this.txtSerial.DropDownButton = null;
			this.txtSerial.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtSerial.Location = new System.Drawing.Point(12, 0);
			this.txtSerial.Name = "txtSerial";
			this.txtSerial.Size = new System.Drawing.Size(318, 26);
			this.txtSerial.TabIndex = 14;
			// 
			// txtSerial.TextBoxArea
			// 
			this.txtSerial.TextBoxArea.Mask = ">AAAAA-AAAAA-AAAAA-AAAAA-AAAAA";
			this.txtSerial.TextBoxArea.Name = "";
			this.txtSerial.TextBoxArea.TabIndex = 0;
			this.txtSerial.TextBoxArea.TextChanged += new System.EventHandler(this.txtSerial_TextBoxArea_TextChanged);
			this.txtSerial.UIStyle = Xceed.UI.UIStyle.System;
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
			this.radioLicense.Location = new System.Drawing.Point(10, 70);
			this.radioLicense.Name = "radioLicense";
			this.radioLicense.Size = new System.Drawing.Size(422, 20);
			this.radioLicense.TabIndex = 5;
			this.radioLicense.Text = "other";
			this.radioLicense.CheckedChanged += new System.EventHandler(this.radioWebFilter_CheckedChanged);
			// 
			// radioEnterprise
			// 
			this.radioEnterprise.Checked = true;
			this.radioEnterprise.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioEnterprise.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioEnterprise.Location = new System.Drawing.Point(10, 50);
			this.radioEnterprise.Name = "radioEnterprise";
			this.radioEnterprise.Size = new System.Drawing.Size(422, 20);
			this.radioEnterprise.TabIndex = 4;
			this.radioEnterprise.TabStop = true;
			this.radioEnterprise.Text = "Enterprise";
			this.radioEnterprise.CheckedChanged += new System.EventHandler(this.radioWebFilter_CheckedChanged);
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
			this.panelButtons.UIStyle = Xceed.UI.UIStyle.System;
			// 
			// btnClose
			// 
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
			// radioSpamFilter
			// 
			this.radioSpamFilter.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioSpamFilter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioSpamFilter.Location = new System.Drawing.Point(10, 30);
			this.radioSpamFilter.Name = "radioSpamFilter";
			this.radioSpamFilter.Size = new System.Drawing.Size(422, 20);
			this.radioSpamFilter.TabIndex = 3;
			this.radioSpamFilter.Text = "Spamfilter";
			this.radioSpamFilter.CheckedChanged += new System.EventHandler(this.radioWebFilter_CheckedChanged);
			// 
			// radioDisclaimers
			// 
			this.radioDisclaimers.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioDisclaimers.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioDisclaimers.Location = new System.Drawing.Point(10, 10);
			this.radioDisclaimers.Name = "radioDisclaimers";
			this.radioDisclaimers.Size = new System.Drawing.Size(422, 20);
			this.radioDisclaimers.TabIndex = 2;
			this.radioDisclaimers.Text = "Disclaimers";
			this.radioDisclaimers.CheckedChanged += new System.EventHandler(this.radioWebFilter_CheckedChanged);
			// 
			// frmEvalLicense
			// 
			this.AcceptButton = this.btnClose;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(442, 264);
			this.ControlBox = false;
			this.Controls.Add(this.panelClient);
			this.Controls.Add(this.panelDesc);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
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
	
	/// <summary>
	/// Exception that carries a file name and the installation it relates to. The parameterless
	/// constructor sets the file name to an empty string and leaves the message at its default.
	/// </summary>
	public class ComponentLoadException
		: System.Exception
	{
		private string _fileName = null;
		private QuariTo.Data.Common.IInstallation _installation = null;
		
		/// <param name="installation"></param>
		public ComponentLoadException(QuariTo.Data.Common.IInstallation installation)
			: base()
		{
			this._fileName = "";
			_installation = installation;
		}

		
		/// <param name="installation"></param>
		/// <param name="filename"></param>
		/// <param name="error"></param>
		public ComponentLoadException(QuariTo.Data.Common.IInstallation installation, string filename, string error)
			: base(error)
		{
			// The error text was passed to the base constructor, so it becomes the exception's
			// Message.
			this._fileName = filename;
			_installation = installation;
		}

		
		public string Filename
		{
			get { return _fileName; }
		}

		public QuariTo.Data.Common.IInstallation Installation
		{
			get { return _installation; }
		}
	}
}
