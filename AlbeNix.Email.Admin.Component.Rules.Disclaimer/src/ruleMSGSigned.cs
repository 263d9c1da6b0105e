/*
 * Defines a "message signed" rule condition that needs no data, and the dialog that goes with it.
 * CondMsgSigned reads its name, category and descriptions from resources. It works out license
 * eligibility once, in its constructor, and creates a ucCondMsgSigned dialog the first time
 * RuleDialog is read. UpdateConditionDataDescription and UpdateExceptionDataDescription send the
 * stored data into that dialog through SetData and read it back through GetData. Because the
 * dialog ignores the data it is given and returns empty strings, both calls leave the data and
 * description empty. The dialog's two hidden picture boxes only supply the caption and category
 * images.
 */
using System;
using System.Drawing;

using System.ComponentModel;
using System.Windows.Forms;

using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// Has no visible input controls. Its two picture boxes are hidden and exist only to carry
	/// images from the resource file.
	/// </summary>
	public class ucCondMsgSigned : QuariTo.AlbeNix.Email.Admin.Common.ucBaseRuleDialog
	{
		private System.Windows.Forms.PictureBox picCategory;
		private System.Windows.Forms.PictureBox picCaption;

		/// <summary>
		/// Any exception is shown in a frmException dialog and not rethrown. If InitializeComponent
		/// fails, the assignment of _condition is skipped and the field stays null.
		/// </summary>
		public ucCondMsgSigned( ICondition condition )
		{
			try
			{
				// This call is required by the Windows.Forms Designer.
				InitializeComponent();

				FontUtils.UpdateFont(this);

				// Restores a saved size keyed by the executing assembly. Dispose writes it back
				// through SaveControlSize.
				LayoutUtils.LoadControlSize( System.Reflection.Assembly.GetExecutingAssembly(), this );

				_condition = condition;
			}			
			catch( Exception ex )
			{
				(new frmException( ex )).ShowDialog();
			}
		}

        #region Private members

        /// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        /// <summary>
        /// Rule Condition or Exception
        /// </summary>
        private ICondition _condition;
        /// <summary>
        /// Set only by SetData, so it stays null until the owning condition calls
        /// UpdateConditionDataDescription or UpdateExceptionDataDescription.
        /// </summary>
        private IAlbeNixEmailComponent _component;

        #endregion

		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
				if( disposing )
				{
                    // Runs only on an explicit dispose (disposing true). It runs before the
                    // designer components are released and before base.Dispose.
                    LayoutUtils.SaveControlSize( System.Reflection.Assembly.GetExecutingAssembly(), this );

					if (components != null) 
					{
						components.Dispose();
					}
				}
				base.Dispose( disposing );
			}
			catch( Exception ex )
			{
				(new frmException( ex )).ShowDialog();
			}
		}
		#endregion

		#region Ovveriden methods

		/// <summary>
		/// Returns the image that InitializeComponent loaded from resources into the hidden caption
		/// picture box.
		/// </summary>
		public override Image CaptionImage
		{
			get
			{
				return this.picCaption.Image;
			}
		}

		public override Image CategoryImage
		{
			get
			{
				return this.picCategory.Image;
			}
		}

		/// <summary>
		/// Fixed at 360x200 whatever the designer size. That size is 368x80, so the minimum is
		/// taller than the designed height.
		/// </summary>
		public override Size MinimumSize
		{
			get
			{
				return new Size(360, 200);
			}
		}


		#endregion

        #region Interface IRuleDialog

        /// <summary>
        /// The Data argument is ignored; only the component is kept.
        /// </summary>
        public override void SetData( IAlbeNixEmailComponent component, string Data )
        {
            _component = component;
        }

		/// <summary>
		/// Always yields empty strings, so the owning condition's data and description are
		/// overwritten with "" after a round trip.
		/// </summary>
		public override void GetData( out string Data, out string Description )
		{
            Data = "";
            Description = "";
        }

        /// <summary>
        /// There is nothing to check, so every selection is accepted, with or without ShowMessage.
        /// </summary>
        public override bool ValidateSelection( bool ShowMessage )
        {
            return true;
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucCondMsgSigned));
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
			// ucCondMsgSigned
			// 
			this.Controls.Add(this.picCategory);
			this.Controls.Add(this.picCaption);
			this.Name = "ucCondMsgSigned";
			this.Size = new System.Drawing.Size(368, 80);
			this.ResumeLayout(false);

		}
		#endregion
	}

    /// <summary>
    /// Rule Condition Message Signed.
    /// </summary>
    public class CondMsgSigned : ICondition
    {
        #region Private members

        private IAlbeNixEmailComponent _component;
        /// <summary>
        /// Computed once in the constructor; later license changes are not seen.
        /// </summary>
        private bool _LicenseIsValid;
        private int _orderId;
        private string _category;
        private RuleConditionEnum _conditionConstant;
        private RuleConditionEnum _exceptionConstant;
        private string _name;
        private string _description;
        private bool _conditionSelected;
        private bool _exceptionSelected;
        private string _conditionData;
        private string _conditionDataDescription;
        private string _exceptionData;
        private string _exceptionDataDescription;
        private string _unselectedDescription;
        private string _selectedDescription;
        private bool _needData;
        private bool _archivingCondition;
        /// <summary>
        /// Holds the cached dialog; null until RuleDialog is first read.
        /// </summary>
        private UserControl _ruleDialog;

        #endregion

        #region Constructor

        /// <summary>
        /// component must not be null, because the license check below dereferences
        /// Installation.License right away.
        /// </summary>
        public CondMsgSigned( IAlbeNixEmailComponent component )
        {
            _component = component;

            // True only for the seven listed license application types; any other type gives
            // false.
            _LicenseIsValid = _component.Installation.License.Application == LicenseApplicationTypeEnum.RELAY ||
                              _component.Installation.License.Application == LicenseApplicationTypeEnum.SERVER ||
                              _component.Installation.License.Application == LicenseApplicationTypeEnum.PERSONAL ||
                              _component.Installation.License.Application == LicenseApplicationTypeEnum.WDA ||
                              _component.Installation.License.Application == LicenseApplicationTypeEnum.WDAMIG ||
                              _component.Installation.License.Application == LicenseApplicationTypeEnum.WDAPAISI ||
                              _component.Installation.License.Application == LicenseApplicationTypeEnum.VSA;
            _orderId = 11;
            _category = ResourceUtils.GetString( "PP4_RULES_CONDITIONS_CATEGORY_GENERAL" );
            _conditionConstant = RuleConditionEnum.CONDITION_MSGSIGNED;
            _exceptionConstant = RuleConditionEnum.EXCEPTION_MSGSIGNED;
            _name = ResourceUtils.GetString( "PP4_RULES_CONDITIONS_MSGSIGNED_NAME" );
            _description = ResourceUtils.GetString( "PP4_RULES_CONDITIONS_MSGSIGNED_DESC" );
            _unselectedDescription = ResourceUtils.GetString( "PP4_RULES_CONDITIONS_MSGSIGNED_UNSELECTED_DESC" );
            _selectedDescription = ResourceUtils.GetString( "PP4_RULES_CONDITIONS_MSGSIGNED_SELECTED_DESC" );
            _needData = false;
            _archivingCondition = true;
            _ruleDialog = null;

            // Sets both selections to unselected and their data to "" rather than null. As a
            // result ConditionHasData and ExceptionHasData start out false.
            ResetConditionSelection();
            ResetExceptionSelection();           

        }

        #endregion

        #region Interface ICondition

        /// <summary>
        /// Only recipient and sender rule types accept this condition; every other type returns
        /// false.
        /// </summary>
        public bool RuleTypeIsValid( RuleTypeEnum type )
        {
            // rule type is recipient
			if ( type == RuleTypeEnum.RECIPIENT )
			{
                return true;
			}

            // rule type is sender
			if ( type == RuleTypeEnum.SENDER )
			{
                return true;
			}

            // invalid type
            return false;
        }

        public UserControl RuleDialog
        {
            get
            {
                // Created lazily and kept, so each later read returns the same dialog instance,
                // which is bound to this condition.
                if ( _ruleDialog == null )
                {
                    _ruleDialog = new ucCondMsgSigned( this );
                }
                return _ruleDialog;
            }
        }

        public bool LicenseIsValid
        {
            get { return _LicenseIsValid; }
        }

        public int OrderId
        {
            get { return _orderId; }
        }

		public string Category
		{
			get { return _category; }
		}

		public RuleConditionEnum ConditionConstant
		{
			get { return _conditionConstant; }
		}

		public RuleConditionEnum ExceptionConstant
		{
			get { return _exceptionConstant; }
		}

		public string Name
		{
			get { return _name; }
		}

		public string Description
		{
			get { return _description; }
		}

		public bool ConditionSelected
		{
			get { return _conditionSelected; }
			set { _conditionSelected = value; }
		}

		public bool ExceptionSelected
		{
			get { return _exceptionSelected; }
			set { _exceptionSelected = value; }
		}

		public bool ConditionHasData
		{
			// True only for a non-null, non-empty string. For example, after
			// ResetConditionSelection the data is "", so this returns false.
			get { return _conditionData != "" && _conditionData != null ? true : false; }
		}

		public bool ExceptionHasData
		{
			get { return _exceptionData != "" && _exceptionData != null ? true : false; }
		}

		public string ConditionData
		{
			get { return _conditionData; }
			set { _conditionData = value; }
		}

		public string ConditionDataDescription
		{
			get { return _conditionDataDescription; }
			set { _conditionDataDescription = value; }
		}

		public string ExceptionData
		{
			get { return _exceptionData; }
			set { _exceptionData = value; }
		}

		public string ExceptionDataDescription
		{
			get { return _exceptionDataDescription; }
			set { _exceptionDataDescription = value; }
		}

		public string UnselectedDescription
		{
			get { return _unselectedDescription; }
		}
			
		public string SelectedDescription
		{
			get { return _selectedDescription; }
		}

        public bool NeedData
		{
			get { return _needData; }
		}

        public bool ArchivingCondition
        {
            get { return _archivingCondition; }
        }

        public void ResetConditionSelection()
        {
            _conditionSelected = false;
            _conditionData = "";
            _conditionDataDescription = "";
        }

        public void ResetExceptionSelection()
        {
            _exceptionSelected = false;
            _exceptionData = "";
            _exceptionDataDescription = "";
        }

        /// <summary>
        /// Creates the dialog if needed, passes it the current condition data, then reads back both
        /// data and description. With ucCondMsgSigned both come back as "".
        /// </summary>
        public void UpdateConditionDataDescription()
        {
            ((ucBaseRuleDialog)RuleDialog).SetData( _component, _conditionData );
            ((ucBaseRuleDialog)RuleDialog).GetData( out _conditionData, out _conditionDataDescription );
        }

        /// <summary>
        /// Same round trip as for the condition, but using the exception data and description
        /// fields.
        /// </summary>
        public void UpdateExceptionDataDescription()
        {
            ((ucBaseRuleDialog)RuleDialog).SetData( _component, _exceptionData );
            ((ucBaseRuleDialog)RuleDialog).GetData( out _exceptionData, out _exceptionDataDescription );
        }

        #endregion
    }
}
