using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using QuariTo.Common;
using QuariTo.Registry;
using QuariTo.AlbeNix.Signatures.Resources;

namespace QuariTo.AlbeNix.Signatures.Admin.Common
{
	public class frmAbout : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblCopyright;
		private System.Windows.Forms.Label lblVersion;
		private System.Windows.Forms.Label lblBuilt;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Label lblAlbeNix;
		private System.Windows.Forms.PictureBox picPP;
		private Xceed.Editors.WinButton btnClose;
		private System.Windows.Forms.TextBox txtOtherCopyright;

		/// <summary> Required designer variable.</summary>
		private System.ComponentModel.Container components = null;

		public frmAbout()
		{
			try
			{
				// This call is required by the Windows.Forms Designer.
				InitializeComponent();

				// Update the loaded font
				FontUtils.UpdateFont(this);

				// Language initializations
				this.Text = ResourceUtils.GetString("FRM_MAINFORM_FRMABOUT_LBLCAPTION");
				lblCopyright.Text = ResourceUtils.GetString("FRM_MAINFORM_FRMABOUT_LBLCOPYRIGHT");
				txtOtherCopyright.Text = ResourceUtils.GetString("FRM_MAINFORM_FRMABOUT_TXTLICENSE");

				// These starting values are placeholders, because GetVersionAndBuildDate assigns
				// both out parameters before it tries anything that can fail.
				string sAssemblyVersion = "";
				DateTime DateTimeAssemblyBuilt	= CultureInfo.CurrentCulture.Calendar.MinSupportedDateTime;
				GetVersionAndBuildDate(out sAssemblyVersion, out DateTimeAssemblyBuilt);

				lblVersion.Text = ResourceUtils.GetString("FRM_MAINFORM_FRMABOUT_LBLVERSION") + " " + sAssemblyVersion;
				// A build date equal to the minimum supported date means no date could be derived,
				// so [Unknown] is shown instead of a long date string.
				lblBuilt.Text = ResourceUtils.GetString("FRM_MAINFORM_FRMABOUT_LBLBUILT") + " " + (DateTimeAssemblyBuilt.Equals(CultureInfo.CurrentCulture.Calendar.MinSupportedDateTime) ? "[Unknown]" : DateTimeAssemblyBuilt.ToLongDateString());
                btnClose.Text = ResourceUtils.GetString("BTN_CLOSE");
			}
			catch (Exception eX)
			{
				frmException form = new frmException(eX);
				form.ShowDialog();
			}
		}

		/// <summary> Clean up any resources being used.</summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
				if( disposing )
				{
					if(components != null)
						components.Dispose();
				}
				base.Dispose( disposing );
			}
			catch (Exception eX)
			{
				frmException form = new frmException(eX);
				form.ShowDialog();
			}
		}

		private void GetVersionAndBuildDate(out string Version, out DateTime BuildDate)
		{
			// These defaults remain when the registry holds no value. The string is read as the
			// year's last two digits at positions 5-6 and a day-of-year from position 7 onward.
			Version = "2.00.12001";
			BuildDate = CultureInfo.CurrentCulture.Calendar.MinSupportedDateTime;
			try
			{
				Version = RegistryAccess.GetLMValue(ProductTypeEnum.Signatures, "Version", Version);
				// With 2.00.12001, Substring(5, 2) is "12", which gives year 2012. Substring(7) is
				// "001", so 1 - 1 = 0 days are added and the date stays on day 1 of that year.
				BuildDate = new System.DateTime(Convert.ToInt32("20" + Version.Substring(5, 2)), 1, 1);
				BuildDate = BuildDate.AddDays(Convert.ToInt32(Version.Substring(7)) - 1);
			}
			catch
			{}
		}

		private void txtLicense_LinkClicked(object sender, LinkClickedEventArgs e)
		{
            try
            {
                System.Diagnostics.Process p = new System.Diagnostics.Process();
                p.StartInfo.FileName = "iexplore.exe";
                p.StartInfo.Arguments = e.LinkText;
                p.Start();
            }
            catch (Exception eX)
            {
                frmException form = new frmException(eX);
                form.ShowDialog();
            }
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
            this.Close();
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAbout));
            this.lblCopyright = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblBuilt = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lblAlbeNix = new System.Windows.Forms.Label();
            this.picPP = new System.Windows.Forms.PictureBox();
            this.btnClose = new Xceed.Editors.WinButton();
            this.txtOtherCopyright = new System.Windows.Forms.TextBox();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPP)).BeginInit();
            this.SuspendLayout();
            // 
            // lblCopyright
            // 
            this.lblCopyright.BackColor = System.Drawing.Color.Transparent;
            this.lblCopyright.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblCopyright.Location = new System.Drawing.Point(10, 92);
            this.lblCopyright.Name = "lblCopyright";
            this.lblCopyright.Size = new System.Drawing.Size(354, 24);
            this.lblCopyright.TabIndex = 2;
            this.lblCopyright.Text = "Copyright © 2001-2012, Contoso Ltd. All rights reserved";
            this.lblCopyright.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // lblVersion
            // 
            this.lblVersion.BackColor = System.Drawing.Color.Transparent;
            this.lblVersion.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblVersion.Location = new System.Drawing.Point(10, 60);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(354, 16);
            this.lblVersion.TabIndex = 3;
            this.lblVersion.Text = "Version 2";
            this.lblVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBuilt
            // 
            this.lblBuilt.BackColor = System.Drawing.Color.Transparent;
            this.lblBuilt.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblBuilt.Location = new System.Drawing.Point(10, 76);
            this.lblBuilt.Name = "lblBuilt";
            this.lblBuilt.Size = new System.Drawing.Size(354, 16);
            this.lblBuilt.TabIndex = 6;
            this.lblBuilt.Text = "Built:";
            this.lblBuilt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.lblAlbeNix);
            this.panel3.Controls.Add(this.picPP);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(10, 10);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(354, 50);
            this.panel3.TabIndex = 12;
            // 
            // lblAlbeNix
            // 
            this.lblAlbeNix.BackColor = System.Drawing.Color.Transparent;
            this.lblAlbeNix.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAlbeNix.Font = new System.Drawing.Font("Trebuchet MS", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAlbeNix.Location = new System.Drawing.Point(48, 0);
            this.lblAlbeNix.Name = "lblAlbeNix";
            this.lblAlbeNix.Size = new System.Drawing.Size(306, 50);
            this.lblAlbeNix.TabIndex = 1;
            this.lblAlbeNix.Text = "AlbeNix Signatures";
            this.lblAlbeNix.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // picPP
            // 
            this.picPP.Dock = System.Windows.Forms.DockStyle.Left;
            this.picPP.Image = ((System.Drawing.Image)(resources.GetObject("picPP.Image")));
            this.picPP.Location = new System.Drawing.Point(0, 0);
            this.picPP.Name = "picPP";
            this.picPP.Size = new System.Drawing.Size(48, 50);
            this.picPP.TabIndex = 2;
            this.picPP.TabStop = false;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(136, 220);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(92, 23);
            this.btnClose.TabIndex = 13;
            this.btnClose.Text = "close";
            this.btnClose.UIStyle = Xceed.UI.UIStyle.Office2007;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // txtOtherCopyright
            // 
            this.txtOtherCopyright.BackColor = System.Drawing.SystemColors.Window;
            this.txtOtherCopyright.Location = new System.Drawing.Point(13, 130);
            this.txtOtherCopyright.Multiline = true;
            this.txtOtherCopyright.Name = "txtOtherCopyright";
            this.txtOtherCopyright.ReadOnly = true;
            this.txtOtherCopyright.Size = new System.Drawing.Size(348, 84);
            this.txtOtherCopyright.TabIndex = 14;
            // 
            // frmAbout
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(374, 256);
            this.Controls.Add(this.txtOtherCopyright);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblCopyright);
            this.Controls.Add(this.lblBuilt);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.panel3);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAbout";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picPP)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
