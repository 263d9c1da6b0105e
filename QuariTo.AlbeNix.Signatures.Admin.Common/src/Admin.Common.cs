/*
 * Looks up and opens topics in a localized compiled help file for the admin wizards, and supplies
 * an exception type, a status-bar event argument type and a license object. The ShowWizardHelp
 * overloads all end in the four-argument form. It picks a topic from the component name and the
 * calling control's name, then falls back to system pages keyed by control name alone, then hands
 * the topic to ShowHelp. ShowHelp and ShowHelpIndex resolve the same localized PPOS.chm path,
 * check that it exists and report failures in message boxes instead of throwing. The license class
 * either keeps fixed defaults or fills itself once, in its constructor, from a decoder fed by the
 * installation's license table and remote registry.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Collections;
using System.Text;
using Microsoft.Win32;
using System.Security.Permissions;

using QuariTo.AlbeNix.Signatures.Common;
using QuariTo.AlbeNix.Signatures.Resources;
using QuariTo.Data.Common;
using QuariTo.Common;
using QuariTo.Registry;
using QuariTo.AlbeNix.Signatures.Data.Common;
using Settings = QuariTo.AlbeNix.Signatures.Common.Settings;

namespace QuariTo.AlbeNix.Signatures.Admin.Common
{
    /// <summary>
    /// Static entry points for help display; ShowHelp and ShowHelpIndex catch their own exceptions
    /// and show them, so callers get no error back.
    /// </summary>
    public static class HelpUtils
    {
        /// <summary>
        /// Opens the index of the help file for the current ResourceUtils.Language, using the
        /// localized subfolder of the portal help path.
        /// </summary>
        public static void ShowHelpIndex(Control sender)
        {
            try
            {
                string filename = PathUtils.GetLocalizedSubfolderFilename(ProductInformation.GetPath(ProductTypeEnum.Portal, AlbeNixPathEnum.Help), "PPOS.chm", ResourceUtils.Language);

                // Checking first turns a missing file into a message that carries the full
                // resolved path, instead of a failure raised from the help viewer.
                if (!File.Exists(filename))
                {
                    MessageBox.Show(ResourceUtils.GetString("HELPUTILS_HELPFILENOTFOUND", new object[] { "File not found (" + filename + ")" }), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                Help.ShowHelpIndex(sender, filename);
            }
            catch (Exception ex)
            {
                // Catches failures from path resolution as well as from Help.ShowHelpIndex, and
                // shows only the exception message in the same not-found text.
                MessageBox.Show(ResourceUtils.GetString("HELPUTILS_HELPFILENOTFOUND", new object[] { ex.Message }), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens one topic, given as a page name such as "Security.htm", inside the localized help
        /// file; the path checks and error handling match ShowHelpIndex.
        /// </summary>
        public static void ShowHelp(Control sender, string Link)
        {
            try
            {
                // When the ShowHelpLink registry value reads as true, the raw page name is shown
                // first, and then the help opens as usual.
                if (RegistryAccess.GetLMValue(ProductTypeEnum.Portal, "ShowHelpLink", false))
                {
                    MessageBox.Show(Link);
                }

                string filename = PathUtils.GetLocalizedSubfolderFilename(ProductInformation.GetPath(ProductTypeEnum.Portal, AlbeNixPathEnum.Help), "PPOS.chm", ResourceUtils.Language);

                if (!File.Exists(filename))
                {
                    MessageBox.Show(ResourceUtils.GetString("HELPUTILS_HELPFILENOTFOUND", new object[] { "File not found (" + filename + ")" }), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // The keyword is built as file name, "::", then page, so the link "ExcludeIP.htm"
                // becomes "PPOS.chm::ExcludeIP.htm".
                Help.ShowHelp(sender, filename, string.Format("{0}::{1}", "PPOS.chm", Link));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ResourceUtils.GetString("HELPUTILS_HELPFILENOTFOUND", new object[] { ex.Message }), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Passes an empty AdditionalInfo and TabIndex 0 to the full overload.
        /// </summary>
        public static void ShowWizardHelp(Control sender, IAlbeNixSignaturesComponent component)
        {
            ShowWizardHelp(sender, component, "");
        }

        /// <summary>
        /// Passes TabIndex 0 to the full overload.
        /// </summary>
        public static void ShowWizardHelp(Control sender, IAlbeNixSignaturesComponent component, string AdditionalInfo)
        {
            ShowWizardHelp(sender, component, AdditionalInfo, 0);
        }

        /// <summary>
        /// Picks a help page from the component's Name and the sender control's Name, then either
        /// opens it or reports that no help exists. There is no try block here, so a null component
        /// or sender throws NullReferenceException to the caller.
        /// </summary>
        public static void ShowWizardHelp(Control sender, IAlbeNixSignaturesComponent component, string AdditionalInfo, int TabIndex)
        {
            {
                string Link = "";

                // String switches compare exactly and case-sensitively, so the component name must
                // match the DLL file name character for character.
                switch (component.Name)
                {
                    // The Templates component has no ucStep4 page, but it does have a
                    // ucStepMergeFields page.
                    case "AlbeNix.Signatures.Admin.Component.Templates.dll":
                        switch (sender.Name)
                        {
                            case "ucStep0":
                                Link = "SignatureWizard.htm";
                                break;
                            case "ucStep1":
                                Link = "SignatureWizard1.htm";
                                break;
                            case "ucStep2":
                                Link = "SignatureWizard2.htm";
                                break;
                            case "ucStep3":
                                Link = "SignatureWizard3.htm";
                                break;
                            case "ucStepMergeFields":
                                Link = "DirectoryFields.htm";
                                break;
                        }
                        break;
                    // Example: component "AlbeNix.Signatures.Admin.Component.Exchange.dll" with
                    // sender "ucStep4" gives "ExchangeWizard4.htm".
                    case "AlbeNix.Signatures.Admin.Component.Exchange.dll":
                        switch (sender.Name)
                        {
                            case "ucStep0":
                                Link = "ExchangeWizard.htm";
                                break;
                            case "ucStep1":
                                Link = "ExchangeWizard1.htm";
                                break;
                            case "ucStep2":
                                Link = "ExchangeWizard2.htm";
                                break;
                            case "ucStep3":
                                Link = "ExchangeWizard3.htm";
                                break;
                            case "ucStep4":
                                Link = "ExchangeWizard4.htm";
                                break;
                        }
                        break;
                    case "AlbeNix.Signatures.Admin.Component.GoogleApps.dll":
                        switch (sender.Name)
                        {
                            case "ucStep0":
                                Link = "GoogleAppsWizard.htm";
                                break;
                            case "ucStep1":
                                Link = "GoogleAppsWizard1.htm";
                                break;
                            case "ucStep2":
                                Link = "GoogleAppsWizard2.htm";
                                break;
                            case "ucStep3":
                                Link = "GoogleAppsWizard3.htm";
                                break;
                            case "ucStep4":
                                Link = "GoogleAppsWizard4.htm";
                                break;
                            // Only the GoogleApps and Office365 components map a ucCredentials
                            // control.
                            case "ucCredentials":
                                Link = "GoogleAppsCredentials.htm";
                                break;
                        }
                        break;
                    case "AlbeNix.Signatures.Admin.Component.Office365.dll":
                        switch (sender.Name)
                        {
                            case "ucStep0":
                                Link = "Office365Wizard.htm";
                                break;
                            case "ucStep1":
                                Link = "Office365Wizard1.htm";
                                break;
                            case "ucStep2":
                                Link = "Office365Wizard2.htm";
                                break;
                            case "ucStep3":
                                Link = "Office365Wizard3.htm";
                                break;
                            case "ucStep4":
                                Link = "Office365Wizard4.htm";
                                break;
                            case "ucCredentials":
                                Link = "Office365Credentials.htm";
                                break;
                        }
                        break;
                    case "AlbeNix.Signatures.Admin.Component.Outlook.dll":
                        switch (sender.Name)
                        {
                            case "ucStep0":
                                Link = "OutlookWizard.htm";
                                break;
                            case "ucStep1":
                                Link = "OutlookWizard1.htm";
                                break;
                            case "ucStep2":
                                Link = "OutlookWizard2.htm";
                                break;
                            case "ucStep3":
                                Link = "OutlookWizard3.htm";
                                break;
                            case "ucStep4":
                                Link = "OutlookWizard4.htm";
                                break;
                        }
                        break;
                }

                // Reached when the component name is unknown or the control has no page for that
                // component. These pages depend only on the control name, so for example an
                // Outlook component with sender "ucStepSecurity" still gets "Security.htm".
                if (Link.Length == 0)
                {
                    switch (sender.Name)
                    {
                        case "ucStepSysNotification":
                            Link = "SysConfigSystemNotifications.htm";
                            break;
                        case "ucStepSysExclude":
                            Link = "ExcludeIP.htm";
                            break;
                        case "ucStepSysParams":
                            Link = "SystemParameters.htm";
                            break;
                        case "ucStepModified":
                            Link = "Modified.htm";
                            break;
                        case "ucStepComponent":
                            Link = "CompComponentProp.htm";
                            break;
                        case "ucStepSecurity":
                            Link = "Security.htm";
                            break;
                        case "ucStepSISA":
                            Link = "EmailModifications.htm";
                            break;
                    }
                }

                // The return skips the not-implemented message; a missing help file is then
                // reported by ShowHelp, not here.
                if (Link.Length > 0)
                {
                    ShowHelp(sender, Link);
                    return;
                }
            }

            // Shown when neither mapping gives a page, for example a sender named "ucStep5" under
            // any component.
            MessageBox.Show(ResourceUtils.GetString("HELPUTILS_HELPNOTIMPLEMENTED"), ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"),
                    MessageBoxButtons.OK, MessageBoxIcon.Information);

        }
    }

    /// <summary>
    /// The exception that is thrown when trying to access a database that is not connected.
    /// The <see cref="QuariTo.Data.Common.IInterface">connection object</see> for the component/addin is null.
    /// </summary>
    public class NotConnectedException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NotConnectedException"/> class.
        /// </summary>
        public NotConnectedException()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NotConnectedException"/> class with a specified error message.
        /// </summary>
        /// <param name="error">The message that describes the error.</param>
        public NotConnectedException(string error)
            : base(error)
        {
        }
    }


    /// <summary>
    /// Carries the name of the file that failed to load together with the error message.
    /// </summary>
    public class ComponentLoadException : Exception
    {
        private string _fileName;

        public ComponentLoadException()
            : base()
        {
            // The parameterless constructor stores an empty string, so Filename is never null from
            // this path.
            _fileName = "";
        }

        /// <summary>
        /// filename goes to Filename, and error becomes the exception Message.
        /// </summary>
        public ComponentLoadException(string filename, string error)
            : base(error)
        {
            _fileName = filename;
        }

        public string Filename
        {
            get { return _fileName; }
        }
    }


	/// <summary>
	/// Immutable payload for status-bar updates; all three values are fixed at construction.
	/// </summary>
	public class StatusBarUpdateEventArgs : EventArgs
	{
		private readonly string szText;
		private readonly string szItemCount;
		private readonly int nProgress;
			
		public StatusBarUpdateEventArgs(string Text, string ItemCount, int Progress)
		{
			szText = Text;
			nProgress = Progress;
			szItemCount = ItemCount;
		}
			
		/// <summary>
		/// Returns the constructor's Text argument.
		/// </summary>
		public string Action
		{
			get
			{
				return szText;
			}
		}

		public string ItemCount
		{
			get
			{
				return szItemCount;
			}
		}

		/// <summary>
		/// The range of the progress value is not checked here; it is passed through as given.
		/// </summary>
		public int Progress
		{
			get
			{
				return nProgress;
			}
		}		
	}

    /// <summary>
    /// Holds a decoded license; every property is read-only and is set only in a constructor.
    /// </summary>
    public class AlbeNixSignaturesLicense : IAlbeNixSignaturesLicense
    {
        private bool _isValid;
        private LicenseApplicationTypeEnum _app;
        private LicenseProductTypeEnum _type;
        private int _userCount;
        private DateTime _expires;

        /// <summary>
        /// Default state: Unknown application, Free type, zero users and expiry at the current
        /// calendar's earliest supported date; _isValid keeps its default of false.
        /// </summary>
        public AlbeNixSignaturesLicense()
        {
            _app = LicenseApplicationTypeEnum.Unknown;
            _type = LicenseProductTypeEnum.Free;
            _userCount = 0;
            _expires = System.Globalization.CultureInfo.CurrentCulture.Calendar.MinSupportedDateTime;
        }

        /// <summary>
        /// Reads the product serial numbers through the installation's configuration pipe, decodes
        /// them against the installation computer's product version and a registry stamp, then
        /// copies the results.
        /// </summary>
        public AlbeNixSignaturesLicense(IAlbeNixSignaturesInstallation installation)
        {
            // The remote registry connection is needed only for GetStamp; the using block disposes
            // it once the decoder has been built.
            using (IRemoteRegistryAccess ra = RemoteRegistryAccess.Connect(installation.Computer))
            {
                TableLicense licenseTable = new TableLicense(installation, installation.AlbeNixComputer.Pipes.Configuration);
                // The serial numbers are wrapped in a new ArrayList, and the stamp is read under
                // the product type name from the common settings.
                QuariTo.Licenses.Decoder decoder = new QuariTo.Licenses.Decoder(new ArrayList(licenseTable.ProductSerialNumbers), ProductInformation.GetAlbeNixVersion(installation.Computer), ra.GetStamp(Settings.CommonSettings.Default.ProductTypeName));


                // Validity is copied even when the decoder returns no application name.
                _isValid = decoder.IsValid;
                // An empty or null application name means nothing usable was decoded, so the other
                // fields fall back to defaults.
                if (!String.IsNullOrEmpty(decoder.Application))
                {
                    // Enum.Parse accepts a member name or a numeric string and throws
                    // ArgumentException for anything else; nothing here catches it, so the
                    // constructor fails. decoder.Type is parsed the same way.
                    _app = (LicenseApplicationTypeEnum)Convert.ToInt32(Enum.Parse(typeof(LicenseApplicationTypeEnum), decoder.Application));
                    _type = (LicenseProductTypeEnum)Convert.ToInt32(Enum.Parse(typeof(LicenseProductTypeEnum), decoder.Type));
                    _userCount = (int)decoder.UserCount;
                    _expires = decoder.Expires;
                }
                else
                {
                    _app = LicenseApplicationTypeEnum.Unknown;
                    // Type falls back to the enum's default value, which is its zero value.
                    _type = default(LicenseProductTypeEnum);
                    _userCount = 0;
                    _expires = System.Globalization.CultureInfo.CurrentCulture.Calendar.MinSupportedDateTime;                  
                }
            }
        }

        #region IAlbeNixSignaturesLicense Members

        public bool IsValid
        {
            get { return _isValid; }
        }

        public LicenseApplicationTypeEnum Application
        {
            get { return _app; }
        }

        public LicenseProductTypeEnum Type
        {
            get { return _type; }
        }

        public int UserCount
        {
            get { return _userCount; }
        }

        public DateTime Expires
        {
            get { return _expires; }
        }
        #endregion

    }
}
