/*
 * A Windows Forms dialog for testing a regular expression against sample text. Run compiles the
 * pattern typed in the mask box, always with Multiline and with IgnoreCase when the box is ticked.
 * It then copies the sample into a read-only result box and colours each match there, alternating
 * green and blue so neighbouring matches stay apart. Copy puts the pattern on the clipboard, Help
 * opens a help page and Close cancels the dialog. Captions come from resource strings at
 * construction, and the stored window size is loaded then and saved back on dispose.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Reflection;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	public class frmRegexAuthor : System.Windows.Forms.Form
	{
		#region UI declarations
		private System.Windows.Forms.Panel	panelCaption;
		private System.Windows.Forms.Label	lblTitle;
		private System.Windows.Forms.PictureBox	picCaption;
		private System.Windows.Forms.Panel	panelCaption_Sep1;
		private System.Windows.Forms.Panel	panelCaption_Sep2;
		private System.Windows.Forms.Panel	panelClient;
		private System.Windows.Forms.Panel	panelButtons;
		private System.Windows.Forms.Panel	panelButton_sep1;
		private System.Windows.Forms.Button	btnHelp;
		private System.Windows.Forms.Panel	panelBottom_Sep1;
		private System.Windows.Forms.Panel	panelBottom_Sep3;
		private System.Windows.Forms.Panel	panelBottom_Sep2;
		private System.Windows.Forms.TextBox txtMask;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button btnRun;
		private System.Windows.Forms.Button btnCopy;
		private System.Windows.Forms.Label lblMask;
		private System.Windows.Forms.Panel panelResult;
		private System.Windows.Forms.RichTextBox txtResult;
		private System.Windows.Forms.Panel panelText;
		private System.Windows.Forms.Label lblText;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Label lblResult;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.CheckBox chkIgonreCase;
		private System.Windows.Forms.RichTextBox txtText;
		#endregion

		private System.ComponentModel.Container components = null;

		public frmRegexAuthor()
		{
			try
			{
				InitializeComponent();
				FontUtils.UpdateFont(this);
				// Restores a stored size for this form; Dispose saves it back, so the two calls
				// work as a pair.
				LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);

				this.Text = ResourceUtils.GetString("PP4_FILTERS_UTILS_FRMREGEXAUTHOR_CAPTION");
				lblTitle.Text = ResourceUtils.GetString("PP4_FILTERS_UTILS_FRMREGEXAUTHOR_CAPTION");
				lblMask.Text = ResourceUtils.GetString("PP4_FILTERS_UTILS_FRMREGEXAUTHOR_LBLMASK"); 
				chkIgonreCase.Text = ResourceUtils.GetString("PP4_FILTERS_UTILS_FRMREGEXAUTHOR_CHKIGNORECASE");
				lblText.Text = ResourceUtils.GetString("PP4_FILTERS_UTILS_FRMREGEXAUTHOR_LBLTEXT");
				lblResult.Text = ResourceUtils.GetString("PP4_FILTERS_UTILS_FRMREGEXAUTHOR_LBLRESULT");
				btnRun.Text = ResourceUtils.GetString("BTN_RUN");
				btnClose.Text = ResourceUtils.GetString("BTN_CLOSE");
				btnCopy.Text = ResourceUtils.GetString("BTN_COPY");
				btnHelp.Text = ResourceUtils.GetString("BTN_HELP");
			}
			catch (Exception exc)
			{
				// Any failure during setup is shown in the exception dialog rather than thrown, so
				// the form can still open with some captions left unset.
				frmException frmException = new frmException(exc);
				frmException.ShowDialog();
			}
		}

		protected override void Dispose( bool disposing )
		{
			try
			{
				if( disposing )
				{
					// Saved before base.Dispose, while the form still has its current size.
					LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);

					if (components != null) 
					{
						components.Dispose();
					}
				}
				base.Dispose( disposing );
			}
			catch (Exception exc)
			{
				frmException frmException = new frmException(exc);
				frmException.ShowDialog();
			}
		}

		private void btnRun_Click(object sender, System.EventArgs e)
		{
			try
			{
				Regex regex = null;
				// Holds the pattern and the parser's message as the two arguments of the
				// invalid-mask resource string.
				string[] s = {null, null};

				try
				{
					// Multiline lets ^ and $ match at every line boundary, not just at the ends of
					// the whole text.
					if (chkIgonreCase.Checked)
						regex = new Regex(txtMask.Text , RegexOptions.IgnoreCase | RegexOptions.Multiline);
					else
						regex = new Regex(txtMask.Text ,RegexOptions.Multiline);
				}
				catch (Exception x)
				{
					s[0] = txtMask.Text;
					s[1] = x.Message;
					MessageBox.Show(this, ResourceUtils.GetString("PP4_FILTERS_UTILS_FRMREGEXAUTHOR_INVALIDMASK", s),
						ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, 
						MessageBoxIcon.Hand);
					return;
				}

				// Empty sample text is checked only after the pattern compiles, so a bad pattern
				// is reported first.
				if (txtText.Text.Length == 0)
				{
					MessageBox.Show(this, ResourceUtils.GetString("PP4_FILTERS_UTILS_FRMREGEXAUTHOR_NOTEXTENTERED"), 
						ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, 
						MessageBoxIcon.Hand);
					return;
				}

				txtResult.Text = txtText.Text.Replace("\n","\r\n");
				// Resets every character to the sample's colour so highlights from an earlier run
				// do not carry over.
				txtResult.SelectAll();
				txtResult.SelectionColor = txtText.ForeColor;
				txtResult.ForeColor = txtText.ForeColor;
				txtResult.Select(0,0);

				// Matches are taken from the sample box, and their Index and Length are used as
				// selections in the result box.
				MatchCollection matchCollection = regex.Matches(txtText.Text);
				Color color = Color.Green;

				foreach (Match match in matchCollection)
				{
					txtResult.Select(match.Index, match.Length);
					txtResult.SelectionColor = color;
					// Alternates per match; for example three matches come out green, blue, green.
					if (color == Color.Green)
						color = Color.Blue;
					else
						color = Color.Green;
				}

			}
			catch (Exception exc)
			{
				frmException frmException = new frmException(exc);
				frmException.ShowDialog();
			}			
		}

		private void btnCopy_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Copies only the pattern, not the sample or the result.
				System.Windows.Forms.Clipboard.SetDataObject(txtMask.Text);
			}
			catch (Exception exc)
			{
				frmException frmException = new frmException(exc);
				frmException.ShowDialog();
			}			
		}

		private void btnHelp_Click(object sender, System.EventArgs e)
		{
			HelpUtils.ShowHelp(this, @"RegularExpressions.htm");
		}


		/// <summary>
		/// Captions set here are placeholder keys that the constructor replaces; layout relies on
		/// docking, so the order of Controls.Add calls decides how controls stack.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmRegexAuthor));
			this.panelCaption = new System.Windows.Forms.Panel();
			this.lblTitle = new System.Windows.Forms.Label();
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.panelCaption_Sep1 = new System.Windows.Forms.Panel();
			this.panelCaption_Sep2 = new System.Windows.Forms.Panel();
			this.panelClient = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panelResult = new System.Windows.Forms.Panel();
			this.txtResult = new System.Windows.Forms.RichTextBox();
			this.lblResult = new System.Windows.Forms.Label();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.panelText = new System.Windows.Forms.Panel();
			this.txtText = new System.Windows.Forms.RichTextBox();
			this.lblText = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.chkIgonreCase = new System.Windows.Forms.CheckBox();
			this.btnRun = new System.Windows.Forms.Button();
			this.txtMask = new System.Windows.Forms.TextBox();
			this.lblMask = new System.Windows.Forms.Label();
			this.panelButtons = new System.Windows.Forms.Panel();
			this.btnCopy = new System.Windows.Forms.Button();
			this.panelButton_sep1 = new System.Windows.Forms.Panel();
			this.btnClose = new System.Windows.Forms.Button();
			this.btnHelp = new System.Windows.Forms.Button();
			this.panelBottom_Sep1 = new System.Windows.Forms.Panel();
			this.panelBottom_Sep3 = new System.Windows.Forms.Panel();
			this.panelBottom_Sep2 = new System.Windows.Forms.Panel();
			this.panelCaption.SuspendLayout();
			this.panelClient.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panelResult.SuspendLayout();
			this.panelText.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panelButtons.SuspendLayout();
			this.panelBottom_Sep1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelCaption
			// 
			this.panelCaption.BackColor = System.Drawing.Color.White;
			this.panelCaption.Controls.Add(this.lblTitle);
			this.panelCaption.Controls.Add(this.picCaption);
			this.panelCaption.Controls.Add(this.panelCaption_Sep1);
			this.panelCaption.Controls.Add(this.panelCaption_Sep2);
			this.panelCaption.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelCaption.Location = new System.Drawing.Point(0, 0);
			this.panelCaption.Name = "panelCaption";
			this.panelCaption.Size = new System.Drawing.Size(616, 36);
			this.panelCaption.TabIndex = 6;
			// 
			// lblTitle
			// 
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblTitle.Font = new System.Drawing.Font("Trebuchet MS", 14.25F);
			this.lblTitle.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblTitle.Location = new System.Drawing.Point(32, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(584, 34);
			this.lblTitle.TabIndex = 1;
			this.lblTitle.Text = "PPWF_FILTERS_UTILS_FRMREGEXAUTHOR_CAPTION";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// picCaption
			// 
			this.picCaption.Dock = System.Windows.Forms.DockStyle.Left;
			this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point(0, 0);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(32, 34);
			this.picCaption.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.picCaption.TabIndex = 0;
			this.picCaption.TabStop = false;
			// 
			// panelCaption_Sep1
			// 
			this.panelCaption_Sep1.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panelCaption_Sep1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelCaption_Sep1.Location = new System.Drawing.Point(0, 34);
			this.panelCaption_Sep1.Name = "panelCaption_Sep1";
			this.panelCaption_Sep1.Size = new System.Drawing.Size(616, 1);
			this.panelCaption_Sep1.TabIndex = 2;
			// 
			// panelCaption_Sep2
			// 
			this.panelCaption_Sep2.BackColor = System.Drawing.Color.White;
			this.panelCaption_Sep2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelCaption_Sep2.Location = new System.Drawing.Point(0, 35);
			this.panelCaption_Sep2.Name = "panelCaption_Sep2";
			this.panelCaption_Sep2.Size = new System.Drawing.Size(616, 1);
			this.panelCaption_Sep2.TabIndex = 3;
			// 
			// panelClient
			// 
			this.panelClient.Controls.Add(this.panel1);
			this.panelClient.Controls.Add(this.panel2);
			this.panelClient.Controls.Add(this.txtMask);
			this.panelClient.Controls.Add(this.lblMask);
			this.panelClient.Controls.Add(this.panelButtons);
			this.panelClient.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelClient.DockPadding.Left = 10;
			this.panelClient.DockPadding.Right = 10;
			this.panelClient.DockPadding.Top = 10;
			this.panelClient.Location = new System.Drawing.Point(0, 36);
			this.panelClient.Name = "panelClient";
			this.panelClient.Size = new System.Drawing.Size(616, 366);
			this.panelClient.TabIndex = 10;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.panelResult);
			this.panel1.Controls.Add(this.splitter1);
			this.panel1.Controls.Add(this.panelText);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(10, 73);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(596, 265);
			this.panel1.TabIndex = 2;
			// 
			// panelResult
			// 
			this.panelResult.Controls.Add(this.txtResult);
			this.panelResult.Controls.Add(this.lblResult);
			this.panelResult.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelResult.Location = new System.Drawing.Point(268, 0);
			this.panelResult.Name = "panelResult";
			this.panelResult.Size = new System.Drawing.Size(328, 265);
			this.panelResult.TabIndex = 3;
			// 
			// txtResult
			// 
			this.txtResult.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtResult.Location = new System.Drawing.Point(0, 16);
			this.txtResult.Name = "txtResult";
			this.txtResult.ReadOnly = true;
			this.txtResult.Size = new System.Drawing.Size(328, 249);
			this.txtResult.TabIndex = 13;
			this.txtResult.TabStop = false;
			this.txtResult.Text = "";
			// 
			// lblResult
			// 
			this.lblResult.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblResult.Location = new System.Drawing.Point(0, 0);
			this.lblResult.Name = "lblResult";
			this.lblResult.Size = new System.Drawing.Size(328, 16);
			this.lblResult.TabIndex = 14;
			this.lblResult.Text = "PPWF_FILTERS_UTILS_FRMREGEXAUTHOR_LBLRESULT";
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(264, 0);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(4, 265);
			this.splitter1.TabIndex = 5;
			this.splitter1.TabStop = false;
			// 
			// panelText
			// 
			this.panelText.Controls.Add(this.txtText);
			this.panelText.Controls.Add(this.lblText);
			this.panelText.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelText.Location = new System.Drawing.Point(0, 0);
			this.panelText.Name = "panelText";
			this.panelText.Size = new System.Drawing.Size(264, 265);
			this.panelText.TabIndex = 4;
			// 
			// txtText
			// 
			this.txtText.AcceptsTab = true;
			this.txtText.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtText.Location = new System.Drawing.Point(0, 16);
			this.txtText.Name = "txtText";
			this.txtText.Size = new System.Drawing.Size(264, 249);
			this.txtText.TabIndex = 0;
			this.txtText.Text = "";
			// 
			// lblText
			// 
			this.lblText.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblText.Location = new System.Drawing.Point(0, 0);
			this.lblText.Name = "lblText";
			this.lblText.Size = new System.Drawing.Size(264, 16);
			this.lblText.TabIndex = 13;
			this.lblText.Text = "PPWF_FILTERS_UTILS_FRMREGEXAUTHOR_LBLTEXT";
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.chkIgonreCase);
			this.panel2.Controls.Add(this.btnRun);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.DockPadding.Bottom = 2;
			this.panel2.DockPadding.Top = 2;
			this.panel2.Location = new System.Drawing.Point(10, 47);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(596, 26);
			this.panel2.TabIndex = 1;
			// 
			// chkIgonreCase
			// 
			this.chkIgonreCase.Dock = System.Windows.Forms.DockStyle.Left;
			this.chkIgonreCase.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkIgonreCase.Location = new System.Drawing.Point(0, 2);
			this.chkIgonreCase.Name = "chkIgonreCase";
			this.chkIgonreCase.Size = new System.Drawing.Size(268, 22);
			this.chkIgonreCase.TabIndex = 0;
			this.chkIgonreCase.Text = "checkBox1";
			// 
			// btnRun
			// 
			this.btnRun.BackColor = System.Drawing.SystemColors.Control;
			this.btnRun.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnRun.Location = new System.Drawing.Point(504, 2);
			this.btnRun.Name = "btnRun";
			this.btnRun.Size = new System.Drawing.Size(92, 22);
			this.btnRun.TabIndex = 1;
			this.btnRun.Text = "BTN_RUN";
			this.btnRun.Click += new System.EventHandler(this.btnRun_Click);
			// 
			// txtMask
			// 
			this.txtMask.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtMask.Location = new System.Drawing.Point(10, 26);
			this.txtMask.Name = "txtMask";
			this.txtMask.Size = new System.Drawing.Size(596, 21);
			this.txtMask.TabIndex = 0;
			this.txtMask.Text = "";
			// 
			// lblMask
			// 
			this.lblMask.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblMask.Location = new System.Drawing.Point(10, 10);
			this.lblMask.Name = "lblMask";
			this.lblMask.Size = new System.Drawing.Size(596, 16);
			this.lblMask.TabIndex = 11;
			this.lblMask.Text = "PPWF_FILTERS_UTILS_FRMREGEXAUTHOR_LBLMASK";
			// 
			// panelButtons
			// 
			this.panelButtons.Controls.Add(this.btnCopy);
			this.panelButtons.Controls.Add(this.panelButton_sep1);
			this.panelButtons.Controls.Add(this.btnClose);
			this.panelButtons.Controls.Add(this.btnHelp);
			this.panelButtons.Controls.Add(this.panelBottom_Sep1);
			this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelButtons.Location = new System.Drawing.Point(10, 338);
			this.panelButtons.Name = "panelButtons";
			this.panelButtons.Size = new System.Drawing.Size(596, 28);
			this.panelButtons.TabIndex = 2;
			// 
			// btnCopy
			// 
			this.btnCopy.BackColor = System.Drawing.SystemColors.Control;
			this.btnCopy.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnCopy.Location = new System.Drawing.Point(408, 6);
			this.btnCopy.Name = "btnCopy";
			this.btnCopy.Size = new System.Drawing.Size(92, 22);
			this.btnCopy.TabIndex = 0;
			this.btnCopy.Text = "BTN_COPY";
			this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
			// 
			// panelButton_sep1
			// 
			this.panelButton_sep1.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelButton_sep1.Location = new System.Drawing.Point(500, 6);
			this.panelButton_sep1.Name = "panelButton_sep1";
			this.panelButton_sep1.Size = new System.Drawing.Size(4, 22);
			this.panelButton_sep1.TabIndex = 2;
			// 
			// btnClose
			// 
			this.btnClose.BackColor = System.Drawing.SystemColors.Control;
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnClose.Location = new System.Drawing.Point(504, 6);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(92, 22);
			this.btnClose.TabIndex = 1;
			this.btnClose.Text = "BTN_CLOSE";
			// 
			// btnHelp
			// 
			this.btnHelp.BackColor = System.Drawing.SystemColors.Control;
			this.btnHelp.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnHelp.Location = new System.Drawing.Point(0, 6);
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.Size = new System.Drawing.Size(92, 22);
			this.btnHelp.TabIndex = 2;
			this.btnHelp.Text = "BTN_HELP";
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			// 
			// panelBottom_Sep1
			// 
			this.panelBottom_Sep1.Controls.Add(this.panelBottom_Sep3);
			this.panelBottom_Sep1.Controls.Add(this.panelBottom_Sep2);
			this.panelBottom_Sep1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelBottom_Sep1.Location = new System.Drawing.Point(0, 0);
			this.panelBottom_Sep1.Name = "panelBottom_Sep1";
			this.panelBottom_Sep1.Size = new System.Drawing.Size(596, 6);
			this.panelBottom_Sep1.TabIndex = 4;
			// 
			// panelBottom_Sep3
			// 
			this.panelBottom_Sep3.BackColor = System.Drawing.Color.White;
			this.panelBottom_Sep3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelBottom_Sep3.Location = new System.Drawing.Point(0, 1);
			this.panelBottom_Sep3.Name = "panelBottom_Sep3";
			this.panelBottom_Sep3.Size = new System.Drawing.Size(596, 1);
			this.panelBottom_Sep3.TabIndex = 1;
			// 
			// panelBottom_Sep2
			// 
			this.panelBottom_Sep2.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panelBottom_Sep2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelBottom_Sep2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelBottom_Sep2.Location = new System.Drawing.Point(0, 0);
			this.panelBottom_Sep2.Name = "panelBottom_Sep2";
			this.panelBottom_Sep2.Size = new System.Drawing.Size(596, 1);
			this.panelBottom_Sep2.TabIndex = 0;
			// 
			// frmRegexAuthor
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(616, 417);
			this.ControlBox = false;
			this.Controls.Add(this.panelClient);
			this.Controls.Add(this.panelCaption);
			this.DockPadding.Bottom = 15;
			this.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(400, 300);
			this.Name = "frmRegexAuthor";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "PPWF_FILTERS_UTILS_FRMREGEXAUTHOR_CAPTION";
			this.panelCaption.ResumeLayout(false);
			this.panelClient.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panelResult.ResumeLayout(false);
			this.panelText.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panelButtons.ResumeLayout(false);
			this.panelBottom_Sep1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
