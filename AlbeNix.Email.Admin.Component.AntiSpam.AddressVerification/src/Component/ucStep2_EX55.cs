/*
 * Second and last page of a wizard that edits a recipient lookup entry. It chooses either any
 * domain or one named domain, plus a server computer. Init copies the IRecipientLookup held in the
 * base class's ItemDataList into the controls, and ValidateData writes the controls back into that
 * same object. GetNextStep adds that object to the LookupPoints list of the PPE_AS_HARVEST
 * anti-spam setting, and SavePropertyData replaces an existing entry there. Errors are shown in an
 * exception dialog instead of being thrown to the caller.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.Common;
using QuariTo.Data.Common;
using static QuariTo.AlbeNix.Email.Data.Common.RecipientLookup;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	public class ucStep2_EX55 : Common.ucBaseWizard
	{
		private System.ComponentModel.Container components = null;
		private Xceed.Grid.VisualGridElementStyle visualGridElementStyle2;
		private System.Windows.Forms.Panel panelDC;
		private System.Windows.Forms.Label lblComputer;
		private System.Windows.Forms.Panel panel7;
		private System.Windows.Forms.Panel panelDomain;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.RadioButton radioDomain;
		private Xceed.Editors.WinTextBox txtDomain;
		private Xceed.Editors.WinTextBox txtServer;
		private Xceed.Editors.WinButton btnServer;
		private System.Windows.Forms.PictureBox picCaption;
		private System.Windows.Forms.RadioButton radioAnyDomain;
		
		#region base class constructors & destructors (frmBase)
		/// <summary>
		/// The localized texts are assigned after InitializeComponent, so they replace the
		/// designer's placeholder texts. A failure here only shows a dialog and leaves the control
		/// partly set up.
		/// </summary>
		public ucStep2_EX55()
		{
			try
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();

				FontUtils.UpdateFont(this);
				LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

				this.radioAnyDomain.Text = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_RECIP_EX55_STEP2_RADIOANYDOMAIN");
				this.radioDomain.Text = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_RECIP_EX55_STEP2_RADIODOMAIN");
				this.lblComputer.Text = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_RECIP_EX55_STEP2_LBLCOMPUTER");
				btnServer.Text = ResourceUtils.GetString("BTN_BROWSE");
			}
			catch(Exception ex)
			{
				new frmException(ex).ShowDialog();
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
				// The control size is saved only on an explicit Dispose, not when called from a
				// finalizer.
				if( disposing )
				{
					//save the size of the control
					LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

					if(components != null)
					{
						components.Dispose();
					}
				}
				base.Dispose( disposing );
			}
			catch(Exception ex)
			{
				new frmException(ex).ShowDialog();
			}
		}
		#endregion

		#region ucBaseWizard Members
		/// <summary>
		/// Reports this page as step 2 of 2. Every out parameter is assigned before the try block,
		/// because C# requires them set even when the catch path is taken.
		/// </summary>
		public override void Init(out string Title, out string TitleDesc, out string InformationText, out System.Drawing.Image WizardImage, out System.Drawing.Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
		{
			StepIndex = 2;
			StepCount = 2;

			Title = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_RECIP_EX55_STEP2_TITLE");
			TitleDesc = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_RECIP_EX55_STEP2_TITLEDESC");
			InformationText = "";
			WizardImage = picCaption.Image;
			PropertiesImage = picCaption.Image;
			EnableBack = true;
			EnableNext = true;

			try 
			{
				// If ItemDataList.Object is not an IRecipientLookup, the cast gives null and the
				// exception ends in the catch, leaving the controls unchanged.
				if((base.ItemDataList.Object as IRecipientLookup).AnyDomain)
				{
					this.radioAnyDomain.Checked = true;
				}
				else 
				{
					this.radioDomain.Checked = true;
					// Domain is read only when AnyDomain is false. Setting Checked also fires
					// radioDomain_CheckedChanged, which enables the domain panel.
					this.txtDomain.Text = (base.ItemDataList.Object as IRecipientLookup).Domain.Value;
				}
				this.txtServer.Text = (base.ItemDataList.Object as IRecipientLookup).Server;
			}
			catch(Exception ex)
			{
				new frmException(ex).ShowDialog();
			}
		}

		/// <summary>
		/// The control values are copied into the object before any check, so a page that fails
		/// validation still leaves its typed values in the object. Domain is always rebuilt as a
		/// Contains filter from the text box.
		/// </summary>
		public override bool ValidateData(bool ShowMessages)
		{
			try 
			{
				(base.ItemDataList.Object as IRecipientLookup).AnyDomain = radioAnyDomain.Checked;
				(base.ItemDataList.Object as IRecipientLookup).Domain = new FilterExpression(txtDomain.Text, FilterExpressionTypeEnum.Contains, false);
				(base.ItemDataList.Object as IRecipientLookup).Server = txtServer.Text;

				// For example, with "the following domain" selected and an empty domain box, this
				// returns false. With "any domain" selected, an empty domain is accepted and only
				// the server is checked.
				if(radioDomain.Checked == true && txtDomain.Text.Length == 0)
				{
					if(ShowMessages == true)
					{
						MessageBox.Show(this, ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_RECIP_EX55_STEP2_VALIDATION_NODOMAINSPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					return false;
				}

				if(txtServer.Text.Length == 0)
				{
					if(ShowMessages == true)
					{
						MessageBox.Show(this, ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_RECIP_EX55_STEP2_VALIDATION_NOSERVERSPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					return false;
				}
			}
			catch(Exception ex)
			{
				new frmException(ex).ShowDialog();
			}
			// This line is also reached after a caught exception, so validation then reports
			// success.
			return true;
		}

		public override ucBaseWizard GetPrevStep()
		{
			try 
			{
				// A fresh first page is built on each Back.
				return new ucStep1();
			}
			catch(Exception ex)
			{
				new frmException(ex).ShowDialog();
			}
			return null;
		}

		/// <summary>
		/// Used when creating a new entry. It returns null after a successful save and this page
		/// after any failure. The entry is appended without checking whether LookupPoints already
		/// holds it.
		/// </summary>
		public override ucBaseWizard GetNextStep()
		{
			try 
			{
				// The progress form is disposed, and so closed, when this using block ends,
				// whether the save succeeds or throws.
				using(new ProgressForm(FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_SAVING"), false))
				{
					using(TableSettings settings = new TableSettings(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
					{
						ISetting setting = settings.GetSettingByName("PPE_AS_HARVEST");

						if(setting == null)
						{
							// This throw lands in the catch below, so the user sees the exception
							// dialog and stays on this page.
							throw new Exception("Address harvest settings not found");
						}

						IAddressHarvest data = (IAddressHarvest)setting.Data;

						data.LookupPoints.Add((IRecipientLookup)this.ItemDataList.Object);

						settings.UpdateSetting(this.Installation.User, SettingTypeEnum.AntiSpam, "PPE_AS_HARVEST", SettingVersionEnum.Current, data);
					}
				}
			}
			catch(Exception ex)
			{
				new frmException(ex).ShowDialog();
				return this;
			}
			return null;
		}

		public override bool LoadPropertyData(object Item)
		{
			try 
			{
				// An item of another type throws InvalidCastException here. It is caught, but the
				// method still returns true.
				base.ItemDataList.Object = (IRecipientLookup)Item;
				base.ItemDataList.Created = (Item as IRecipientLookup).Created;
				base.ItemDataList.LastModified = (Item as IRecipientLookup).LastModified;
			}
			catch(Exception ex)
			{
				new frmException(ex).ShowDialog();
			}
			return true;
		}

		/// <summary>
		/// Used when editing an existing entry. The entry is matched by Guid and removed, then
		/// stamped with the current user and time, and added back.
		/// </summary>
		public override bool SavePropertyData()
		{
			try 
			{
				using(new ProgressForm(FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_SAVING"), false))
				{
					using(TableSettings settings = new TableSettings(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
					{
						ISetting setting = settings.GetSettingByName("PPE_AS_HARVEST");

						if(setting == null)
						{
							throw new Exception("Address harvest settings not found");
						}

						IAddressHarvest data = (IAddressHarvest)setting.Data;

						//first remove the old entry, then readd it with new values
						//else the remove(...) will fail due to different hash values
						FindRecipientLookup item = new FindRecipientLookup((base.ItemDataList.Object as IRecipientLookup).Guid);
						// The lookup is by Guid only, so it finds the stored entry even after its
						// other fields have changed.
						IRecipientLookup old = data.LookupPoints.Find(item.FindRecipientLookupPredicate);
						data.LookupPoints.Remove(old);

						(base.ItemDataList.Object as IRecipientLookup).LastModified = new UserModification(new User(this.Installation.User.Name), DateTime.Now);

						// The entry is re-added only after LastModified is stamped, so the saved
						// copy carries the new modification.
						data.LookupPoints.Add((IRecipientLookup)this.ItemDataList.Object);

						settings.UpdateSetting(this.Installation.User, SettingTypeEnum.AntiSpam, "PPE_AS_HARVEST", SettingVersionEnum.Current, data);
					}
				}
			}
			catch(Exception ex)
			{
				new frmException(ex).ShowDialog();
				return false;
			}
			return true;
		}
		#endregion

		#region Events
		/// <summary>
		/// The wait cursor is shown only while FillDCList fills the list. The chosen computer name
		/// is copied into the server box only when the dialog returns OK.
		/// </summary>
		private void btnDCBrowse_Click(object sender, System.EventArgs e)
		{
			using(frmSelectComputer frm = new frmSelectComputer())
			{
				FindForm().Cursor = Cursors.WaitCursor;

				frm.FillDCList();

				FindForm().Cursor = Cursors.Default;
			
				if(frm.ShowDialog(FindForm()) == DialogResult.OK)
				{
					this.txtServer.Text = frm.ComputerName;
				}
			}
		}

		private void radioDomain_CheckedChanged(object sender, System.EventArgs e)
		{
			// The domain box is usable only while "the following domain" is selected. It starts
			// disabled in the designer.
			this.panelDomain.Enabled = this.radioDomain.Checked;
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucStep2_EX55));
			this.visualGridElementStyle2 = new Xceed.Grid.VisualGridElementStyle();
			this.panelDC = new System.Windows.Forms.Panel();
			this.txtServer = new Xceed.Editors.WinTextBox();
			this.btnServer = new Xceed.Editors.WinButton();
			this.lblComputer = new System.Windows.Forms.Label();
			this.panel7 = new System.Windows.Forms.Panel();
			this.panelDomain = new System.Windows.Forms.Panel();
			this.txtDomain = new Xceed.Editors.WinTextBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.radioDomain = new System.Windows.Forms.RadioButton();
			this.radioAnyDomain = new System.Windows.Forms.RadioButton();
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.panelDC.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtServer)).BeginInit();
			this.txtServer.SuspendLayout();
			this.panel7.SuspendLayout();
			this.panelDomain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtDomain)).BeginInit();
			this.SuspendLayout();
			// 
			// panelDC
			// 
			this.panelDC.Controls.Add(this.txtServer);
			this.panelDC.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelDC.Location = new System.Drawing.Point(0, 80);
			this.panelDC.Name = "panelDC";
			this.panelDC.Size = new System.Drawing.Size(348, 24);
			this.panelDC.TabIndex = 2;
			// 
			// txtServer
			// 
			this.txtServer.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.txtServer.TextBoxArea,
																					this.btnServer});
			this.txtServer.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtServer.DropDownButton = null;
			this.txtServer.Location = new System.Drawing.Point(0, 0);
			this.txtServer.Name = "txtServer";
			this.txtServer.Size = new System.Drawing.Size(348, 20);
			this.txtServer.TabIndex = 99;
			// 
			// txtServer.TextBoxArea
			// 
			this.txtServer.TextBoxArea.Name = "";
			this.txtServer.TextBoxArea.SelectOnFocus = true;
			this.txtServer.TextBoxArea.TabIndex = 0;
			this.txtServer.UIStyle = Xceed.UI.UIStyle.Office2003;
			// 
			// btnServer
			// 
			this.btnServer.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnServer.Location = new System.Drawing.Point(322, 0);
			this.btnServer.Name = "btnServer";
			this.btnServer.Size = new System.Drawing.Size(24, 18);
			this.btnServer.TabIndex = 1;
			this.btnServer.Text = "...";
			this.btnServer.Click += new System.EventHandler(this.btnDCBrowse_Click);
			// 
			// lblComputer
			// 
			this.lblComputer.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblComputer.Location = new System.Drawing.Point(0, 64);
			this.lblComputer.Name = "lblComputer";
			this.lblComputer.Size = new System.Drawing.Size(348, 16);
			this.lblComputer.TabIndex = 1;
			this.lblComputer.Text = "computer:";
			// 
			// panel7
			// 
			this.panel7.Controls.Add(this.panelDomain);
			this.panel7.Controls.Add(this.radioDomain);
			this.panel7.Controls.Add(this.radioAnyDomain);
			this.panel7.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel7.Location = new System.Drawing.Point(0, 0);
			this.panel7.Name = "panel7";
			this.panel7.Size = new System.Drawing.Size(348, 64);
			this.panel7.TabIndex = 0;
			// 
			// panelDomain
			// 
			this.panelDomain.Controls.Add(this.txtDomain);
			this.panelDomain.Controls.Add(this.panel2);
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
																					this.txtDomain.TextBoxArea});
			this.txtDomain.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtDomain.DropDownButton = null;
			this.txtDomain.Location = new System.Drawing.Point(12, 0);
			this.txtDomain.Name = "txtDomain";
			this.txtDomain.Size = new System.Drawing.Size(336, 20);
			this.txtDomain.TabIndex = 100;
			// 
			// txtDomain.TextBoxArea
			// 
			this.txtDomain.TextBoxArea.Name = "";
			this.txtDomain.TextBoxArea.SelectOnFocus = true;
			this.txtDomain.TextBoxArea.TabIndex = 0;
			this.txtDomain.UIStyle = Xceed.UI.UIStyle.Office2003;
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
			this.picCaption.Location = new System.Drawing.Point(20, 188);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(28, 32);
			this.picCaption.TabIndex = 8;
			this.picCaption.TabStop = false;
			this.picCaption.Visible = false;
			// 
			// ucStep2_EX55
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.picCaption);
			this.Controls.Add(this.panelDC);
			this.Controls.Add(this.lblComputer);
			this.Controls.Add(this.panel7);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ucStep2_EX55";
			this.Size = new System.Drawing.Size(348, 240);
			this.panelDC.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtServer)).EndInit();
			this.txtServer.ResumeLayout(false);
			this.panel7.ResumeLayout(false);
			this.panelDomain.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtDomain)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

	}
}
