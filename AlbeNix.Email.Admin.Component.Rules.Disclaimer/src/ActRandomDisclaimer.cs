using System;
using System.Text;

using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

using System.Windows.Forms;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
 /// <summary>
 /// Rule action that appends a randomly chosen disclaimer; offered only when the license edition is
 /// in the allowed list and only for server setup rules.
 /// </summary>
 public class ActRandomDisclaimer : IAction
  {
   private IAlbeNixEmailComponent _component;
   private Boolean _LicenseIsValid;
   private Int32 _defOrderId;
   private Int32 _orderId;
   private String _category;
   private RuleSecondaryActionEnum _constant;
   private String _name;
   private String _description;
   private Boolean _selected;
   private String _data;
   private String _dataDescription;
   private String _unselectedDescription;
   private String _selectedDescription;
   private Boolean _needData;
   private UserControl _ruleDialog;

   /// <summary>
   /// License and text resources are read once here; a license change is not seen until a new
   /// instance is made.
   /// </summary>
   public ActRandomDisclaimer(IAlbeNixEmailComponent component)
    {
     // Store the component
     _component = component;

     // See if the license is valid for this feature
     _LicenseIsValid = component.Installation.License.Application == LicenseApplicationTypeEnum.ContentSecurityServer ||
                       component.Installation.License.Application == LicenseApplicationTypeEnum.Lanlaro ||
                       component.Installation.License.Application == LicenseApplicationTypeEnum.Smoelenboek ||
                       component.Installation.License.Application == LicenseApplicationTypeEnum.Small ||
                       component.Installation.License.Application == LicenseApplicationTypeEnum.Medium ||
                       component.Installation.License.Application == LicenseApplicationTypeEnum.Large ||                       
                       component.Installation.License.Application == LicenseApplicationTypeEnum.Custom;

     // Set that we want to be after append disclimer
     _orderId = 10;
     // Keep the starting order so ResetSelection can restore it after OrderId has been changed.
     _defOrderId = _orderId;

     // Set the info
     _category = ResourceUtils.GetString("PP4_RULES_ACTIONS_CATEGORY_MODIFYMESSAGE");
     _constant = RuleSecondaryActionEnum.ModifyMessageRandomDisclaimerAction;
     _name = ResourceUtils.GetString("PP4_RULES_ACTIONS_RANDOMDISCLAIMER_NAME");
     _description = ResourceUtils.GetString("PP4_RULES_ACTIONS_RANDOMDISCLAIMER_DESC");
     _unselectedDescription = ResourceUtils.GetString("PP4_RULES_ACTIONS_RANDOMDISCLAIMER_UNSELECTED_DESC");
     _selectedDescription = ResourceUtils.GetString("PP4_RULES_ACTIONS_RANDOMDISCLAIMER_SELECTED_DESC");

     // Set if it needs data
     _needData = true;

     // Set the rule dialog to null for now
     _ruleDialog = null;

     // Reset the data
     ResetSelection();
    }

   public Boolean RuleTypeIsValid(RuleTypeEnum type)
    {
     // Only valid for a server setup
     return type == RuleTypeEnum.ServerSetup;
    }

   public UserControl RuleDialog
    {
     // The panel is created once on first use and reused afterwards, so edits made in it persist
     // between visits.
     get 
      {
       // See if we already have it
       if (_ruleDialog == null)
        {
         // Make a new one
         _ruleDialog = new ucActRandomDisclaimer(this);
        }

       // Return what we have
       return _ruleDialog;
      }
    }

   public Int32 OrderId
    {
     get { return _orderId; }
     // Changing this only lasts until the next ResetSelection, which puts it back to the default.
     set { _orderId = value; }
    }

   public Int32 DefaultOrderId
    {
     get { return (_defOrderId); }
    }


   public Boolean LicenseIsValid
    {
     get { return (_LicenseIsValid); }
    }

   public String Category
    {
     get { return (_category); }
    }

   public RuleSecondaryActionEnum Constant
    {
     get { return (_constant); }
    }

   public String Name
    {
     get { return (_name); }
    }

   public String Description
    {
     get { return (_description); }
    }

   public Boolean Selected
    {
     get { return (_selected); }
     set { _selected = value; }
    }

   public Boolean HasData
    {
     // An empty string counts as no data, which is the state ResetSelection leaves behind.
     get { return !(String.IsNullOrEmpty(_data)); }
    }

   public String Data
    {
     get { return (_data); }
     set { _data = value; }
    }

   public String DataDescription
    {
     get { return (_dataDescription); }
     set { _dataDescription = value; }
    }

   public String UnselectedDescription
    {
     get { return (_unselectedDescription); }
    }

   public String SelectedDescription
    {
     get { return (_selectedDescription); }
    }

   public Boolean NeedData
    {
     get { return (_needData); }
    }
   
   /// <summary>
   /// Clears the chosen settings so HasData becomes false, and restores the default order position.
   /// </summary>
   public void ResetSelection()
    {
     // Reset the selection, data and data description to false
     _selected = false;
     _data = "";
     _dataDescription = "";

     // Set the order id back to its default
     _orderId = _defOrderId;

    }

   /// <summary>
   /// Round-trips the stored data through the settings panel so the panel can rebuild both the
   /// normalised data and its readable summary; this creates the panel if it does not exist yet.
   /// </summary>
   public void UpdateDataDescription()
    {
     // Set the data in the rule dialog
     (RuleDialog as ucBaseRuleDialog).SetData(_component, _data);

     // Retrieve it from the user control
     (RuleDialog as ucBaseRuleDialog).GetData(out _data, out _dataDescription);
    }
  }

}
