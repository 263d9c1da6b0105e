/*
 * Shows a fixed "no rights" panel in place of a real taskpad, with its caption and description
 * text read from resources when it is built. The designer's toolbar and menu bar stay hidden and
 * only hold items: UpdateToolbar and UpdateContextMenu copy those items into the host's own
 * toolbar and context menu. The constructor, Dispose and both update methods catch any exception
 * and show it in an frmException dialog rather than passing it to the caller.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Resources;
using System.Reflection;
using System.Windows.Forms;

using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Common; 
using QuariTo.AlbeNix.Email.Resources;

using Xceed.SmartUI.Controls.ToolBar;
using Xceed.SmartUI.Controls.MenuBar;


namespace QuariTo.AlbeNix.Email.Admin.Common
{
	/// <summary>
	/// Taskpad shown when the user has no rights to view the selected item.
	/// </summary>
	public class ucForbidden : ucBaseTaskpad
	{
		#region Attributes
		private System.Windows.Forms.Panel panelClient;
		private System.Windows.Forms.Panel panelTop;
		internal System.Windows.Forms.Label lblCaption;
		public System.Windows.Forms.PictureBox picCaption;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panelWelcome;
        private System.Windows.Forms.Label lblWelcome;
        private System.Windows.Forms.Panel panelTopLeft;
        private SmartToolBar smartToolBar1;
        private SmartMenuBar contextMenuBar;
        private MainMenuItem contextMenuParent;
        private Panel panel1;
        private Tool toolProperties;
        private PictureBox pictureBox1;
		#endregion

		#region Constructors
		public ucForbidden()
		{
			try
			{
				InitializeComponent();
                FontUtils.UpdateFont(this);
                // Restores a stored control size. It is paired with SaveControlSize in Dispose,
                // and runs after InitializeComponent so the designer's size does not overwrite it.
                LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);

                // The designer sets these labels to placeholder key strings, so both must be
                // replaced here or the user sees the raw keys.
                lblCaption.Text = ResourceUtils.GetString("PP_NORIGHTSPAD_CAPTION");
                lblWelcome.Text = ResourceUtils.GetString("PP_NORIGHTSPAD_LBLDESC");

            }
			catch (Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}
		/// <summary>
		/// Clean up any miscelanious objects.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			try
			{
				if( disposing )
				{
                    // Runs only on the disposing path and before components are disposed, while
                    // the control still has its final size.
                    LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);
					if(components != null)
					{
						components.Dispose();
					}
				}
				base.Dispose( disposing );
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}
		#endregion

		#region Control Variable Values
		/// <summary>
		/// The base method is not called, so the host toolbar is not cleared here and the items are
		/// appended to whatever it already holds. smartToolBar1 holds one item, the disabled
		/// toolProperties, so the host gets that single disabled tool. A null toolbar throws, and
		/// the catch shows it in the dialog.
		/// </summary>
		public override void UpdateToolbar(SmartToolBar toolbar)
		{
			try
			{
				for (int i = 0; i < smartToolBar1.Items.Count; i++)
				{
					toolbar.Items.Add(smartToolBar1.Items[i]);
				}
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}

		public override void UpdateContextMenu(PopupMenuItem contextMenu)
		{
			try
			{
				// The designer adds no items to contextMenuParent, so after this clear the host
				// menu stays empty.
				contextMenu.Items.Clear();
				for (int i = 0; i < this.contextMenuParent.Items.Count; i++)
				{
					contextMenu.Items.Add(this.contextMenuParent.Items[i]);
				}
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}
		#endregion
		#region Windows Forms Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucForbidden));
			this.panelTop = new System.Windows.Forms.Panel();
			this.lblCaption = new System.Windows.Forms.Label();
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.panelClient = new System.Windows.Forms.Panel();
			this.panelWelcome = new System.Windows.Forms.Panel();
			this.lblWelcome = new System.Windows.Forms.Label();
			this.panelTopLeft = new System.Windows.Forms.Panel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.smartToolBar1 = new Xceed.SmartUI.Controls.ToolBar.SmartToolBar(this.components);
			this.toolProperties = new Xceed.SmartUI.Controls.ToolBar.Tool();
			this.contextMenuBar = new Xceed.SmartUI.Controls.MenuBar.SmartMenuBar(this.components);
			this.contextMenuParent = new Xceed.SmartUI.Controls.MenuBar.MainMenuItem("contextMenuParent");
			this.panelTop.SuspendLayout();
			this.panelClient.SuspendLayout();
			this.panelWelcome.SuspendLayout();
			this.panelTopLeft.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.smartToolBar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.contextMenuBar)).BeginInit();
			this.SuspendLayout();
			// 
			// panelTop
			// 
			this.panelTop.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(15)), ((System.Byte)(48)), ((System.Byte)(99)));
			this.panelTop.Controls.Add(this.lblCaption);
			this.panelTop.Controls.Add(this.picCaption);
			this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelTop.Location = new System.Drawing.Point(0, 51);
			this.panelTop.Name = "panelTop";
			this.panelTop.Size = new System.Drawing.Size(600, 40);
			this.panelTop.TabIndex = 0;
			// 
			// lblCaption
			// 
			this.lblCaption.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblCaption.Font = new System.Drawing.Font("Trebuchet MS", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblCaption.ForeColor = System.Drawing.Color.White;
			this.lblCaption.Location = new System.Drawing.Point(40, 0);
			this.lblCaption.Name = "lblCaption";
			this.lblCaption.Size = new System.Drawing.Size(560, 40);
			this.lblCaption.TabIndex = 1;
			this.lblCaption.Text = "PP30_MAINPAD_TASKPAD_LBLCAPTION";
			this.lblCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblCaption.UseMnemonic = false;
			// 
			// picCaption
			// 
			this.picCaption.Dock = System.Windows.Forms.DockStyle.Left;
			this.picCaption.Image = ((resources.GetObject("picCaption.Image") as System.Drawing.Image));
			this.picCaption.Location = new System.Drawing.Point(0, 0);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(40, 40);
			this.picCaption.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.picCaption.TabIndex = 0;
			this.picCaption.TabStop = false;
			// 
			// panelClient
			// 
			this.panelClient.Controls.Add(this.panelWelcome);
            this.panelClient.Controls.Add(this.panel1);
			this.panelClient.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelClient.Location = new System.Drawing.Point(0, 91);
			this.panelClient.Name = "panelClient";
			this.panelClient.Size = new System.Drawing.Size(600, 317);
			this.panelClient.TabIndex = 8;
			// 
			// panelWelcome
			// 
			this.panelWelcome.Controls.Add(this.lblWelcome);
			this.panelWelcome.Controls.Add(this.panelTopLeft);
			this.panelWelcome.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelWelcome.DockPadding.All = 5;
			this.panelWelcome.Location = new System.Drawing.Point(8, 0);
			this.panelWelcome.Name = "panelWelcome";
			this.panelWelcome.Size = new System.Drawing.Size(592, 52);
			this.panelWelcome.TabIndex = 12;
			// 
			// lblWelcome
			// 
			this.lblWelcome.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblWelcome.Location = new System.Drawing.Point(48, 5);
			this.lblWelcome.Name = "lblWelcome";
			this.lblWelcome.Size = new System.Drawing.Size(539, 42);
			this.lblWelcome.TabIndex = 0;
			this.lblWelcome.Text = "PP30_MAINPAD_TASKPAD_LBLDESC";
			this.lblWelcome.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblWelcome.UseMnemonic = false;
			// 
			// panelTopLeft
			// 
			this.panelTopLeft.Controls.Add(this.pictureBox1);
			this.panelTopLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelTopLeft.Location = new System.Drawing.Point(5, 5);
			this.panelTopLeft.Name = "panelTopLeft";
			this.panelTopLeft.Size = new System.Drawing.Size(43, 42);
			this.panelTopLeft.TabIndex = 1;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureBox1.Image = ((resources.GetObject("pictureBox1.Image") as System.Drawing.Image));
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(43, 42);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// panel1
			// 
			this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(8, 317);
			this.panel1.TabIndex = 66;
			// 
			// smartToolBar1
			// 
			this.smartToolBar1.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.toolProperties});
			this.smartToolBar1.Location = new System.Drawing.Point(0, 24);
			this.smartToolBar1.Name = "smartToolBar1";
			this.smartToolBar1.Size = new System.Drawing.Size(600, 27);
			this.smartToolBar1.TabIndex = 23;
			this.smartToolBar1.Text = "smartToolBar1";
			this.smartToolBar1.UIStyle = Xceed.SmartUI.UIStyle.UIStyle.Explorer;
			this.smartToolBar1.Visible = false;
			// 
			// toolProperties
			// 
			this.toolProperties.Enabled = false;
			this.toolProperties.Image = ((resources.GetObject("toolProperties.Image") as System.Drawing.Image));
			// 
			// contextMenuBar
			// 
			this.contextMenuBar.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.contextMenuParent});
			this.contextMenuBar.Location = new System.Drawing.Point(0, 0);
			this.contextMenuBar.Name = "contextMenuBar";
			this.contextMenuBar.Size = new System.Drawing.Size(600, 24);
			this.contextMenuBar.TabIndex = 26;
			this.contextMenuBar.Text = "contextMenuBar";
			this.contextMenuBar.UIStyle = Xceed.SmartUI.UIStyle.UIStyle.OfficeXP;
			this.contextMenuBar.Visible = false;
			// 
			// contextMenuParent
			// 
			this.contextMenuParent.Text = "contextMenuParent";
			// 
			// ucForbidden
			// 
			this.AutoScrollMargin = new System.Drawing.Size(410, 400);
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.panelClient);
			this.Controls.Add(this.panelTop);
			this.Controls.Add(this.smartToolBar1);
			this.Controls.Add(this.contextMenuBar);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ucForbidden";
			this.Size = new System.Drawing.Size(600, 408);
			this.panelTop.ResumeLayout(false);
			this.panelClient.ResumeLayout(false);
			this.panelWelcome.ResumeLayout(false);
			this.panelTopLeft.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.smartToolBar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.contextMenuBar)).EndInit();
			this.ResumeLayout(false);

		}
#endregion
	} // class ucForbidden
}
