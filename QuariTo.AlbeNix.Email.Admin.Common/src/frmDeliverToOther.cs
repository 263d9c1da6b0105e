/*
 * A modal dialog that asks for one recipient email address and returns it to the caller. The
 * constructor stores the installation and replaces the designer placeholder texts with localized
 * strings. The "..." button looks up a users component through the installation, opens a user
 * picker and copies the picked addresses into the text box. OK accepts the text only if it holds
 * an "@" and no comma. Callers read SelectedEmailAddress after ShowDialog returns OK.
 */
using System ;
using System.ComponentModel ;
using System.Drawing ;
using System.Data ;
using System.Windows.Forms ;
using QuariTo.Logging ;
using System.DirectoryServices ;
using QuariTo.ActiveDirectory;
using QuariTo.Data;
using QuariTo.AlbeNix.Email.Data;
using QuariTo.AlbeNix.Email.Resources ;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
	public class frmDeliverToOther : System.Windows.Forms.Form
	{
        private System.Windows.Forms.Panel panelCaption;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel panelCaption_Sep1;
        private System.Windows.Forms.Panel panelCaption_Sep2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblTitleDesc;
        private System.Windows.Forms.Label lblTitle;
        private Xceed.Editors.WinTextBox txtEmailAddress;
        private Xceed.Editors.WinButton btnEmailAddress;
        private System.Windows.Forms.Label lblEmailAddress;
        private System.ComponentModel.Container components = null;
        private Xceed.Editors.WinPanel panelButtons;
        private Xceed.Editors.WinButton btnOK;
        private System.Windows.Forms.Panel panelButtonsSep1;
        private Xceed.Editors.WinButton btnCancel;
        private Xceed.Editors.WinButton btnHelp;
        private Xceed.Editors.WinPanel panelButtonsTop1;
        private System.Windows.Forms.Panel panelButtonsTop2;

        /// <summary>
        /// Used only to find the users component when the picker opens; it is not checked for null,
        /// so a null value fails inside the picker handler's try block.
        /// </summary>
        private IAlbeNixEmailInstallation _installation;

		public frmDeliverToOther(IAlbeNixEmailInstallation installation)
		{
			InitializeComponent();

            _installation = installation;

            FontUtils.UpdateFont(this);

            this.Text = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_FRMDELIVEROTHER_CAPTION");

            lblTitle.Text = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_FRMDELIVEROTHER_LBLTITLE");
            lblTitleDesc.Text = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_FRMDELIVEROTHER_LBLTITLEDESC");

            lblEmailAddress.Text = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_FRMDELIVEROTHER_LBLEMAILADDRESS");

            btnOK.Text = ResourceUtils.GetString("BTN_OK");
            btnCancel.Text = ResourceUtils.GetString("BTN_CANCEL");
            btnHelp.Text = ResourceUtils.GetString("BTN_HELP");
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null ) components.Dispose();
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// Works on the inner text area, so setting it before ShowDialog pre-fills the box.
        /// </summary>
        public string SelectedEmailAddress
        {
            get
            {
                return txtEmailAddress.TextBoxArea.Text;
            }

            set
            {
                txtEmailAddress.TextBoxArea.Text = value;
            }
        }

        private void btnEmailAddress_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The component is found by its dll file name; a null result becomes an exception
                // so that the catch below reports it.
                IAlbeNixEmailComponent users = _installation.GetComponent("AlbeNix.Email.Admin.Component.Users.dll");
                if ( users == null )
                {
                    throw new Exception("Users component not found");
                }
        
                using ( frmSelectUser frm = new frmSelectUser(users, true) )
                {
                    frm.FillList(true);
                    if ( frm.ShowDialog(this.FindForm()) == DialogResult.OK )
                    {
                        txtEmailAddress.Text = frm.SelectedAddresses;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure from the lookup or the picker is shown in this dialog instead of
                // leaving the click handler.
                frmException frm = new frmException(ex);
                frm.ShowDialog();
            }
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            if ( txtEmailAddress.TextBoxArea.Text.IndexOf("@") == -1 )
            {
                MessageBox.Show(this, ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_FRMDELIVEROTHER_VALIDATION_INVALIDEMAILADDRESS"), ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            else if ( txtEmailAddress.TextBoxArea.Text.IndexOf(",") != -1 )
            {
                MessageBox.Show(this, ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_FRMDELIVEROTHER_VALIDATION_MULTIPLEEMAILADDRESS"), ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // Setting DialogResult is what makes the caller's ShowDialog return OK.
            DialogResult = DialogResult.OK;
            Close();
        }

        #region Windows Form Designer generated code
		/// <summary>
		/// btnOK is the AcceptButton, so Enter goes through the same validation. btnCancel is the
		/// CancelButton with DialogResult.Cancel, so Escape closes the dialog without validating.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmDeliverToOther));
			this.panelCaption = new System.Windows.Forms.Panel();
			this.lblTitleDesc = new System.Windows.Forms.Label();
			this.lblTitle = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.panelCaption_Sep1 = new System.Windows.Forms.Panel();
			this.panelCaption_Sep2 = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panelButtons = new Xceed.Editors.WinPanel();
			this.btnOK = new Xceed.Editors.WinButton();
			this.panelButtonsSep1 = new System.Windows.Forms.Panel();
			this.btnCancel = new Xceed.Editors.WinButton();
			this.btnHelp = new Xceed.Editors.WinButton();
			this.panelButtonsTop1 = new Xceed.Editors.WinPanel();
			this.panelButtonsTop2 = new System.Windows.Forms.Panel();
			this.txtEmailAddress = new Xceed.Editors.WinTextBox();
			this.btnEmailAddress = new Xceed.Editors.WinButton();
			this.lblEmailAddress = new System.Windows.Forms.Label();
			this.panelCaption.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panelButtons.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtEmailAddress)).BeginInit();
			this.txtEmailAddress.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelCaption
			// 
			this.panelCaption.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(15)), ((System.Byte)(48)), ((System.Byte)(99)));
			this.panelCaption.Controls.Add(this.lblTitleDesc);
			this.panelCaption.Controls.Add(this.lblTitle);
			this.panelCaption.Controls.Add(this.pictureBox1);
			this.panelCaption.Controls.Add(this.panelCaption_Sep1);
			this.panelCaption.Controls.Add(this.panelCaption_Sep2);
			this.panelCaption.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelCaption.Location = new System.Drawing.Point(0, 0);
			this.panelCaption.Name = "panelCaption";
			this.panelCaption.Size = new System.Drawing.Size(392, 40);
			this.panelCaption.TabIndex = 5;
			// 
			// lblTitleDesc
			// 
			this.lblTitleDesc.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitleDesc.ForeColor = System.Drawing.Color.White;
			this.lblTitleDesc.Location = new System.Drawing.Point(32, 20);
			this.lblTitleDesc.Name = "lblTitleDesc";
			this.lblTitleDesc.Size = new System.Drawing.Size(360, 16);
			this.lblTitleDesc.TabIndex = 8;
			this.lblTitleDesc.Text = "[description]";
			// 
			// lblTitle
			// 
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitle.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitle.ForeColor = System.Drawing.Color.White;
			this.lblTitle.Location = new System.Drawing.Point(32, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(360, 20);
			this.lblTitle.TabIndex = 9;
			this.lblTitle.Text = "[PROPERTIES CAPTION]";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblTitle.UseMnemonic = false;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Left;
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(32, 38);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// panelCaption_Sep1
			// 
			this.panelCaption_Sep1.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panelCaption_Sep1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelCaption_Sep1.Location = new System.Drawing.Point(0, 38);
			this.panelCaption_Sep1.Name = "panelCaption_Sep1";
			this.panelCaption_Sep1.Size = new System.Drawing.Size(392, 1);
			this.panelCaption_Sep1.TabIndex = 2;
			// 
			// panelCaption_Sep2
			// 
			this.panelCaption_Sep2.BackColor = System.Drawing.Color.White;
			this.panelCaption_Sep2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelCaption_Sep2.Location = new System.Drawing.Point(0, 39);
			this.panelCaption_Sep2.Name = "panelCaption_Sep2";
			this.panelCaption_Sep2.Size = new System.Drawing.Size(392, 1);
			this.panelCaption_Sep2.TabIndex = 3;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.panelButtons);
			this.panel1.Controls.Add(this.txtEmailAddress);
			this.panel1.Controls.Add(this.lblEmailAddress);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.DockPadding.Left = 10;
			this.panel1.DockPadding.Right = 10;
			this.panel1.DockPadding.Top = 10;
			this.panel1.Location = new System.Drawing.Point(0, 40);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(392, 98);
			this.panel1.TabIndex = 6;
			// 
			// panelButtons
			// 
			this.panelButtons.Controls.Add(this.btnOK);
			this.panelButtons.Controls.Add(this.panelButtonsSep1);
			this.panelButtons.Controls.Add(this.btnCancel);
			this.panelButtons.Controls.Add(this.btnHelp);
			this.panelButtons.Controls.Add(this.panelButtonsTop1);
			this.panelButtons.Controls.Add(this.panelButtonsTop2);
			this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelButtons.Location = new System.Drawing.Point(10, 69);
			this.panelButtons.Name = "panelButtons";
			this.panelButtons.Size = new System.Drawing.Size(372, 29);
			this.panelButtons.TabIndex = 99;
			this.panelButtons.UIStyle = Xceed.UI.UIStyle.OfficeXP;
			// 
			// btnOK
			// 
			this.btnOK.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnOK.Location = new System.Drawing.Point(184, 5);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(92, 24);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "BTN_OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// panelButtonsSep1
			// 
			this.panelButtonsSep1.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelButtonsSep1.Location = new System.Drawing.Point(276, 5);
			this.panelButtonsSep1.Name = "panelButtonsSep1";
			this.panelButtonsSep1.Size = new System.Drawing.Size(4, 24);
			this.panelButtonsSep1.TabIndex = 4;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnCancel.Location = new System.Drawing.Point(280, 5);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(92, 24);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "BTN_CANCEL";
			// 
			// btnHelp
			// 
			this.btnHelp.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnHelp.Location = new System.Drawing.Point(0, 5);
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.Size = new System.Drawing.Size(92, 24);
			this.btnHelp.TabIndex = 2;
			this.btnHelp.Text = "BTN_HELP";
			// 
			// panelButtonsTop1
			// 
			this.panelButtonsTop1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelButtonsTop1.Location = new System.Drawing.Point(0, 1);
			this.panelButtonsTop1.Name = "panelButtonsTop1";
			this.panelButtonsTop1.Size = new System.Drawing.Size(372, 4);
			this.panelButtonsTop1.TabIndex = 0;
			// 
			// panelButtonsTop2
			// 
			this.panelButtonsTop2.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panelButtonsTop2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelButtonsTop2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelButtonsTop2.Location = new System.Drawing.Point(0, 0);
			this.panelButtonsTop2.Name = "panelButtonsTop2";
			this.panelButtonsTop2.Size = new System.Drawing.Size(372, 1);
			this.panelButtonsTop2.TabIndex = 1;
			// 
			// txtEmailAddress
			// 
			this.txtEmailAddress.Controls.Add(this.txtEmailAddress.TextBoxArea);
			this.txtEmailAddress.Controls.Add(this.btnEmailAddress);
			this.txtEmailAddress.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtEmailAddress.DropDownButton = null;
			this.txtEmailAddress.Location = new System.Drawing.Point(10, 26);
			this.txtEmailAddress.Name = "txtEmailAddress";
			this.txtEmailAddress.Size = new System.Drawing.Size(372, 20);
			this.txtEmailAddress.TabIndex = 84;
			// 
			// txtEmailAddress.TextBoxArea
			// 
			this.txtEmailAddress.TextBoxArea.Name = "";
			this.txtEmailAddress.TextBoxArea.SelectOnFocus = true;
			this.txtEmailAddress.TextBoxArea.TabIndex = 0;
			this.txtEmailAddress.UIStyle = Xceed.UI.UIStyle.OfficeXP;
			// 
			// btnEmailAddress
			// 
			this.btnEmailAddress.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnEmailAddress.Location = new System.Drawing.Point(346, 0);
			this.btnEmailAddress.Name = "btnEmailAddress";
			this.btnEmailAddress.Size = new System.Drawing.Size(24, 18);
			this.btnEmailAddress.TabIndex = 1;
			this.btnEmailAddress.Text = "...";
			this.btnEmailAddress.Click += new System.EventHandler(this.btnEmailAddress_Click);
			// 
			// lblEmailAddress
			// 
			this.lblEmailAddress.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblEmailAddress.Location = new System.Drawing.Point(10, 10);
			this.lblEmailAddress.Name = "lblEmailAddress";
			this.lblEmailAddress.Size = new System.Drawing.Size(372, 16);
			this.lblEmailAddress.TabIndex = 8;
			this.lblEmailAddress.Text = "email address:";
			// 
			// frmDeliverToOther
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(392, 153);
			this.ControlBox = false;
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panelCaption);
			this.DockPadding.Bottom = 15;
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(400, 180);
			this.Name = "frmDeliverToOther";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "frmLargeFolder";
			this.panelCaption.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panelButtons.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtEmailAddress)).EndInit();
			this.txtEmailAddress.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
