/*
 * Provides the settings panel for this condition. It has no editable fields, only two hidden
 * picture boxes that supply the caption and category images through the base-class overrides. Its
 * data methods ignore their input and return empty data and description, and validation always
 * passes. Errors during construction or disposal are shown in an exception dialog instead of being
 * thrown on. The control's size is loaded from saved layout when it is created and saved again
 * when it is disposed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	public class ucCondDelivReq : ucBaseRuleDialog
	{
        #region Control Designer Variables

        private System.Windows.Forms.PictureBox picCategory;
        private System.Windows.Forms.PictureBox picCaption;

        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components;

        #endregion

        #region Private Member Variables

        private ICondition _condition;

		#endregion


		/// <summary>
		/// Font and layout updates run after InitializeComponent so they act on controls that
		/// already exist; if any step throws, _condition is never assigned.
		/// </summary>
		public ucCondDelivReq(ICondition condition)
		{
			try
			{
				#region Initialize Dialog

				InitializeComponent();

				#endregion

				#region Update Font

				FontUtils.UpdateFont(this);

				#endregion

				#region Update Layout

				LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);

				#endregion

				#region Initialize Member Variables

				_condition = condition;

				#endregion
			}
			catch (Exception ex)
			{
				#region Handle Exception

				frmException frmEx = new frmException(ex);
				frmEx.ShowDialog();

				#endregion
			}
		}

		protected override void Dispose(bool disposing)
		{
			try
			{
				#region Dispose

				if (disposing)
				{
					#region Save Layout

					// Size is saved only on explicit disposal, before the designer components are
					// released.
					LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);

					#endregion

					#region Dispose Designer

					if (components != null)
					{
						components.Dispose();
					}

					#endregion
				}

				base.Dispose(disposing);

				#endregion
			}
			catch (Exception ex)
			{
				#region Handle Exception

				frmException frmEx = new frmException(ex);
				frmEx.ShowDialog();

				#endregion
			}
		}


        #region Base Overrides

        public override Image CaptionImage
        {
            get
            {
                #region Implementation

                return picCaption.Image;

                #endregion
            }
        }

        public override Image CategoryImage
        {
            get
            {
                #region Implementation

                return picCategory.Image;

                #endregion
            }
        }

        public override Size MinimumSize
        {
            get
            {
                #region Implementation

                // Fixed minimum of 360 by 200, whatever size the designer sets.
                return new Size(360, 200);

                #endregion
            }
        }

        /// <summary>
        /// Both arguments are ignored because the condition carries no data.
        /// </summary>
        public override void SetData(IAlbeNixEmailComponent component, string Data)
		{
			#region Implementation


			#endregion
		}

		public override void GetData(out string Data, out string Description)
		{
			#region Implementation

			Data = "";
			Description = "";

			#endregion
		}

		public override bool ValidateSelection(bool ShowMessage)
		{
			#region Implementation

			// There is nothing to check, so this always returns true and ShowMessage has no
			// effect.
			return true;

			#endregion
		}

		#endregion


		#region Designer Code

		private void InitializeComponent()
		{
			ResourceManager resources = new System.Resources.ResourceManager(typeof(ucCondDelivReq));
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
			// ucCondDelivReq
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.picCategory);
			this.Controls.Add(this.picCaption);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ucCondDelivReq";
			this.Size = new System.Drawing.Size(368, 80);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
