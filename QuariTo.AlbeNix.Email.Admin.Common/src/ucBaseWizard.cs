/*
 * Base user control for the steps of a wizard or properties dialog. Its virtual hooks for
 * initialisation, validation, navigation and property load/save return blank or accepting defaults
 * that subclasses can override. It holds the folder and item data list that a step works on, and
 * derives the installation, component and computer from the folder. Rule description updates and
 * reads go to the description control of the frmWizard or frmProperties that hosts the control,
 * and exceptions are shown in frmException.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
	/// <summary>
	/// This class provides the base logic for all wizard controls
	/// </summary>
	public class ucBaseWizard : System.Windows.Forms.UserControl
	{

		private bool _loading;
		/// <summary>
		/// Must be set before Installation, Component or Computer is read, because each of them
		/// dereferences it.
		/// </summary>
		private IAlbeNixEmailFolder _folder;
		
		/// <summary>
		/// Passed to the rule description helpers whenever descriptions are refreshed.
		/// </summary>
		private ItemDataList _itemdatalist;
		
		private bool _propertiesmode;

		/// <summary>
		/// The override texts default to empty strings and OverrideItem defaults to null. This
		/// class only stores them.
		/// </summary>
		private string _overridetitle = "";
		private string _overridetitledesc = "";
		private string _overrideinfotext = "";
        private object _overrideitem = null;
		
		/// <summary>
		/// Defaults to 400 by 150 pixels until a caller assigns MinSize.
		/// </summary>
		private Size _minsize = new Size(400,150);

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// ucBaseWizard
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Name = "ucBaseWizard";
			this.ResumeLayout(false);
		}

		#region Public Methods

		/// <summary>
		/// The default setup returns empty texts, no images, step 0 of 0, and both Back and Next
		/// disabled.
		/// </summary>
		public virtual void Init(out string Title, out string TitleDesc, out string InformationText, out System.Drawing.Image WizardImage, 
			out System.Drawing.Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
		{
			Title = "";
			TitleDesc = "";
			InformationText = "";
			WizardImage = null;
			PropertiesImage = null;
			StepIndex = 0;
			StepCount = 0;
			EnableBack = false;
			EnableNext = false;
		}

		/// <summary>
		/// Accepts by default. UpdateRuleDescription calls it with messages off and ignores the
		/// result.
		/// </summary>
		public virtual bool ValidateData(bool ShowMessages)
		{
			return true;
		}

		/// <summary>
		/// Both navigation hooks return null here. The return type lets an override hand back
		/// another ucBaseWizard step.
		/// </summary>
		public virtual ucBaseWizard GetNextStep()
		{
			return null;
		}

		public virtual ucBaseWizard GetPrevStep()
		{
			return null;
		}

		public virtual void Leaving()
		{
		}

		#endregion

		#region Protected Methods and Properties

		public bool Loading
		{
			get{return _loading;}
			set{_loading = value;}
		}
		
		public IAlbeNixEmailFolder Folder
		{
			get{return _folder;}
			set{_folder = value;}
		}

		public IAlbeNixEmailInstallation Installation
		{
			// Casts the folder's installation to the AlbeNix interface. An installation of any
			// other type throws InvalidCastException.
			get{return (IAlbeNixEmailInstallation) _folder.Installation;}
		}

		public IAlbeNixEmailComponent Component
		{
			get{return _folder.Component;}
		}

		public IAlbeNixEmailComputer Computer
		{
			get{return (IAlbeNixEmailComputer) _folder.Installation.Computer;}
		}

		public ItemDataList ItemDataList
		{
			get{return _itemdatalist;}
			set{_itemdatalist = value;}
		}

		#endregion

		#region Properties Methods

		/// <summary>
		/// Properties-mode hooks. The base class loads and saves nothing and reports success.
		/// </summary>
		public virtual bool LoadPropertyData(object Item)
		{
			return true;
		}

		public virtual bool SavePropertyData()
		{
			return true;
		}

		public bool PropertiesMode
		{
			get{return _propertiesmode;}
			set{_propertiesmode = value;}
		}

        #endregion

        #region Rule Description

        /// <summary>
        /// This method updates the detailed description about a rule shown by a control. It then updates
        /// the status (can be called by itself)
        /// </summary>
        public virtual void UpdateRuleDescription(RuleDescriptionTypeEnum type, bool UpdateOnlyStatus)
        {
            try
            {
                // Only a host form of type frmWizard or frmProperties is updated. In any other
                // form, or with no form, nothing happens.
                if (FindForm() is frmWizard)
                {
                    // Validation runs without messages before the description is rebuilt, and its
                    // result does not stop the update.
                    ValidateData(false);

                    switch (type)
                    {
                        case RuleDescriptionTypeEnum.PolicyRule:

                            // When UpdateOnlyStatus is set, the description text is kept and only
                            // its status is refreshed. Enum values other than the three handled
                            // here do nothing after validation.
                            if (!UpdateOnlyStatus)
                    {
                                RuleDescriptionUtils.UpdateRuleDescription((FindForm() as frmWizard).DescriptionControl, ItemDataList);
                            }

                            RuleDescriptionUtils.UpdateRuleDescriptionStatus((FindForm() as frmWizard).DescriptionControl, ItemDataList);
                            break;

                        case RuleDescriptionTypeEnum.ArchivingRule:

                            if (!UpdateOnlyStatus)
                            {
                                RuleDescriptionUtils.UpdateArchiveRuleDescription((FindForm() as frmWizard).DescriptionControl, ItemDataList);
                            }

                            RuleDescriptionUtils.UpdateArchiveRuleDescriptionStatus((FindForm() as frmWizard).DescriptionControl, ItemDataList);
                            break;

                        case RuleDescriptionTypeEnum.ReportingRule:

                            if (!UpdateOnlyStatus)
                            {
                                RuleDescriptionUtils.UpdateFolderReportDescription((FindForm() as frmWizard).DescriptionControl, ItemDataList);
                            }

                            RuleDescriptionUtils.UpdateFolderReportDescriptionStatus((FindForm() as frmWizard).DescriptionControl, ItemDataList);
                            break;
            }
				}

                // Mirrors the frmWizard branch, using the properties form's description control.
                if (FindForm() is frmProperties)
				{
                    ValidateData(false);
				
                    switch (type)
                    {
                        case RuleDescriptionTypeEnum.PolicyRule:

                            if (!UpdateOnlyStatus)
                {
                                RuleDescriptionUtils.UpdateRuleDescription((FindForm() as frmProperties).DescriptionControl, ItemDataList);
                    }

                            RuleDescriptionUtils.UpdateRuleDescriptionStatus((FindForm() as frmProperties).DescriptionControl, ItemDataList);
                            break;

                        case RuleDescriptionTypeEnum.ArchivingRule:

                            if (!UpdateOnlyStatus)
                            {
                                RuleDescriptionUtils.UpdateArchiveRuleDescription((FindForm() as frmProperties).DescriptionControl, ItemDataList);
                            }

                            RuleDescriptionUtils.UpdateArchiveRuleDescriptionStatus((FindForm() as frmProperties).DescriptionControl, ItemDataList);
                            break;

                        case RuleDescriptionTypeEnum.ReportingRule:

                            if (!UpdateOnlyStatus)
                            {
                                RuleDescriptionUtils.UpdateFolderReportDescription((FindForm() as frmProperties).DescriptionControl, ItemDataList);
                            }

                            RuleDescriptionUtils.UpdateFolderReportDescriptionStatus((FindForm() as frmProperties).DescriptionControl, ItemDataList);
                            break;
                    }
                }
			} 
			catch (Exception e)
			{
				// Any exception from validation or the helpers is shown in a modal dialog instead
				// of reaching the caller.
				frmException ExceptionForm = new frmException (e);
				ExceptionForm.ShowDialog();
			}
		}

		/// <summary>
		/// This property holds the current detailed description (taken from the form)
		/// </summary>
		public virtual string RuleDescription
		{
			get
			{
				try
				{
					// Reads the text of the host form's description control.
					if (FindForm() is frmWizard)
					{
						return (FindForm() as frmWizard).DescriptionControl.Text;
					} 
					else if (FindForm() is frmProperties)
					{
						return (FindForm() as frmProperties).DescriptionControl.Text;
					}
				}
				catch (Exception e)
				{
					frmException ExceptionForm = new frmException (e);
					ExceptionForm.ShowDialog();
				}

				// Returns empty text when there is no frmWizard or frmProperties host, or after an
				// exception has been shown.
				return "";
			}
		}

		#endregion


		public string OverrideTitle
		{
			get{return _overridetitle;}
			set{_overridetitle = value;}
		}

		public string OverrideTitleDesc
		{
			get{return _overridetitledesc;}
			set{_overridetitledesc = value;}
		}

        public object OverrideItem
		{
			get{return _overrideitem;}
			set{_overrideitem = value;}
		}

		public string OverrrideInformationText
		{
			get{return _overrideinfotext;}
			set{_overrideinfotext = value;}
		}

		public Size MinSize
		{
			get{return _minsize;}
			set{_minsize = value;}
		}
	
	}
}
