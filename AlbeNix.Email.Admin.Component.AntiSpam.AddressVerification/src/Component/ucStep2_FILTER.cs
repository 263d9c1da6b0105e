/*
 * A wizard step that edits one recipient lookup: either any domain or one exact domain, plus a
 * filter chosen by id. Init copies the lookup held in ItemDataList.Object into the radios and text
 * boxes and turns its stored Path into a filter name. ValidateData writes the controls back into
 * that same object, GetNextStep appends it to the address harvest setting, and SavePropertyData
 * replaces the entry that has the same Guid. txtFilter.Tag holds the chosen filter id and is the
 * state shared by Init, the browse button and validation. ItemDataList.Object must already hold an
 * IRecipientLookup before Init runs; otherwise the as-casts give null and the error dialog is
 * shown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using Xceed.Editors;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	public class ucStep2_FILTER : ucBaseWizard
	{
		private System.ComponentModel.Container components = null;
		private Xceed.Grid.VisualGridElementStyle visualGridElementStyle2;
		private System.Windows.Forms.Panel panelDC;
		private System.Windows.Forms.Label lblFilter;
		private System.Windows.Forms.Panel panel7;
		private System.Windows.Forms.Panel panelDomain;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.RadioButton radioDomain;
		private Xceed.Editors.WinTextBox txtDomain;
		private Xceed.Editors.WinTextBox txtFilter;
		private Xceed.Editors.WinButton btnFilter;
		private System.Windows.Forms.PictureBox picCaption;
		private System.Windows.Forms.RadioButton radioAnyDomain;

		public ucStep2_FILTER()
		{
			try
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();
				FontUtils.UpdateFont(this);
				// Restores the size that Dispose stores with SaveControlSize.
				LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

				radioAnyDomain.Text = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_RECIP_FILE_STEP2_RADIOANYDOMAIN");
				radioDomain.Text = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_RECIP_FILE_STEP2_RADIODOMAIN");
				lblFilter.Text = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_RECIP_FILE_STEP2_LBLFILTER");
				btnFilter.Text = ResourceUtils.GetString("BTN_BROWSE");

			}
			catch (Exception e)
			{
				frmException dlg = new frmException(e);
				dlg.ShowDialog();
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
				if( disposing )
				{
					// The size is saved only on a managed dispose, before the child components are
					// released.
					LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);
					if(components != null)
					{
						components.Dispose();
					}
				}
				base.Dispose( disposing );
			}
			catch (Exception e)
			{
				frmException dlg = new frmException(e);
				dlg.ShowDialog();
			}
		}

		#region ucBaseWizard

		public override void Init(out string Title, out string TitleDesc, out string InformationText, out System.Drawing.Image WizardImage, out System.Drawing.Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
		{
			// StepIndex equals StepCount, so this is the last step of a two-step wizard.
			StepIndex = 2;
			StepCount =  2;

			Title = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_RECIP_FILE_STEP2_TITLE");
			TitleDesc = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_RECIP_FILE_STEP2_TITLEDESC");
			InformationText = "";
			WizardImage = picCaption.Image;
			PropertiesImage = picCaption.Image;
			EnableBack = true;
			EnableNext = true;

			try
			{
				// Checking radioDomain raises CheckedChanged, which enables panelDomain; the
				// designer leaves that panel disabled, so the domain box stays greyed out when
				// AnyDomain is true.
				if ((this.ItemDataList.Object as IRecipientLookup).AnyDomain)
				{
					radioAnyDomain.Checked = true;
				}
				else
				{
					radioDomain.Checked = true;
					txtDomain.Text = (this.ItemDataList.Object as IRecipientLookup).Domain.Value;
				}

				// Path holds the filter id as a decimal string. For example, "17" is passed to
				// GetFilterByID(17), while a non-numeric value makes Convert.ToInt32 throw into
				// the catch below.
				if (!string.IsNullOrEmpty((this.ItemDataList.Object as IRecipientLookup).Path))
				{
					using (TableFilter tb = new TableFilter(this.Installation, this.Installation.AlbeNixComputer.Pipes.Configuration))
					{
						IFilter filter = tb.GetFilterByID(Convert.ToInt32((this.ItemDataList.Object as IRecipientLookup).Path));
						// If no filter has that id, Tag stays null, so ValidateData refuses the
						// step until the user browses for a filter.
						if (filter != null)
						{
							txtFilter.Text = filter.Name;
							// Init stores the id as an int, while the browse button stores a
							// string; both read back through Convert.ToInt32 and ToString.
							txtFilter.Tag = filter.Id;
						}
					}
				}
			}
			catch (Exception e)
			{
				frmException dlg = new frmException(e);
				dlg.ShowDialog();
			}
		}

		public override bool ValidateData(bool ShowMessages)
		{
			// The object is updated before the checks run, so it already holds the edited values
			// even when this method returns false. Domain is written even when AnyDomain is
			// chosen.
			try
			{
				(this.ItemDataList.Object as IRecipientLookup).AnyDomain = radioAnyDomain.Checked;
				(this.ItemDataList.Object as IRecipientLookup).Domain = new QuariTo.Common.FilterExpression(txtDomain.Text, QuariTo.Common.FilterExpressionTypeEnum.ExactValueMatch, false);
				(this.ItemDataList.Object as IRecipientLookup).Path = txtFilter.Tag != null ? txtFilter.Tag.ToString() : "";

				// For example, with "the following domain" checked and an empty box, the method
				// returns false, with a message only if ShowMessages is set. The filter check
				// comes second, so a missing domain is reported first.
				if (radioDomain.Checked && txtDomain.Text.Length == 0)
				{
					if (ShowMessages)
					{
						MessageBox.Show(this, ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_RECIP_FILE_STEP2_VALIDATION_NODOMAINSPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					return false;
				}
				if (txtFilter.Tag == null)
				{
					if (ShowMessages)
					{
						MessageBox.Show(this, ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_RECIP_FILE_STEP2_VALIDATION_NOFILTERSPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					return false;
				}
			}
			catch (Exception e)
			{
				frmException dlg = new frmException(e);
				dlg.ShowDialog();
			}
			return true;
		}

		public override ucBaseWizard GetPrevStep()
		{
			try
			{
				// Going back builds a new first-step control rather than reusing an earlier one.
				return new ucStep1();
			}
			catch (Exception e)
			{
				frmException dlg = new frmException(e);
				dlg.ShowDialog();
			}

			return null;
		}

		/// <summary>
		/// On success this returns null; on any error it shows the dialog and returns this step
		/// itself.
		/// </summary>
		public override ucBaseWizard GetNextStep()
		{
			try
			{
				// save the settings
				using (ProgressForm pf = new ProgressForm(this.FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_SAVING"), false))
				{
					using (TableSettings tb = new TableSettings(this.Installation, this.Installation.AlbeNixComputer.Pipes.Configuration))
					{
						// The lookup list lives inside the PPE_AS_HARVEST setting, which has to
						// exist already; a missing setting is raised as an exception and handled
						// by the catch.
						ISetting setting = tb.GetSettingByName("PPE_AS_HARVEST");
						if (setting == null)
						{
							throw new Exception("Address harvest settings not found");
						}
						IAddressHarvest ah = (IAddressHarvest)setting.Data;

						// The entry is appended without checking for one with the same Guid.
						ah.LookupPoints.Add((IRecipientLookup)this.ItemDataList.Object);

						// The whole harvest object, including every other lookup point, is written
						// back as Version1.
						tb.UpdateSetting(this.Installation.User, SettingTypeEnum.AlbeNix, "PPE_AS_HARVEST", SettingVersionEnum.Version1, ah);
					}
				}
			}
			catch (Exception e)
			{
				frmException dlg = new frmException(e);
				dlg.ShowDialog();
				return this;
			}

			return null;
		}

		public override bool LoadPropertyData(object Item)
		{
			try
			{
				// This is a direct cast, so an item that is not an IRecipientLookup throws into
				// the catch.
				this.ItemDataList.Object = (IRecipientLookup)Item;
				this.ItemDataList.Created = (Item as IRecipientLookup).Created;
				this.ItemDataList.LastModified = (Item as IRecipientLookup).LastModified;

			}
			catch (Exception e)
			{
				frmException dlg = new frmException(e);
				dlg.ShowDialog();
			}

			return true;
		}

		public override bool SavePropertyData()
		{
			try
			{
				// save the settings
				using (ProgressForm pf = new ProgressForm(this.FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_SAVING"), false))
				{
					using (TableSettings tb = new TableSettings(this.Installation, this.Installation.AlbeNixComputer.Pipes.Configuration))
					{
						ISetting setting = tb.GetSettingByName("PPE_AS_HARVEST");
						if (setting == null)
						{
							throw new Exception("Address harvest settings not found");
						}
						IAddressHarvest ah = setting.Data as IAddressHarvest;

						// Finds the stored entry by the Guid of the object being edited.
						RecipientLookup.FindRecipientLookup f = new RecipientLookup.FindRecipientLookup((this.ItemDataList.Object as IRecipientLookup).Guid);
						IRecipientLookup lookup = ah.LookupPoints.Find(f.FindRecipientLookupPredicate);
						// The entry is removed and the edited object is added again, so it ends up
						// at the end of the list. LastModified is stamped with the current user
						// and local time before the add.
						ah.LookupPoints.Remove(lookup);

						(this.ItemDataList.Object as IRecipientLookup).LastModified = new QuariTo.AlbeNix.Email.Data.Common.UserModification(new User(this.Installation.User.Name), DateTime.Now);
						ah.LookupPoints.Add(this.ItemDataList.Object as IRecipientLookup);

						tb.UpdateSetting(this.Installation.User, SettingTypeEnum.AlbeNix, "PPE_AS_HARVEST", SettingVersionEnum.Version1, ah);
					}
				}
			}
			catch (Exception e)
			{
				frmException dlg = new frmException(e);
				dlg.ShowDialog();
				return false;
			}

			return true;
		}

		#endregion

		private void btnFilter_Click(object sender, System.EventArgs e)
		{
			using (frmSelectFilter frm = new frmSelectFilter(this.Installation, FilterTypeEnum.MessageCenter))
			{
				// The wait cursor covers the filter lookup and the list filling, and is reset
				// before the modal dialog opens.
				this.FindForm().Cursor = Cursors.WaitCursor;

				IFilter filter = null;
				if (txtFilter.Tag != null)
				{
					using (TableFilter tb = new TableFilter(this.Installation, this.Installation.AlbeNixComputer.Pipes.Configuration))
					{
						// The current selection is looked up so the dialog can preselect it.
						filter = tb.GetFilterByID(Convert.ToInt32(txtFilter.Tag));
					}
				}

				frm.FillList(null, filter);
				
				this.FindForm().Cursor = Cursors.Default;

				// Text and Tag change only on OK, so Cancel keeps the previous filter.
				if (frm.ShowDialog(this.FindForm()) == DialogResult.OK)
				{
					txtFilter.Text = frm.SelectedFilter.Name;
					txtFilter.Tag = frm.SelectedFilter.Id.ToString();
				}
			}
		}

		private void radioDomain_CheckedChanged(object sender, System.EventArgs e)
		{
			// The domain box is usable only while "the following domain" is checked.
			panelDomain.Enabled = radioDomain.Checked;
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucStep2_FILTER));
			this.visualGridElementStyle2 = new Xceed.Grid.VisualGridElementStyle();
			this.panelDC = new System.Windows.Forms.Panel();
			this.txtFilter = new Xceed.Editors.WinTextBox();
			this.btnFilter = new Xceed.Editors.WinButton();
			this.lblFilter = new System.Windows.Forms.Label();
			this.panel7 = new System.Windows.Forms.Panel();
			this.panelDomain = new System.Windows.Forms.Panel();
			this.txtDomain = new Xceed.Editors.WinTextBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.radioDomain = new System.Windows.Forms.RadioButton();
			this.radioAnyDomain = new System.Windows.Forms.RadioButton();
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.panelDC.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtFilter)).BeginInit();
			this.txtFilter.SuspendLayout();
			this.panel7.SuspendLayout();
			this.panelDomain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtDomain)).BeginInit();
			this.SuspendLayout();
			// 
			// panelDC
			// 
			this.panelDC.Controls.Add(this.txtFilter);
			this.panelDC.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelDC.Location = new System.Drawing.Point(0, 80);
			this.panelDC.Name = "panelDC";
			this.panelDC.Size = new System.Drawing.Size(348, 24);
			this.panelDC.TabIndex = 2;
			// 
			// txtFilter
			// 
			this.txtFilter.Controls.AddRange(new System.Windows.Forms.Control[] {
																					((System.Windows.Forms.Control)(this.txtFilter.TextBoxArea)),
																					this.btnFilter});
			this.txtFilter.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtFilter.DropDownButton = null;
			this.txtFilter.Location = new System.Drawing.Point(0, 0);
			this.txtFilter.Name = "txtFilter";
			this.txtFilter.Size = new System.Drawing.Size(348, 20);
			this.txtFilter.TabIndex = 83;
			((System.Windows.Forms.Control)(this.txtFilter.TextBoxArea)).Name = "";
			this.txtFilter.TextBoxArea.ReadOnly = true;
			((System.Windows.Forms.Control)(this.txtFilter.TextBoxArea)).TabIndex = 0;
			((System.Windows.Forms.Control)(this.txtFilter.TextBoxArea)).TabStop = false;
			this.txtFilter.UIStyle = Xceed.UI.UIStyle.VisualStudio2003;
			// 
			// btnFilter
			// 
			this.btnFilter.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnFilter.Location = new System.Drawing.Point(322, 0);
			this.btnFilter.Name = "btnFilter";
			this.btnFilter.Size = new System.Drawing.Size(24, 18);
			this.btnFilter.TabIndex = 1;
			this.btnFilter.Text = "...";
			this.btnFilter.Click += new System.EventHandler(this.btnFilter_Click);
			// 
			// lblFilter
			// 
			this.lblFilter.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblFilter.Location = new System.Drawing.Point(0, 64);
			this.lblFilter.Name = "lblFilter";
			this.lblFilter.Size = new System.Drawing.Size(348, 16);
			this.lblFilter.TabIndex = 1;
			this.lblFilter.Text = "filter:";
			// 
			// panel7
			// 
			this.panel7.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.panelDomain,
																				 this.radioDomain,
																				 this.radioAnyDomain});
			this.panel7.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel7.Location = new System.Drawing.Point(0, 0);
			this.panel7.Name = "panel7";
			this.panel7.Size = new System.Drawing.Size(348, 64);
			this.panel7.TabIndex = 0;
			// 
			// panelDomain
			// 
			this.panelDomain.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.txtDomain,
																					  this.panel2});
			this.panelDomain.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelDomain.Enabled = false;
			this.panelDomain.Location = new System.Drawing.Point(0, 38);
			this.panelDomain.Name = "panelDomain";
			this.panelDomain.Size = new System.Drawing.Size(348, 21);
			this.panelDomain.TabIndex = 2;
			// 
			// txtDomain
			// 
			this.txtDomain.Controls.AddRange(new System.Windows.Forms.Control[] {
																					((System.Windows.Forms.Control)(this.txtDomain.TextBoxArea))});
			this.txtDomain.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtDomain.DropDownButton = null;
			this.txtDomain.Location = new System.Drawing.Point(12, 0);
			this.txtDomain.Name = "txtDomain";
			this.txtDomain.Size = new System.Drawing.Size(336, 20);
			this.txtDomain.TabIndex = 101;
			((System.Windows.Forms.Control)(this.txtDomain.TextBoxArea)).Name = "";
			this.txtDomain.TextBoxArea.SelectOnFocus = true;
			((System.Windows.Forms.Control)(this.txtDomain.TextBoxArea)).TabIndex = 0;
			this.txtDomain.UIStyle = Xceed.UI.UIStyle.VisualStudio2003;
			// 
			// panel2
			// 
			this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(12, 21);
			this.panel2.TabIndex = 0;
			// 
			// radioDomain
			// 
			this.radioDomain.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioDomain.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioDomain.Location = new System.Drawing.Point(0, 19);
			this.radioDomain.Name = "radioDomain";
			this.radioDomain.Size = new System.Drawing.Size(348, 19);
			this.radioDomain.TabIndex = 1;
			this.radioDomain.Text = "the following domain:";
			this.radioDomain.CheckedChanged += new System.EventHandler(this.radioDomain_CheckedChanged);
			// 
			// radioAnyDomain
			// 
			this.radioAnyDomain.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioAnyDomain.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioAnyDomain.Location = new System.Drawing.Point(0, 0);
			this.radioAnyDomain.Name = "radioAnyDomain";
			this.radioAnyDomain.Size = new System.Drawing.Size(348, 19);
			this.radioAnyDomain.TabIndex = 0;
			this.radioAnyDomain.Text = "any domain";
			// 
			// picCaption
			// 
			this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point(16, 192);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(28, 32);
			this.picCaption.TabIndex = 8;
			this.picCaption.TabStop = false;
			this.picCaption.Visible = false;
			// 
			// ucStep2_FILTER
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.picCaption,
																		  this.panelDC,
																		  this.lblFilter,
																		  this.panel7});
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ucStep2_FILTER";
			this.Size = new System.Drawing.Size(348, 240);
			this.panelDC.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtFilter)).EndInit();
			this.txtFilter.ResumeLayout(false);
			this.panel7.ResumeLayout(false);
			this.panelDomain.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtDomain)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

	}
}
