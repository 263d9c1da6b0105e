/*
 * Exposes the settings, license and performance counters of one installation's Kaspersky engine,
 * stored through the settings and license tables of the given data session manager. Each setting
 * property loads its value from TableSettings on its first get, creating the setting with a
 * default if it is absent, then caches it in a nullable field. Setters update the cache and write
 * through at once. License picks the newest valid Kaspersky license and sends expiry notifications
 * when read, and Scan checks Enable and License before handing the file to AntiVirusScanner.
 * Reload empties the table caches and the cached fields so later reads go back to storage.
 */
using System;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.Logging;
using QuariTo.AlbeNix.Email.Engine.SystemEvents;

namespace QuariTo.AlbeNix.Email.AntiVirus
{
    /// <summary>
    /// Represents an installed instance of the Kapsersky anti virus engine.
    /// </summary>
    public class KasperskyAntiVirusInstance : MarshalByRefObject, IAntiVirusInstance
    {
        /// <summary>
        /// Cached setting value; null means it has not been read from TableSettings yet.
        /// </summary>
        private bool? _enable;
        private IAntiVirusEngine _engine;
        private IInstallation _installation;
        private IDataSessionManager _dsm;

        /// <summary>
        /// Cached best license, chosen by the License getter and cleared by AddNewLicense and
        /// Reload.
        /// </summary>
        private ISimpleLicense _license;

        private int? _disclaimerTemplateId;

        private IAntiVirusStatistics _statistics;

        /// <summary>
        /// Cached action ids; null here means either not loaded yet or stored as null, so a stored
        /// null is read again on every get.
        /// </summary>
        private int? _infectedGenericActionId;
        private int? _suspiciousGenericActionId;
        private int? _passwordProtectedGenericActionId;

        public KasperskyAntiVirusInstance(IAntiVirusEngine engine, IInstallation installation, IDataSessionManager dsm)
        {
            // All caches start empty, so the first read of each property goes to the tables.
            _enable = null;

            _engine = engine;
            _installation = installation;
            _dsm = dsm;

            _license = null;
            _disclaimerTemplateId = null;

            _statistics = null;

            _infectedGenericActionId = null;
            _suspiciousGenericActionId = null;
            _passwordProtectedGenericActionId = null;
        }


        #region IAntiVirusInstance Members

        /// <summary>
        /// Gets the installation that this anti virus manager is for.
        /// </summary>
        public IInstallation Installation
        {
            get { return _installation; }
        }

        /// <summary>
        /// Gets or sets whether the anti virus manager is enabled.
        /// </summary>
        public bool Enable
        {
            get
            {
                // A stored false is cached as false, not null, so the table is read only once
                // until a new instance is made.
                if (_enable == null)
                {
                    using (TableSettings table_settings = new TableSettings(_installation, _dsm))
                    {
                        ISetting setting_enable = table_settings.GetSettingByName("PPE_KAV_ENABLE");

                        if (setting_enable == null)
                        {
                            // A missing enable setting is created with true, so a new installation
                            // reads as enabled; UpdateSetting returns the setting, whose Data then
                            // holds that value.
                            setting_enable = table_settings.UpdateSetting(new User("AlbeNix"), SettingTypeEnum.Installation, "PPE_KAV_ENABLE", SettingVersionEnum.Invalid, true);
                        }

                        // The unboxing cast expects Data to hold a bool.
                        _enable = (bool)setting_enable.Data;
                    }
                }

                return _enable.Value;
            }

            set
            {
                // The cache is set before the write, so it keeps the new value even if
                // UpdateSetting throws.
                _enable = value;

                using (TableSettings table_settings = new TableSettings(_installation, _dsm))
                {
                    table_settings.UpdateSetting(new User("AlbeNix"), SettingTypeEnum.Installation, "PPE_KAV_ENABLE", SettingVersionEnum.Invalid, _enable);
                }
            }
        }

        /// <summary>
        /// Gets the anti virus engine for this anit virus manager instance.
        /// </summary>
        public IAntiVirusEngine Engine
        {
            get { return _engine; }
        }

        /// <summary>
        /// Gets the current license for this anti virus instance.
        /// </summary>
        public ISimpleLicense License
        {
            get
            {
                // Only the first read, or the first after AddNewLicense or Reload, scans the
                // table; later reads reuse the cached choice.
                if (_license == null)
                {
                    using (TableLicense table_license = new TableLicense(_installation, _dsm))
                    {
                        foreach (ILicense l in table_license.GetLicensesByApplicationType(LicenseApplicationTypeEnum.Kaspersky))
                        {
                            if (l.IsValid)
                            {
                                // Among valid licenses the one with the latest Expires wins; with
                                // two valid licenses ending in March and June, the June one is
                                // kept.
                                if ((_license == null) || (_license.Expires < l.Expires))
                                {
                                    _license = l.GetAsSimpleLicense();
                                }
                            }
                        }
                    }
                }

                // These checks run on every read of License, cached or not, so each read on a
                // matching day sends the notification again.
                if (_license != null && _license.IsValid)
                {
                    // Matches on calendar date only: if today is the 3rd and the license expires
                    // any time on the 10th, the 7-day notification is sent.
                    if (DateTime.Now.AddDays(7).Date == _license.Expires.Date)
                    {
                        using (SystemNotifciations s = new SystemNotifciations((Log)null, _dsm, _installation))
                        {
                            s.Kav7DaysNotification();
                        }
                    }
                    else if (DateTime.Now.AddDays(1).Date == _license.Expires.Date)
                    {
                        using (SystemNotifciations s = new SystemNotifciations((Log)null, _dsm, _installation))
                        {
                            s.Kav1DayNotification();
                        }
                    }
                }
                else
                {
                    // With no license or an invalid one, the expired notification is sent only
                    // while the engine is enabled; reading Enable may itself create the enable
                    // setting.
                    if (Enable)
                    {
                        using (SystemNotifciations s = new SystemNotifciations((Log)null, _dsm, _installation))
                        {
                            s.KavExpired();
                        }
                    }
                }


                return _license;
            }
        }

        /// <summary>
        /// Gets the performance counters for this anti virus manager instance.
        /// </summary>
        public IAntiVirusStatistics Statistics
        {
            get
            {
                if (_statistics == null)
                {
                    // The counter category and its help text come from resources, and the
                    // installation name serves as the counter instance, so each installation gets
                    // its own counters.
                    _statistics = new AntiVirusStatistics(ResourceUtils.GetString("PP4_KASPERSKY_PERFCOUNTER_CATEGORY"), ResourceUtils.GetString("PP4_KASPERSKY_PERFCOUNTER_CATEGORY_HELP"), _installation.Name);
                }

                return _statistics;
            }
        }

        /// <summary>
        /// Gets or sets the template id to use for disclaimers for this anti virus manager instance.
        /// </summary>
        public int? DisclaimerTemplateId
        {
            get
            {
                if (_disclaimerTemplateId == null)
                {
                    using (TableSettings table_settings = new TableSettings(_installation, _dsm))
                    {
                        ISetting setting_disclaimertemplateid = table_settings.GetSettingByName("PPE_KAV_DISCALIMER");

                        if (setting_disclaimertemplateid == null)
                        {
                            // A missing disclaimer setting is created with a null value, so
                            // DisclaimerTemplateId returns null until one is set.
                            setting_disclaimertemplateid = table_settings.UpdateSetting(new User("AlbeNix"), SettingTypeEnum.Installation, "PPE_KAV_DISCALIMER", SettingVersionEnum.Invalid, null);
                        }

                        // The cast to int? expects Data to hold an int or null.
                        _disclaimerTemplateId = (int?)setting_disclaimertemplateid.Data;
                    }
                }

                return _disclaimerTemplateId;
            }

            set
            {
                _disclaimerTemplateId = value;

                using (TableSettings table_settings = new TableSettings(_installation, _dsm))
                {
                    table_settings.UpdateSetting(new User("AlbeNix"), SettingTypeEnum.Installation, "PPE_KAV_DISCALIMER", SettingVersionEnum.Invalid, value);
                }
            }
        }

        /// <summary>
        /// Adds a new license for this anti virus instances.
        /// </summary>
        /// <param name="user"></param>
        /// <param name="serialNumber"></param>
        public AddLicenseResultEnum AddNewLicense(IUser user, string serialNumber)
        {
            // Clearing the cache first makes the next License read rescan the table, whatever this
            // method returns.
            _license = null;

            // Builds a license object from the serial number alone, with id -1, only to inspect
            // its application, expiry and validity; nothing is stored here.
            TableLicense.License license = new TableLicense.License(_installation, -1, serialNumber, new UserModification(user, DateTime.Now), new UserModification(user, DateTime.Now));

            // Checks run in a fixed order, so a serial for another application returns
            // MismatchEngine even if it is also expired or invalid.
            if (license.Application != LicenseApplicationTypeEnum.Kaspersky)
            {
                return AddLicenseResultEnum.MismatchEngine;
            }

            // A serial whose Expires is earlier than the current time returns Expired before its
            // validity is checked.
            if (license.Expires < DateTime.Now)
            {
                return AddLicenseResultEnum.Expired;
            }

            if (!license.IsValid)
            {
                return AddLicenseResultEnum.Invalid;
            }
            else
            {
                using (TableLicense table_license = new TableLicense(_installation, _dsm))
                {
                    // The serial number, not the temporary license object, is what gets stored in
                    // the license table.
                    table_license.AddLicense(user, serialNumber);
                }

                return AddLicenseResultEnum.Ok;
            }
        }

        /// <summary>
        /// Checks a file for virus(this method is primarly used for testings).
        /// </summary>
        /// <param name="file">The file to scan.</param>
        /// <param name="options">Options for the scanner.</param>
        /// <returns>A struct of type AntiVirusScanResult where all fields are assigned data.</returns>
        public AntiVirusScanResult Scan(string file, AntiVirusEngineScanOptionsEnum options)
        {
            // A disabled engine returns Disabled without touching the license or the engine.
            if (!Enable)
            {
                return new AntiVirusScanResult(AntiVirusScanResultEnum.Disabled);
            }

            // Each read of License here runs its notification checks again; the separate Expires
            // test rejects a license past its expiry even if IsValid reports true.
            if ((License == null) || (!License.IsValid) || (License.Expires < DateTime.Now))
            {
                return new AntiVirusScanResult(AntiVirusScanResultEnum.Expired);
            }

            // The scanner is disposed after each scan; a new one is made for every call.
            using (AntiVirusScanner scanner = new AntiVirusScanner(_engine))
            {
                return scanner.Scan(file, options);
            }
        }

        /// <summary>
        /// Gets or sets the generic action id to use for infected files.
        /// </summary>
        /// <remarks>Affects configured rules using actions of AntiVirusInfectedContains, AntiVirusInfectedAttachment, AntiVirusInfected</remarks>
        public int? InfectedGenericActionId
        {
            get
            {
                if (_infectedGenericActionId == null)
                {
                    using (TableSettings table_settings = new TableSettings(_installation, _dsm))
                    {
                        ISetting setting_infectedactionid = table_settings.GetSettingByName("PPE_KAV_INFECTED_ACTION");

                        if (setting_infectedactionid == null)
                        {
                            // A missing infected-action setting is created with a null value.
                            setting_infectedactionid = table_settings.UpdateSetting(new User("AlbeNix"), SettingTypeEnum.Installation, "PPE_KAV_INFECTED_ACTION", SettingVersionEnum.Invalid, null);
                        }

                        _infectedGenericActionId = (int?)setting_infectedactionid.Data;
                    }
                }

                return _infectedGenericActionId;
            }

            set
            {
                _infectedGenericActionId = value;

                using (TableSettings table_settings = new TableSettings(_installation, _dsm))
                {
                    table_settings.UpdateSetting(new User("AlbeNix"), SettingTypeEnum.Installation, "PPE_KAV_INFECTED_ACTION", SettingVersionEnum.Invalid, value);
                }

                // Writes the enable setting again with its current value, so the PPE_KAV_ENABLE
                // setting that LastModified reads is updated whenever the infected action changes.
                Enable = Enable;
            }
        }

        /// <summary>
        /// Gets or sets the generic action id to use for suspicipus files.
        /// </summary>
        public int? SuspiciousGenericActionId
        {
            get
            {
                if (_suspiciousGenericActionId == null)
                {
                    using (TableSettings table_settings = new TableSettings(_installation, _dsm))
                    {
                        ISetting setting_suspiciousactionid = table_settings.GetSettingByName("PPE_KAV_SUSPICIOUS_ACTION");

                        if (setting_suspiciousactionid == null)
                        {
                            // A missing suspicious-action setting is created with a null value.
                            setting_suspiciousactionid = table_settings.UpdateSetting(new User("AlbeNix"), SettingTypeEnum.Installation, "PPE_KAV_SUSPICIOUS_ACTION", SettingVersionEnum.Invalid, null);
                        }

                        _suspiciousGenericActionId = (int?)setting_suspiciousactionid.Data;
                    }
                }

                return _suspiciousGenericActionId;
            }

            set
            {
                _suspiciousGenericActionId = value;

                using (TableSettings table_settings = new TableSettings(_installation, _dsm))
                {
                    table_settings.UpdateSetting(new User("AlbeNix"), SettingTypeEnum.Installation, "PPE_KAV_SUSPICIOUS_ACTION", SettingVersionEnum.Invalid, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the generic action id to use for password protected files.
        /// </summary>
        /// <remarks>Affects configured rules using actions of AntiVirusPasswordProtected</remarks>
        public int? PasswordProtectedGenericActionId
        {
            get
            {
                if (_passwordProtectedGenericActionId == null)
                {
                    using (TableSettings table_settings = new TableSettings(_installation, _dsm))
                    {
                        ISetting setting_passwordactionid = table_settings.GetSettingByName("PPE_KAV_PASSWORD_ACTION");

                        if (setting_passwordactionid == null)
                        {
                            // A missing password-action setting is created with a null value.
                            setting_passwordactionid = table_settings.UpdateSetting(new User("AlbeNix"), SettingTypeEnum.Installation, "PPE_KAV_PASSWORD_ACTION", SettingVersionEnum.Invalid, null);
                        }

                        _passwordProtectedGenericActionId = (int?)setting_passwordactionid.Data;
                    }
                }

                return _passwordProtectedGenericActionId;
            }

            set
            {
                _passwordProtectedGenericActionId = value;

                using (TableSettings table_settings = new TableSettings(_installation, _dsm))
                {
                    table_settings.UpdateSetting(new User("AlbeNix"), SettingTypeEnum.Installation, "PPE_KAV_PASSWORD_ACTION", SettingVersionEnum.Invalid, value);
                }
            }
        }

        /// <summary>
        /// Uses the PPE_KAV_ENABLE setting as the modification stamp for the whole instance; it is
        /// read fresh on each call and not cached.
        /// </summary>
        public IUserModification LastModified
        {
            get
            {
                using (TableSettings table_settings = new TableSettings(_installation, _dsm))
                {
                    ISetting setting = table_settings.GetSettingByName("PPE_KAV_ENABLE");
                    // No null check is made here; a missing enable setting is only created by
                    // reading Enable.
                    return setting.LastModified;
                }
            }
        }
        
        /// <summary>
        /// Empties the shared table caches before clearing the local fields, so later reads load
        /// current stored data instead of cached entries.
        /// </summary>
        public void Reload()
        {
            using (TableLicense table_license = new TableLicense(_installation, _dsm))
            {
				#pragma warning disable 612,618
                table_license.FlushCache();
                table_license.FlushObjectCache();
				#pragma warning restore 612,618
            }

            using (TableSettings table_settings = new TableSettings(_installation, _dsm))
            {
				#pragma warning disable 612,618
                table_settings.FlushCache();
				#pragma warning restore 612,618
            }

            // Clearing the license makes the next License read pick the best license again.
            _license = null;
                
            _disclaimerTemplateId = null;

            // Dropping the statistics object makes the next Statistics read build a new one.
            _statistics = null;

            // The action id caches are cleared so their next gets read the settings table.
            _infectedGenericActionId = null;
            _suspiciousGenericActionId = null;
            _passwordProtectedGenericActionId = null;
        }
        #endregion
    }
}
