/*
 * Edits a single redirect address for a rule action. A text box shows the data string, and a
 * browse button opens a user picker from the Users component to fill it. The host passes in the
 * data and the component through SetData, reads the text back with GetData and checks it with
 * ValidateSelection. Every handler except the browse click catches exceptions and shows them in an
 * frmException dialog instead of letting them propagate.
 */
using System;
using QuariTo.AlbeNix.Email.Resources;
using System.Windows.Forms;
using QuariTo.AlbeNix.Email.Admin.Common;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// Summary description for ucActPriRedirect.
	/// </summary>
	public class ucActPriRedirect : ucBaseRuleDialog
	{
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.PictureBox picCaption;
		private System.Windows.Forms.PictureBox picCategory;
		private System.Windows.Forms.Panel panelOptionsTop;
		private Xceed.Grid.VisualGridElementStyle visualGridElementStyle2;
		private System.Windows.Forms.Label lblAddress;
		private Xceed.Editors.WinTextBox txtEmail;
		private Xceed.Editors.WinButton btnEmail;
		private IAlbeNixEmailComponent		_component;

		public ucActPriRedirect()
		{
			try 
			{
				InitializeComponent();

				FontUtils.UpdateFont(this);
				// Restores a saved size for this control, keyed by the executing assembly. Dispose
				// saves the size back.
				LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

				lblAddress.Text				= ResourceUtils.GetString("PP4_RULES_ACTIONS_FRMPRIREDIRECT_LBLADDRESS");				
				btnEmail.Text				= ResourceUtils.GetString("BTN_BROWSE");
			} 
			catch (Exception ex) 
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}
		protected override void Dispose( bool disposing )
		{
			try 
			{
				if (disposing)
				{
					// Saves the current size before the child components are disposed, pairing
					// with the load in the constructor.
					LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

					if (components != null)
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

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucActPriRedirect));
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.picCategory = new System.Windows.Forms.PictureBox();
			this.visualGridElementStyle2 = new Xceed.Grid.VisualGridElementStyle();
			this.lblAddress = new System.Windows.Forms.Label();
			this.panelOptionsTop = new System.Windows.Forms.Panel();
			this.txtEmail = new Xceed.Editors.WinTextBox();
			this.btnEmail = new Xceed.Editors.WinButton();
			((System.ComponentModel.ISupportInitialize)(this.txtEmail)).BeginInit();
			this.txtEmail.SuspendLayout();
			this.SuspendLayout();
			// 
			// picCaption
			// 
			this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point(32, 76);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(20, 20);
			this.picCaption.TabIndex = 13;
			this.picCaption.TabStop = false;
			this.picCaption.Visible = false;
			// 
			// picCategory
			// 
			this.picCategory.Image = ((System.Drawing.Image)(resources.GetObject("picCategory.Image")));
			this.picCategory.Location = new System.Drawing.Point(8, 76);
			this.picCategory.Name = "picCategory";
			this.picCategory.Size = new System.Drawing.Size(20, 24);
			this.picCategory.TabIndex = 17;
			this.picCategory.TabStop = false;
			this.picCategory.Visible = false;
			// 
			// lblAddress
			// 
			this.lblAddress.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblAddress.Location = new System.Drawing.Point(0, 16);
			this.lblAddress.Name = "lblAddress";
			this.lblAddress.Size = new System.Drawing.Size(456, 15);
			this.lblAddress.TabIndex = 9;
			this.lblAddress.Text = "address:";
			// 
			// panelOptionsTop
			// 
			this.panelOptionsTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelOptionsTop.Location = new System.Drawing.Point(0, 0);
			this.panelOptionsTop.Name = "panelOptionsTop";
			this.panelOptionsTop.Size = new System.Drawing.Size(456, 16);
			this.panelOptionsTop.TabIndex = 22;
			// 
			// txtEmail
			// 
			// 
			// txtEmail.TextBoxArea
			// 
			this.txtEmail.Controls.Add(this.txtEmail.TextBoxArea);
			this.txtEmail.Controls.Add(this.btnEmail);
			this.txtEmail.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtEmail.DropDownButton = null;
			this.txtEmail.Location = new System.Drawing.Point(0, 31);
			this.txtEmail.Name = "txtEmail";
			this.txtEmail.Size = new System.Drawing.Size(456, 20);
			this.txtEmail.TabIndex = 84;
			// 
			// txtEmail.TextBoxArea
			// 
			this.txtEmail.TextBoxArea.Name = "";
			this.txtEmail.TextBoxArea.SelectOnFocus = true;
			this.txtEmail.TextBoxArea.TabIndex = 0;
			this.txtEmail.UIStyle = Xceed.UI.UIStyle.UseParent;
			// 
			// btnEmail
			// 
			this.btnEmail.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnEmail.Location = new System.Drawing.Point(430, 0);
			this.btnEmail.Name = "btnEmail";
			this.btnEmail.Size = new System.Drawing.Size(24, 18);
			this.btnEmail.TabIndex = 1;
			this.btnEmail.Text = "...";
			this.btnEmail.Click += new System.EventHandler(this.btnEmail_Click);
			// 
			// ucActPriRedirect
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.txtEmail);
			this.Controls.Add(this.picCategory);
			this.Controls.Add(this.picCaption);
			this.Controls.Add(this.lblAddress);
			this.Controls.Add(this.panelOptionsTop);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ucActPriRedirect";
			this.Size = new System.Drawing.Size(456, 112);
			this.Resize += new System.EventHandler(this.ucActPriRedirect_Resize);
			((System.ComponentModel.ISupportInitialize)(this.txtEmail)).EndInit();
			this.txtEmail.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#region Overrides
	
		/// <summary>
		/// Both images come from picture boxes that are hidden on the control; they only carry the
		/// images for the host.
		/// </summary>
		public override System.Drawing.Image CaptionImage
		{
			get {return picCaption.Image;}
		}

		public override System.Drawing.Image CategoryImage
		{
			get {return picCategory.Image;}
		}

		public override System.Drawing.Size MinimumSize
		{
			get {return new System.Drawing.Size(450, 200);}
		}

		public override void SetData(IAlbeNixEmailComponent component, string Data)
		{
			try 
			{
				// The component is kept for the browse button, which needs it to find the Users
				// component, so SetData must run before that button is used.
				_component = component;
				this.txtEmail.Text			= Data;
			} 
			catch (Exception ex) 
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}

		public override void GetData(out string Data, out string Description)
		{
			// Assigned before the try, so both out values are set to empty strings even if reading
			// the text box throws.
			Data = "";
			Description = "";

			try 
			{
				Data = this.txtEmail.Text;
				// The address text serves as its own description.
				Description = this.txtEmail.Text;
			} 
			catch (Exception ex) 
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}

		public override bool ValidateSelection(bool ShowMessage)
		{
			try 
			{			
				if (this.txtEmail.Text.Trim().Length == 0)
				{
					if (ShowMessage)
					{
						MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_RULES_ACTIONS_FRMPRIREDIRECT_VALIDATION_NOOPTIONSELECTED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					return false;
				}

				// A comma is taken as a sign of a second address, so only text naming one address
				// passes.
				if (this.txtEmail.Text.IndexOf(",") != -1)
				{
					if (ShowMessage)
					{
						MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_RULES_ACTIONS_FRMPRIREDIRECT_VALIDATION_MULTIPLEADDRESS"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					return false;
				}

				return true;				
			} 
			catch (Exception ex) 
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
			// Reached only after a caught exception, in which case the selection is reported as
			// valid.
			return true;
		}
		#endregion Overrides

		private void ucActPriRedirect_Resize(object sender, System.EventArgs e)
		{
			try  
			{
				// Sets the top spacer to half the control's height less 20. At the designer height
				// of 112 that gives 36 pixels, which pushes the label and text box down.
				panelOptionsTop.Height = (this.Height / 2) - 20;
			} 
			catch (Exception ex) 
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}

		private void btnEmail_Click(object sender, System.EventArgs e)
		{
			// The component is looked up by its assembly file name. If it is not found, the
			// exception thrown here is not caught inside this handler.
			IAlbeNixEmailComponent usersComponent = _component.Installation.GetComponent("AlbeNix.Email.Admin.Component.Users.dll");
			if (usersComponent == null)
			{
				throw new Exception("Users component not found");
			}

			using(frmSelectUser dlg = new frmSelectUser(usersComponent, false))
			{
				// The wait cursor covers only the list fill. If the user cancels the dialog, the
				// text box keeps its old value.
				this.FindForm().Cursor = System.Windows.Forms.Cursors.WaitCursor;
				dlg.FillList(true);
				this.FindForm().Cursor = System.Windows.Forms.Cursors.Default;
				if(dlg.ShowDialog(this) == DialogResult.OK)
				{
					this.txtEmail.Text = dlg.SelectedAddresses;
				}
			}
		}
	}
}
