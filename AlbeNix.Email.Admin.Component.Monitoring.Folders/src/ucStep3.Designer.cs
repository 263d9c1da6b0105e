namespace QuariTo.AlbeNix.Email.Admin.Component 
{
	partial class ucStep3 
	{
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() 
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucStep3));
			this.chkDeliver = new Xceed.Editors.WinCheckBox();
			this.winPanel1 = new Xceed.Editors.WinPanel();
			this.txtDeliver = new System.Windows.Forms.TextBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.chkMove = new Xceed.Editors.WinCheckBox();
			this.winPanel2 = new Xceed.Editors.WinPanel();
			this.txtMove = new System.Windows.Forms.TextBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.chkDelete = new Xceed.Editors.WinCheckBox();
			this.winPanel3 = new Xceed.Editors.WinPanel();
			this.txtDelete = new System.Windows.Forms.TextBox();
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.winPanel1.SuspendLayout();
			this.winPanel2.SuspendLayout();
			this.winPanel3.SuspendLayout();
			this.SuspendLayout();
			// 
			// chkDeliver
			// 
			this.chkDeliver.Checked = false;
			this.chkDeliver.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkDeliver.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkDeliver.Location = new System.Drawing.Point(0, 0);
			this.chkDeliver.Name = "chkDeliver";
			this.chkDeliver.Size = new System.Drawing.Size(528, 20);
			this.chkDeliver.TabIndex = 17;
			this.chkDeliver.Text = "deliver";
			this.chkDeliver.UIStyle = Xceed.UI.UIStyle.Office2010Blue;
			this.chkDeliver.CheckedChanged += new System.EventHandler(this.chkDeliver_CheckedChanged);
			// 
			// winPanel1
			// 
			this.winPanel1.BorderStyle = Xceed.Editors.EnhancedBorderStyle.FlatThick;
			this.winPanel1.Controls.Add(this.txtDeliver);
			this.winPanel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.winPanel1.Location = new System.Drawing.Point(0, 20);
			this.winPanel1.Name = "winPanel1";
			this.winPanel1.Size = new System.Drawing.Size(528, 52);
			this.winPanel1.TabIndex = 18;
			this.winPanel1.UIStyle = Xceed.UI.UIStyle.Office2010Blue;
			// 
			// txtDeliver
			// 
			this.txtDeliver.AcceptsReturn = true;
			this.txtDeliver.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtDeliver.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtDeliver.Enabled = false;
			this.txtDeliver.Location = new System.Drawing.Point(0, 0);
			this.txtDeliver.MaxLength = 499;
			this.txtDeliver.Multiline = true;
			this.txtDeliver.Name = "txtDeliver";
			this.txtDeliver.Size = new System.Drawing.Size(526, 51);
			this.txtDeliver.TabIndex = 11;
			this.txtDeliver.Text = "";
			// 
			// panel1
			// 
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 72);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(528, 4);
			this.panel1.TabIndex = 19;
			// 
			// chkMove
			// 
			this.chkMove.Checked = false;
			this.chkMove.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkMove.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkMove.Location = new System.Drawing.Point(0, 76);
			this.chkMove.Name = "chkMove";
			this.chkMove.Size = new System.Drawing.Size(528, 20);
			this.chkMove.TabIndex = 20;
			this.chkMove.Text = "move";
			this.chkMove.UIStyle = Xceed.UI.UIStyle.Office2010Blue;
			this.chkMove.CheckedChanged += new System.EventHandler(this.chkMove_CheckedChanged);
			// 
			// winPanel2
			// 
			this.winPanel2.BorderStyle = Xceed.Editors.EnhancedBorderStyle.FlatThick;
			this.winPanel2.Controls.Add(this.txtMove);
			this.winPanel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.winPanel2.Location = new System.Drawing.Point(0, 96);
			this.winPanel2.Name = "winPanel2";
			this.winPanel2.Size = new System.Drawing.Size(528, 52);
			this.winPanel2.TabIndex = 21;
			this.winPanel2.UIStyle = Xceed.UI.UIStyle.Office2010Blue;
			// 
			// txtMove
			// 
			this.txtMove.AcceptsReturn = true;
			this.txtMove.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtMove.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtMove.Enabled = false;
			this.txtMove.Location = new System.Drawing.Point(0, 0);
			this.txtMove.MaxLength = 499;
			this.txtMove.Multiline = true;
			this.txtMove.Name = "txtMove";
			this.txtMove.Size = new System.Drawing.Size(526, 51);
			this.txtMove.TabIndex = 11;
			this.txtMove.Text = "";
			// 
			// panel2
			// 
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 148);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(528, 4);
			this.panel2.TabIndex = 22;
			// 
			// chkDelete
			// 
			this.chkDelete.Checked = false;
			this.chkDelete.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkDelete.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkDelete.Location = new System.Drawing.Point(0, 152);
			this.chkDelete.Name = "chkDelete";
			this.chkDelete.Size = new System.Drawing.Size(528, 20);
			this.chkDelete.TabIndex = 23;
			this.chkDelete.Text = "delete";
			this.chkDelete.UIStyle = Xceed.UI.UIStyle.Office2010Blue;
			this.chkDelete.CheckedChanged += new System.EventHandler(this.chkDelete_CheckedChanged);
			// 
			// winPanel3
			// 
			this.winPanel3.BorderStyle = Xceed.Editors.EnhancedBorderStyle.FlatThick;
			this.winPanel3.Controls.Add(this.txtDelete);
			this.winPanel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.winPanel3.Location = new System.Drawing.Point(0, 172);
			this.winPanel3.Name = "winPanel3";
			this.winPanel3.Size = new System.Drawing.Size(528, 52);
			this.winPanel3.TabIndex = 24;
			this.winPanel3.UIStyle = Xceed.UI.UIStyle.Office2010Blue;
			// 
			// txtDelete
			// 
			this.txtDelete.AcceptsReturn = true;
			this.txtDelete.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtDelete.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtDelete.Enabled = false;
			this.txtDelete.Location = new System.Drawing.Point(0, 0);
			this.txtDelete.MaxLength = 499;
			this.txtDelete.Multiline = true;
			this.txtDelete.Name = "txtDelete";
			this.txtDelete.Size = new System.Drawing.Size(526, 51);
			this.txtDelete.TabIndex = 11;
			this.txtDelete.Text = "";
			// 
			// picCaption
			// 
			this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point(12, 248);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(28, 32);
			this.picCaption.TabIndex = 64;
			this.picCaption.TabStop = false;
			this.picCaption.Visible = false;
			// 
			// ucStep3
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.picCaption);
			this.Controls.Add(this.winPanel3);
			this.Controls.Add(this.chkDelete);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.winPanel2);
			this.Controls.Add(this.chkMove);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.winPanel1);
			this.Controls.Add(this.chkDeliver);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ucStep3";
			this.Size = new System.Drawing.Size(528, 328);
			this.winPanel1.ResumeLayout(false);
			this.winPanel2.ResumeLayout(false);
			this.winPanel3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
