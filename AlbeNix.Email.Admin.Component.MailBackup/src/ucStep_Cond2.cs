/*
 * A wizard step page that lets the user decide whether a mail backup setting uses exceptions,
 * which conditions act as exceptions, and whether they are combined with OR or AND. Init builds
 * the option list from the installation's conditions and sets the radio buttons from the
 * IMailBackup data in ItemDataList. Ticking a condition node writes the choice onto the condition
 * through the node's Tag, refreshes the rule description and may open a dialog to collect data.
 * ValidateData writes the operator and HasExceptions back to the setting and then checks the
 * selection. Every method catches its own exceptions and shows them in frmException.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;

using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Resources;

using Xceed.SmartUI;
using Xceed.SmartUI.UIStyle;
using Xceed.SmartUI.Controls.OptionList;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	#region ucStep_Cond2

	/// <summary>
	/// Uses members it does not declare, ItemDataList, Installation, Loading, PropertiesMode and
	/// UpdateRuleDescription, from its base or elsewhere.
	/// </summary>
	public class ucStep_Cond2 : ucBaseWizard
	{
		#region Variables

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panelClient;
		private System.Windows.Forms.Panel panelOptions;
		private System.Windows.Forms.Panel panelOptionsDetail;
		private System.Windows.Forms.RadioButton radioExceptionAnd;
		private System.Windows.Forms.RadioButton radioExceptionOr;
		private System.Windows.Forms.Panel panelProtocolDetailsLeft;
		private System.Windows.Forms.RadioButton radioExceptions;
		private System.Windows.Forms.RadioButton radioNoExceptions;
		private System.Windows.Forms.PictureBox picCaption;
		private Xceed.SmartUI.Controls.OptionList.SmartOptionList optionlistExceptions;

		#endregion

		#region Constructor

		public ucStep_Cond2()
		{
			try
			{
				// NOTE: This call is required by the Windows.Forms Designer.
				InitializeComponent();

				FontUtils.UpdateFont( this );

				// The size loaded here is written back by SaveControlSize in Dispose, keyed by the
				// same assembly.
				LayoutUtils.LoadControlSize( Assembly.GetExecutingAssembly(), this );

				// These run after InitializeComponent, so they replace the designer's placeholder
				// texts such as "NO EXCEPTIONS".
				radioNoExceptions.Text		= ResourceUtils.GetString( "PP4_MAILBACKUP_WIZARD_STEP2_RADIONOEXCEPTIONS" );
				radioExceptions.Text		= ResourceUtils.GetString( "PP4_MAILBACKUP_WIZARD_STEP2_RADIOUSEEXCEPTIONS" );
				radioExceptionOr.Text		= ResourceUtils.GetString( "PP4_MAILBACKUP_WIZARD_STEP2_RADIOOR"  );
				radioExceptionAnd.Text		= ResourceUtils.GetString( "PP4_MAILBACKUP_WIZARD_STEP2_RADIOAND" );
			}
			catch ( Exception e )
			{
				new frmException( e ).ShowDialog();
			}
		}

		#endregion

		#region Destructor

		protected override void Dispose( bool disposing )
		{
			try
			{
				if ( disposing )
				{
					// Only runs on an explicit dispose, so the size is not saved during
					// finalization.
					LayoutUtils.SaveControlSize( Assembly.GetExecutingAssembly(), this );
					if ( components != null )
					{
						components.Dispose();
					}
				}
				base.Dispose( disposing );
			}
			catch ( Exception e )
			{
				new frmException( e ).ShowDialog();
			}
		}

		#endregion

		#region Overridden Methods from ucBaseWizard

		public override void Init( out string Title
								 , out string TitleDesc
								 , out string InformationText
								 , out Image WizardImage
								 , out Image PropertiesImage
								 , out int StepIndex
								 , out int StepCount
								 , out bool EnableBack
								 , out bool EnableNext
								 )
		{
			// This step is 2 of 2; Back is disabled and Next is enabled.
			StepIndex		= 2;
			StepCount		= 2;
			Title			= ResourceUtils.GetString( "PP4_MAILBACKUP_WIZARD_STEP2_TITLE" );
			TitleDesc		= ResourceUtils.GetString( "PP4_MAILBACKUP_WIZARD_STEP2_TITLEDESC" );
			InformationText	= "";
			// picCaption is hidden and only serves as the holder of this image.
			WizardImage		= picCaption.Image;
			PropertiesImage	= picCaption.Image;
			EnableBack		= false;
			EnableNext		= true;

			try
			{
				// The list is rebuilt before the radios are set, because setting a radio can raise
				// its CheckedChanged handler, which acts on the nodes.
				InitExceptionList();

				if ( ( ( this.ItemDataList.Object as ISetting ).Data as IMailBackup ).HasExceptions )
				{
					radioExceptions.Checked = true;
				}
				else
				{
					radioNoExceptions.Checked = true;
				}

				// Any operator value other than Or is shown as AND.
				if ( ( ( this.ItemDataList.Object as ISetting ).Data as IMailBackup ).ExceptionOperator == ConditionOperatorEnum.Or )
				{
					radioExceptionOr.Checked = true;
				}
				else
				{
					radioExceptionAnd.Checked = true;
				}

				UpdateRuleDescription( RuleDescriptionTypeEnum.Step2, false );
			}
			catch ( Exception e )
			{
				new frmException( e ).ShowDialog();
			}
		}

		public override bool ValidateData( bool ShowMessages )
		{
			try
			{
				( ( this.ItemDataList.Object as ISetting ).Data as IMailBackup ).ExceptionOperator = radioExceptionOr.Checked == true ? ConditionOperatorEnum.Or : ConditionOperatorEnum.And;
				( ( this.ItemDataList.Object as ISetting ).Data as IMailBackup ).HasExceptions = this.Installation.Conditions.AnyExceptionSelected();

				// The operator and HasExceptions are written before this check, so they are stored
				// even when validation fails. Example: exceptions chosen, no condition ticked and
				// not in properties mode gives false; in properties mode the same case passes.
				if ( radioExceptions.Checked == true && this.PropertiesMode == false && this.Installation.Conditions.AnyExceptionSelected() == false )
				{
					if ( ShowMessages == true )
					{
						MessageBox.Show( this.FindForm()
										, ResourceUtils.GetString( "PP4_RULES_WIZARD_STEP4_VALIDATION_NOCONDITIONSELECTED" )
										, ResourceUtils.GetString( "MSGBOX_INFORMATION_CAPTION" )
										, MessageBoxButtons.OK
										, MessageBoxIcon.Asterisk );
					}
					return false;
				}

				// Stops at the first selected condition that needs data but has none and names it
				// in the message.
				foreach ( ICondition condition in this.Installation.Conditions.Items )
				{
					if ( condition.ExceptionSelected == true && condition.NeedData == true && condition.ExceptionHasData == false )
					{
						if ( ShowMessages == true )
						{
							MessageBox.Show( this.FindForm()
											, ResourceUtils.GetString( "PP4_MAILBACKUP_WIZARD_STEP2_VALIDATION_EXCEPTIONNOTCONFIGURED", condition.Name )
											, ResourceUtils.GetString( "MSGBOX_ERROR_CAPTION" )
											, MessageBoxButtons.OK
											, MessageBoxIcon.Error );
						}
						return false;
					}
				}
			}
			catch ( Exception e )
			{
				// After an exception the dialog is shown and the method still returns true.
				new frmException( e ).ShowDialog();
			}
			return true;
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Clears and refills the list inside SuspendUpdate and ResumeUpdate. Only conditions with
		/// a valid license that are archiving conditions get a node, grouped under one category
		/// node per category name.
		/// </summary>
		private void InitExceptionList()
		{
			try
			{
				( this.optionlistExceptions as SmartControl ).SuspendUpdate();
				( this.optionlistExceptions as SmartControl ).Items.Clear();

				foreach ( ICondition condition in this.Installation.Conditions.Items )
				{
					if ( condition.LicenseIsValid == true && condition.ArchivingCondition == true )
					{
						Node CategoryNode = GetCategoryNode( condition.Category );
						if ( CategoryNode == null )
						{
							// A category node is created the first time a condition of that
							// category is met, and its image comes from that first condition's
							// rule dialog.
							CategoryNode = new Node();
							CategoryNode.Text		= condition.Category;
							CategoryNode.Image		= ( condition.RuleDialog as ucBaseRuleDialog ).CategoryImage;
							CategoryNode.Expanded	= false;
							CategoryNode.UseMnemonic= false;
							( this.optionlistExceptions as SmartControl ).Items.Add( CategoryNode );
						}

						CheckBoxNode checkNode = new CheckBoxNode();
						checkNode.Text			= condition.Name;
						checkNode.ToolTipText	= condition.Description;
						checkNode.Checked		= condition.ExceptionSelected;
						// The handler is attached after Checked is set, so the initial value does
						// not raise ConditionChecked_Changed.
						checkNode.CheckedChanged+= new EventHandler( this.ConditionChecked_Changed );
						checkNode.UseMnemonic	= false;
						// The Tag carries the condition so ConditionChecked_Changed can update it.
						checkNode.Tag			= condition;
						CategoryNode.Items.Add( checkNode );

						if ( checkNode.Checked == true )
						{
							// A category starts collapsed and is expanded if any of its conditions
							// is already selected.
							CategoryNode.Expanded = true;
						}
					}
				}

				( this.optionlistExceptions as SmartControl ).ResumeUpdate();
			}
			catch ( Exception e )
			{
				new frmException( e ).ShowDialog();
			}
		}
 
		#endregion

		#region Event Processors

		/// <summary>
		/// Outside Loading, every ticked node is unticked, and each change raises
		/// ConditionChecked_Changed, which clears that condition's selection. The loops expect the
		/// two-level shape InitExceptionList builds.
		/// </summary>
		private void radioNoExceptions_CheckedChanged( object sender, System.EventArgs e )
		{
			try
			{
				if ( radioNoExceptions.Checked == true )
				{
					panelOptionsDetail.Enabled = false;
					this.optionlistExceptions.Enabled = false;

					if ( !this.Loading )
					{
						foreach ( Node optCategoryNode in this.optionlistExceptions.Items )
						{
							foreach ( CheckBoxNode checkNode in optCategoryNode.Items )
							{
								if ( checkNode.Checked == true )
								{
									checkNode.Checked = false;
								}
							}
						}
					}
				}
			}
			catch ( Exception exception )
			{
				new frmException( exception ).ShowDialog();
			}
		}

		/// <summary>
		/// Only enables the controls; earlier unticked conditions stay unticked.
		/// </summary>
		private void radioExceptions_CheckedChanged( object sender, System.EventArgs e )
		{
			try
			{
				if ( radioExceptions.Checked == true )
				{
					panelOptionsDetail.Enabled = true;
					this.optionlistExceptions.Enabled = true;
				}
			}
			catch ( Exception exception )
			{
				new frmException( exception ).ShowDialog();
			}
		}

		private void optionlistConditions_ItemClick(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			try
			{
				// Clicking a category node toggles whether it is expanded.
				if ( e.Item is Node )
				{
					( e.Item as Node ).Expanded = !( e.Item as Node ).Expanded;
				}
			}
			catch ( Exception exception )
			{
				new frmException( exception ).ShowDialog();
			}
		}

		/// <summary>
		/// Keeps the condition's ExceptionSelected in step with its node. When a condition is newly
		/// selected and needs data, the archive rule dialog opens for its ExceptionConstant.
		/// </summary>
		private void ConditionChecked_Changed( object sender, System.EventArgs e )
		{
			try
			{
				if ( sender is CheckBoxNode )
				{
					ICondition condition	= (sender as CheckBoxNode).Tag as ICondition;
					condition.ExceptionSelected	= (sender as CheckBoxNode).Checked;
					if ( condition.ExceptionSelected == false )
					{
						// Deselecting also resets the condition's stored exception data.
						condition.ResetExceptionSelection();
					}
					UpdateRuleDescription( RuleDescriptionTypeEnum.Step2, false );

					if ( condition.ExceptionSelected == true && condition.NeedData == true )
					{
						ComponentArchiveRuleDescriptionUtils.ShowArchiveRuleDescriptionDialog( this, new QuariTo.Editor.RangeClickEventArgs( 0, condition.ExceptionConstant.ToString() ) );
					}
				}
			}
			catch ( Exception exception )
			{
				new frmException( exception ).ShowDialog();
			}
		}

		/// <summary>
		/// Shared by the OR and AND buttons; switching raises it on both, and during Loading
		/// nothing is refreshed.
		/// </summary>
		private void AnyLogicalButton_CheckedChanged( object sender, System.EventArgs e )
		{
			try
			{
				if ( !this.Loading )
				{
					UpdateRuleDescription( RuleDescriptionTypeEnum.Step2, false );
				}
			}
			catch ( Exception exception )
			{
				new frmException( exception ).ShowDialog();
			}
		}

		#endregion

		#region Local Methods

		/// <summary>
		/// Returns the category node with the given name, or null if there is none
		/// </summary>
		private Node GetCategoryNode( string categoryname )
		{
			try
			{
				foreach ( Node optCategoryNode in this.optionlistExceptions.Items )
				{
					// string.Equals compares case-sensitively, so names differing only in case get
					// separate category nodes.
					if ( optCategoryNode.Text.Equals( categoryname ) == true )
					{
						return optCategoryNode;
					}
				}
			}
			catch ( Exception exception )
			{
				new frmException( exception ).ShowDialog();
			}
			return null;
		}

		#endregion

		#region Component Designer generated code
		
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() 
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucStep_Cond2));
			this.panelClient = new System.Windows.Forms.Panel();
			this.optionlistExceptions = new Xceed.SmartUI.Controls.OptionList.SmartOptionList(this.components);
			this.panelOptions = new System.Windows.Forms.Panel();
			this.panelOptionsDetail = new System.Windows.Forms.Panel();
			this.radioExceptionAnd = new System.Windows.Forms.RadioButton();
			this.radioExceptionOr = new System.Windows.Forms.RadioButton();
			this.panelProtocolDetailsLeft = new System.Windows.Forms.Panel();
			this.radioExceptions = new System.Windows.Forms.RadioButton();
			this.radioNoExceptions = new System.Windows.Forms.RadioButton();
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.panelClient.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.optionlistExceptions)).BeginInit();
			this.panelOptions.SuspendLayout();
			this.panelOptionsDetail.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelClient
			// 
			this.panelClient.Controls.Add(this.optionlistExceptions);
			this.panelClient.Controls.Add(this.panelOptions);
			this.panelClient.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelClient.Location = new System.Drawing.Point(0, 0);
			this.panelClient.Name = "panelClient";
			this.panelClient.Size = new System.Drawing.Size(612, 324);
			this.panelClient.TabIndex = 0;
			// 
			// optionlistExceptions
			// 
			this.optionlistExceptions.Dock = System.Windows.Forms.DockStyle.Fill;
			this.optionlistExceptions.Enabled = false;
			this.optionlistExceptions.Location = new System.Drawing.Point(0, 84);
			this.optionlistExceptions.Name = "optionlistExceptions";
			this.optionlistExceptions.Size = new System.Drawing.Size(612, 240);
			this.optionlistExceptions.TabIndex = 15;
			this.optionlistExceptions.ItemClick += new Xceed.SmartUI.SmartItemClickEventHandler(this.optionlistConditions_ItemClick);
			// 
			// panelOptions
			// 
			this.panelOptions.Controls.Add(this.panelOptionsDetail);
			this.panelOptions.Controls.Add(this.panelProtocolDetailsLeft);
			this.panelOptions.Controls.Add(this.radioExceptions);
			this.panelOptions.Controls.Add(this.radioNoExceptions);
			this.panelOptions.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelOptions.Location = new System.Drawing.Point(0, 0);
			this.panelOptions.Name = "panelOptions";
			this.panelOptions.Size = new System.Drawing.Size(612, 84);
			this.panelOptions.TabIndex = 0;
			// 
			// panelOptionsDetail
			// 
			this.panelOptionsDetail.Controls.Add(this.radioExceptionAnd);
			this.panelOptionsDetail.Controls.Add(this.radioExceptionOr);
			this.panelOptionsDetail.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelOptionsDetail.Location = new System.Drawing.Point(16, 40);
			this.panelOptionsDetail.Name = "panelOptionsDetail";
			this.panelOptionsDetail.Size = new System.Drawing.Size(596, 44);
			this.panelOptionsDetail.TabIndex = 3;
			// 
			// radioExceptionAnd
			// 
			this.radioExceptionAnd.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioExceptionAnd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioExceptionAnd.Location = new System.Drawing.Point(0, 20);
			this.radioExceptionAnd.Name = "radioExceptionAnd";
			this.radioExceptionAnd.Size = new System.Drawing.Size(596, 20);
			this.radioExceptionAnd.TabIndex = 2;
			this.radioExceptionAnd.Text = "AND";
			this.radioExceptionAnd.CheckedChanged += new System.EventHandler(this.AnyLogicalButton_CheckedChanged);
			// 
			// radioExceptionOr
			// 
			this.radioExceptionOr.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioExceptionOr.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioExceptionOr.Location = new System.Drawing.Point(0, 0);
			this.radioExceptionOr.Name = "radioExceptionOr";
			this.radioExceptionOr.Size = new System.Drawing.Size(596, 20);
			this.radioExceptionOr.TabIndex = 1;
			this.radioExceptionOr.Text = "OR";
			this.radioExceptionOr.CheckedChanged += new System.EventHandler(this.AnyLogicalButton_CheckedChanged);
			// 
			// panelProtocolDetailsLeft
			// 
			this.panelProtocolDetailsLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelProtocolDetailsLeft.Location = new System.Drawing.Point(0, 40);
			this.panelProtocolDetailsLeft.Name = "panelProtocolDetailsLeft";
			this.panelProtocolDetailsLeft.Size = new System.Drawing.Size(16, 44);
			this.panelProtocolDetailsLeft.TabIndex = 2;
			// 
			// radioExceptions
			// 
			this.radioExceptions.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioExceptions.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioExceptions.Location = new System.Drawing.Point(0, 20);
			this.radioExceptions.Name = "radioExceptions";
			this.radioExceptions.Size = new System.Drawing.Size(612, 20);
			this.radioExceptions.TabIndex = 1;
			this.radioExceptions.Text = "USE EXCEPTIONS";
			this.radioExceptions.CheckedChanged += new System.EventHandler(this.radioExceptions_CheckedChanged);
			// 
			// radioNoExceptions
			// 
			this.radioNoExceptions.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioNoExceptions.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioNoExceptions.Location = new System.Drawing.Point(0, 0);
			this.radioNoExceptions.Name = "radioNoExceptions";
			this.radioNoExceptions.Size = new System.Drawing.Size(612, 20);
			this.radioNoExceptions.TabIndex = 0;
			this.radioNoExceptions.Text = "NO EXCEPTIONS";
			this.radioNoExceptions.CheckedChanged += new System.EventHandler(this.radioNoExceptions_CheckedChanged);
			// 
			// picCaption
			// 
			this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point(294, 144);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(24, 36);
			this.picCaption.TabIndex = 8;
			this.picCaption.TabStop = false;
			this.picCaption.Visible = false;
			// 
			// ucStep_Cond2
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.picCaption);
			this.Controls.Add(this.panelClient);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ucStep_Cond2";
			this.Size = new System.Drawing.Size(612, 324);
			this.panelClient.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.optionlistExceptions)).EndInit();
			this.panelOptions.ResumeLayout(false);
			this.panelOptionsDetail.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}

	#endregion
}
