/*
 * Ties one antivirus engine to one installation and exposes its settings, license and statistics,
 * each loaded from the settings or license tables on first read and cached in a nullable field.
 * Settings getters create a missing setting with a default before caching its value, and setters
 * update the cache and then write through to the table. Scan runs only when Enable is true and
 * License gives a valid, unexpired license; it then hands the file to a scanner built over the
 * engine. Reload flushes the table caches and clears every cached field, so the next reads go back
 * to storage.
 */
using System;
using QuariTo.Common;
using QuariTo.Data;
using QuariTo.Data.Common;
using QuariTo.Logging;
using QuariTo.AlbeNix.Email;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Engine.SystemEvents;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Events;

namespace QuariTo.AlbeNix.Email.AntiVirus {
	/// <summary>
	/// Deriving from MarshalByRefObject lets callers in another application domain use this
	/// instance by reference through a proxy.
	/// </summary>
	public class BitDefenderAntiVirusInstance : MarshalByRefObject, QuariTo.AlbeNix.Email.Data.Common.IAntiVirusInstance {
		#region Private Fields

		/// <summary>
		/// In each of these nullable caches, null means "not loaded yet", and Reload sets them back
		/// to null.
		/// </summary>
		private bool? _enable;
		private IAntiVirusEngine _engine;
		private IInstallation _installation;
		private IDataSessionManager _dsm;
		private ISimpleLicense _license;
		private int? _disclaimerTemplateId;
		private IAntiVirusStatistics _statistics;
		private int? _infectedGenericActionId;
		private int? _suspiciousGenericActionId;
		private int? _passwordProtectedGenericActionId;
		#endregion Private Fields

		#region Constructors

		public BitDefenderAntiVirusInstance(IAntiVirusEngine engine, IInstallation installation, IDataSessionManager dsm) {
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
		#endregion Constructors

		#region Interface: IAntiVirusInstance

		public IInstallation Installation {
			get { return _installation; }
		}

		public bool Enable {
			get {
				// The table is read only when nothing is cached; a missing setting is created as
				// true, so a new installation starts enabled, and the cast assumes the stored data
				// is a bool.
				if (_enable == null) using (TableSettings tblSettings = new TableSettings(_installation, _dsm)) {
						ISetting setting = tblSettings.GetSettingByName("PPE_BD_ENABLE");
						if (setting == null) setting = tblSettings.UpdateSetting(new User("AlbeNix"), SettingTypeEnum.AntiVirusSettings, "PPE_BD_ENABLE", SettingVersionEnum.Version1, true);

						_enable = (bool)setting.Data;
					}
				return (bool)_enable;
			}
			set {
				// The cache is set before the write, so later reads return the new value without
				// going back to the table.
				_enable = value;
				using (TableSettings tblSettings = new TableSettings(_installation, _dsm)) {
					tblSettings.UpdateSetting(new User("AlbeNix"), SettingTypeEnum.AntiVirusSettings, "PPE_BD_ENABLE", SettingVersionEnum.Version1, _enable);
				}
			}
		}

		public IAntiVirusEngine Engine {
			get { return _engine; }
		}

		public ISimpleLicense License {
			get {
				// Keeps the valid BitDefender license with the latest Expires; for example, of
				// valid licenses expiring in 30 and 90 days, the 90-day one is cached.
				if (_license == null) using (TableLicense tblLicenses = new TableLicense(_installation, _dsm)) {
						foreach (ILicense license in tblLicenses.GetLicensesByApplicationType(LicenseApplicationTypeEnum.BitDefender)) {
							if (license.IsValid) {
								if (_license == null || _license.Expires < license.Expires) _license = license.GetAsSimpleLicense();
							}
						}

					}

				// These checks run on every read, not only on first load, and compare calendar
				// dates only; if today plus 7 days is the expiry date the 7-day notice is sent,
				// and if today plus 1 day is the expiry date the 1-day notice is sent. If there is
				// no valid license and Enable is true, the expired notice is sent instead.
				if (_license != null && _license.IsValid) {
					if (DateTime.Now.AddDays(7).Date == _license.Expires.Date) using (SystemNotifciations sne = new SystemNotifciations(null, _dsm, _installation)) {
                            sne.BD7DaysNotification();
					} else if (DateTime.Now.AddDays(1).Date == _license.Expires.Date) using (SystemNotifciations sne = new SystemNotifciations(null, _dsm, _installation)) {
                            sne.BD1DayNotification();
					}
				} else if (Enable) using (SystemNotifciations sne = new SystemNotifciations(null, _dsm, _installation)) {
                            sne.BDExpired();
				}
				return _license;
			}
		}

		public IAntiVirusStatistics Statistics {
			get {
				// Built once and named from two resource strings plus the installation name;
				// Reload drops it so that a new one is created.
				if (_statistics == null) _statistics = new AntiVirusStatistics(ResourceUtils.GetString("PP4_BITDEFENDER_PERFCOUNTER_CATEGORY"), ResourceUtils.GetString("PP4_BITDEFENDER_PERFCOUNTER_CATEGORY_HELP"), _installation.Name);
				return _statistics;
			}
		}

		public int? DisclaimerTemplateId {
			get {
				// A missing setting is created with a null value, and because null also means "not
				// loaded", a stored null is read from the table again on every access.
				if (_disclaimerTemplateId == null) using (TableSettings tblSettings = new TableSettings(_installation, _dsm)) {
						ISetting setting = tblSettings.GetSettingByName("PPE_BD_DISCALIMER");
						if (setting == null) setting = tblSettings.UpdateSetting(new User("AlbeNix"), SettingTypeEnum.AntiVirusSettings, "PPE_BD_DISCALIMER", SettingVersionEnum.Version1, null);
						_disclaimerTemplateId = (int?)setting.Data;
					}
				return _disclaimerTemplateId;
			}
			set {
				_disclaimerTemplateId = value;
				using (TableSettings tblSettings = new TableSettings(_installation, _dsm)) {
					tblSettings.UpdateSetting(new User("AlbeNix"), SettingTypeEnum.AntiVirusSettings, "PPE_BD_DISCALIMER", SettingVersionEnum.Version1, value);
				}
			}
		}

		/// <summary>
		/// The cache is cleared before validation, so the next License read scans the table again
		/// even when this serial is rejected.
		/// </summary>
		public AddLicenseResultEnum AddNewLicense(IUser user, string serialNumber) {
			// Clear the cached license
			_license = null;

			// The in-memory license with id -1 serves only to inspect the serial's application,
			// expiry and validity before anything is stored.
			TableLicense.License license = new TableLicense.License(_installation, -1, serialNumber, new UserModification(user, DateTime.Now), new UserModification(user, DateTime.Now));

			// The order of the checks decides which result is returned: a wrong application is
			// reported before expiry, and expiry before general invalidity.
			if (license.Application != LicenseApplicationTypeEnum.BitDefender) return AddLicenseResultEnum.IncorrectApplication;
			if (license.Expires < DateTime.Now) return AddLicenseResultEnum.SerialNumberExpired;
			if (!license.IsValid) return AddLicenseResultEnum.InvalidSerialNumber;

			using (TableLicense tblLicenses = new TableLicense(_installation, _dsm)) {
				// Only the serial number is passed to the table; the object checked above is not
				// the one stored.
				tblLicenses.AddLicense(user, serialNumber);
			}


			return AddLicenseResultEnum.Success;
		}

		public AntiVirusScanResult Scan(string file, AntiVirusEngineScanOptionsEnum options) {
			// Disabled is checked before the license, and each failure is reported as ScanError
			// combined with a reason flag.
			if (!Enable) return new AntiVirusScanResult(AntiVirusScanResultEnum.ScanError |
				AntiVirusScanResultEnum.Disabled);
			// License is read up to three times here, and each read repeats its
			// expiry-notification checks; a license that reports valid but whose Expires has
			// already passed is still refused.
			if (License == null || !License.IsValid || License.Expires < DateTime.Now) return new AntiVirusScanResult(AntiVirusScanResultEnum.ScanError | AntiVirusScanResultEnum.NoLicense);


			// The scanner is disposed after its result has been taken for the return.
			using (AntiVirusScanner scanner = new AntiVirusScanner(_engine)) {
				return scanner.Scan(file, options);
			}
		}

		public int? InfectedGenericActionId {
			get {
				// Follows the same pattern as DisclaimerTemplateId, so a stored null is fetched
				// from the table again on each access.
				if (_infectedGenericActionId == null) using (TableSettings tblSettings = new TableSettings(_installation, _dsm)) {
						ISetting setting = tblSettings.GetSettingByName("PPE_BD_INFECTED_ACTION");
						if (setting == null) setting = tblSettings.UpdateSetting(new User("AlbeNix"), SettingTypeEnum.AntiVirusSettings, "PPE_BD_INFECTED_ACTION", SettingVersionEnum.Version1, null);
						_infectedGenericActionId = (int?)setting.Data;
					}
				return _infectedGenericActionId;
			}
			set {
				_infectedGenericActionId = value;
				using (TableSettings tblSettings = new TableSettings(_installation, _dsm)) {
					tblSettings.UpdateSetting(new User("AlbeNix"), SettingTypeEnum.AntiVirusSettings, "PPE_BD_INFECTED_ACTION", SettingVersionEnum.Version1, value);
				}
				// Reading Enable (loading it if needed) and writing it back rewrites the
				// PPE_BD_ENABLE setting, so LastModified changes when the infected action changes;
				// the other action setters do not do this.
				Enable = Enable;
			}
		}

		public int? SuspiciousGenericActionId {
			get {
				if (_suspiciousGenericActionId == null) using (TableSettings tblSettings = new TableSettings(_installation, _dsm)) {
						ISetting setting = tblSettings.GetSettingByName("PPE_BD_SUSPICIOUS_ACTION");
						if (setting == null) setting = tblSettings.UpdateSetting(new User("AlbeNix"), SettingTypeEnum.AntiVirusSettings, "PPE_BD_SUSPICIOUS_ACTION", SettingVersionEnum.Version1, null);
						_suspiciousGenericActionId = (int?)setting.Data;
					}
				return _suspiciousGenericActionId;
			}
			set {
				_suspiciousGenericActionId = value;
				using (TableSettings tblSettings = new TableSettings(_installation, _dsm)) {
					tblSettings.UpdateSetting(new User("AlbeNix"), SettingTypeEnum.AntiVirusSettings, "PPE_BD_SUSPICIOUS_ACTION", SettingVersionEnum.Version1, value);
				}
			}
		}

		public int? PasswordProtectedGenericActionId {
			get {
				if (_passwordProtectedGenericActionId == null) using (TableSettings tblSettings = new TableSettings(_installation, _dsm)) {
						ISetting setting = tblSettings.GetSettingByName("PPE_BD_PASSWORD_ACTION");
						if (setting == null) setting = tblSettings.UpdateSetting(new User("AlbeNix"), SettingTypeEnum.AntiVirusSettings, "PPE_BD_PASSWORD_ACTION", SettingVersionEnum.Version1, null);
						_passwordProtectedGenericActionId = (int?)setting.Data;
					}
				return _passwordProtectedGenericActionId;
			}
			set {
				_passwordProtectedGenericActionId = value;
				using (TableSettings tblSettings = new TableSettings(_installation, _dsm)) {
					tblSettings.UpdateSetting(new User("AlbeNix"), SettingTypeEnum.AntiVirusSettings, "PPE_BD_PASSWORD_ACTION", SettingVersionEnum.Version1, value);
				}
			}
		}

		/// <summary>
		/// Reads the PPE_BD_ENABLE setting on every call without caching and relies on that setting
		/// already existing, which the Enable getter ensures by creating it when it is missing.
		/// </summary>
		public IUserModification LastModified {
			get {
				using (TableSettings tblSettings = new TableSettings(_installation, _dsm)) {
					ISetting setting = tblSettings.GetSettingByName("PPE_BD_ENABLE");
					return setting.LastModified;
				}
			}
		}

		/// <summary>
		/// The table caches are flushed before the fields are cleared, so the re-reads that follow
		/// come from storage and not from table-level caches.
		/// </summary>
		public void Reload() {
			using (TableLicense tblLicenses = new TableLicense(_installation, _dsm)) {
				tblLicenses.FlushCache();
				tblLicenses.FlushObjectCache();
			}
			using (TableSettings tblSettings = new TableSettings(_installation, _dsm)) {
				tblSettings.FlushCache();
			}
			_enable = null;
			_license = null;
			_disclaimerTemplateId = null;
			_statistics = null;
			_infectedGenericActionId = null;
			_suspiciousGenericActionId = null;
			_passwordProtectedGenericActionId = null;
		}
		#endregion
	}
}
