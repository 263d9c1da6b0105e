/*
 * Supplies the edit control for the no-subject condition, which has no options: SetData ignores
 * its input, GetData returns empty data and description, and ValidateSelection always accepts. The
 * two hidden picture boxes only load the caption and category images from resources. The control's
 * size is restored from saved layout on construction and saved on disposal, with any exception
 * there shown in an exception dialog.
 */
using System.Reflection;
using System.Windows.Forms;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
namespace QuariTo.AlbeNix.Email.Admin.Component
{
	public class ucCondSubjectEmpty : QuariTo.AlbeNix.Email.Admin.Common.ucBaseRuleDialog
	{
		private System.Windows.Forms.PictureBox picCategory;
		private System.Windows.Forms.PictureBox picCaption;
		private System.ComponentModel.Container components = null;
		private QuariTo.AlbeNix.Email.Data.Common.ICondition _condition;
		public ucCondSubjectEmpty(QuariTo.AlbeNix.Email.Data.Common.ICondition condition)
		{
			try
			{
				InitializeComponent();
				FontUtils.UpdateFont(this);
				LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);
				_condition = condition;
			}
			catch (System.Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing)
				{
					// Saves the size only on explicit disposal, pairing with LoadControlSize in
					// the constructor.
					LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);
					if (components != null)
						components.Dispose();
				}
				base.Dispose(disposing);
			}
			catch (System.Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucCondSubjectEmpty));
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
			// ucCondSubjectEmpty
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																																	this.picCategory,
																																	this.picCaption});
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ucCondSubjectEmpty";
			this.Size = new System.Drawing.Size(368, 80);
			this.ResumeLayout(false);
		}
		#endregion
		//////////////////////////////////////////////////////////////////////
		public override System.Drawing.Image CaptionImage
		{
			get { return picCaption.Image; }
		}
		public override System.Drawing.Image CategoryImage
		{
			get { return picCategory.Image; }
		}
		public override System.Drawing.Size MinimumSize
		{
			// Returns the same fixed size on every read, whatever the designer Size is.
			get { return new System.Drawing.Size(360, 200); }
		}
		//////////////////////////////////////////////////////////////////////
		public override void SetData(QuariTo.AlbeNix.Email.Admin.Common.IAlbeNixEmailComponent component, string Data)
		{
		}
		public override void GetData(out string Data, out string Description)
		{
			Data = "";
			Description = "";
		}
		public override bool ValidateSelection(bool ShowMessage)
		{
			// Always valid, since there is nothing to choose.
			return true;
		}
		//////////////////////////////////////////////////////////////////////
	}
}
