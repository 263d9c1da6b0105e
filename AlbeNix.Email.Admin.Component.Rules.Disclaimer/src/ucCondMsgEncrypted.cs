/*
 * A rule condition dialog that holds no settings of its own. It keeps the condition and the
 * component it is given, reports empty data and an empty description, and accepts any selection.
 * Its caption and category images come from two hidden picture boxes loaded from the resources.
 * Its stored size is restored when it is built and saved again when it is disposed.
 */
using System;
using System.Resources;
using System.Windows.Forms;
using System.Reflection;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	public class ucCondMsgEncrypted : ucBaseRuleDialog
	{
		private System.Windows.Forms.PictureBox picCategory;
		private System.Windows.Forms.PictureBox picCaption;
        private System.ComponentModel.Container components = null;

        private ICondition _condition;
        private IAlbeNixEmailComponent _component;

		/// <summary>
		/// Layout setup runs after the controls are built so the saved size applies to them. Any
		/// exception is shown in an exception dialog instead of reaching the caller.
		/// </summary>
		public ucCondMsgEncrypted(ICondition condition)
		{
			try 
			{
				// This call is required by the Windows Form Designer.
				InitializeComponent();
                FontUtils.UpdateFont(this);
                LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);

                _condition = condition;
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}		
		}

		/// <summary>
		/// The size is saved only on explicit disposal, and before the child components are
		/// released.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try 
			{
				if (disposing)
				{
					LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);

					if (components != null) 
					{
						components.Dispose();
					}
				}
				base.Dispose(disposing);
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}		
		}

        #region ucBaseRuleDialog Members

        public override System.Drawing.Image CaptionImage
		{
			get
			{
				return this.picCaption.Image;
			}
		}

		public override System.Drawing.Image CategoryImage
		{
			get
			{
				return this.picCategory.Image;
			}
		}

		/// <summary>
		/// Fixed lower bound of 360 by 200 pixels, which is taller than the 368 by 80 design size.
		/// </summary>
		public override System.Drawing.Size MinimumSize
		{
			get
			{
				return new System.Drawing.Size(360, 200);
			}
        }

        public override void SetData(IAlbeNixEmailComponent component, string Data)
        {
            _component = component;
        }

		/// <summary>
		/// Both outputs are empty because the condition has no parameters to store or describe.
		/// </summary>
		public override void GetData(out string Data, out string Description)
        {
            Data = "";
            Description = "";
        }

        public override bool ValidateSelection(bool ShowMessage)
        {
            return true;
        }
		#endregion

        #region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucCondMsgEncrypted));
			this.picCategory = new System.Windows.Forms.PictureBox();
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// picCategory
			// 
			this.picCategory.Image = ((System.Drawing.Image)(resources.GetObject("picCategory.Image")));
			this.picCategory.Location = new System.Drawing.Point(32, 12);
			this.picCategory.Name = "picCategory";
			this.picCategory.Size = new System.Drawing.Size(20, 24);
			this.picCategory.TabIndex = 17;
			this.picCategory.TabStop = false;
			this.picCategory.Visible = false;
			// 
			// picCaption
			// 
			this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point(8, 16);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(20, 20);
			this.picCaption.TabIndex = 13;
			this.picCaption.TabStop = false;
			this.picCaption.Visible = false;
			// 
			// ucCondMsgEncrypted
			// 
			this.Controls.Add(this.picCategory);
			this.Controls.Add(this.picCaption);
			this.Name = "ucCondMsgEncrypted";
			this.Size = new System.Drawing.Size(368, 80);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
