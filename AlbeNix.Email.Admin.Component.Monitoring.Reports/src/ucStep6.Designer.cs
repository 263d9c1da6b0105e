using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Xceed.Editors;
using Xceed.UI;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
    partial class ucStep6
    {
        private Xceed.Editors.WinPanel winPanel1;
        private System.Windows.Forms.Panel panelSep1;
        private Xceed.Editors.WinTextBox txtJobDesc;
        private System.Windows.Forms.Label lblJobDesc;
        private Xceed.Editors.WinTextBox txtJobName;
        private System.Windows.Forms.Label lblJobName;
        private Xceed.Editors.WinCheckBox chkEnable;
        private Xceed.Editors.WinPanel winPanel2;
        private System.Windows.Forms.PictureBox picCaption;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucStep6));
            this.winPanel1 = new Xceed.Editors.WinPanel();
            this.chkEnable = new Xceed.Editors.WinCheckBox();
            this.winPanel2 = new Xceed.Editors.WinPanel();
            this.txtJobDesc = new Xceed.Editors.WinTextBox();
            this.lblJobDesc = new System.Windows.Forms.Label();
            this.panelSep1 = new System.Windows.Forms.Panel();
            this.txtJobName = new Xceed.Editors.WinTextBox();
            this.lblJobName = new System.Windows.Forms.Label();
            this.picCaption = new System.Windows.Forms.PictureBox();

            this.winPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtJobDesc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtJobName)).BeginInit();
            this.SuspendLayout();

            //
            // winPanel1
            // 
            this.winPanel1.Controls.Add(this.chkEnable);
            this.winPanel1.Controls.Add(this.winPanel2);
            this.winPanel1.Controls.Add(this.txtJobDesc);
            this.winPanel1.Controls.Add(this.lblJobDesc);
            this.winPanel1.Controls.Add(this.panelSep1);
            this.winPanel1.Controls.Add(this.txtJobName);
            this.winPanel1.Controls.Add(this.lblJobName);
            this.winPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.winPanel1.Location = new System.Drawing.Point(0, 0);
            this.winPanel1.Name = "winPanel1";
            this.winPanel1.Size = new System.Drawing.Size(492, 148);
            this.winPanel1.TabIndex = 23;
            this.winPanel1.UIStyle = ((Xceed.UI.UIStyle)(2));

            //
            // chkEnable
            // 
            this.chkEnable.Checked = false;
            this.chkEnable.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chkEnable.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkEnable.Location = new System.Drawing.Point(0, 112);
            this.chkEnable.Name = "chkEnable";
            this.chkEnable.Size = new System.Drawing.Size(492, 20);
            this.chkEnable.TabIndex = 33;
            this.chkEnable.Text = "enable";
            this.chkEnable.UIStyle = ((Xceed.UI.UIStyle)(2));

            //
            // winPanel2
            // 
            this.winPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.winPanel2.Location = new System.Drawing.Point(0, 108);
            this.winPanel2.Name = "winPanel2";
            this.winPanel2.Size = new System.Drawing.Size(492, 4);
            this.winPanel2.TabIndex = 32;

            //
            // txtJobDesc
            // 
            this.txtJobDesc.Controls.Add(this.txtJobDesc.TextBoxArea);
            this.txtJobDesc.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtJobDesc.DropDownButton = null;
            this.txtJobDesc.Location = new System.Drawing.Point(0, 56);
            this.txtJobDesc.Name = "txtJobDesc";
            this.txtJobDesc.Size = new System.Drawing.Size(492, 52);
            this.txtJobDesc.TabIndex = 24;

            //
            // txtJobDesc.TextBoxArea
            // 
            this.txtJobDesc.TextBoxArea.AcceptsReturn = true;
            this.txtJobDesc.TextBoxArea.MaxLength = 200;
            this.txtJobDesc.TextBoxArea.Multiline = true;
            this.txtJobDesc.TextBoxArea.Name = "";
            this.txtJobDesc.TextBoxArea.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtJobDesc.TextBoxArea.SelectOnFocus = true;
            this.txtJobDesc.TextBoxArea.TabIndex = 0;

            //
            // lblJobDesc
            // 
            this.lblJobDesc.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblJobDesc.Location = new System.Drawing.Point(0, 40);
            this.lblJobDesc.Name = "lblJobDesc";
            this.lblJobDesc.Size = new System.Drawing.Size(492, 16);
            this.lblJobDesc.TabIndex = 23;
            this.lblJobDesc.Text = "PP30_FILTERS_WIZARD_STEP3_LBLFILTERDESC";

            //
            // panelSep1
            // 
            this.panelSep1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSep1.Location = new System.Drawing.Point(0, 36);
            this.panelSep1.Name = "panelSep1";
            this.panelSep1.Size = new System.Drawing.Size(492, 4);
            this.panelSep1.TabIndex = 22;

            //
            // txtJobName
            // 
            this.txtJobName.Controls.Add(this.txtJobName.TextBoxArea);
            this.txtJobName.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtJobName.DropDownButton = null;
            this.txtJobName.Location = new System.Drawing.Point(0, 16);
            this.txtJobName.Name = "txtJobName";
            this.txtJobName.Size = new System.Drawing.Size(492, 20);
            this.txtJobName.TabIndex = 20;

            //
            // txtJobName.TextBoxArea
            // 
            this.txtJobName.TextBoxArea.MaxLength = 100;
            this.txtJobName.TextBoxArea.Name = "";
            this.txtJobName.TextBoxArea.SelectOnFocus = true;
            this.txtJobName.TextBoxArea.TabIndex = 0;

            //
            // lblJobName
            // 
            this.lblJobName.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblJobName.Location = new System.Drawing.Point(0, 0);
            this.lblJobName.Name = "lblJobName";
            this.lblJobName.Size = new System.Drawing.Size(492, 16);
            this.lblJobName.TabIndex = 19;
            this.lblJobName.Text = "PP30_FILTERS_WIZARD_STEP3_LBLFILTERNAME";

            // 
            // picCaption
            // 
            this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
            this.picCaption.Location = new System.Drawing.Point(232, 116);
            this.picCaption.Name = "picCaption";
            this.picCaption.Size = new System.Drawing.Size(28, 32);
            this.picCaption.TabIndex = 24;
            this.picCaption.TabStop = false;
            this.picCaption.Visible = false;

            //
            // ucStep6
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.picCaption);
            this.Controls.Add(this.winPanel1);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ucStep6";
            this.Size = new System.Drawing.Size(492, 264);

            this.winPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtJobDesc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtJobName)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
