/*
 * Describes a rule condition that matches a file by its size, usable in a positive form
 * (FileIsOfSize) and a negated exception form (FileIsNotOfSize). The constructor loads fixed
 * metadata from string resources, checks the installed license once, and clears both the condition
 * and exception selections. Rule-editing code then sets or reads the selection flags and data
 * strings through properties. The editing control is built only when first requested and is shared
 * by both Update methods, which pass stored data through it to produce a matching description.
 */
using System;
using System.Text;
using System.Windows.Forms;

using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Admin.Common;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	public class CondFileSize : ICondition
	{
		IAlbeNixEmailComponent _component;
		/// <summary>
		/// Computed once in the constructor, so the property reports the license as it was when
		/// this object was created.
		/// </summary>
		bool _LicenseIsValid;
		
		#region Class Variables

		int _orderId;
		string _category;
		RuleConditionEnum _conditionConstant;
		RuleConditionEnum _exceptionConstant;
		string _name;
		string _description;
		
		// declare Condition and Exception variables
		bool _conditionSelected;
		bool _exceptionSelected;
		string _conditionData;
		string _conditionDataDescription;
		string _exceptionData;
		string _exceptionDataDescription;

		// declare values used to add details to rule summary
		string _unselectedDescription;
		string _selectedDescription;

		bool _needData;
		bool _archivingCondition;

		// must be initialised to null
		UserControl _ruleDialog;
		#endregion

		public CondFileSize(IAlbeNixEmailComponent component)
		{
			_component = component;

			// True only when the license application is one of these five types; any other value
			// makes the condition unlicensed.
			_LicenseIsValid = (component.Installation.License.Application == LicenseApplicationTypeEnum.Full ||
				component.Installation.License.Application == LicenseApplicationTypeEnum.Lite ||
				component.Installation.License.Application == LicenseApplicationTypeEnum.Archive ||
				component.Installation.License.Application == LicenseApplicationTypeEnum.InboundFilter ||
				component.Installation.License.Application == LicenseApplicationTypeEnum.Outbound);

			_orderId = 51;
			_category = Resources.ResourceUtils.GetString("PP4_RULES_CONDITIONS_CATEGORY_FILE");
			_conditionConstant = RuleConditionEnum.FileIsOfSize;
			_exceptionConstant = RuleConditionEnum.FileIsNotOfSize;
			_name = Resources.ResourceUtils.GetString("PP4_RULES_CONDITIONS_FILEISOFSIZE_NAME");
			_description = Resources.ResourceUtils.GetString("PP4_RULES_CONDITIONS_FILEISOFSIZE_DESC");
			_unselectedDescription = Resources.ResourceUtils.GetString("PP4_RULES_CONDITIONS_FILEISOFSIZE_UNSELECTED_DESC");
			_selectedDescription = Resources.ResourceUtils.GetString("PP4_RULES_CONDITIONS_FILEISOFSIZE_SELECTED_DESC");
			_needData = true;

			_archivingCondition = true;

			_ruleDialog = null;

			// Both resets leave the data strings empty rather than null, so ConditionHasData and
			// ExceptionHasData start out false.
			ResetConditionSelection();
			ResetExceptionSelection();
		}

		#region Public Property Implementations
		public bool RuleTypeIsValid(RuleTypeEnum type)
		{
			// Only inbound, outbound and internal rules accept this condition; any other rule type
			// returns false.
			return ((type == RuleTypeEnum.Inbound) ||
				(type == RuleTypeEnum.Outbound) ||
				(type == RuleTypeEnum.Internal));
		}

		public UserControl RuleDialog
		{
			get
			{
				// Created on first access and reused afterwards, so every caller, including the
				// Update methods, works with the same control instance.
				if (_ruleDialog == null)
					_ruleDialog = new ucCondFileSize(this);
				
				return _ruleDialog;
			}
		}

		public bool LicenseIsValid
		{
			get { return (_LicenseIsValid); }
		}

		public int OrderId
		{
			get { return (_orderId); }
		}

		public string Category
		{
			get { return (_category); }
		}

		public RuleConditionEnum ConditionConstant
		{
			get { return (_conditionConstant); }
		}

		public RuleConditionEnum ExceptionConstant
		{
			get { return (_exceptionConstant); }
		}

		public string Name
		{
			get { return (_name); }
		}
		public string Description
		{
			get { return (_description); }
		}
		public bool ConditionSelected
		{
			get { return (_conditionSelected); }
			set { _conditionSelected = value; }
		}

		public bool ExceptionSelected
		{
			get { return (_exceptionSelected); }
			set { _exceptionSelected = value; }
		}

		public bool ConditionHasData
		{
			// Both null and empty strings count as having no data.
			get { return !String.IsNullOrEmpty(_conditionData); }
		}

		public bool ExceptionHasData
		{
			get { return !String.IsNullOrEmpty(_exceptionData); }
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
			get { return (_unselectedDescription); }
		}

		public string SelectedDescription
		{
			get { return (_selectedDescription); }
		}

		public bool NeedData
		{
			get { return (_needData); }
		}

		public bool ArchivingCondition
		{
			get { return (_archivingCondition); }
		}

		#endregion
		public void ResetConditionSelection()
		{
			// Clears only the condition side; exception state is left unchanged.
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
		/// Loads the stored condition data into the shared dialog and then reads both the data and
		/// its description back, so the control may rewrite the data as well as regenerate the
		/// description. RuleDialog must derive from ucBaseRuleDialog; otherwise the cast yields
		/// null and the call throws.
		/// </summary>
		public void UpdateConditionDataDescription()
		{
			(RuleDialog as ucBaseRuleDialog).SetData(_component, _conditionData);
			(RuleDialog as ucBaseRuleDialog).GetData(out _conditionData, out _conditionDataDescription);
		}

		/// <summary>
		/// Same round trip as UpdateConditionDataDescription, but it reads and writes only the
		/// exception data and description, leaving the condition fields unchanged.
		/// </summary>
		public void UpdateExceptionDataDescription()
		{
			(RuleDialog as ucBaseRuleDialog).SetData(_component, _exceptionData);
			(RuleDialog as ucBaseRuleDialog).GetData(out _exceptionData, out _exceptionDataDescription);
		}
	}
}
