/*
 * Supplies the settings panel for the convert-to-plain action, which has no data to edit. The
 * constructor builds two hidden picture boxes, applies the shared font and loads a stored panel
 * size, and Dispose saves the size again. The picture boxes only carry the caption and category
 * images. SetData only records the component, GetData always returns empty strings, and
 * ValidateSelection always accepts. Exceptions in the constructor, Dispose and SetData are shown
 * in an frmException dialog instead of being thrown to the caller.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	public class ucActConvertToPlain : ucBaseRuleDialog
	{
		#region private controls

		private System.ComponentModel.Container components = null;
        private PictureBox picCaption;
		private PictureBox picCategory;
		#endregion

		#region private fields

		/// <summary>
		/// The action this panel belongs to, stored by the constructor.
		/// </summary>
		private IAction _action;
		private IAlbeNixEmailComponent _component;
		#endregion

		#region constructors

		public ucActConvertToPlain(IAction action)
		{
			try
            {
                InitializeComponent();
                FontUtils.UpdateFont(this);
				// Runs after InitializeComponent and the font update, so any size it applies
				// replaces the designer size of 368 by 156.
				LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);
				_action = action;

			}
			catch(Exception ex)
			{
                frmException excepFrm = new frmException(ex);
                excepFrm.ShowDialog();
			}
		}
		#endregion

		#region private methods

		protected override void Dispose( bool disposing )
		{
			try
			{
				if( disposing )
				{
					// Runs only when disposing is true, pairing with the size load in the
					// constructor.
					LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);
					if( components != null )
						components.Dispose();
				}
				base.Dispose(disposing);
			}
			catch(Exception ex)
			{
                frmException excepFrm = new frmException(ex);
                excepFrm.ShowDialog();
			}
		}

		#endregion

		#region public methods


		/// <summary>
		/// Return image for the caption.
		/// </summary>
		public override System.Drawing.Image CaptionImage
		{
			get {
                // The image is taken from the hidden picCaption box, which InitializeComponent
                // fills from the control's resources.
                return picCaption.Image;
            }
		}

		/// <summary>
		/// Return image for the category.
		/// </summary>
		public override System.Drawing.Image CategoryImage
		{
			get {
				return picCategory.Image;
			}
		}

		/// <summary>
		/// Return the minimum size of the dialog.
		/// </summary>
		public override System.Drawing.Size MinimumSize
		{
			get {
				// A fixed 450 by 200, independent of the designer size or any loaded size.
				return new Size(450, 200);
			}
		}

		/// <summary>
		/// Set the control to a certain value.
		/// </summary>
		public override void SetData(IAlbeNixEmailComponent component, string Data)
		{
			try
			{
				_component = component;
			}
			catch(Exception ex)
			{
                frmException excepFrm = new frmException(ex);
                excepFrm.ShowDialog();
			}
		}

		/// <summary>
		/// Get the selected values.
		/// </summary>
		public override void GetData(out string Data, out string Description)
		{
			// Always empty because the action carries no data; the passed-in Data is never kept.
			Data = "";
			Description = "";
		}

		/// <summary>
		/// Validate the output
		/// </summary>
		public override bool ValidateSelection(bool ShowMessage)
		{
			// There is nothing to check, so the selection is accepted whether or not ShowMessage
			// is set.
			return true;
		}
		#endregion

		#region event handling

		/// <summary>
		/// InitializeComponent attaches this handler to Resize. Its body is empty because both
		/// child controls are hidden and need no layout.
		/// </summary>
		private void ucActPriMove_Resize(object sender, System.EventArgs e)
		{
		}

		#endregion

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucActConvertToPlain));
			this.picCaption = new System.Windows.Forms.PictureBox ();
			this.picCategory = new System.Windows.Forms.PictureBox ();

			this.SuspendLayout ();

			this.picCaption.Image = ((System.Drawing.Image) (resources.GetObject ("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point (36, 112);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size (20, 20);
			this.picCaption.TabIndex = 13;
			this.picCaption.TabStop = false;
			this.picCaption.Visible = false;

			this.picCategory.Image = ((System.Drawing.Image) (resources.GetObject ("picCategory.Image")));
			this.picCategory.Location = new System.Drawing.Point (12, 112);
			this.picCategory.Name = "picCategory";
			this.picCategory.Size = new System.Drawing.Size (20, 24);
			this.picCategory.TabIndex = 17;
			this.picCategory.TabStop = false;
			this.picCategory.Visible = false;

			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add (this.picCategory);
			this.Controls.Add (this.picCaption);

			this.Font = new System.Drawing.Font ("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
			this.Name = "ucActConvertToPlain";
			this.Size = new System.Drawing.Size (368, 156);
			this.Resize += new System.EventHandler (this.ucActPriMove_Resize);

			this.ResumeLayout (false);

        }
        #endregion
	}
}
