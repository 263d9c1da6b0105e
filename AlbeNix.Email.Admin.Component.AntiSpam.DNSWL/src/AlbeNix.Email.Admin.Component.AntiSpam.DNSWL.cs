/*
 * Dialog for choosing one return value of a DNSBL list: either any value or one specific IP
 * address. The caller builds it with a list, may assign DnsblReturn to load an existing record,
 * and shows it modally. After OK it reads DnsblReturn, which turns the radio buttons and text box
 * back into a record. btnOK_Click validates the address first, so the getter can parse it without
 * failing. The window size is restored in the constructor and saved again in Dispose.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Net;
using System.Drawing.Design;
using System.Windows.Forms;

using QuariTo.Common;
using QuariTo.Data.Common;

using QuariTo.AlbeNix.Email.Data.Common;
using static QuariTo.AlbeNix.Email.Data.Common.TableDnsblReturn;

using QuariTo.AlbeNix.Email.Admin.Common;

using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// Modal form with no control box: OK, Cancel, Enter or Escape close it, and only OK runs
	/// validation.
	/// </summary>
	public class frmDNSBLReturnValue : System.Windows.Forms.Form
	{
        private Panel panelCaption;
        private PictureBox pictureBox1;
        private Panel panelCaption_Sep1;
        private Panel panelCaption_Sep2;
        private Panel panelClient;
        private System.ComponentModel.Container components;
        private Panel panel23;
        private RadioButton radioAny;
        private RadioButton radioValue;
        private Panel panel1;
        private Panel panelRetVal;
        private Label lblTitleDesc;
        private Label lblTitle;
        private Xceed.Editors.WinTextBox txtRetVal;
        private Xceed.Editors.WinPanel panelButtons;
        private Xceed.Editors.WinButton btnOK;
        private Panel panelButtonsSep1;
        private Xceed.Editors.WinButton btnCancel;
        private Xceed.Editors.WinButton btnHelp;
        private Xceed.Editors.WinPanel panelButtonsTop1;
        private Panel panelButtonsTop2;

        private IAlbeNixEmailInstallation _installation;

        /// <summary>
        /// Used only when the getter has no record yet and has to create one.
        /// </summary>
        private IDnsbl _dnsbl;
        /// <summary>
        /// Null until the setter assigns a record or the getter first builds one. A second read of
        /// a record the getter created itself takes the update branch, so that record then carries
        /// both NewRecord and ChangedRecord.
        /// </summary>
        private IDnsblReturn _dnsblReturn;

        /// <summary>
        /// dnsbl is the list that a newly created return record belongs to.
        /// </summary>
        public frmDNSBLReturnValue(IAlbeNixEmailInstallation installation, IDnsbl dnsbl, bool PropertiesMode)
        {            
            InitializeComponent();
            
            FontUtils.UpdateFont(this);

			_installation = installation;
			_dnsbl = dnsbl;

            // Runs after InitializeComponent so the stored size overrides the designer size.
            LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);
            
            // These resource strings replace the designer's placeholder texts, such as
            // "[PROPERTIES CAPTION]" and "BTN_OK".
            this.Text = ResourceUtils.GetString("PP4_ANTISPAM_FRMDNSBLRETURNVALUE_CAPTION");

            lblTitle.Text = ResourceUtils.GetString("PP4_ANTISPAM_FRMDNSBLRETURNVALUE_LBLTITLE");
            lblTitleDesc.Text = ResourceUtils.GetString("PP4_ANTISPAM_FRMDNSBLRETURNVALUE_LBLTITLEDESC");

            radioAny.Text = ResourceUtils.GetString("PP4_ANTISPAM_FRMDNSBLRETURNVALUE_RADIOANYRETURNVALUE");
            radioValue.Text = ResourceUtils.GetString("PP4_ANTISPAM_FRMDNSBLRETURNVALUE_RADIORETURNVALUE");

            btnOK.Text = ResourceUtils.GetString("BTN_OK");
            btnCancel.Text = ResourceUtils.GetString("BTN_CANCEL");
            btnHelp.Text = ResourceUtils.GetString("BTN_HELP");

            // In properties mode the choice cannot be edited, but OK still validates and
            // DnsblReturn still rebuilds the record from the controls.
            panelRetVal.Enabled = !PropertiesMode;
		}
		
		protected override void Dispose(bool disposing)
		{
            if (disposing)
            {
                // Saved before the components are disposed, while the form still has its final
                // size, so the next LoadControlSize restores it.
                LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);
			    if(components != null)
			    {
				    components.Dispose();
			    }
            }
			base.Dispose(disposing);
		}

        /// <summary>
        /// Each read rebuilds the record from the radio buttons and text box, so read it only after
        /// OK has validated the address; IPAddress.Parse throws on text that is empty or not an
        /// address.
        /// </summary>
        public IDnsblReturn DnsblReturn
        {
            get
            {
                if (_dnsblReturn == null)
                {
                    // A new record gets id -1 and is flagged NewRecord so the caller inserts it;
                    // "any value" stores type IpMask with no address, "specific value" stores
                    // ReturnValue with the parsed address.
                    _dnsblReturn = new DnsblReturn(-1, _dnsbl,
                        this.radioAny.Checked ? DnsblReturnTypeEnum.IpMask : DnsblReturnTypeEnum.ReturnValue,
                        this.radioValue.Checked ? IPAddress.Parse(this.txtRetVal.Text) : null, 
                        null, 
                        null);
                    _dnsblReturn.NewRecord = true;
                }
                else
                {
                    // An existing record is updated in place and flagged ChangedRecord; switching
                    // to "any value" clears its IpMask to null.
                    _dnsblReturn.Type = this.radioAny.Checked ? DnsblReturnTypeEnum.IpMask : DnsblReturnTypeEnum.ReturnValue;
                    _dnsblReturn.IpMask = this.radioValue.Checked ? new IpAddressMask(IPAddress.Parse(this.txtRetVal.Text)) : null;
                    _dnsblReturn.ChangedRecord = true;
                }

                return _dnsblReturn;
            }
            set
            {
                _dnsblReturn = value;
                // Mirrors the getter: IpMask means "any value" with an empty box, ReturnValue
                // fills the box from the stored mask. Any other type leaves the controls at their
                // defaults.
                switch (_dnsblReturn.Type)
                {
                    // Checking radioAny fires the shared CheckedChanged handler, which disables
                    // the text box.
                    case DnsblReturnTypeEnum.IpMask:
                        this.radioAny.Checked = true;
                        this.txtRetVal.Text = "";
                        break;
                    // Checking radioValue fires the handler and enables the box before its text is
                    // filled.
                    case DnsblReturnTypeEnum.ReturnValue:
                        this.radioValue.Checked = true;
                        this.txtRetVal.Text = _dnsblReturn.IpMask.ToString();
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Both radio buttons share this handler; the box is enabled only while "specific value" is
        /// checked.
        /// </summary>
        private void radioAny_CheckedChanged(object sender, System.EventArgs e)
        {
            // Checking one button unchecks the other, so both fire and the handler can run twice
            // per change. It reads only radioValue, so the result is the same either way. The
            // designer starts with radioAny checked and the box disabled, which agrees with this
            // rule.
            this.txtRetVal.Enabled = this.radioValue.Checked;
        }

 

        /// <summary>
        /// Blocks closing while "specific value" is chosen with an empty or unparsable address, so
        /// the DnsblReturn getter can parse the text without failing.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // With "any value" no text is needed, and the dialog closes at once.
            if (this.radioValue.Checked)
            {
                // The empty case is tested first so that it gets its own message instead of the
                // generic invalid-address one.
                if (this.txtRetVal.Text.Length == 0)
                {
                    MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_ANTISPAM_FRMDNSBLRETURNVALUE_VALIDATION_NORETURNVALUESPECIFIED", this.txtRetVal.Text), ResourceUtils.GetString("MSGBOX_ERRORN_CAPTION"),
						MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                IPAddress tempIpAddress = null;
                // TryParse accepts the same text that IPAddress.Parse accepts in the DnsblReturn
                // getter. A value that passes here therefore cannot make the getter throw.
                if (!IPAddress.TryParse(this.txtRetVal.Text, out tempIpAddress))
                {
                    MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_ANTISPAM_FRMDNSBLRETURNVALUE_VALIDATION_RETURNVALUEINVALID"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
                                MessageBoxButtons.OK, MessageBoxIcon.Error);

                    return;
                }
            }
            // Setting DialogResult makes the modal ShowDialog call return OK to the caller, which
            // then reads DnsblReturn.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnHelp_Click(object sender, System.EventArgs e)
        {
            // Opens the help topic for this dialog.
            HelpUtils.ShowHelp(this, "ReturnValue.htm");
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Layout built by the designer. txtRetVal.MaxLength is 15, the length of the longest
        /// dotted IPv4 address, 255.255.255.255. Both radio buttons are wired to
        /// radioAny_CheckedChanged, and only btnOK has a Click handler for closing. btnCancel
        /// closes through its DialogResult and through the form's CancelButton, and AcceptButton
        /// routes Enter to btnOK_Click.
        /// </summary>
        private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDNSBLReturnValue));
            this.panelCaption = new System.Windows.Forms.Panel();
            this.lblTitleDesc = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panelCaption_Sep1 = new System.Windows.Forms.Panel();
            this.panelCaption_Sep2 = new System.Windows.Forms.Panel();
            this.panelClient = new System.Windows.Forms.Panel();
            this.panelRetVal = new System.Windows.Forms.Panel();
            this.panel23 = new System.Windows.Forms.Panel();
            this.txtRetVal = new Xceed.Editors.WinTextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.radioValue = new System.Windows.Forms.RadioButton();
            this.radioAny = new System.Windows.Forms.RadioButton();
            this.panelButtons = new Xceed.Editors.WinPanel();
            this.btnOK = new Xceed.Editors.WinButton();
            this.panelButtonsSep1 = new System.Windows.Forms.Panel();
            this.btnCancel = new Xceed.Editors.WinButton();
            this.btnHelp = new Xceed.Editors.WinButton();
            this.panelButtonsTop1 = new Xceed.Editors.WinPanel();
            this.panelButtonsTop2 = new System.Windows.Forms.Panel();
            this.panelCaption.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panelClient.SuspendLayout();
            this.panelRetVal.SuspendLayout();
            this.panel23.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtRetVal)).BeginInit();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelCaption
            // 
            this.panelCaption.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(48)))), ((int)(((byte)(99)))));
            this.panelCaption.Controls.Add(this.lblTitleDesc);
            this.panelCaption.Controls.Add(this.lblTitle);
            this.panelCaption.Controls.Add(this.pictureBox1);
            this.panelCaption.Controls.Add(this.panelCaption_Sep1);
            this.panelCaption.Controls.Add(this.panelCaption_Sep2);
            this.panelCaption.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelCaption.Location = new System.Drawing.Point(0, 0);
            this.panelCaption.Name = "panelCaption";
            this.panelCaption.Size = new System.Drawing.Size(542, 40);
            this.panelCaption.TabIndex = 3;
            // 
            // lblTitleDesc
            // 
            this.lblTitleDesc.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitleDesc.ForeColor = System.Drawing.Color.White;
            this.lblTitleDesc.Location = new System.Drawing.Point(32, 20);
            this.lblTitleDesc.Name = "lblTitleDesc";
            this.lblTitleDesc.Size = new System.Drawing.Size(510, 16);
            this.lblTitleDesc.TabIndex = 10;
            this.lblTitleDesc.Text = "[description]";
            // 
            // lblTitle
            // 
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(32, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(510, 20);
            this.lblTitle.TabIndex = 11;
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
            this.panelCaption_Sep1.Size = new System.Drawing.Size(542, 1);
            this.panelCaption_Sep1.TabIndex = 2;
            // 
            // panelCaption_Sep2
            // 
            this.panelCaption_Sep2.BackColor = System.Drawing.Color.White;
            this.panelCaption_Sep2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelCaption_Sep2.Location = new System.Drawing.Point(0, 39);
            this.panelCaption_Sep2.Name = "panelCaption_Sep2";
            this.panelCaption_Sep2.Size = new System.Drawing.Size(542, 1);
            this.panelCaption_Sep2.TabIndex = 3;
            // 
            // panelClient
            // 
            this.panelClient.Controls.Add(this.panelRetVal);
            this.panelClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelClient.Location = new System.Drawing.Point(0, 40);
            this.panelClient.Name = "panelClient";
            this.panelClient.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
            this.panelClient.Size = new System.Drawing.Size(542, 109);
            this.panelClient.TabIndex = 4;
            // 
            // panelRetVal
            // 
            this.panelRetVal.Controls.Add(this.panel23);
            this.panelRetVal.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelRetVal.Location = new System.Drawing.Point(10, 10);
            this.panelRetVal.Name = "panelRetVal";
            this.panelRetVal.Size = new System.Drawing.Size(522, 66);
            this.panelRetVal.TabIndex = 0;
            // 
            // panel23
            // 
            this.panel23.Controls.Add(this.txtRetVal);
            this.panel23.Controls.Add(this.panel1);
            this.panel23.Controls.Add(this.radioValue);
            this.panel23.Controls.Add(this.radioAny);
            this.panel23.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel23.Location = new System.Drawing.Point(0, 0);
            this.panel23.Name = "panel23";
            this.panel23.Size = new System.Drawing.Size(280, 66);
            this.panel23.TabIndex = 4;
            // 
            // txtRetVal
            // 
            this.txtRetVal.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtRetVal.DropDownButton = null;
            this.txtRetVal.Enabled = false;
            this.txtRetVal.Location = new System.Drawing.Point(16, 40);
            this.txtRetVal.Name = "txtRetVal";
            this.txtRetVal.Size = new System.Drawing.Size(264, 20);
            this.txtRetVal.TabIndex = 5;
            this.txtRetVal.TextBoxArea.MaxLength = 15;
            this.txtRetVal.TextBoxArea.Name = "";
            this.txtRetVal.TextBoxArea.SelectOnFocus = true;
            this.txtRetVal.TextBoxArea.TabIndex = 0;
            this.txtRetVal.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 40);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(16, 26);
            this.panel1.TabIndex = 4;
            // 
            // radioValue
            // 
            this.radioValue.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioValue.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioValue.Location = new System.Drawing.Point(0, 20);
            this.radioValue.Name = "radioValue";
            this.radioValue.Size = new System.Drawing.Size(280, 20);
            this.radioValue.TabIndex = 3;
            this.radioValue.Text = "specific value:";
            this.radioValue.CheckedChanged += new System.EventHandler(this.radioAny_CheckedChanged);
            // 
            // radioAny
            // 
            this.radioAny.Checked = true;
            this.radioAny.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioAny.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioAny.Location = new System.Drawing.Point(0, 0);
            this.radioAny.Name = "radioAny";
            this.radioAny.Size = new System.Drawing.Size(280, 20);
            this.radioAny.TabIndex = 2;
            this.radioAny.TabStop = true;
            this.radioAny.Text = "any value";
            this.radioAny.CheckedChanged += new System.EventHandler(this.radioAny_CheckedChanged);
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
            this.panelButtons.Location = new System.Drawing.Point(0, 149);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(542, 29);
            this.panelButtons.TabIndex = 99;
            this.panelButtons.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // btnOK
            // 
            this.btnOK.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnOK.Location = new System.Drawing.Point(354, 5);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(92, 24);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "BTN_OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // panelButtonsSep1
            // 
            this.panelButtonsSep1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelButtonsSep1.Location = new System.Drawing.Point(446, 5);
            this.panelButtonsSep1.Name = "panelButtonsSep1";
            this.panelButtonsSep1.Size = new System.Drawing.Size(4, 24);
            this.panelButtonsSep1.TabIndex = 4;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnCancel.Location = new System.Drawing.Point(450, 5);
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
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // panelButtonsTop1
            // 
            this.panelButtonsTop1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelButtonsTop1.Location = new System.Drawing.Point(0, 1);
            this.panelButtonsTop1.Name = "panelButtonsTop1";
            this.panelButtonsTop1.Size = new System.Drawing.Size(542, 4);
            this.panelButtonsTop1.TabIndex = 0;
            // 
            // panelButtonsTop2
            // 
            this.panelButtonsTop2.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panelButtonsTop2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelButtonsTop2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelButtonsTop2.Location = new System.Drawing.Point(0, 0);
            this.panelButtonsTop2.Name = "panelButtonsTop2";
            this.panelButtonsTop2.Size = new System.Drawing.Size(542, 1);
            this.panelButtonsTop2.TabIndex = 1;
            // 
            // frmDNSBLReturnValue
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(542, 193);
            this.ControlBox = false;
            this.Controls.Add(this.panelClient);
            this.Controls.Add(this.panelCaption);
            this.Controls.Add(this.panelButtons);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(550, 220);
            this.Name = "frmDNSBLReturnValue";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 15);
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "frmDNSBLReturnValueASCat";
            this.panelCaption.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panelClient.ResumeLayout(false);
            this.panelRetVal.ResumeLayout(false);
            this.panel23.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtRetVal)).EndInit();
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
