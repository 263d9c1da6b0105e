using System;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using System.Text;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
   /// <summary>
   /// An optional rule action that compresses the files attached to outgoing messages. It holds its
   /// selection, order, data and display texts, and owns a single settings panel.
   /// </summary>
   public class ActCompress : IAction
   {
      #region Member variables
      private IAlbeNixEmailComponent _component;
      private bool _LicenseIsValid;
      private int _defOrderId, _orderId;
      private string _category;
      private RuleSecondaryActionEnum _constant;
      private string _name;
      private string _description;
      private bool _selected;
      private string _data, _dataDescription;
      private string _unselectedDescription, _selectedDescription;
      private bool _needData;
      private UserControl _ruleDialog;
      #endregion

      #region Constructor
      public ActCompress( IAlbeNixEmailComponent component )
      {
         _component = component;
         // Only the five server licence types enable this action. Any other application type,
         // including one added to the enum later, leaves it unavailable.
         _LicenseIsValid = ( ( component.Installation.License.Application == LicenseApplicationTypeEnum.Server ) ||
                             ( component.Installation.License.Application == LicenseApplicationTypeEnum.Server_Personal ) ||
                             ( component.Installation.License.Application == LicenseApplicationTypeEnum.Server_Professional ) ||
                             ( component.Installation.License.Application == LicenseApplicationTypeEnum.Server_Enterprise ) ||
                             ( component.Installation.License.Application == LicenseApplicationTypeEnum.Server_Ultimate ) );

         _orderId = 19;
         // The default is taken from the initial order so that ResetSelection can restore it
         // later. Both start at 19.
         _defOrderId = _orderId;
         // Display texts come from the resource table, so they follow the current resource
         // language when the instance is constructed.
         _category = ResourceUtils.GetString( "PP4_RULES_ACTIONS_CATEGORY_MODIFYMESSAGE" );
         // The constant identifies this action among the secondary actions. Keep it unique across
         // the action classes.
         _constant = RuleSecondaryActionEnum.CompressFilesInMessage;
         _name = ResourceUtils.GetString( "PP4_RULES_ACTIONS_COMPRESSFILES_NAME" );
         _description = ResourceUtils.GetString( "PP4_RULES_ACTIONS_COMPRESSFILES_DESC" );
         _unselectedDescription = ResourceUtils.GetString( "PP4_RULES_ACTIONS_COMPRESSFILES_UNSELECTED_DESC" );
         _selectedDescription = ResourceUtils.GetString( "PP4_RULES_ACTIONS_COMPRESSFILES_SELECTED_DESC" );
         // This action always requires data, so the rule editor is expected to collect settings
         // through the panel before use.
         _needData = true;
         _ruleDialog = null;
         // ResetSelection copies _defOrderId into _orderId, so it must run after line 44. If it
         // ran earlier, the order would reset to 0.
         ResetSelection();
      }
      #endregion

      #region IAction methods
      /// <summary>
      /// Test if a given rule type supports this action
      /// </summary>
      /// <param name="type">
      /// A <see cref="RuleTypeEnum"/>
      /// </param>
      /// <returns>
      /// A <see cref="System.Boolean"/>
      /// </returns>
      public bool RuleTypeIsValid( RuleTypeEnum type )
      {
         // Only outbound rules accept this action. Inbound and every other rule type reject it.
         return ( type == RuleTypeEnum.Outbound );
      }

      #region Properties
      /// <summary>
      /// Returns the UI used to configure this action; it is created on first use
      /// </summary>
      /// <value>
      /// A <see cref="System.Windows.Forms.UserControl"/>
      /// </value>
      public UserControl RuleDialog
      {
         get
         {
            // The panel is built on first access and the same instance is returned afterwards. It
            // keeps a reference to this action.
            if ( _ruleDialog == null )
            {
               _ruleDialog = new ucActCompress( this );
            }

            return _ruleDialog;
         }
      }

      /// <summary>
      /// The order of the Action
      /// </summary>
      public int OrderId
      {
         get
         {
            return _orderId;
         }
         set
         {
            // No range check is made here. Any integer is accepted as the order.
            _orderId = value;
         }
      }

      /// <summary>
      /// The default order of the Action
      /// </summary>
      public int DefaultOrderId
      {
         get
         {
            return _defOrderId;
         }
      }

      /// <summary>
      /// The license has support for this Action
      /// </summary>
      public bool LicenseIsValid
      {
         get
         {
            return _LicenseIsValid; 
         }
      } 

      /// <summary>
      /// The category in which the Action belongs to
      /// </summary>
      public string Category
      {
         get
         {
            return _category;
         }
      }

      /// <summary>
      /// Enumerated type value
      /// </summary>
      public RuleSecondaryActionEnum Constant
      {
         get
         {
            return _constant;
         }
      }

      /// <summary>
      /// The name of the Action
      /// </summary>
      public string Name
      {
         get
         {
            return _name;
         }
      }

      /// <summary>
      /// Describes what the Action is intended to do
      /// </summary>
      public string Description
      {
         get
         {
            return _description;
         }
      }

      /// <summary>
      /// Set to true to select the Action
      /// </summary>
      public bool Selected
      {
         get
         {
            return _selected;
         }
         set
         {
            _selected = value;
         }
      }
      /// <summary>
      /// Gets a Boolean value indicating if the action has specific Rule data
      /// </summary>
      public bool HasData
      {
         get
         {
            // Null and empty data are treated alike. Either one counts as having no rule data.
            return ( _data != null && _data.Length != 0 );
         }
      }

      /// <summary>
      /// Stores the Rule data for the action
      /// </summary>
      public string Data
      {
         get
         {
            return _data;
         }
         set
         {
            _data = value;
         }
      }

      /// <summary>
      /// Used to display the Rule data in the user interface
      /// </summary>
      public string DataDescription
      {
         get
         {
            return _dataDescription;
         }
         set
         {
            _dataDescription = value;
         }
      }

      /// <summary>
      /// A description of the action when it is not selected
      /// </summary>
      public string UnselectedDescription
      {
         get
         {
            return _unselectedDescription;
         }
      }

      /// <summary>
      /// A description of the action when it is selected
      /// </summary>
      public string SelectedDescription
      {
         get
         {
            return _selectedDescription;
         }
      }

      /// <summary>
      /// Gets a Boolean value indicating whether the action needs data
      /// </summary>
      public bool NeedData
      {
         get
         {
            return _needData;
         }
      }
      #endregion

      #region Methods
      /// <summary>
      /// Resets the local instance data values back to defaults
      /// </summary>
      public void ResetSelection()
      {
         _selected = false;
         // The data and its description are reset to empty strings rather than null. HasData
         // therefore reads false after a reset, and readers get a string, never null.
         _data = "";
         _dataDescription = "";
         // Resetting also discards any order assigned through OrderId and puts the action back at
         // the default.
         _orderId = _defOrderId;
      }

      /// <summary>
      /// Updates _dataDescription with data from the form
      /// </summary>
      public void UpdateDataDescription()
      {
         ( this.RuleDialog as ucBaseRuleDialog ).SetData( _component, _data );
         ( this.RuleDialog as ucBaseRuleDialog ).GetData( out _data, out _dataDescription);
      }
      #endregion
      #endregion
   }
}
