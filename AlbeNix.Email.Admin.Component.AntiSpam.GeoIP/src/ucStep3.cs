/*
 * This is the final page of the GeoIP wizard, and it is also used as a properties tab when
 * PropertiesMode is set. Init fills the name, description and enable box from the IGeoIp in
 * ItemDataList.Object. In properties mode it uses the generic tab title and hides the name row.
 * ValidateData copies the three fields back to the item and, outside properties mode, requires a
 * non-blank name that does not already exist. GetNextStep then writes the item and every entry of
 * the "ITEMS" list to the configuration tables, and it returns null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Reflection;
using System.Windows.Forms;

using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// Summary description for ucStep3.
	/// </summary>
	public class ucStep3 : QuariTo.AlbeNix.Email.Admin.Common.ucBaseWizard
	{
		#region Fields (10) 

		private System.Windows.Forms.PictureBox picCaption;
		private System.Windows.Forms.Label lblIPRNGDesc;
		private System.Windows.Forms.Label lblIPRNGName;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// This is the name field. In properties mode it is hidden along with its label and
		/// separator, and its contents are not checked.
		/// </summary>
		private Xceed.Editors.WinTextBox txtIPRNGName;
		private Xceed.Editors.WinTextBox txtIPRNGDesc;
		private Xceed.Editors.WinPanel winPanel1;
		/// <summary>
		/// This box mirrors the item's Enabled flag in both directions, through Init and
		/// ValidateData.
		/// </summary>
		private Xceed.Editors.WinCheckBox chkEnable;
		private Xceed.Editors.WinPanel winPanel2;
		private System.Windows.Forms.Panel panelSep1;

		#endregion Fields 

		#region Constructors (1) 

		public ucStep3()
		{
			try
			{
				// This call is required by the Windows.Forms Designer.
				InitializeComponent();

				// SkinMenus - To enable dynamic skins
				FontUtils.UpdateFont(this);

				// New Sizing/Layout handling to implement, call the method below after
				// you have added all controls, added any dynamic controls and after you have called
				// FontUtils.UpdateFont
				LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);

				// Set captions
				lblIPRNGName.Text = ResourceUtils.GetString("PP4_GEOIP_TASKPAD_WIZARD_STEP3_LBLRULENAME");
				lblIPRNGDesc.Text = ResourceUtils.GetString("PP4_GEOIP_TASKPAD_WIZARD_STEP3_LBLRULEDESC");
				this.chkEnable.Text = ResourceUtils.GetString("PP4_GEOIP_TASKPAD_WIZARD_STEP3_CHKENABLE");
			}
			catch(Exception ex)
			{
				frmException f = new frmException (ex);
				f.ShowDialog();
			}
		}

		#endregion Constructors 

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
				if( disposing )
				{
					// New Sizing/Layout handling
					LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);

					if (components != null) 
					{
						components.Dispose();
					}
				}
				base.Dispose( disposing );
			}
			catch(Exception ex)
			{
				frmException f = new frmException (ex);
				f.ShowDialog();
			}
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStep3));
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.winPanel1 = new Xceed.Editors.WinPanel();
			this.chkEnable = new Xceed.Editors.WinCheckBox();
			this.winPanel2 = new Xceed.Editors.WinPanel();
			this.txtIPRNGDesc = new Xceed.Editors.WinTextBox();
			this.lblIPRNGDesc = new System.Windows.Forms.Label();
			this.panelSep1 = new System.Windows.Forms.Panel();
			this.txtIPRNGName = new Xceed.Editors.WinTextBox();
			this.lblIPRNGName = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
			this.winPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtIPRNGDesc)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtIPRNGName)).BeginInit();
			this.SuspendLayout();
			// 
			// picCaption
			// 
			this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point(8, 260);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(28, 32);
			this.picCaption.TabIndex = 17;
			this.picCaption.TabStop = false;
			this.picCaption.Visible = false;
			// 
			// winPanel1
			// 
			this.winPanel1.Controls.Add(this.chkEnable);
			this.winPanel1.Controls.Add(this.winPanel2);
			this.winPanel1.Controls.Add(this.txtIPRNGDesc);
			this.winPanel1.Controls.Add(this.lblIPRNGDesc);
			this.winPanel1.Controls.Add(this.panelSep1);
			this.winPanel1.Controls.Add(this.txtIPRNGName);
			this.winPanel1.Controls.Add(this.lblIPRNGName);
			this.winPanel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.winPanel1.Location = new System.Drawing.Point(0, 0);
			this.winPanel1.Name = "winPanel1";
			this.winPanel1.Size = new System.Drawing.Size(492, 144);
			this.winPanel1.TabIndex = 29;
			this.winPanel1.UIStyle = Xceed.UI.UIStyle.OfficeXP;
			// 
			// chkEnable
			// 
			this.chkEnable.Checked = false;
			this.chkEnable.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkEnable.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkEnable.Location = new System.Drawing.Point(0, 112);
			this.chkEnable.Name = "chkEnable";
			this.chkEnable.Size = new System.Drawing.Size(492, 20);
			this.chkEnable.TabIndex = 31;
			this.chkEnable.Text = "enable";
			this.chkEnable.UIStyle = Xceed.UI.UIStyle.OfficeXP;
			// 
			// winPanel2
			// 
			this.winPanel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.winPanel2.Location = new System.Drawing.Point(0, 108);
			this.winPanel2.Name = "winPanel2";
			this.winPanel2.Size = new System.Drawing.Size(492, 4);
			this.winPanel2.TabIndex = 25;
			// 
			// txtIPRNGDesc
			// 
			this.txtIPRNGDesc.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtIPRNGDesc.DropDownButton = null;
			this.txtIPRNGDesc.Location = new System.Drawing.Point(0, 56);
			this.txtIPRNGDesc.Name = "txtIPRNGDesc";
			this.txtIPRNGDesc.Size = new System.Drawing.Size(492, 52);
			this.txtIPRNGDesc.TabIndex = 24;
			// 
			// 
			// 
			this.txtIPRNGDesc.TextBoxArea.AcceptsReturn = true;
			this.txtIPRNGDesc.TextBoxArea.MaxLength = 200;
			this.txtIPRNGDesc.TextBoxArea.Multiline = true;
			this.txtIPRNGDesc.TextBoxArea.Name = "";
			this.txtIPRNGDesc.TextBoxArea.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtIPRNGDesc.TextBoxArea.SelectOnFocus = true;
			this.txtIPRNGDesc.TextBoxArea.TabIndex = 0;
			// 
			// lblIPRNGDesc
			// 
			this.lblIPRNGDesc.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblIPRNGDesc.Location = new System.Drawing.Point(0, 40);
			this.lblIPRNGDesc.Name = "lblIPRNGDesc";
			this.lblIPRNGDesc.Size = new System.Drawing.Size(492, 16);
			this.lblIPRNGDesc.TabIndex = 23;
			this.lblIPRNGDesc.Text = "PP30_FILTERS_WIZARD_STEP3_LBLFILTERDESC";
			// 
			// panelSep1
			// 
			this.panelSep1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelSep1.Location = new System.Drawing.Point(0, 36);
			this.panelSep1.Name = "panelSep1";
			this.panelSep1.Size = new System.Drawing.Size(492, 4);
			this.panelSep1.TabIndex = 22;
			// 
			// txtIPRNGName
			// 
			this.txtIPRNGName.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtIPRNGName.DropDownButton = null;
			this.txtIPRNGName.Location = new System.Drawing.Point(0, 16);
			this.txtIPRNGName.Name = "txtIPRNGName";
			this.txtIPRNGName.Size = new System.Drawing.Size(492, 20);
			this.txtIPRNGName.TabIndex = 20;
			// 
			// 
			// 
			this.txtIPRNGName.TextBoxArea.MaxLength = 100;
			this.txtIPRNGName.TextBoxArea.Name = "";
			this.txtIPRNGName.TextBoxArea.SelectOnFocus = true;
			this.txtIPRNGName.TextBoxArea.TabIndex = 0;
			// 
			// lblIPRNGName
			// 
			this.lblIPRNGName.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblIPRNGName.Location = new System.Drawing.Point(0, 0);
			this.lblIPRNGName.Name = "lblIPRNGName";
			this.lblIPRNGName.Size = new System.Drawing.Size(492, 16);
			this.lblIPRNGName.TabIndex = 19;
			this.lblIPRNGName.Text = "PP30_FILTERS_WIZARD_STEP3_LBLFILTERNAME";
			// 
			// ucStep3
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.winPanel1);
			this.Controls.Add(this.picCaption);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ucStep3";
			this.Size = new System.Drawing.Size(492, 316);
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
			this.winPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtIPRNGDesc)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtIPRNGName)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Methods (4) 

		// Public Methods (4) 

		public override void Init(out string Title, out string TitleDesc, out string InformationText, out Image WizardImage, out Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
		{
			StepIndex = 3;
			StepCount = 3;
			
			// In properties mode, both title lines use the same generic tab description string.
			if (PropertiesMode)
			{
				Title = ResourceUtils.GetString("ALLFORMS_TABDESC");
				TitleDesc = ResourceUtils.GetString("ALLFORMS_TABDESC");
			}
			else
			{
				Title = ResourceUtils.GetString("PP4_GEOIP_TASKPAD_WIZARD_STEP3_TITLE");
				TitleDesc = ResourceUtils.GetString("PP4_GEOIP_TASKPAD_WIZARD_STEP3_TITLEDESC");
			}

			InformationText = "";
			WizardImage = this.picCaption.Image;
			PropertiesImage = this.picCaption.Image;
			EnableBack = true;
			EnableNext = true;

			try
			{
				// All three fields are loaded before the properties-mode hiding below. Hidden
				// controls therefore still hold the item's values, and ValidateData writes them
				// back unchanged.
				this.chkEnable.Checked = (ItemDataList.Object as IGeoIp).Enabled;
				this.txtIPRNGName.Text = (ItemDataList.Object as IGeoIp).Name;
				this.txtIPRNGDesc.Text = (ItemDataList.Object as IGeoIp).Description;
				this.txtIPRNGName.Focus();
				
				if (this.PropertiesMode)
				{
					this.lblIPRNGName.Visible = false;
					this.txtIPRNGName.Visible = false;
					this.panelSep1.Visible = false;
				}
			}
			catch(Exception ex)
			{
				frmException f = new frmException (ex);
				f.ShowDialog();
			}
		}

		public override QuariTo.AlbeNix.Email.Admin.Common.ucBaseWizard GetNextStep()
		{
			try
			{
				// The progress form wraps the whole save. Each table object is disposed as its
				// block ends, with the element table nested inside the item table's block.
				using(ProgressForm pf = new ProgressForm (
					  this.FindForm(), 
					  ResourceUtils.GetString ("PROGRESSFORM_DEFAULT_SAVING"), false ))
				{
					using (TableGeoIp tbl = new TableGeoIp (Installation, Installation.AlbeNixComputer.Pipes.Configuration ))
					{
						// Add item to database
						IGeoIp item = (ItemDataList.Object as IGeoIp);

						// NextOrderId is read from the table and used as the new item's order. The
						// returned record replaces the local reference, and it becomes the parent
						// of the element rows instead of the wizard's in-memory object.
						item = tbl.AddGeoIp (
							Installation.User, 
							tbl.NextOrderId, 
							Folder, 
							item.Type,
							item.Scope,
							item.Name,
							item.Description,
							item.Enabled,
							item.ProcessNext,
							item.GenericAction,
							item.DynamicUpdateGuid,
							item.Log );

						using (TableGeoIpElem tblelem = new TableGeoIpElem (Installation, Installation.AlbeNixComputer.Pipes.Configuration ))
						{
							// Each entry is cast to IGeoIpElem and added under the saved item. An
							// empty list adds only the item row. If an element fails, the item row
							// has already been written when the catch runs.
							foreach (IGeoIpElem elem in (IEnumerable)this.ItemDataList.AdditionalObjects["ITEMS"] )
							{
								tblelem.AddGeoIpElem (Installation.User, item,
									elem.Type, elem.Country, elem.GenericAction, elem.DynamicUpdateGuid);
							}
						}
					}
				}
			}
			catch(Exception ex)
			{
				frmException f = new frmException (ex);
				f.ShowDialog();
			}
			// Null is returned whether the save succeeded or failed, so no further page is built.
			return null;
		}

		public override QuariTo.AlbeNix.Email.Admin.Common.ucBaseWizard GetPrevStep()
		{
			try
			{
				return new ucStep2 ();
			}
			catch(Exception ex)
			{
				frmException f = new frmException (ex);
				f.ShowDialog();
			}
			return null;
		}

		public override bool ValidateData(bool ShowMessages)
		{
			try
			{
				(ItemDataList.Object as IGeoIp).Name = this.txtIPRNGName.Text;
				(ItemDataList.Object as IGeoIp).Description = txtIPRNGDesc.Text;
				(ItemDataList.Object as IGeoIp).Enabled = this.chkEnable.Checked;
				
				// The fields are stored before any check, so even a rejected name is already on
				// the item. In properties mode both checks are skipped and the method returns
				// true.
				if (! this.PropertiesMode)
				{
					// Whitespace is trimmed only for this test. A name of three spaces trims to
					// length 0 and is refused, while " Block list " passes and is stored with its
					// spaces.
					if (this.txtIPRNGName.Text.Trim().Length == 0)
					{
						if (ShowMessages)
						{
							MessageBox.Show(this, 
								ResourceUtils.GetString("PP4_GEOIP_TASKPAD_WIZARD_STEP3_VALIDATION_NONAMESPECIFIED"),
								ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), 
								MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
						this.txtIPRNGName.Focus();
						return false;
					}

					using (TableGeoIp tbl = new TableGeoIp (Installation, Installation.AlbeNixComputer.Pipes.Configuration ))
					{
						// The existence lookup gets the typed name together with the item itself.
						// A true result rejects the name and puts focus back in the box.
						if (tbl.GeoIpExists (this.txtIPRNGName.Text, (IGeoIp)ItemDataList.Object))
						{
							if (ShowMessages)
							{
								MessageBox.Show(this.FindForm(), 
									ResourceUtils.GetString("PP4_GEOIP_TASKPAD_WIZARD_STEP3_VALIDATION_ITEMEXISTS", this.txtIPRNGName.Text),
									ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), 
									MessageBoxButtons.OK, MessageBoxIcon.Error);
							}
							txtIPRNGName.Focus();
							return false;
						}
					}
				}
			}
			catch(Exception ex)
			{
				frmException f = new frmException (ex);
				f.ShowDialog();
			}
			return true;
		}

		#endregion Methods 
	}

}
