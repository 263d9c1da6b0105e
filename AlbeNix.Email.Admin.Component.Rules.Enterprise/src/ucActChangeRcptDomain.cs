/*
 * A dialog control that edits a single domain string for the change-recipient-domain action.
 * SetData puts the stored value into the text box, and GetData returns the box's text as both the
 * data and its description. ValidateSelection checks the text before it is accepted. Exceptions
 * are caught and shown in an frmException dialog instead of being passed on, and the control's
 * size is loaded on construction and saved on dispose.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Resources;
using Xceed.UI;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	public class ucActChangeRcptDomain : ucBaseRuleDialog
	{
		#region private data
        private Container components;
		private IAction _action;
		private IAlbeNixEmailComponent _component;
		#endregion
		#region controls
		private PictureBox picCategory;
		private Panel panelOptionsTop;
		private Label lblDomain;
		private Xceed.Editors.WinTextBox txtDomain;
		private System.Windows.Forms.PictureBox picCaption;
		#endregion
        #region constructor
        public ucActChangeRcptDomain(IAction action)
		{
			try
			{
				InitializeComponent();
				FontUtils.UpdateFont(this);
				// Runs after InitializeComponent so that a saved size replaces the designer's
				// 368x108.
				LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(),this);

				_action = action;
				lblDomain.Text = ResourceUtils.GetString("PP4_RULES_FRMCHANGERCPTDOMAIN_LBLDOMAIN");
			}
			catch(Exception ex)
			{
				frmException f = new frmException(ex);
				f.ShowDialog();
			}
		}
		protected override void Dispose(bool disposing)
		{
			try
			{
				if(disposing)
				{
					// The size is saved only on an explicit dispose, pairing with the load in the
					// constructor.
					LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(),this);
					if(components != null)
						components.Dispose();
				}
				base.Dispose(disposing);
			}
			catch(Exception ex)
			{
				frmException fa=new frmException(ex);
				fa.ShowDialog();
			}
		}
		#endregion
		#region public properties
		public override Image CaptionImage
		{
			get
			{
				// picCaption and picCategory are hidden and serve only to hold these images from
				// the resources.
				return picCaption.Image;
			}
		}
		public override Image CategoryImage
		{
			get
			{
				return this.picCategory.Image;
			}
		}
		public override Size MinimumSize
		{
			get
			{
				// Fixed at 450x200 whatever the current or designer size.
				return new Size(450,200);
			}
		}
		#endregion
		#region public methods
		public override void SetData (IAlbeNixEmailComponent component, string Data)
		{
			try
			{
				_component = component;
				txtDomain.Text = Data;
			}
			catch(Exception ex)
			{
				frmException f=new frmException(ex);
				f.ShowDialog();
			}
		}
		public override void GetData (out string Data, out string Description)
		{
			// The out parameters are set first so that, if an exception is caught, both are still
			// assigned as empty strings.
			Data = "";
			Description = "";
			try
			{
				Data = txtDomain.Text;
				Description = txtDomain.Text;
			}
			catch(Exception ex)
			{
				frmException f=new frmException(ex);
				f.ShowDialog();
			}
		}

		public override bool ValidateSelection (bool ShowMessage)
		{
			try
			{
				// Empty text is always rejected, whether or not a message is shown.
				if(txtDomain.Text.Length == 0)
				{
					if(ShowMessage)
						MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_RULES_FRMCHANGERCPTDOMAIN_VALIDATION_CHANGERCPTDOMAIN"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}

				if(txtDomain.Text.IndexOf(".") == -1 || txtDomain.Text.IndexOf("@") != -1)
				{
					if(ShowMessage)
					{
						if(MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_RULES_FRMCHANGERCPTDOMAIN_VALIDATION_INVALIDDOMAIN", new object[]{txtDomain.Text}), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
						{
							return false;
						}
					}
				}  
			}
			catch(Exception ex)
			{
				frmException f = new frmException(ex);
				f.ShowDialog();
			}
			// Also reached after a caught exception, so a failure during validation counts as
			// valid.
			return true;
		}
        #endregion

        private void ucActPriMove_Resize(object sender, EventArgs e)
        {
            try
            {
                // The top spacer takes half the height minus 50. At a height of 200 it is 50
                // pixels tall, which pushes the label and text box down.
                panelOptionsTop.Height = (this.Height / 2) - 50;
            }
            catch (Exception ex)
            {
                frmException fa=new frmException(ex);
                fa.ShowDialog();
            }
        }

		#region Windows Form Designer generated code
		/// <summary>
		/// The spacer panel, label and text box all dock to the top and stack in that order, at y
		/// 0, 16 and 31.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucActChangeRcptDomain));
            this.picCategory = new System.Windows.Forms.PictureBox();
            this.panelOptionsTop = new System.Windows.Forms.Panel();
            this.lblDomain = new System.Windows.Forms.Label();
            this.txtDomain = new Xceed.Editors.WinTextBox();
            this.picCaption = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.txtDomain)).BeginInit();
            this.SuspendLayout();
            // picCategory
            this.picCategory.Image = ((System.Drawing.Image)(resources.GetObject("picCategory.Image")));
            this.picCategory.Location = new System.Drawing.Point(12, 68);
            this.picCategory.Name = "picCategory";
            this.picCategory.Size = new System.Drawing.Size(20, 24);
            this.picCategory.TabIndex = 17;
            this.picCategory.TabStop = false;
            this.picCategory.Visible = false;
            // panelOptionsTop
            this.panelOptionsTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelOptionsTop.Location = new System.Drawing.Point(0, 0);
            this.panelOptionsTop.Name = "panelOptionsTop";
            this.panelOptionsTop.Size = new System.Drawing.Size(368, 16);
            this.panelOptionsTop.TabIndex = 25;
            // lblDomain
            this.lblDomain.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblDomain.Location = new System.Drawing.Point(0, 16);
            this.lblDomain.Name = "lblDomain";
            this.lblDomain.Size = new System.Drawing.Size(368, 15);
            this.lblDomain.TabIndex = 30;
            this.lblDomain.Text = "specify new domain:";
            // txtDomain
            this.txtDomain.Controls.Add(this.txtDomain.TextBoxArea);
            this.txtDomain.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtDomain.DropDownButton = null;
            this.txtDomain.Enabled = true;
            this.txtDomain.Location = new System.Drawing.Point(0, 31);
            this.txtDomain.Name = "txtDomain";
            this.txtDomain.Size = new System.Drawing.Size(368, 20);
            this.txtDomain.TabIndex = 31;
            this.txtDomain.TextBoxArea.Name = "";
            this.txtDomain.TextBoxArea.SelectOnFocus = true;
            this.txtDomain.TextBoxArea.TabIndex = 0;
            this.txtDomain.UIStyle = Xceed.UI.UIStyle.Office2003;
            // picCaption
            this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
            this.picCaption.Location = new System.Drawing.Point(44, 72);
            this.picCaption.Name = "picCaption";
            this.picCaption.Size = new System.Drawing.Size(20, 20);
            this.picCaption.TabIndex = 32;
            this.picCaption.TabStop = false;
            this.picCaption.Visible = false;
            // ucActChangeRcptDomain
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.picCaption);
            this.Controls.Add(this.txtDomain);
            this.Controls.Add(this.lblDomain);
            this.Controls.Add(this.panelOptionsTop);
            this.Controls.Add(this.picCategory);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Name = "ucActChangeRcptDomain";
            this.Size = new System.Drawing.Size(368, 108);
            this.Resize += new System.EventHandler(this.ucActPriMove_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.txtDomain)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion
    }
}
