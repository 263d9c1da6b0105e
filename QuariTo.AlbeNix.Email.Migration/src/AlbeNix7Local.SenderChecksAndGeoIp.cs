/*
 * Moves old recipient-lookup, SPF, sender callout, DSN, GeoIP, challenge-response, web manager and
 * disclaimer settings from the legacy tables and system parameters into the new settings store and
 * tables. Each method first adds its table name to the shared _tt map, which maps old ids to new
 * ids, so each table is handled at most once per run. The settings methods then read a product
 * setting, creating it with defaults if it is absent, change it and write it back. The row-based
 * methods walk the legacy table record by record. Several methods index maps that other methods
 * fill (PP4_FILTERS, PP4_ASCATEGORIES, PP4_MONITOR_FOLDERS, PP4_GEOIP_ACTIONS), so those tables
 * must be migrated first. Any exception, including a missing map key, is logged and printed, and
 * that table's migration stops.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using CodeBase;
using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.Logging;
using QuariTo.AlbeNix.Email.Admin.Common;
using Xceed.Editors;
using QuariTo.AlbeNix.Email.Data.Common;
using System.Data.Common;
using System.Data;
using Xceed.Grid;
using Xceed.SmartUI;
using Xceed.SmartUI.Controls;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Migration
{
	public partial class AlbeNix7Local : IDisposable
	{
		//-> PP4_RECIPVER
		private void PP4_RECIPVER()
		{
			// Migrates the recipient lookup points into the address-harvest setting. The existing
			// list of lookup points is cleared first, so a rerun replaces them with the rows of
			// this table. The PP4_FILTERS map must already be filled, because filter rows read it by
			// indexer.
			string strTableName = "PP4_RECIPVER";
			_log.InfoFormat("Processing table {0}...", strTableName);
			try
			{
				// The table name is added before any work, so a table whose migration throws is
				// not retried by a later call in the same run. For settings-only tables the inner
				// dictionary stays empty; it only marks the table as done.
				if (!_tt.ContainsKey(strTableName))
				{
					_tt.Add(strTableName, new Dictionary<int, int>());

					using (TableSettings settings = new TableSettings((IInstallation)_i, _pipe))
					{

						// If the setting is absent, UpdateSetting with default values creates it,
						// and the returned setting supplies the object that is edited below. Its
						// values are overwritten later anyway, so the defaults matter only for
						// fields this method never sets.
						ISetting setting = settings.GetSettingByName("PPE_AS_HARVEST");
						if (setting == null)
						{
							setting = settings.UpdateSetting(_user, SettingTypeEnum.Product, "PPE_AS_HARVEST", SettingVersionEnum.One,
															 new AddressHarvest(false, 2, false, false, new TimeSpanEx(TimeSpanExOperatorEnum.Days, 10)));
						}

						IAddressHarvest addrHarv = (IAddressHarvest)setting.Data;
						addrHarv.LookupPoints.Clear();

						Data4 table = GetTable(strTableName);
						CodeBase.Field4 _recip_id = new Field4(table, "RECIP_ID");
						CodeBase.Field4 _type = new Field4(table, "TYPE");
						CodeBase.Field4 _enable = new Field4(table, "ENABLE");
						CodeBase.Field4 _any_domain = new Field4(table, "ANY_DOMAIN");
						CodeBase.Field4 _domain = new Field4(table, "DOMAIN");
						CodeBase.Field4 _dom_hash = new Field4(table, "DOM_HASH");
						CodeBase.Field4 _dom_ahash = new Field4(table, "DOM_AHASH");
						CodeBase.Field4 _has_wldcrd = new Field4(table, "HAS_WLDCRD");
						CodeBase.Field4 _dom_regex = new Field4(table, "DOM_REGEX");
						CodeBase.Field4 _def_server = new Field4(table, "DEF_SERVER");
						CodeBase.Field4 _server = new Field4(table, "SERVER");
						CodeBase.Field4 _path = new Field4(table, "PATH");
						CodeBase.Field4 _search_sub = new Field4(table, "SEARCH_SUB");
						CodeBase.Field4 _order_id = new Field4(table, "ORDER_ID");

						// Standard legacy-table walk: top() positions on the first record, eof()
						// returns nonzero past the end, and records flagged by deleted() are
						// passed over. Every path through the body must reach skip(1) or the loop
						// never ends.
						table.top();
						while (table.eof() == 0)
						{
							if (table.deleted() == 0)
							{
								RecipientLookupTypeEnum type = (RecipientLookupTypeEnum)_type.getInt();
								string path = _path.str();
								switch (type)
								{
									case RecipientLookupTypeEnum.Filter:
										{
											// For filter rows, PATH holds the id of an old filter, not
											// a path. A row whose PATH does not parse as an
											// integer is skipped. It is skipped here rather than
											// at the end of the loop because continue would bypass
											// the skip below, and the loop would never end.
											int syntaxId = 0;
											if (!int.TryParse(_path.str(), out syntaxId))
											{
												table.skip(1);
												continue;
											}
											// The old filter id is replaced by the new id that
											// PP4_FILTERS recorded. For example, PATH "17" with a
											// map entry 17 to 342 becomes path "342". If no entry
											// exists, path keeps the raw PATH text.
											if (_tt["PP4_FILTERS"].ContainsKey(syntaxId))
											{
												path = _tt["PP4_FILTERS"][syntaxId].ToString();
											}
											break;
										}
								}

								// An ANY_DOMAIN value of 1 means the lookup applies to every
								// domain, so no filter is built. Otherwise DOMAIN is used as a
								// regular-expression filter.
								IFilterExpression filter = _any_domain.getInt() == 1 ? null : new FilterExpression(_domain.str(), FilterExpressionTypeEnum.RegEx, false);

								// Integer flags count as true only when they equal 1. SEARCH_SUB
								// of 1 selects a subtree search and any other value a one-level
								// search. Each lookup gets a new Guid, so reruns never reuse ids.
								addrHarv.LookupPoints.Add(new RecipientLookup(Guid.NewGuid(), type, _search_sub.getInt() == 1 ? RecipientLookupScopeEnum.SubTree : RecipientLookupScopeEnum.OneLevel, _enable.getInt() == 1, false, _any_domain.getInt() == 1, filter, _def_server.getInt() == 1, _server.str(),
									path, null, true, new UserModification(_user), new UserModification(_user)));
							};
							table.skip(1);
						}
						table.close();

						// These flags are true only for the exact string "1"; any other stored
						// text, or a missing parameter, gives false.
						addrHarv.BlacklistIP = GetSystemParameterCode4("SYS_RECIPVER_ADDRESSHARVEST_BLACKLIST_IP", "0").Equals("1");
						// Convert.ToInt32 throws on non-numeric text. The catch below then skips
						// the final UpdateSetting, so neither the cleared and rebuilt lookup list
						// nor these values are saved.
						addrHarv.DelayInterval = new TimeSpanEx(TimeSpanExOperatorEnum.Days, Convert.ToInt32(GetSystemParameterCode4("SYS_RECIPVER_REJECT_DELAY", "10")));
						addrHarv.Enable = GetSystemParameterCode4("SYS_RECIPVER_ADDRESSHARVEST_PROTECTION", "0").Equals("1");
						addrHarv.RejectDelay = GetSystemParameterCode4("SYS_RECIPVER_REJECTDELAY_ENABLE", "0").Equals("1");
						addrHarv.Threshold = Convert.ToInt32(GetSystemParameterCode4("SYS_RECIPVER_ADDRESSHARVEST_THRESHOLD", "2"));

						// The whole edited object, lookup points included, is written back in one
						// call under the same name and version.
						settings.UpdateSetting(_user, SettingTypeEnum.Product, "PPE_AS_HARVEST", SettingVersionEnum.One, addrHarv);

						_log.InfoFormat("Settings migrated.");
					}
				}
			}
			catch (Exception ex)
			{
				_log.Error(string.Format("Failed to migrate table '{0}'.", strTableName), ex);
				Console.WriteLine(string.Format("Failed to migrate table '{0}'. Error:{1}", strTableName, ex.ToString()));
			};
		}
		//-> PP4_SPF
		private void PP4_SPF()
		{
			string strTableName = "PP4_SPF";
			_log.InfoFormat("Processing table {0}...", strTableName);
			try
			{
				if (!_tt.ContainsKey(strTableName))
				{
					_tt.Add(strTableName, new Dictionary<int, int>());

					using (TableSettings settings = new TableSettings((IInstallation)_i, _pipe))
					{
						ISetting setting = settings.GetSettingByName("PPE_AS_SPF");
						if (setting == null)
						{
							setting = settings.UpdateSetting(_user, SettingTypeEnum.Product, "PPE_AS_SPF", SettingVersionEnum.One,
															 new SPF(false, null, null, null));
						}

						ISPF spf = (ISPF)setting.Data;

						spf.Enable = GetSystemParameterCode4("SYS_RECIPVER_ENABLE_SPF", "0").Equals("1");

						// The none/neutral result never gets an action; any action previously
						// stored there is cleared.
						spf.NoneNeutralGenericActionId = null;
						// The legacy action is turned into a category, and the category into a new
						// generic action id through the PP4_ASCATEGORIES map. If the category was
						// not migrated, the action becomes null. If PP4_ASCATEGORIES was never
						// run, the indexer throws and nothing is saved.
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

						settings.UpdateSetting(_user, SettingTypeEnum.Product, "PPE_AS_SPF", SettingVersionEnum.One, spf);

						_log.InfoFormat("Settings migrated.");
					}
				}
			}
			catch (Exception ex)
			{
				_log.Error(string.Format("Failed to migrate table '{0}'.", strTableName), ex);
				Console.WriteLine(string.Format("Failed to migrate table '{0}'. Error:{1}", strTableName, ex.ToString()));
			};
		}
		//-> PP4_SENDERCALLOUT_MX
		private void PP4_SENDERCALLOUT_MX()
		{
			string strTableName = "PP4_SENDERCALLOUT_MX";
			_log.InfoFormat("Processing table {0}...", strTableName);
			try
			{
				if (!_tt.ContainsKey(strTableName))
				{
					_tt.Add(strTableName, new Dictionary<int, int>());

					using (TableSettings settings = new TableSettings((IInstallation)_i, _pipe))
					{
						ISetting setting = settings.GetSettingByName("PPE_AS_MX");
						if (setting == null)
						{
							setting = settings.UpdateSetting(_user, SettingTypeEnum.Product, "PPE_AS_MX", SettingVersionEnum.One,
															 new MxLookup(false, null));
						}

						IMxLookup mx = (IMxLookup)setting.Data;

						// The check is enabled only when the parameter equals "1"; the
						// missing-parameter default is "0", which leaves it off.
						mx.Enable = GetSystemParameterCode4("SYS_SENDERCALLOUT_CHECKMX", "0").Equals("1");

						// Same category lookup as the SPF actions. A missing mapping leaves the MX
						// check with no action rather than failing.
						if (_tt["PP4_ASCATEGORIES"].ContainsKey(PP4_ASACTIONS_GetCategory(1000060)))
						{
							mx.GenericActionId = _tt["PP4_ASCATEGORIES"][PP4_ASACTIONS_GetCategory(1000060)];
						}
						else
						{
							mx.GenericActionId = null;
						}

						settings.UpdateSetting(_user, SettingTypeEnum.Product, "PPE_AS_MX", SettingVersionEnum.One, mx);

						_log.InfoFormat("Settings migrated.");
					}
				}
			}
			catch (Exception ex)
			{
				_log.Error(string.Format("Failed to migrate table '{0}'.", strTableName), ex);
				Console.WriteLine(string.Format("Failed to migrate table '{0}'. Error:{1}", strTableName, ex.ToString()));
			};
		}
		//-> PP4_SENDERCALLOUT_SMTP
		private void PP4_SENDERCALLOUT_SMTP()
		{
			string strTableName = "PP4_SENDERCALLOUT_SMTP";
			_log.InfoFormat("Processing table {0}...", strTableName);
			try
			{
				if (!_tt.ContainsKey(strTableName))
				{
					_tt.Add(strTableName, new Dictionary<int, int>());

					using (TableSettings settings = new TableSettings((IInstallation)_i, _pipe))
					{
						ISetting setting = settings.GetSettingByName("PPE_AS_SMTP");
						if (setting == null)
						{
							setting = settings.UpdateSetting(_user, SettingTypeEnum.Product, "PPE_AS_SMTP", SettingVersionEnum.One,
															 new SenderConnection(false, null));
						}

						ISenderConnection smtp = (ISenderConnection)setting.Data;

						// As with MX, only "1" enables the SMTP callout.
						smtp.Enable = GetSystemParameterCode4("SYS_SENDERCALLOUT_CHECKSMTP", "0").Equals("1");

						// The same category lookup is used to pick the action for a failed SMTP
						// callout.
						if (_tt["PP4_ASCATEGORIES"].ContainsKey(PP4_ASACTIONS_GetCategory(1000061)))
						{
							smtp.GenericActionId = _tt["PP4_ASCATEGORIES"][PP4_ASACTIONS_GetCategory(1000061)];
						}
						else
						{
							smtp.GenericActionId = null;
						}

						settings.UpdateSetting(_user, SettingTypeEnum.Product, "PPE_AS_SMTP", SettingVersionEnum.One, smtp);

						_log.InfoFormat("Settings migrated.");
					}
				}
			}
			catch (Exception ex)
			{
				_log.Error(string.Format("Failed to migrate table '{0}'.", strTableName), ex);
				Console.WriteLine(string.Format("Failed to migrate table '{0}'. Error:{1}", strTableName, ex.ToString()));
			};
		}

		//-> PP4_SENDERCALLOUT_DSN
		private void PP4_SENDERCALLOUT_DSN()
		{
			string strTableName = "PP4_SENDERCALLOUT_DSN";
			_log.InfoFormat("Processing table {0}...", strTableName);
			try
			{
				if (!_tt.ContainsKey(strTableName))
				{
					_tt.Add(strTableName, new Dictionary<int, int>());

					using (TableSettings settings = new TableSettings((IInstallation)_i, _pipe))
					{
						ISetting setting = settings.GetSettingByName("PPE_AS_DSN");
						if (setting == null)
						{
							setting = settings.UpdateSetting(_user, SettingTypeEnum.Product, "PPE_AS_DSN", SettingVersionEnum.One,
															 new DSN(false));
						}

						IDSN dsn = (IDSN)setting.Data;

						// Only this one flag is migrated; other DSN fields keep what the stored
						// setting, or its default, already holds.
						dsn.NoDSNToNonWhitelisted = GetSystemParameterCode4("MP_ANTISPAM_NEVER_SEND_DSN", "0").Equals("1");

						settings.UpdateSetting(_user, SettingTypeEnum.Product, "PPE_AS_DSN", SettingVersionEnum.One, dsn);

						_log.InfoFormat("Settings migrated.");
					}
				}
			}
			catch (Exception ex)
			{
				_log.Error(string.Format("Failed to migrate table '{0}'.", strTableName), ex);
				Console.WriteLine(string.Format("Failed to migrate table '{0}'. Error:{1}", strTableName, ex.ToString()));
			};
		}

		//-> PP4_GEOIP_ACTIONS
		private void PP4_GEOIP_ACTIONS()
		{
			string strTableName = "PP4_GEOIP_ACTIONS";
			_log.InfoFormat("Processing table {0}...", strTableName);
			try
			{
				if (!_tt.ContainsKey(strTableName))
				{
					_tt.Add(strTableName, new Dictionary<int, int>());
					// The generic-action table is built from the GeoIP table object, so action
					// lookups go through the same installation and pipe.
					TableGeoIp table = new TableGeoIp(_i, _pipe);
					TableGenericAction tga = new TableGenericAction(table);
					// All existing GeoIP rules are removed first, so after migration the rules are
					// exactly the undeleted rows of the legacy table.
					table.DeleteAll();
					Data4 _table = GetTable(strTableName);
					CodeBase.Field4 ipact_id = new Field4(_table, "IPACT_ID");
					CodeBase.Field4 name = new Field4(_table, "NAME");
					CodeBase.Field4 desc = new Field4(_table, "DESC");
					CodeBase.Field4 enable = new Field4(_table, "ENABLE");
					CodeBase.Field4 type = new Field4(_table, "TYPE");
					CodeBase.Field4 proc_next = new Field4(_table, "PROC_NEXT");
					CodeBase.Field4 order_id = new Field4(_table, "ORDER_ID");
					CodeBase.Field4 archive_id = new Field4(_table, "ARCHIVE_ID");
					CodeBase.Field4 folder_id = new Field4(_table, "FOLDER_ID");

					using (TableAdminFolder taf = new TableAdminFolder(_i, _pipe))
					{
						// New rules are placed in the admin folder whose name comes from the
						// PP4_ANTISPAM_COMPONENT_NAME resource, searched with a null parent.
						IAdminFolder geoFolder = taf.GetAdminFolderByName(null, ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_NAME"));
						_table.top();
						while (_table.eof() == 0)
						{
							if (_table.deleted() == 0)
							{
								IGenericAction ga = null;
								// ARCHIVE_ID is treated as an old category id and mapped to a new
								// generic action. Any lookup failure is swallowed, so the rule is
								// still added, but with no action.
								if (_tt["PP4_ASCATEGORIES"].ContainsKey(archive_id.getInt()))
								{
									try
									{
										ga = tga.GetGenericActionByID(_tt["PP4_ASCATEGORIES"][archive_id.getInt()]);
									}
									catch
									{
									}
								}
								_log.InfoFormat("Adding GeoIP rule '{0}'", name.str());
								// Each rule is stored as an IP rule with scope Both. The old
								// IPACT_ID is mapped to the new rule id for PP4_GEOIP_ELEMS. A
								// repeated IPACT_ID makes Dictionary.Add throw, and the catch then
								// ends this table's migration with the earlier rules already
								// added.
								_tt[strTableName].Add(ipact_id.getInt(), table.AddGeoIp(_user, order_id.getInt(), geoFolder, GeoIpTypeEnum.IP,
									GeoIpScopeEnum.Both, name.str(), desc.str(), enable.getInt() == 1, proc_next.getInt() == 1, ga, Guid.NewGuid(), true).Id);
							}
							_table.skip(1);
						}
					}
					_table.close();
					_log.InfoFormat("{0} rows migrated.", table.Rows.Count);
				}
			}
			catch (Exception ex)
			{
				_log.Error(string.Format("Failed to migrate table '{0}'.", strTableName), ex);
				Console.WriteLine(string.Format("Failed to migrate table '{0}'. Error:{1}", strTableName, ex.ToString()));
			};
		}

		//-> PP4_GEOIP_ELEMS
		private void PP4_GEOIP_ELEMS()
		{
			string strTableName = "PP4_GEOIP_ELEMS";
			_log.InfoFormat("Processing table {0}...", strTableName);
			try
			{
				if (!_tt.ContainsKey(strTableName))
				{
					_tt.Add(strTableName, new Dictionary<int, int>());

					TableGeoIp tg = new TableGeoIp(_i, _pipe);
					TableGeoIpElem table = new TableGeoIpElem(_i, _pipe);
					TableCountry tc = new TableCountry(table);
					// Existing GeoIP elements are all deleted, so the elements rebuilt here are
					// the only ones left.
					table.DeleteAll();
					Data4 _table = GetTable(strTableName);
					CodeBase.Field4 ipact_id = new Field4(_table, "IPACT_ID");
					CodeBase.Field4 s_name = new Field4(_table, "S_NAME");

					_table.top();
					while (_table.eof() == 0)
					{
						// A row is used only when its action was migrated by PP4_GEOIP_ACTIONS.
						// Without that table's map entry, the indexer throws and no element is
						// migrated.
						if (_table.deleted() == 0 && _tt["PP4_GEOIP_ACTIONS"].ContainsKey(ipact_id.getInt()))
						{
							IGeoIp actEntry = tg.GetGeoIpByID(_tt["PP4_GEOIP_ACTIONS"][ipact_id.getInt()]);
							// S_NAME is looked up as a country code. A row whose code or action
							// cannot be resolved is silently passed over.
							ICountry sipAddr = tc.GetCountryByCode(s_name.str());
							if (actEntry != null && sipAddr != null)
							{
								// Every migrated element is a sender-country element attached to
								// its rule, with a null fifth argument and a new Guid.
								table.AddGeoIpElem(_user, actEntry, GeoIpElemTypeEnum.Sender, sipAddr, null, Guid.NewGuid());
							}
						}
						_table.skip(1);
					}
					_table.close();
					_log.InfoFormat("{0} rows migrated.", table.Rows.Count);
				}
			}
			catch (Exception ex)
			{
				_log.Error(string.Format("Failed to migrate table '{0}'.", strTableName), ex);
				Console.WriteLine(string.Format("Failed to migrate table '{0}'. Error:{1}", strTableName, ex.ToString()));
			};
		}

		//-> PP4_CHALLENGE_RESPONSE
		private void PP4_CHALLENGE_RESPONSE()
		{
			string strTableName = "PP4_CHALLENGE_RESPONSE";
			_log.InfoFormat("Processing table {0}...", strTableName);
			try
			{
				if (!_tt.ContainsKey(strTableName))
				{
					_tt.Add(strTableName, new Dictionary<int, int>());

					using (TableSettings settings = new TableSettings((IInstallation)_i, _pipe))
					{
						ISetting setting = settings.GetSettingByName("PPE_AS_CR");
						if (setting == null)
						{
							setting = settings.UpdateSetting(_user, SettingTypeEnum.Product, "PPE_AS_CR", SettingVersionEnum.One,
															 new ChallengeResponse(false, 0, null));
						}

						IChallengeResponse cr = (IChallengeResponse)setting.Data;

						// The folder parameter is parsed twice with the same default. The folder
						// id is changed only when the parsed old id has an entry in
						// PP4_MONITOR_FOLDERS; otherwise the value already in the setting is kept.
						if (_tt["PP4_MONITOR_FOLDERS"].ContainsKey(Convert.ToInt32(GetSystemParameterCode4("SYS_CR_ALLMESSAGES_FOLDER", "0"))))
						{
							cr.MonitoringFolderId = _tt["PP4_MONITOR_FOLDERS"][Convert.ToInt32(GetSystemParameterCode4("SYS_CR_ALLMESSAGES_FOLDER", "0"))];
						}

						// Challenging all messages requires SYS_CR_ALLMESSAGES to be "1" and a
						// folder id other than 0. A null id also passes the first test, because
						// null != 0 is true for a nullable comparison.
						cr.ChallengeAllMessages = (cr.MonitoringFolderId != 0 || cr.MonitoringFolderId == null) && GetSystemParameterCode4("SYS_CR_ALLMESSAGES", "0").Equals("1");
						string tmp = GetSystemParameterCode4("SYS_CR_LINK", "");
						if (!string.IsNullOrEmpty(tmp))
						{
							// A trailing slash is added when missing, so a value ending in "cr" is
							// stored as "cr/". new Uri throws on text that is not an absolute URI;
							// the catch then leaves the setting unsaved.
							if (!tmp.EndsWith("/")) tmp = tmp + "/";
							cr.Link = new Uri(tmp);
						}

						settings.UpdateSetting(_user, SettingTypeEnum.Product, "PPE_AS_CR", SettingVersionEnum.One, cr);
						_log.InfoFormat("Settings migrated.");
					}
				}
			}
			catch (Exception ex)
			{
				_log.Error(string.Format("Failed to migrate table '{0}'.", strTableName), ex);
				Console.WriteLine(string.Format("Failed to migrate table '{0}'. Error:{1}", strTableName, ex.ToString()));
			};
		}

		//-> PP4_WEBMANAGER
		private void PP4_WEBMANAGER()
		{
			string strTableName = "PP4_WEBMANAGER";
			_log.InfoFormat("Processing table {0}...", strTableName);
			try
			{
				if (!_tt.ContainsKey(strTableName))
				{
					_tt.Add(strTableName, new Dictionary<int, int>());

					using (TableSettings settings = new TableSettings((IInstallation)_i, _pipe))
					{
						ISetting setting = settings.GetSettingByName("PPE_WEB_MANAGER_OPTIONS");
						if (setting == null)
						{
							setting = settings.UpdateSetting(_user, SettingTypeEnum.Product, "PPE_WEB_MANAGER_OPTIONS", SettingVersionEnum.One,
															 new WebManagerOptions(null, true, false, false, true, false, false, false));
						}

						IWebManagerOptions wmo = (IWebManagerOptions)setting.Data;

						string tmp = GetSystemParameterCode4("SYS_WEBMAN_PATH", "");
						if (!string.IsNullOrEmpty(tmp))
						{
							// Same trailing-slash rule and same exception path as the
							// challenge-response link.
							if (!tmp.EndsWith("/")) tmp = tmp + "/";
							wmo.Link = new Uri(tmp);
						}

						// The legacy parameters say whether non-admins are blocked, while the new
						// flags say whether they are allowed, so "0" (not blocked) maps to true.
						// With missing parameters, the email lists default to allowed and the
						// domain lists to blocked, because the domain defaults are "1".
						wmo.WhitelistEmail = GetSystemParameterCode4("WEB_NONADMIN_BLOCK_WHITELIST_EMAIL", "0").Equals("0");
						wmo.WhitelistDomain = GetSystemParameterCode4("WEB_NONADMIN_BLOCK_WHITELIST_DOMAIN", "1").Equals("0");
						wmo.BlacklistEmail = GetSystemParameterCode4("WEB_NONADMIN_BLOCK_BLACKLIST_EMAIL", "0").Equals("0");
						wmo.BlacklistDomain = GetSystemParameterCode4("WEB_NONADMIN_BLOCK_BLACKLIST_DOMAIN", "1").Equals("0");

						settings.UpdateSetting(_user, SettingTypeEnum.Product, "PPE_WEB_MANAGER_OPTIONS", SettingVersionEnum.One, wmo);
						_log.InfoFormat("Settings migrated.");
					}
				}
			}
			catch (Exception ex)
			{
				_log.Error(string.Format("Failed to migrate table '{0}'.", strTableName), ex);
				Console.WriteLine(string.Format("Failed to migrate table '{0}'. Error:{1}", strTableName, ex.ToString()));
			};
		}

		//-> PP4_DISCLAIMER_MAPS
		private void PP4_DISCLAIMER_MAPS()
		{
			string strTableName = "PP4_DISCLAIMER_MAPS";
			_log.InfoFormat("Processing table {0}...", strTableName);
			try
			{
				if (!_tt.ContainsKey(strTableName))
				{
					_tt.Add(strTableName, new Dictionary<int, int>());

					using (TableSettings settings = new TableSettings((IInstallation)_i, _pipe))
					{
						//no need to check if display position is available, we will overwrite it
						ICustomDisclaimerPositions cdp = new CustomDisclaimerPositions();
						Data4 _table = GetTable(strTableName);
						CodeBase.Field4 map_id = new Field4(_table, "MAP_ID");
						CodeBase.Field4 map = new Field4(_table, "MAP");
						CodeBase.Field4 regex = new Field4(_table, "REGEX");
						CodeBase.Field4 plain = new Field4(_table, "PLAIN");
						CodeBase.Field4 html = new Field4(_table, "HTML");
						CodeBase.Field4 rtf = new Field4(_table, "RTF");

						_table.top();
						while (_table.eof() == 0)
						{
							if (_table.deleted() == 0)
							{
								// The constructor takes the flags in the order html, rtf, plain,
								// regex, which differs from the column order; each is true only
								// when its column equals 1.
								cdp.Items.Add(new CustomDisclaimerPosition(map.str(), html.getInt() == 1, rtf.getInt() == 1, plain.getInt() == 1, regex.getInt() == 1));
							}
							_table.skip(1);
						}
						_table.close();

						// The collection is built from scratch and written under
						// PPE_DISCLAIMER_POS_MAPS, so positions already stored there are replaced,
						// not merged.
						settings.UpdateSetting(_user, SettingTypeEnum.Product, "PPE_DISCLAIMER_POS_MAPS", SettingVersionEnum.One, cdp);
						_log.InfoFormat("Settings migrated.");
					}
				}
			}
			catch (Exception ex)
			{
				_log.Error(string.Format("Failed to migrate table '{0}'.", strTableName), ex);
				Console.WriteLine(string.Format("Failed to migrate table '{0}'. Error:{1}", strTableName, ex.ToString()));
			};
		}
	}
}
