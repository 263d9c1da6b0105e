/*
 * Moves settings and rows from the old PP4 tables and system parameters into the new settings
 * store and GeoIP tables, with one private method per old table. All the methods share the _tt
 * map. The key for a method's own table marks that table as done, and the map under that key holds
 * old-to-new ID pairs that later methods read. Several methods index _tt directly for
 * PP4_ASCATEGORIES, PP4_FILTERS, PP4_MONITOR_FOLDERS or PP4_GEOIP_ACTIONS, so those tables must be
 * migrated first or the indexer throws KeyNotFoundException. Settings methods repeat one cycle:
 * load the named setting, create it with defaults if it is absent, edit its Data object and write
 * it back with UpdateSetting. Row-based methods walk the old table with a CodeBase cursor and skip
 * records flagged as deleted.
 */
using System;
using System.Data;
using System.Collections.Generic;
using QuariTo.Licenses;
using QuariTo.Logging;
using QuariTo.Data;
using QuariTo.Common;
using QuariTo.Editor;
using QuariTo.Zip;
using Xceed.Zip;
using Xceed.Editors;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Migration
{
	public partial class AlbeNix7
	{
		#region Email Validation
		/// <summary>
		/// Rebuilds the recipient lookup points of the PPE_AS_HARVEST setting from PP4_RECIPVER
		/// rows. It then copies the harvest-protection system parameters onto the same object and
		/// saves everything once at the end.
		/// </summary>
		private void PP4_RECIPVER()
		{
			string oldtable = "PP4_RECIPVER";
			_log.InfoFormat("Processing table {0}...", oldtable);
			// The key check lets the method run only once per _tt. The empty map is added before
			// any work, so the table counts as done even if a later step throws.
			if (!_tt.ContainsKey(oldtable))
			{
				_tt.Add(oldtable, new Dictionary<int, int>());

				using (QuariTo.AlbeNix.Email.Data.Common.TableSettings tblSettings = new QuariTo.AlbeNix.Email.Data.Common.TableSettings(_i, _pipe))
				{
					QuariTo.AlbeNix.Email.Data.Common.ISetting setting = tblSettings.GetSettingByName("PPE_AS_HARVEST");
					// When no setting exists, UpdateSetting stores a default object and the
					// returned setting is used from here on.
					if (setting == null)
						setting = tblSettings.UpdateSetting(_user, QuariTo.AlbeNix.Email.Data.Common.SettingTypeEnum.Internal, "PPE_AS_HARVEST", QuariTo.AlbeNix.Email.Data.Common.SettingVersionEnum.DefaultVersion, new QuariTo.AlbeNix.Email.Data.Common.AddressHarvest(false, 2, false, false, new QuariTo.Common.TimeSpanEx(TimeSpanExOperatorEnum.None, 10)));

					QuariTo.AlbeNix.Email.Data.Common.IAddressHarvest addChk = (IAddressHarvest)setting.Data;
					// Clearing first means the stored lookup points are replaced by the migrated
					// rows rather than merged with them.
					addChk.LookupPoints.Clear();

					CodeBase.Data4 table = GetTable(oldtable);

					// Each Field4 is bound to a column by name and reads the value of whichever
					// record the cursor is currently on.
					CodeBase.Field4 field_recip_id = new CodeBase.Field4(table, "RECIP_ID");
					CodeBase.Field4 field_type = new CodeBase.Field4(table, "TYPE");
					CodeBase.Field4 field_enable = new CodeBase.Field4(table, "ENABLE");
					CodeBase.Field4 field_any_domain = new CodeBase.Field4(table, "ANY_DOMAIN");
					CodeBase.Field4 field_domain = new CodeBase.Field4(table, "DOMAIN");
					CodeBase.Field4 field_dom_hash = new CodeBase.Field4(table, "DOM_HASH");
					CodeBase.Field4 field_dom_ahash = new CodeBase.Field4(table, "DOM_AHASH");
					CodeBase.Field4 field_has_wldcrd = new CodeBase.Field4(table, "HAS_WLDCRD");
					CodeBase.Field4 field_dom_regex = new CodeBase.Field4(table, "DOM_REGEX");
					CodeBase.Field4 field_def_server = new CodeBase.Field4(table, "DEF_SERVER");
					CodeBase.Field4 field_server = new CodeBase.Field4(table, "SERVER");
					CodeBase.Field4 field_path = new CodeBase.Field4(table, "PATH");
					CodeBase.Field4 field_search_sub = new CodeBase.Field4(table, "SEARCH_SUB");
					CodeBase.Field4 field_order_id = new CodeBase.Field4(table, "ORDER_ID");

					// Walks every record from the top. The deleted() test leaves out records
					// flagged as deleted in the old table.
					for (table.top(); table.eof() == 0; table.skip(1))
					{
						if (table.deleted() == 0)
						{
							QuariTo.AlbeNix.Email.Data.Common.RecipientLookupTypeEnum rtype = (RecipientLookupTypeEnum)field_type.getInt();
							string path = field_path.str();
							// Only IIS lookups get their PATH remapped; for every other type the
							// PATH text is carried over unchanged.
							switch (rtype)
							{
								case RecipientLookupTypeEnum.IIS:

									// For IIS rows PATH holds an old filter ID, and
									// Convert.ToInt32 throws FormatException if that text is not
									// numeric. If old 7 was mapped to new 42 in
									// _tt["PP4_FILTERS"], path becomes "42"; an unmapped ID keeps
									// the old text.
									if (_tt["PP4_FILTERS"].ContainsKey(Convert.ToInt32(field_path.str())))
									{
										path = _tt["PP4_FILTERS"][Convert.ToInt32(field_path.str())].ToString();
									}
									break;
							}

							IFilterExpression fe = null;

							// An ANY_DOMAIN value of 1 leaves the filter null. Any other value
							// turns the DOMAIN text into a regex filter expression.
							if (field_any_domain.getInt() != 1)
								fe = new FilterExpression(field_domain.str(), FilterExpressionTypeEnum.Regex, false);

							// Each row gets a fresh Guid. SEARCH_SUB of 1 selects the subdomain
							// scope and any other value selects this domain only. ENABLE,
							// DEF_SERVER and ANY_DOMAIN count as true only when they equal 1.
							addChk.LookupPoints.Add(new QuariTo.AlbeNix.Email.Data.Common.RecipientLookup(Guid.NewGuid(), rtype, field_search_sub.getInt() == 1 ? RecipientLookupScopeEnum.Subdomains : RecipientLookupScopeEnum.ThisDomain, (field_enable.getInt() == 1), false, (field_any_domain.getInt() == 1), fe, field_def_server.getInt() == 1, field_server.str(), path, null, true, new UserModification(_user), new UserModification(_user)));
						}
					}
					table.close();

					// System parameters arrive as strings, and flags count as on only when they
					// equal "1". Numeric values go through Convert.ToInt32, which throws on
					// non-numeric text. With nothing stored, the delay interval is 10 and the
					// threshold is 2.
					addChk.BlacklistIP = GetSystemParameterCode4("SYS_RECIPVER_ADDRESSHARVEST_BLACKLIST_IP", "0").Equals("1");
					addChk.DelayInterval = new QuariTo.Common.TimeSpanEx(TimeSpanExOperatorEnum.None, Convert.ToInt32(GetSystemParameterCode4("SYS_RECIPVER_REJECT_DELAY", "10")));
					addChk.Enable = (GetSystemParameterCode4("SYS_RECIPVER_ADDRESSHARVEST_PROTECTION", "0").Equals("1"));
					addChk.RejectDelay = GetSystemParameterCode4("SYS_RECIPVER_REJECTDELAY_ENABLE", "0").Equals("1");
					addChk.Threshold = Convert.ToInt32(GetSystemParameterCode4("SYS_RECIPVER_ADDRESSHARVEST_THRESHOLD", "2"));

					// Writing back under the same name overwrites the stored setting, including
					// the rebuilt lookup list.
					tblSettings.UpdateSetting(_user, SettingTypeEnum.Internal, "PPE_AS_HARVEST", SettingVersionEnum.DefaultVersion, addChk);

					_log.InfoFormat("Settings migrated.");
				}
			}
		}

		/// <summary>
		/// Copies the SPF on/off flag and maps the soft-fail and hard-fail outcomes to generic
		/// actions in the PPE_AS_SPF setting.
		/// </summary>
		private void PP4_SPF()
		{
			string oldtable = "PP4_SPF";
			_log.InfoFormat("Processing table {0}...", oldtable);
			if (!_tt.ContainsKey(oldtable))
			{
				_tt.Add(oldtable, new Dictionary<int, int>());

				using (QuariTo.AlbeNix.Email.Data.Common.TableSettings tblSettings = new QuariTo.AlbeNix.Email.Data.Common.TableSettings(_i, _pipe))
				{
					QuariTo.AlbeNix.Email.Data.Common.ISetting setting = tblSettings.GetSettingByName("PPE_AS_SPF");
					if (setting == null)
						setting = tblSettings.UpdateSetting(_user, SettingTypeEnum.Internal, "PPE_AS_SPF", SettingVersionEnum.DefaultVersion, new QuariTo.AlbeNix.Email.Data.Common.SPF(false, null, null, null));

					QuariTo.AlbeNix.Email.Data.Common.ISPF spf = (ISPF)setting.Data;

					spf.Enable = GetSystemParameterCode4("SYS_RECIPVER_ENABLE_SPF", "0").Equals("1");
					// The none/neutral outcome is always left without an action.
					spf.NoneNeutralGenericActionId = null;
					// PP4_ASACTIONS_GetCategory turns the fixed code into an old category ID, and
					// _tt["PP4_ASCATEGORIES"] translates that ID to the new generic action ID. An
					// unmapped category sets the action to null instead of keeping the previous
					// value.
					if (_tt["PP4_ASCATEGORIES"].ContainsKey(PP4_ASACTIONS_GetCategory(1000041)))
					{
						spf.SoftFailGenericActionId = _tt["PP4_ASCATEGORIES"][PP4_ASACTIONS_GetCategory(1000041)];
					}
					else
					{
						spf.SoftFailGenericActionId = null;
					}
					if (_tt["PP4_ASCATEGORIES"].ContainsKey(PP4_ASACTIONS_GetCategory(1000042)))
					{
						spf.HardFailGenericActionId = _tt["PP4_ASCATEGORIES"][PP4_ASACTIONS_GetCategory(1000042)];
					}
					else
					{
						spf.HardFailGenericActionId = null;
					}

					tblSettings.UpdateSetting(_user, SettingTypeEnum.Internal, "PPE_AS_SPF", SettingVersionEnum.DefaultVersion, spf);

					_log.InfoFormat("Settings migrated.");
				}
			}
		}
		#endregion

		#region Sender Callout

		/// <summary>
		/// Sets the MX-lookup check of PPE_AS_MX from SYS_SENDERCALLOUT_CHECKMX and links its
		/// action through the same category translation used for SPF.
		/// </summary>
		private void PP4_SENDERCALLOUT_MX()
		{
			string oldtable = "PP4_SENDERCALLOUT_MX";
			_log.InfoFormat("Processing table {0}...", oldtable);
			if (!_tt.ContainsKey(oldtable))
			{
				_tt.Add(oldtable, new Dictionary<int, int>());

				using (QuariTo.AlbeNix.Email.Data.Common.TableSettings tblSettings = new QuariTo.AlbeNix.Email.Data.Common.TableSettings(_i, _pipe))
				{
					QuariTo.AlbeNix.Email.Data.Common.ISetting setting = tblSettings.GetSettingByName("PPE_AS_MX");
					if (setting == null)
						setting = tblSettings.UpdateSetting(_user, SettingTypeEnum.Internal, "PPE_AS_MX", SettingVersionEnum.DefaultVersion, new QuariTo.AlbeNix.Email.Data.Common.MxLookup(false, null));

					QuariTo.AlbeNix.Email.Data.Common.IMxLookup mxl = (IMxLookup)setting.Data;

					mxl.Enable = GetSystemParameterCode4("SYS_SENDERCALLOUT_CHECKMX", "0").Equals("1");
					// If the category for this code was not migrated, the action is cleared to
					// null.
					if (_tt["PP4_ASCATEGORIES"].ContainsKey(PP4_ASACTIONS_GetCategory(1000060)))
					{
						mxl.GenericActionId = _tt["PP4_ASCATEGORIES"][PP4_ASACTIONS_GetCategory(1000060)];
					}
					else
					{
						mxl.GenericActionId = null;
					}

					tblSettings.UpdateSetting(_user, SettingTypeEnum.Internal, "PPE_AS_MX", SettingVersionEnum.DefaultVersion, mxl);

					_log.InfoFormat("Settings migrated.");
				}
			}
		}

		/// <summary>
		/// Sets the SMTP sender-connection check of PPE_AS_SMTP from SYS_SENDERCALLOUT_CHECKSMTP
		/// and resolves its generic action the same way as the MX check.
		/// </summary>
		private void PP4_SENDERCALLOUT_SMTP()
		{
			string oldtable = "PP4_SENDERCALLOUT_SMTP";
			_log.InfoFormat("Processing table {0}...", oldtable);
			if (!_tt.ContainsKey(oldtable))
			{
				_tt.Add(oldtable, new Dictionary<int, int>());
				using (QuariTo.AlbeNix.Email.Data.Common.TableSettings tblSettings = new QuariTo.AlbeNix.Email.Data.Common.TableSettings(_i, _pipe))
				{
					QuariTo.AlbeNix.Email.Data.Common.ISetting setting = tblSettings.GetSettingByName("PPE_AS_SMTP");
					if (setting == null)
						setting = tblSettings.UpdateSetting(_user, SettingTypeEnum.Internal, "PPE_AS_SMTP", SettingVersionEnum.DefaultVersion, new QuariTo.AlbeNix.Email.Data.Common.SenderConnection(false, null));

					QuariTo.AlbeNix.Email.Data.Common.ISenderConnection smtpConn = (ISenderConnection)setting.Data;

					smtpConn.Enable = GetSystemParameterCode4("SYS_SENDERCALLOUT_CHECKSMTP", "0").Equals("1");
					// When there is no mapping, GenericActionId becomes null rather than keeping
					// the stored value.
					if (_tt["PP4_ASCATEGORIES"].ContainsKey(PP4_ASACTIONS_GetCategory(1000061)))
					{
						smtpConn.GenericActionId = _tt["PP4_ASCATEGORIES"][PP4_ASACTIONS_GetCategory(1000061)];
					}
					else
					{
						smtpConn.GenericActionId = null;
					}

					tblSettings.UpdateSetting(_user, SettingTypeEnum.Internal, "PPE_AS_SMTP", SettingVersionEnum.DefaultVersion, smtpConn);

					_log.InfoFormat("Settings migrated.");
				}
			}
		}

		/// <summary>
		/// Copies one flag into PPE_AS_DSN. The flag is true only when the old parameter equals "1"
		/// and defaults to false.
		/// </summary>
		private void PP4_SENDERCALLOUT_DSN()
		{
			string oldtable = "PP4_SENDERCALLOUT_DSN";
			_log.InfoFormat("Processing table {0}...", oldtable);
			if (!_tt.ContainsKey(oldtable))
			{
				_tt.Add(oldtable, new Dictionary<int, int>());
				using (QuariTo.AlbeNix.Email.Data.Common.TableSettings tblSettings = new QuariTo.AlbeNix.Email.Data.Common.TableSettings(_i, _pipe))
				{
					QuariTo.AlbeNix.Email.Data.Common.ISetting setting = tblSettings.GetSettingByName("PPE_AS_DSN");
					if (setting == null)
						setting = tblSettings.UpdateSetting(_user, SettingTypeEnum.Internal, "PPE_AS_DSN", SettingVersionEnum.DefaultVersion, new QuariTo.AlbeNix.Email.Data.Common.DSN(false));

					QuariTo.AlbeNix.Email.Data.Common.IDSN dsn = (IDSN)setting.Data;

					//MP_ANTISPAM_NEVER_SEND_DSN
					dsn.NoDSNToNonWhitelisted = GetSystemParameterCode4("MP_ANTISPAM_NEVER_SEND_DSN", "0").Equals("1");

					tblSettings.UpdateSetting(_user, SettingTypeEnum.Internal, "PPE_AS_DSN", SettingVersionEnum.DefaultVersion, dsn);

					_log.InfoFormat("Settings migrated.");
				}
			}
		}
		#endregion

		#region GeoIp
		/// <summary>
		/// Recreates the GeoIP action rows: it empties the GeoIP table, adds one row per live
		/// PP4_GEOIP_ACTIONS record, and records old IPACT_ID to new ID pairs for PP4_GEOIP_ELEMS.
		/// </summary>
		private void PP4_GEOIP_ACTIONS()
		{
			string oldtable = "PP4_GEOIP_ACTIONS";
			_log.InfoFormat("Processing table {0}...", oldtable);
			if (!_tt.ContainsKey(oldtable))
			{
				_tt.Add(oldtable, new Dictionary<int, int>());

				QuariTo.AlbeNix.Email.Data.Common.TableGeoIp tblGeoip = new QuariTo.AlbeNix.Email.Data.Common.TableGeoIp(_i, _pipe);
				QuariTo.AlbeNix.Email.Data.Common.TableGenericAction tblGenericActions = new TableGenericAction(tblGeoip);

				// DeleteAll runs before any rows are read, so the new rows replace what was there
				// instead of being appended.
				tblGeoip.DeleteAll();

				CodeBase.Data4 table = GetTable(oldtable);

				CodeBase.Field4 field_ipact_id = new CodeBase.Field4(table, "IPACT_ID");
				CodeBase.Field4 field_name = new CodeBase.Field4(table, "NAME");
				CodeBase.Field4 field_desc = new CodeBase.Field4(table, "DESC");
				CodeBase.Field4 field_enable = new CodeBase.Field4(table, "ENABLE");
				CodeBase.Field4 field_type = new CodeBase.Field4(table, "TYPE");
				CodeBase.Field4 field_proc_next = new CodeBase.Field4(table, "PROC_NEXT");
				CodeBase.Field4 field_order_id = new CodeBase.Field4(table, "ORDER_ID");
				CodeBase.Field4 field_archive_id = new CodeBase.Field4(table, "ARCHIVE_ID");
				CodeBase.Field4 field_folder_id = new CodeBase.Field4(table, "FOLDER_ID");

				using (QuariTo.AlbeNix.Email.Data.Common.TableAdminFolder tblAF = new TableAdminFolder(_i, _pipe))
				{
					// Every migrated action is placed under the admin folder found by the
					// localized PP4_ANTISPAM_COMPONENT_NAME string.
					IAdminFolder rootfolder = tblAF.GetAdminFolderByName(null, ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_NAME"));

					for (table.top(); table.eof() == 0; table.skip(1))
					{
						if (table.deleted() == 0)
						{
							IGenericAction ga = null;
							// ARCHIVE_ID is looked up as an old category ID. Without a mapping, ga
							// stays null and the row is added with no generic action.
							if (_tt["PP4_ASCATEGORIES"].ContainsKey(field_archive_id.getInt()))
							{
								ga = tblGenericActions.GetGenericActionByID(_tt["PP4_ASCATEGORIES"][field_archive_id.getInt()]);
							}

							// Each row is added as a global IPv4 entry with a fresh Guid. If old
							// IPACT_ID 3 gets new ID 17, the pair 3 → 17 is stored. Dictionary.Add
							// throws ArgumentException if two records share an IPACT_ID.
							_tt[oldtable].Add(field_ipact_id.getInt(), tblGeoip.AddGeoIp(_user, field_order_id.getInt(), rootfolder, GeoIpTypeEnum.Ip4, GeoIpScopeEnum.Global, field_name.str(), field_desc.str(), field_enable.getInt() == 1, field_proc_next.getInt() == 1, ga, Guid.NewGuid(), true).Id);
						}
					}
				}
				table.close();

				// The logged count is read from the table object's Rows after the adds.
				_log.InfoFormat("{0} rows migrated.", tblGeoip.Rows.Count);
			}
		}

		/// <summary>
		/// Attaches country elements to the GeoIP actions migrated by PP4_GEOIP_ACTIONS. That
		/// method must run first, because its _tt entry is indexed directly.
		/// </summary>
		private void PP4_GEOIP_ELEMS()
		{
			string oldtable = "PP4_GEOIP_ELEMS";
			_log.InfoFormat("Processing table {0}...", oldtable);
			if (!_tt.ContainsKey(oldtable))
			{
				_tt.Add(oldtable, new Dictionary<int, int>());

				QuariTo.AlbeNix.Email.Data.Common.TableGeoIp tblGeoip = new QuariTo.AlbeNix.Email.Data.Common.TableGeoIp(_i, _pipe);
				QuariTo.AlbeNix.Email.Data.Common.TableGeoIpElem tblGeoipElem = new QuariTo.AlbeNix.Email.Data.Common.TableGeoIpElem(_i, _pipe);
				QuariTo.AlbeNix.Email.Data.Common.TableCountry tblCountry = new TableCountry(tblGeoipElem);

				// Existing elements are removed first, so the migrated set replaces them.
				tblGeoipElem.DeleteAll();

				CodeBase.Data4 table = GetTable(oldtable);

				CodeBase.Field4 field_ipact_id = new CodeBase.Field4(table, "IPACT_ID");
				CodeBase.Field4 field_c_name = new CodeBase.Field4(table, "S_NAME");

				for (table.top(); table.eof() == 0; table.skip(1))
				{
					if (table.deleted() == 0)
					{
						// Elements whose IPACT_ID has no mapping are skipped. This covers action
						// records that were deleted and therefore never migrated.
						if (_tt["PP4_GEOIP_ACTIONS"].ContainsKey(field_ipact_id.getInt()))
						{
							IGeoIp geoip = tblGeoip.GetGeoIpByID(_tt["PP4_GEOIP_ACTIONS"][field_ipact_id.getInt()]);
							// S_NAME is used as a country code. If either the country or the GeoIP
							// row is not found, the element is dropped without a log entry.
							ICountry country = tblCountry.GetCountryByCode(field_c_name.str());
							if ((geoip != null) && (country != null))
							{
								tblGeoipElem.AddGeoIpElem(_user, geoip, GeoIpElemTypeEnum.Country, country, null, Guid.NewGuid());
							}
						}
					}
				}
				// Nothing is added to this method's own _tt map, so it offers no ID pairs to later
				// steps.
				table.close();

				_log.InfoFormat("{0} rows migrated.", tblGeoipElem.Rows.Count);
			}
		}
		#endregion

		/// <summary>
		/// Migrates the challenge-response setting PPE_AS_CR: the monitoring folder, the
		/// challenge-all flag and the response link.
		/// </summary>
		private void PP4_CHALLENGE_RESPONSE()
		{
			string oldtable = "PP4_CHALLENGE_RESPONSE";
			_log.InfoFormat("Processing table {0}...", oldtable);
			if (!_tt.ContainsKey(oldtable))
			{
				_tt.Add(oldtable, new Dictionary<int, int>());

				using (QuariTo.AlbeNix.Email.Data.Common.TableSettings tblSettings = new QuariTo.AlbeNix.Email.Data.Common.TableSettings(_i, _pipe))
				{
					QuariTo.AlbeNix.Email.Data.Common.ISetting setting = tblSettings.GetSettingByName("PPE_AS_CR");
					if (setting == null)
						setting = tblSettings.UpdateSetting(_user, SettingTypeEnum.Internal, "PPE_AS_CR", SettingVersionEnum.DefaultVersion, new QuariTo.AlbeNix.Email.Data.Common.ChallengeResponse(false, 0, new Uri(string.Format("http://{0}/AlbeNixEmailCR/", IpUtils.GetExternalIp()))));

					QuariTo.AlbeNix.Email.Data.Common.IChallengeResponse cr = (IChallengeResponse)setting.Data;

					// SYS_CR_ALLMESSAGES_FOLDER holds an old monitor-folder ID. Only a mapped ID
					// replaces MonitoringFolderId; otherwise the stored value stays.
					// Convert.ToInt32 throws on non-numeric text.
					if (_tt["PP4_MONITOR_FOLDERS"].ContainsKey(Convert.ToInt32(GetSystemParameterCode4("SYS_CR_ALLMESSAGES_FOLDER", "0"))))
					{
						cr.MonitoringFolderId = _tt["PP4_MONITOR_FOLDERS"][Convert.ToInt32(GetSystemParameterCode4("SYS_CR_ALLMESSAGES_FOLDER", "0"))];
					}

					// Challenge-all is turned on only when a non-zero folder ID is set and the old
					// flag is "1". For example, flag "1" with folder 0 gives false.
					cr.ChallengeAllMessages = (cr.MonitoringFolderId != 0) && GetSystemParameterCode4("SYS_CR_ALLMESSAGES", "0").Equals("1");

					string link = GetSystemParameterCode4("SYS_CR_LINK", cr.Link.ToString());
					if (!link.EndsWith("/"))
						link += "/";

					cr.Link = new Uri(link);

					tblSettings.UpdateSetting(_user, SettingTypeEnum.Internal, "PPE_AS_CR", SettingVersionEnum.DefaultVersion, cr);

					_log.InfoFormat("Settings migrated.");
				}
			}
		}

		/// <summary>
		/// Migrates the web manager link and the four non-admin list options into
		/// PPE_WEB_MANAGER_OPTIONS.
		/// </summary>
		private void PP4_WEBMANAGER()
		{
			string oldtable = "PP4_WEBMANAGER";
			_log.InfoFormat("Processing table {0}...", oldtable);
			if (!_tt.ContainsKey(oldtable))
			{
				_tt.Add(oldtable, new Dictionary<int, int>());

				using (QuariTo.AlbeNix.Email.Data.Common.TableSettings tblSettings = new QuariTo.AlbeNix.Email.Data.Common.TableSettings(_i, _pipe))
				{
					QuariTo.AlbeNix.Email.Data.Common.ISetting setting = tblSettings.GetSettingByName("PPE_WEB_MANAGER_OPTIONS");
					if (setting == null)
						setting = tblSettings.UpdateSetting(_user, SettingTypeEnum.Internal, "PPE_WEB_MANAGER_OPTIONS", SettingVersionEnum.DefaultVersion, new QuariTo.AlbeNix.Email.Data.Common.WebManagerOptions(new Uri(string.Format("http://{0}/AlbeNixEmail/", IpUtils.GetExternalIp())), true, false, false, true, false, false, false));

					QuariTo.AlbeNix.Email.Data.Common.IWebManagerOptions nba = (IWebManagerOptions)setting.Data;

					// The link is handled as in PP4_CHALLENGE_RESPONSE: the stored link is the
					// default and a trailing slash is enforced before parsing.
					string link = GetSystemParameterCode4("SYS_WEBMAN_PATH", nba.Link.ToString());
					if (!link.EndsWith("/"))
						link += "/";
					nba.Link = new Uri(link);
					// The old parameters are block flags, so each option becomes true when its
					// parameter equals "0". The domain parameters default to "1", so with nothing
					// stored WhitelistDomain and BlacklistDomain become false while the email
					// options become true.
					nba.WhitelistEmail = GetSystemParameterCode4("WEB_NONADMIN_BLOCK_WHITELIST_EMAIL", "0").Equals("0");
					nba.WhitelistDomain = GetSystemParameterCode4("WEB_NONADMIN_BLOCK_WHITELIST_DOMAIN", "1").Equals("0");
					nba.BlacklistEmail = GetSystemParameterCode4("WEB_NONADMIN_BLOCK_BLACKLIST_EMAIL", "0").Equals("0");
					nba.BlacklistDomain = GetSystemParameterCode4("WEB_NONADMIN_BLOCK_BLACKLIST_DOMAIN", "1").Equals("0");

					tblSettings.UpdateSetting(_user, SettingTypeEnum.Internal, "PPE_WEB_MANAGER_OPTIONS", SettingVersionEnum.DefaultVersion, nba);

					_log.InfoFormat("Settings migrated.");
				}
			}
		}

		/// <summary>
		/// Builds the disclaimer position maps from PP4_DISCLAIMER_MAPS. The existing setting is
		/// never loaded, so any stored maps are overwritten.
		/// </summary>
		private void PP4_DISCLAIMER_MAPS()
		{
			string oldtable = "PP4_DISCLAIMER_MAPS";
			_log.InfoFormat("Processing table {0}...", oldtable);
			if (!_tt.ContainsKey(oldtable))
			{
				_tt.Add(oldtable, new Dictionary<int, int>());

				using (QuariTo.AlbeNix.Email.Data.Common.TableSettings tblSettings = new QuariTo.AlbeNix.Email.Data.Common.TableSettings(_i, _pipe))
				{
					QuariTo.AlbeNix.Email.Data.Common.ICustomDisclaimerPositions dp = new QuariTo.AlbeNix.Email.Data.Common.CustomDisclaimerPositions();

					CodeBase.Data4 table = GetTable(oldtable);

					CodeBase.Field4 field_map_id = new CodeBase.Field4(table, "MAP_ID");
					CodeBase.Field4 field_map = new CodeBase.Field4(table, "MAP");
					CodeBase.Field4 field_regex = new CodeBase.Field4(table, "REGEX");
					CodeBase.Field4 field_plain = new CodeBase.Field4(table, "PLAIN");
					CodeBase.Field4 field_html = new CodeBase.Field4(table, "HTML");
					CodeBase.Field4 field_rtf = new CodeBase.Field4(table, "RTF");

					for (table.top(); table.eof() == 0; table.skip(1))
					{
						if (table.deleted() == 0)
						{
							// The constructor takes the flags in the order html, rtf, plain,
							// regex, which differs from the column order above. Each flag is true
							// only when its column equals 1.
							dp.Items.Add(new QuariTo.AlbeNix.Email.Data.Common.CustomDisclaimerPosition(field_map.str(), field_html.getInt() == 1, field_rtf.getInt() == 1, field_plain.getInt() == 1, field_regex.getInt() == 1));
						}
					}

					table.close();

					tblSettings.UpdateSetting(_user, SettingTypeEnum.Internal, "PPE_DISCLAIMER_POS_MAPS", SettingVersionEnum.DefaultVersion, dp);

					_log.InfoFormat("Settings migrated.");
				}
			}
		}

		/// <summary>
		/// Copies the enabled state and score of each spam-character component from
		/// PP4_ASCOMPONENTS. It also sets the threshold and the generic action of PPE_AS_SPAMCHAR.
		/// </summary>
		private void PP4_ASCOMPONENTS()
		{
			string oldtable = "PP4_ASCOMPONENTS";
			_log.InfoFormat("Processing table {0}...", oldtable);
			if (!_tt.ContainsKey(oldtable))
			{
				_tt.Add(oldtable, new Dictionary<int, int>());

				using (QuariTo.AlbeNix.Email.Data.Common.TableSettings tblSettings = new QuariTo.AlbeNix.Email.Data.Common.TableSettings(_i, _pipe))
				{
					QuariTo.AlbeNix.Email.Data.Common.ISetting setting = tblSettings.GetSettingByName("PPE_AS_SPAMCHAR");
					// A missing setting is created with a threshold of 5.
					if (setting == null)
						setting = tblSettings.UpdateSetting(_user, SettingTypeEnum.Internal, "PPE_AS_SPAMCHAR", SettingVersionEnum.DefaultVersion, new QuariTo.AlbeNix.Email.Data.Common.SpamCharComponentList(5, null));

					QuariTo.AlbeNix.Email.Data.Common.ISpamCharComponentList scc = (ISpamCharComponentList)setting.Data;

					CodeBase.Data4 table = GetTable(oldtable);

					CodeBase.Field4 field_name = new CodeBase.Field4(table, "NAME");
					CodeBase.Field4 field_code = new CodeBase.Field4(table, "CODE");
					CodeBase.Field4 field_enable = new CodeBase.Field4(table, "ENABLE");
					CodeBase.Field4 field_params = new CodeBase.Field4(table, "PARAMS");
					CodeBase.Field4 field_score = new CodeBase.Field4(table, "SCORE");

					for (table.top(); table.eof() == 0; table.skip(1))
					{
						if (table.deleted() == 0)
						{
							// Components are matched by CODE. Codes the new list does not know are
							// ignored, and components with no matching row keep their current
							// state.
							QuariTo.AlbeNix.Email.Data.Common.ISpamCharComponent scc_ = scc.GetComponent(field_code.str());
							if (scc_ != null)
							{
								scc_.Enabled = field_enable.getInt() == 1;
								scc_.Score = field_score.getInt();
							}
						}
					}

					table.close();

					// Defaults to 5 when the parameter is missing. Convert.ToInt32 throws on
					// non-numeric text.
					scc.Threshold = Convert.ToInt32(GetSystemParameterCode4("SYS_SPAMCHAR_THRESHOLD", "5"));

					// The action comes from the category of code 1000020. An unmapped category
					// clears the action.
					if (_tt["PP4_ASCATEGORIES"].ContainsKey(PP4_ASACTIONS_GetCategory(1000020)))
					{
						scc.GenericActionId = _tt["PP4_ASCATEGORIES"][PP4_ASACTIONS_GetCategory(1000020)];
					}
					else
					{
						scc.GenericActionId = null;
					}

					tblSettings.UpdateSetting(_user, QuariTo.AlbeNix.Email.Data.Common.SettingTypeEnum.Internal, "PPE_AS_SPAMCHAR", SettingVersionEnum.DefaultVersion, scc);

					_log.InfoFormat("Settings migrated.");
				}
			}
		}

		#region Account-based migration
		/// <summary>
		/// Does the same per-component copy as PP4_ASCOMPONENTS for the account-based list in
		/// PPE_ACCB_COMPONENTS. It sets no threshold.
		/// </summary>
		private void PP4_AB_COMPONENTS()
		{
			string oldtable = "PP4_AB_COMPONENTS";
			_log.InfoFormat("Processing table {0}...", oldtable);
			if (!_tt.ContainsKey(oldtable))
			{
				_tt.Add(oldtable, new Dictionary<int, int>());

				using (QuariTo.AlbeNix.Email.Data.Common.TableSettings tblSettings = new QuariTo.AlbeNix.Email.Data.Common.TableSettings(_i, _pipe))
				{
					QuariTo.AlbeNix.Email.Data.Common.ISetting setting = tblSettings.GetSettingByName("PPE_ACCB_COMPONENTS");
					if (setting == null)
						setting = tblSettings.UpdateSetting(_user, SettingTypeEnum.Internal, "PPE_ACCB_COMPONENTS", SettingVersionEnum.DefaultVersion, new QuariTo.AlbeNix.Email.Data.Common.AccountBasedComponentList(false, false));

					QuariTo.AlbeNix.Email.Data.Common.IAccountBasedComponentList scc = (QuariTo.AlbeNix.Email.Data.Common.IAccountBasedComponentList)setting.Data;

					CodeBase.Data4 table = GetTable(oldtable);

					CodeBase.Field4 field_name = new CodeBase.Field4(table, "NAME");
					CodeBase.Field4 field_code = new CodeBase.Field4(table, "CODE");
					CodeBase.Field4 field_enable = new CodeBase.Field4(table, "ENABLE");
					CodeBase.Field4 field_params = new CodeBase.Field4(table, "PARAMS");
					CodeBase.Field4 field_score = new CodeBase.Field4(table, "SCORE");

					for (table.top(); table.eof() == 0; table.skip(1))
					{
						if (table.deleted() == 0)
						{
							QuariTo.AlbeNix.Email.Data.Common.IAccountBasedComponent scc_ = scc.GetComponent(field_code.str());
							if (scc_ != null)
							{
								scc_.Enabled = field_enable.getInt() == 1;
								scc_.Score = field_score.getInt();
							}
						}
					}

					table.close();

					// The same 1000020 category used for the spam-character list supplies this
					// list's generic action.
					if (_tt["PP4_ASCATEGORIES"].ContainsKey(PP4_ASACTIONS_GetCategory(1000020)))
					{
						scc.GenericActionId = _tt["PP4_ASCATEGORIES"][PP4_ASACTIONS_GetCategory(1000020)];
					}
					else
					{
						scc.GenericActionId = null;
					}

					tblSettings.UpdateSetting(_user, QuariTo.AlbeNix.Email.Data.Common.SettingTypeEnum.Internal, "PPE_ACCB_COMPONENTS", SettingVersionEnum.DefaultVersion, scc);

					_log.InfoFormat("Settings migrated.");
				}
			}
		}

		/// <summary>
		/// Copies one flag, SYS_SPAMBRCG_AA, into the AccountBasedAuditing property of
		/// PPE_ACCB_AUDIT. The flag is true only when the parameter equals "1".
		/// </summary>
		private void PP4_AB_AUDIT()
		{
			string oldtable = "PP4_AB_AUDIT";
			_log.InfoFormat("Processing table {0}...", oldtable);
			if (!_tt.ContainsKey(oldtable))
			{
				_tt.Add(oldtable, new Dictionary<int, int>());

				using (QuariTo.AlbeNix.Email.Data.Common.TableSettings tblSettings = new QuariTo.AlbeNix.Email.Data.Common.TableSettings(_i, _pipe))
				{
					QuariTo.AlbeNix.Email.Data.Common.ISetting setting = tblSettings.GetSettingByName("PPE_ACCB_AUDIT");
					if (setting == null)
						setting = tblSettings.UpdateSetting(_user, SettingTypeEnum.Internal, "PPE_ACCB_AUDIT", SettingVersionEnum.DefaultVersion, new QuariTo.AlbeNix.Email.Data.Common.AccountBasedComponentList(false, false));

					QuariTo.AlbeNix.Email.Data.Common.IAccountBasedAudit scc = (IAccountBasedAudit)setting.Data;

					scc.AccountBasedAuditing = GetSystemParameterCode4("SYS_SPAMBRCG_AA", "0").Equals("1");

					tblSettings.UpdateSetting(_user, QuariTo.AlbeNix.Email.Data.Common.SettingTypeEnum.Internal, "PPE_ACCB_AUDIT", SettingVersionEnum.DefaultVersion, scc);

					_log.InfoFormat("Settings migrated.");
				}
			}
		}
		#endregion
	}
}
