/*
 * Edits an Active Directory recipient lookup held in ItemDataList.Object as IRecipientLookup, as
 * the last page of a wizard or as a property page. Init copies the lookup's domain filter, domain
 * controller choice, search path and scope into the controls. ValidateData writes the controls
 * back into the lookup, then checks the required fields. GetNextStep appends the lookup to the
 * "PPE_AS_HARVEST" setting's LookupPoints and saves it, while SavePropertyData replaces the entry
 * with the same Guid. ItemDataList.Object must hold an IRecipientLookup before any of these run,
 * and LoadPropertyData is one place that sets it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;

using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Common.Settings;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.ActiveDirectory;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// Failures in every override are caught and shown in a frmException dialog rather than passed
	/// to the caller.
	/// </summary>
	public class ucStep2_AD : ucBaseWizard
	{
		private System.ComponentModel.Container components = null;
		private Xceed.Grid.VisualGridElementStyle visualGridElementStyle2;
		private System.Windows.Forms.RadioButton radioDefaultDC;
		private System.Windows.Forms.RadioButton radioOtherDC;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Label lblPath;
		private System.Windows.Forms.Panel panelDC;
		private System.Windows.Forms.RadioButton radioAnyDomain;
		private System.Windows.Forms.RadioButton radioDomain;
		private System.Windows.Forms.Panel panel7;
		private System.Windows.Forms.Panel panelDomain;
		private Xceed.Editors.WinTextBox txtDomain;
		private Xceed.Editors.WinTextBox txtServer;
		private Xceed.Editors.WinButton btnServer;
		private System.Windows.Forms.Panel panelPath;
		private Xceed.Editors.WinCheckBox chkSearchSub;
		private Xceed.Editors.WinTextBox txtPath;
		private Xceed.Editors.WinButton btnPath;
		private System.Windows.Forms.PictureBox picCaption;
		private System.Windows.Forms.Panel panel2;
		
		/// <summary>
		/// Localized resource strings replace the designer's placeholder texts once the controls
		/// exist.
		/// </summary>
		public ucStep2_AD()
		{
			try
			{
				InitializeComponent();

				FontUtils.UpdateFont( this );
				// Restores a stored control size for this assembly; Dispose stores it again with
				// SaveControlSize.
				LayoutUtils.LoadControlSize( Assembly.GetExecutingAssembly(), this );

				radioAnyDomain.Text = ResourceUtils.GetString( "PP4_ANTISPAM_WIZARD_RECIP_AD_STEP2_RADIOANYDOMAIN" );
				radioDomain.Text = ResourceUtils.GetString( "PP4_ANTISPAM_WIZARD_RECIP_AD_STEP2_RADIODOMAIN" );
				radioDefaultDC.Text = ResourceUtils.GetString( "PP4_ANTISPAM_WIZARD_RECIP_AD_STEP2_RADIODEFAULTSERVER" );
				radioOtherDC.Text = ResourceUtils.GetString( "PP4_ANTISPAM_WIZARD_RECIP_AD_STEP2_RADIOOTHERSERVER" );
				btnServer.Text = ResourceUtils.GetString( "BTN_BROWSE" );
				lblPath.Text = ResourceUtils.GetString( "PP4_ANTISPAM_WIZARD_RECIP_AD_STEP2_LBLPATH" );
				btnPath.Text = ResourceUtils.GetString( "BTN_BROWSE" );
				chkSearchSub.Text = ResourceUtils.GetString( "PP4_ANTISPAM_WIZARD_RECIP_AD_STEP2_CHKSEARCHSUBCONTAINERS" );
			}
			catch( Exception Ex )
			{
				frmException Dlg = new frmException( Ex );
				Dlg.ShowDialog();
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
					// Stores the size while the control is still intact, before its components are
					// disposed.
					LayoutUtils.SaveControlSize( Assembly.GetExecutingAssembly(), this );

					if( components != null )
					{
						components.Dispose();
					}
				}
				base.Dispose( disposing );
			}
			catch( Exception Ex )
			{
				frmException Dlg = new frmException( Ex );
				Dlg.ShowDialog();
			}
		}

		/// <summary>
		/// StepIndex equals StepCount (2 of 2), so this page is reported as the final step.
		/// </summary>
		public override void Init( out string Title, out string TitleDesc, out string InformationText, 
			                        out Image WizardImage , out Image PropertiesImage,
			                        out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext )
		{
			StepIndex = 2;
			StepCount = 2;
			Title = ResourceUtils.GetString( "PP4_ANTISPAM_WIZARD_RECIP_AD_STEP2_TITLE" );
			TitleDesc = ResourceUtils.GetString( "PP4_ANTISPAM_WIZARD_RECIP_AD_STEP2_TITLEDESC" );
			InformationText = "";
			WizardImage = picCaption.Image;
			PropertiesImage = picCaption.Image;
			EnableBack = true;
			EnableNext = true;

			try
			{
				// The `as` cast yields null for an object that is not an IRecipientLookup, and the
				// null dereference then ends in the exception dialog.
				if( ( ItemDataList.Object as IRecipientLookup ).AnyDomain == true )
				{
					radioAnyDomain.Checked = true;
				}
				else
				{
					radioDomain.Checked = true;
					// Domain is a FilterExpression, so only its Value text is shown. Checking
					// radioDomain fires radioDomain_CheckedChanged, which enables panelDomain.
					txtDomain.Text = ( ItemDataList.Object as IRecipientLookup ).Domain.Value;
				}

				if( ( ItemDataList.Object as IRecipientLookup ).UseDefaultServer == true )
				{
					radioDefaultDC.Checked = true;
				}
				else
				{
					radioOtherDC.Checked = true;
					txtServer.Text = ( ItemDataList.Object as IRecipientLookup ).Server;
				}

				txtPath.Text = ( ItemDataList.Object as IRecipientLookup ).Path;

				// The box is ticked only for Subtree, and any other scope leaves it unticked.
				chkSearchSub.Checked = ( ItemDataList.Object as IRecipientLookup ).Scope == RecipientLookupScopeEnum.Subtree;
			}
			catch( Exception Ex )
			{
				frmException Dlg = new frmException( Ex );
				Dlg.ShowDialog();
			}
		}

		/// <summary>
		/// Every field is written to the lookup before any check runs, so rejected input still ends
		/// up on the object. Domain is always rebuilt as a Like filter, even when radioAnyDomain is
		/// chosen.
		/// </summary>
		public override bool ValidateData( bool ShowMessages )
		{
			try
			{
				( ItemDataList.Object as IRecipientLookup ).AnyDomain = radioAnyDomain.Checked;
				( ItemDataList.Object as IRecipientLookup ).Domain = new QuariTo.Common.FilterExpression( txtDomain.Text, QuariTo.Common.FilterExpressionTypeEnum.Like, false );
				( ItemDataList.Object as IRecipientLookup ).UseDefaultServer = radioDefaultDC.Checked;
				( ItemDataList.Object as IRecipientLookup ).Server = txtServer.Text;
				( ItemDataList.Object as IRecipientLookup ).Path = txtPath.Text;
				( ItemDataList.Object as IRecipientLookup ).Scope = chkSearchSub.Checked ? RecipientLookupScopeEnum.Subtree : RecipientLookupScopeEnum.OneLevel;

				// Checks run in order and only the first failure is reported. For example, the
				// domain radio with an empty domain and an empty path shows only the no-domain
				// message.
				if( radioDomain.Checked == true && txtDomain.Text.Length == 0 )
				{
					if( ShowMessages == true )
					{
						MessageBox.Show( this, ResourceUtils.GetString( "PP4_ANTISPAM_WIZARD_RECIP_AD_STEP2_VALIDATION_NODOMAINSPECIFIED" ), ResourceUtils.GetString( "MSGBOX_ERROR_CAPTION" ), MessageBoxButtons.OK, MessageBoxIcon.Error );
					}

					return false;
				}
				else if( radioOtherDC.Checked == true && txtServer.Text.Length == 0 )
				{
					if( ShowMessages == true )
					{
						MessageBox.Show( this, ResourceUtils.GetString( "PP4_ANTISPAM_WIZARD_RECIP_AD_STEP2_VALIDATION_NOSERVERSPECIFIED" ), ResourceUtils.GetString( "MSGBOX_ERROR_CAPTION" ), MessageBoxButtons.OK, MessageBoxIcon.Error );
					}

					return false;
				}
				else if( txtPath.Text.Length == 0 )
				{
					if( ShowMessages == true )
					{
						MessageBox.Show( this, ResourceUtils.GetString( "PP4_ANTISPAM_WIZARD_RECIP_AD_STEP2_VALIDATION_NOPATHSPECIFIED" ), ResourceUtils.GetString( "MSGBOX_ERROR_CAPTION" ), MessageBoxButtons.OK, MessageBoxIcon.Error );
					}

					return false;
				}
			}
			catch( Exception Ex )
			{
				frmException Dlg = new frmException( Ex );
				Dlg.ShowDialog();
			}

			return true;
		}

		/// <summary>
		/// Builds a new ucStep1 on each call and returns null only if its construction throws.
		/// </summary>
		public override ucBaseWizard GetPrevStep()
		{
			try
			{
				return new ucStep1();
			}
			catch( Exception Ex )
			{
				frmException Dlg = new frmException( Ex );
				Dlg.ShowDialog();
			}
			return null;
		}

		/// <summary>
		/// Returns null once the lookup is saved and returns this control when anything throws.
		/// </summary>
		public override ucBaseWizard GetNextStep()
		{
			try
			{
				using( ProgressForm ProgressDialog = new ProgressForm( FindForm(), ResourceUtils.GetString( "PROGRESSFORM_DEFAULT_SAVING" ), false ) )
				{
					using( TableSettings TheTable = new TableSettings( this.Installation, this.Installation.AlbeNixComputer.Pipes.Configuration ) )
					{
						// A missing harvest setting raises an exception that goes to the catch
						// below.
						ISetting TheSetting = TheTable.GetSettingByName( "PPE_AS_HARVEST" );
						if( TheSetting == null )
							throw new Exception( "Address harvest settings not found" );

						IAddressHarvest Settings = TheSetting.Data as IAddressHarvest;
						// Nothing checks for duplicates, so each successful call appends the
						// lookup once more.
						Settings.LookupPoints.Add( ItemDataList.Object as IRecipientLookup );

						// The whole harvest setting, including every other lookup point, is
						// written back as a System setting of the Installed version.
						TheTable.UpdateSetting( this.Installation.User, SettingTypeEnum.System, "PPE_AS_HARVEST", SettingVersionEnum.Installed, Settings );
					}
				}
			}
			catch( Exception Ex )
			{
				frmException Dlg = new frmException( Ex );
				Dlg.ShowDialog();
				return this;
			}

			return null;
		}

		/// <summary>
		/// The direct cast throws for any item that is not an IRecipientLookup. The method returns
		/// true in every case, even after showing an exception.
		/// </summary>
		public override bool LoadPropertyData( object Item )
		{
			try
			{
				ItemDataList.Object = ( IRecipientLookup )Item;

				ItemDataList.Created = ( Item as IRecipientLookup ).Created;
				ItemDataList.LastModified = ( Item as IRecipientLookup ).LastModified;
			}
			catch( Exception Ex )
			{
				frmException Dlg = new frmException( Ex );
				Dlg.ShowDialog();
			}

			return true;
		}

		public override bool SavePropertyData()
		{
			try
			{
				using( ProgressForm ProgressDialog = new ProgressForm( FindForm(), ResourceUtils.GetString( "PROGRESSFORM_DEFAULT_SAVING" ), false ) )
				{
					using( TableSettings TheTable = new TableSettings( this.Installation, this.Installation.AlbeNixComputer.Pipes.Configuration ) )
					{
						ISetting TheSetting = TheTable.GetSettingByName( "PPE_AS_HARVEST" );
						if( TheSetting == null )
							throw new Exception( "Address harvest settings not found" );

						IAddressHarvest Settings = TheSetting.Data as IAddressHarvest;

						// Matches the stored entry by the edited lookup's Guid rather than by
						// reference.
						RecipientLookup.FindRecipientLookup Find = new RecipientLookup.FindRecipientLookup( ( ItemDataList.Object as IRecipientLookup ).Guid );
						IRecipientLookup item = Settings.LookupPoints.Find( new Predicate<IRecipientLookup>( Find.FindRecipientLookupPredicate ) );

						// The stored entry is removed and the edited object is added again,
						// stamped with the current user's name and local time.
						Settings.LookupPoints.Remove( item );
						( ItemDataList.Object as IRecipientLookup ).LastModified = new QuariTo.AlbeNix.Email.Data.Common.UserModification( new QuariTo.AlbeNix.Email.Data.Common.User( this.Installation.User.Name ), DateTime.Now );
						Settings.LookupPoints.Add( ItemDataList.Object as IRecipientLookup );

						TheTable.UpdateSetting( this.Installation.User, SettingTypeEnum.System, "PPE_AS_HARVEST", SettingVersionEnum.Installed, Settings );
					}
				}
			}
			catch( Exception Ex )
			{
				frmException Dlg = new frmException( Ex );
				Dlg.ShowDialog();
				return false;
			}

			return true;
		}

		/// <summary>
		/// The two DC radios share this control as their container, so checking radioDefaultDC
		/// unchecks radioOtherDC and fires this handler as well.
		/// </summary>
		private void radioOtherDC_CheckedChanged(object sender, System.EventArgs e)
		{
            panelDC.Enabled = radioOtherDC.Checked;
		}

		private void btnDCBrowse_Click(object sender, System.EventArgs e) {
			using( frmSelectComputer frmSelect = new frmSelectComputer() ) {
				// A wait cursor is shown while FillDCList runs, before the dialog opens.
				FindForm().Cursor = Cursors.WaitCursor;
				frmSelect.FillDCList();
				FindForm().Cursor = Cursors.Default;
				if( frmSelect.ShowDialog( FindForm() ) == DialogResult.OK ) {
					txtServer.Text = frmSelect.ComputerName;
				}
			}
		}

		private void btnPathBrowse_Click( object sender, System.EventArgs e )
		{
			// With another DC selected, a Computer is built from the typed server name and the
			// configured product type name parsed into ProductTypeEnum. Otherwise null is passed.
			using( frmBrowseForADRoot frmPath = new frmBrowseForADRoot( radioOtherDC.Checked ? new Computer( ( QuariTo.Common.ProductTypeEnum ) Enum.Parse( typeof( QuariTo.Common.ProductTypeEnum ), QuariTo.AlbeNix.Email.Common.Settings.Settings.Default.ProductTypeName ), txtServer.Text, 0 ) : null, null, false ) )
			{
				FindForm().Cursor = Cursors.WaitCursor;
				frmPath.FillADList();
				FindForm().Cursor = Cursors.Default;
				if( frmPath.ShowDialog( FindForm() ) == DialogResult.OK ) {
					// txtPath's text area is read-only, so besides Init this browse dialog is the
					// only way the path gets set.
					txtPath.Text = frmPath.SelectedDirectoryEntry.Path;
				}
			}
		}

		/// <summary>
		/// Same pattern as radioOtherDC_CheckedChanged: radioDomain and radioAnyDomain share
		/// panel7, so either change updates panelDomain.
		/// </summary>
		private void radioDomain_CheckedChanged(object sender, System.EventArgs e)
		{
            panelDomain.Enabled = radioDomain.Checked;
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			ResourceManager resources = new ResourceManager( typeof( ucStep2_AD ) );
			this.visualGridElementStyle2 = new Xceed.Grid.VisualGridElementStyle();
			this.radioDefaultDC = new System.Windows.Forms.RadioButton();
			this.radioOtherDC = new System.Windows.Forms.RadioButton();
			this.panelDC = new System.Windows.Forms.Panel();
			this.txtServer = new Xceed.Editors.WinTextBox();
			this.btnServer = new Xceed.Editors.WinButton();
			this.panel4 = new System.Windows.Forms.Panel();
			this.lblPath = new System.Windows.Forms.Label();
			this.panelPath = new System.Windows.Forms.Panel();
			this.txtPath = new Xceed.Editors.WinTextBox();
			this.btnPath = new Xceed.Editors.WinButton();
			this.radioAnyDomain = new System.Windows.Forms.RadioButton();
			this.radioDomain = new System.Windows.Forms.RadioButton();
			this.panel7 = new System.Windows.Forms.Panel();
			this.panelDomain = new System.Windows.Forms.Panel();
			this.txtDomain = new Xceed.Editors.WinTextBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.chkSearchSub = new Xceed.Editors.WinCheckBox();
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.panelDC.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize)( this.txtServer ) ).BeginInit();
			this.txtServer.SuspendLayout();
			this.panelPath.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize)( this.txtPath ) ).BeginInit();
			this.txtPath.SuspendLayout();
			this.panel7.SuspendLayout();
			this.panelDomain.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize)( this.txtDomain ) ).BeginInit();
			this.SuspendLayout();
			// 
			// radioDefaultDC
			// 
			this.radioDefaultDC.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioDefaultDC.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioDefaultDC.Location = new System.Drawing.Point( 0, 64 );
			this.radioDefaultDC.Name = "radioDefaultDC";
			this.radioDefaultDC.Size = new System.Drawing.Size( 472, 20 );
			this.radioDefaultDC.TabIndex = 1;
			this.radioDefaultDC.Text = "use default domain controller";
			// 
			// radioOtherDC
			// 
			this.radioOtherDC.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioOtherDC.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioOtherDC.Location = new System.Drawing.Point( 0, 84 );
			this.radioOtherDC.Name = "radioOtherDC";
			this.radioOtherDC.Size = new System.Drawing.Size( 472, 20 );
			this.radioOtherDC.TabIndex = 2;
			this.radioOtherDC.Text = "use the following domain controller:";
			this.radioOtherDC.CheckedChanged += new System.EventHandler( this.radioOtherDC_CheckedChanged );
			// 
			// panelDC
			// 
			this.panelDC.Controls.Add( this.txtServer );
			this.panelDC.Controls.Add( this.panel4 );
			this.panelDC.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelDC.Enabled = false;
			this.panelDC.Location = new System.Drawing.Point( 0, 104 );
			this.panelDC.Name = "panelDC";
			this.panelDC.Size = new System.Drawing.Size( 472, 24 );
			this.panelDC.TabIndex = 3;
			// 
			// txtServer
			// 
			this.txtServer.Controls.Add( this.txtServer.TextBoxArea );
			this.txtServer.Controls.Add( this.btnServer );
			this.txtServer.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtServer.DropDownButton = null;
			this.txtServer.Location = new System.Drawing.Point( 12, 0 );
			this.txtServer.Name = "txtServer";
			this.txtServer.Size = new System.Drawing.Size( 460, 20 );
			this.txtServer.TabIndex = 98;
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
			this.btnServer.Location = new System.Drawing.Point( 434, 0 );
			this.btnServer.Name = "btnServer";
			this.btnServer.Size = new System.Drawing.Size( 24, 18 );
			this.btnServer.TabIndex = 1;
			this.btnServer.Text = "...";
			this.btnServer.Click += new System.EventHandler( this.btnDCBrowse_Click );
			// 
			// panel4
			// 
			this.panel4.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel4.Location = new System.Drawing.Point( 0, 0 );
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size( 12, 24 );
			this.panel4.TabIndex = 2;
			// 
			// lblPath
			// 
			this.lblPath.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblPath.Location = new System.Drawing.Point( 0, 128 );
			this.lblPath.Name = "lblPath";
			this.lblPath.Size = new System.Drawing.Size( 472, 16 );
			this.lblPath.TabIndex = 4;
			this.lblPath.Text = "path:";
			// 
			// panelPath
			// 
			this.panelPath.Controls.Add( this.txtPath );
			this.panelPath.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelPath.Location = new System.Drawing.Point( 0, 144 );
			this.panelPath.Name = "panelPath";
			this.panelPath.Size = new System.Drawing.Size( 472, 24 );
			this.panelPath.TabIndex = 5;
			// 
			// txtPath
			// 
			this.txtPath.Controls.Add( this.txtPath.TextBoxArea );
			this.txtPath.Controls.Add( this.btnPath );
			this.txtPath.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtPath.DropDownButton = null;
			this.txtPath.Location = new System.Drawing.Point( 0, 0 );
			this.txtPath.Name = "txtPath";
			this.txtPath.Size = new System.Drawing.Size( 472, 20 );
			this.txtPath.TabIndex = 82;
			// 
			// txtPath.TextBoxArea
			// 
			this.txtPath.TextBoxArea.Name = "";
			this.txtPath.TextBoxArea.ReadOnly = true;
			this.txtPath.TextBoxArea.TabIndex = 0;
			this.txtPath.TextBoxArea.TabStop = false;
			this.txtPath.UIStyle = Xceed.UI.UIStyle.Office2003;
			// 
			// btnPath
			// 
			this.btnPath.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnPath.Location = new System.Drawing.Point( 446, 0 );
			this.btnPath.Name = "btnPath";
			this.btnPath.Size = new System.Drawing.Size( 24, 18 );
			this.btnPath.TabIndex = 1;
			this.btnPath.Text = "...";
			this.btnPath.Click += new System.EventHandler( this.btnPathBrowse_Click );
			// 
			// radioAnyDomain
			// 
			this.radioAnyDomain.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioAnyDomain.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioAnyDomain.Location = new System.Drawing.Point( 0, 0 );
			this.radioAnyDomain.Name = "radioAnyDomain";
			this.radioAnyDomain.Size = new System.Drawing.Size( 472, 19 );
			this.radioAnyDomain.TabIndex = 0;
			this.radioAnyDomain.Text = "any domain";
			// 
			// radioDomain
			// 
			this.radioDomain.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioDomain.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioDomain.Location = new System.Drawing.Point( 0, 19 );
			this.radioDomain.Name = "radioDomain";
			this.radioDomain.Size = new System.Drawing.Size( 472, 19 );
			this.radioDomain.TabIndex = 1;
			this.radioDomain.Text = "the following domain:";
			this.radioDomain.CheckedChanged += new System.EventHandler( this.radioDomain_CheckedChanged );
			// 
			// panel7
			// 
			this.panel7.Controls.Add( this.panelDomain );
			this.panel7.Controls.Add( this.radioDomain );
			this.panel7.Controls.Add( this.radioAnyDomain );
			this.panel7.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel7.Location = new System.Drawing.Point( 0, 0 );
			this.panel7.Name = "panel7";
			this.panel7.Size = new System.Drawing.Size( 472, 64 );
			this.panel7.TabIndex = 0;
			// 
			// panelDomain
			// 
			this.panelDomain.Controls.Add( this.txtDomain );
			this.panelDomain.Controls.Add( this.panel2 );
			this.panelDomain.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelDomain.Enabled = false;
			this.panelDomain.Location = new System.Drawing.Point( 0, 38 );
			this.panelDomain.Name = "panelDomain";
			this.panelDomain.Size = new System.Drawing.Size( 472, 21 );
			this.panelDomain.TabIndex = 2;
			// 
			// txtDomain
			// 
			this.txtDomain.Controls.Add( this.txtDomain.TextBoxArea );
			this.txtDomain.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtDomain.DropDownButton = null;
			this.txtDomain.Location = new System.Drawing.Point( 12, 0 );
			this.txtDomain.Name = "txtDomain";
			this.txtDomain.Size = new System.Drawing.Size( 460, 20 );
			this.txtDomain.TabIndex = 99;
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
			this.panel2.Location = new System.Drawing.Point( 0, 0 );
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size( 12, 21 );
			this.panel2.TabIndex = 0;
			// 
			// chkSearchSub
			// 
			this.chkSearchSub.Checked = false;
			this.chkSearchSub.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkSearchSub.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkSearchSub.Location = new System.Drawing.Point( 0, 168 );
			this.chkSearchSub.Name = "chkSearchSub";
			this.chkSearchSub.Size = new System.Drawing.Size( 472, 20 );
			this.chkSearchSub.TabIndex = 17;
			this.chkSearchSub.Text = "search sub containers";
			this.chkSearchSub.UIStyle = Xceed.UI.UIStyle.Office2003;
			// 
			// picCaption
			// 
			this.picCaption.Image = ( (System.Drawing.Image)( resources.GetObject( "picCaption.Image" ) ) );
			this.picCaption.Location = new System.Drawing.Point( 8, 208 );
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size( 28, 32 );
			this.picCaption.TabIndex = 18;
			this.picCaption.TabStop = false;
			this.picCaption.Visible = false;
			// 
			// ucStep2_AD
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add( this.picCaption );
			this.Controls.Add( this.chkSearchSub );
			this.Controls.Add( this.panelPath );
			this.Controls.Add( this.lblPath );
			this.Controls.Add( this.panelDC );
			this.Controls.Add( this.radioOtherDC );
			this.Controls.Add( this.radioDefaultDC );
			this.Controls.Add( this.panel7 );
			this.Font = new System.Drawing.Font( "Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (Byte)( 0 ) ) );
			this.Name = "ucStep2_AD";
			this.Size = new System.Drawing.Size( 472, 248 );
			this.panelDC.ResumeLayout( false );
			( (System.ComponentModel.ISupportInitialize)( this.txtServer ) ).EndInit();
			this.txtServer.ResumeLayout( false );
			this.panelPath.ResumeLayout( false );
			( (System.ComponentModel.ISupportInitialize)( this.txtPath ) ).EndInit();
			this.txtPath.ResumeLayout( false );
			this.panel7.ResumeLayout( false );
			this.panelDomain.ResumeLayout( false );
			( (System.ComponentModel.ISupportInitialize)( this.txtDomain ) ).EndInit();
			this.ResumeLayout( false );

		}
		#endregion

	}
}
