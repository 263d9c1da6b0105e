/*
 * Copies legacy Code4 data (report schedules, system parameters, greylist flag and merge-field
 * counters) into the newer table and settings objects. Each PP4_ method logs its table name, skips
 * the work when _tt already holds that name, and walks legacy rows with top, eof, deleted and
 * skip. GetSystemParameterCode4 reads one legacy parameter. The GetSystemParameter and
 * SetSystemParameter overloads read and write the new store, turning ints, bools and dates into
 * strings.
 */
using System;
using System.Collections.Generic;


using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.Logging;
using QuariTo.Common;
using CodeBase;
using System.IO;
using QuariTo.Data;

namespace QuariTo.AlbeNix.Email.Migration {
	public partial class AlbeNix7 {
		/// <summary>
		/// Each live report row is matched to an existing SQL report by bare file name, then to its
		/// first options row in PP4_REPORTS_AG_OPTIONS by REPORT_ID. A report is saved only when
		/// such an options row exists.
		/// </summary>
		void PP4_REPORTS() {
			string t = "PP4_REPORTS";
			_log.InfoFormat("Processing table {0}...", t);
			// If it has not already been migrated
			if(!_tt.ContainsKey(t)) {
				_tt.Add(t, new Dictionary<int, int>());
				TableSqlReport ts = new TableSqlReport(_i, _pipe);
				Data4 d1 = GetTable(t);
				Data4 d2 = GetTable("PP4_REPORTS_AG_OPTIONS");
				Field4 d1_report_id = new Field4(d1, "REPORT_ID");
				Field4 d1_autogen = new Field4(d1, "AUTOGEN");
				Field4 d1_ag_ival = new Field4(d1, "AG_IVAL");
				Field4 d1_ag_to = new Field4(d1, "AG_TO");
				Field4 d1_name = new Field4(d1, "NAME");
				Field4 d1_filename = new Field4(d1, "FILENAME");
				Field4 d2_ag_opt_id = new Field4(d2, "AG_OPT_ID");
				Field4 d2_report_id = new Field4(d2, "REPORT_ID");
				Field4 d2_format = new Field4(d2, "FORMAT");
				Field4 d2_start = new Field4(d2, "START");
				Field4 d2_end = new Field4(d2, "END");
				Field4 d2_days = new Field4(d2, "DAYS");
				Field4 d2_wek_day = new Field4(d2, "WEK_DAY");
				Field4 d2_mth_type = new Field4(d2, "MTH_TYPE");
				Field4 d2_mth_day = new Field4(d2, "MTH_DAY");
				Field4 d2_mth_ws = new Field4(d2, "MTH_WS");
				Field4 d2_mth_wd = new Field4(d2, "MTH_WD");
				Field4 d2_months = new Field4(d2, "MONTHS");
				Field4 d2_last_gen = new Field4(d2, "LAST_GEN");
				d1.top();
				while(d1.eof() == 0) {
					if(d1.deleted() == 0) {
						// Keeps only the file name, so "C:\\rpt\\sales.rpt" becomes "sales.rpt".
						// Values without a backslash are used as they are.
						string fn = d1_filename.str().Contains("\\") ? Path.GetFileName(d1_filename.str()) : d1_filename.str();
						ISqlReport sr = ts.GetSqlReportByFileName(fn);
						// Legacy reports with no match in the new store are skipped.
						if(sr != null) {
							// The options table is scanned from the top again for every report,
							// because it is searched linearly.
							d2.top();
							while(d2.eof() == 0) {
								if(d2.deleted() == 0 && d2_report_id.getInt() == d1_report_id.getInt()) {
									// AUTOGEN 1 builds a schedule from the report row (interval,
									// recipients) and the options row (format, times, days,
									// months, last run). Any other value clears the schedule.
									if(d1_autogen.getInt() == 1) {
										sr.AutoGenerate = new TableSqlReport.SqlReportAutoGenerate(
											(SqlReportAutoGenerateTypeEnum) d1_ag_ival.getInt(),
											new RecipientList(d1_ag_to.str()),
											(SqlReportAutoGenerateFormatEnum) d2_format.getInt(),
											new HourMinute(d2_start.str()),
											new HourMinute(d2_end.str()),
											new Weekdays(d2_days.str()),
											DateTimeUtils.WeekDayIntToDayOfWeek(d2_wek_day.getInt()),
											(SqlReportAutoGenerateMonthTypeEnum) d2_mth_type.getInt(),
											(short) d2_mth_day.getInt(),
											(MonthWeekEnum) d2_mth_ws.getInt(),
											DateTimeUtils.WeekDayIntToDayOfWeek(d2_mth_wd.getInt()),
											new Months(d2_months.str()),
											DateTimeUtils.StrDateToDate(d2_last_gen.str())
										);
									} else {
										sr.AutoGenerate = null;
									}
									ts.UpdateSqlReport(_user, sr);
									// Only the first matching options row is used.
									break;
								}
								d2.skip(1);
							}
						}
					}
					d1.skip(1);
				}
				d1.close();
				// The logged count is ts.Rows.Count, not the number of updates made in the loop.
				_log.InfoFormat("{0} rows migrated.", ts.Rows.Count);
			}
		}
		/// <summary>
		/// Replaces the whole system parameter store with five keys read from the legacy table.
		/// Each key falls back to its default when it is missing or empty.
		/// </summary>
		void PP4_SYSPARAMS() {
			string t = "PP4_SYSPARAMS";
			_log.InfoFormat("Processing table {0}...", t);
			// If it has not already been migrated
			if(!_tt.ContainsKey(t)) {
				using(TableSystemParameter ts = new TableSystemParameter(_i, _pipe)) {
					// DeleteAll runs before the copy, so afterwards the store holds only the keys
					// set below.
					ts.DeleteAll();
				}
				// Flag to enable auto submission to SISA
				string k = "SYS_SISA_ENABLE";
				// Default "0" means auto submission stays off when the legacy table has no value.
				SetSystemParameter(k, GetSystemParameterCode4(k, "0"));
				k = "SYS_EMAIL_FROM";
				SetSystemParameter(k, GetSystemParameterCode4(k, ""));
				k = "SYS_EMAIL_TO";
				SetSystemParameter(k, GetSystemParameterCode4(k, ""));
				k = "SYS_EMAIL_CC";
				SetSystemParameter(k, GetSystemParameterCode4(k, ""));
				k = "SYS_EMAIL_BCC";
				SetSystemParameter(k, GetSystemParameterCode4(k, ""));
				_log.InfoFormat("System parameters migrated.");
			}

		}
		void PP4_GREYLIST() {
			string t = "PP4_GREYLIST";
			_log.InfoFormat("Processing table {0}...", t);
			// If it has not already been migrated
			if(!_tt.ContainsKey(t)) {
				using(TableSettings ts = new TableSettings(_i, _pipe)) {
					// Enabled
					bool b = GetSystemParameterCode4("SYS_GREYLIST_ENABLE", "0").Equals("1");
					IGreylist g = new Greylist(new Computer(_i.Computer), b, null);
					ts.UpdateSetting(_user, SettingTypeEnum.Application, "PPE_GREYLIST", SettingVersionEnum.v1, g);
				}
				_log.InfoFormat("Settings migrated.");
			}
		}

		/// <summary>
		/// Loads or creates the PPE_COUNTERS setting and overwrites one counter slot per recognised
		/// CODE. It then saves the setting back. Slots with no legacy row keep their earlier value.
		/// </summary>
		void PP4_COUNTERS() {
			string t = "PP4_COUNTERS";
			_log.InfoFormat("Processing table {0}...", t);
			// If it has not already been migrated
			if(!_tt.ContainsKey(t)) {
				_tt.Add(t, new Dictionary<int, int>());
				using(TableSettings ts = new TableSettings(_i, _pipe)) {
					ISetting s = ts.GetSettingByName("PPE_COUNTERS");
					// A new default setting is registered first, so s.Data below always has an
					// object to cast.
					if(s == null) {
						// Register new settings
						s = ts.UpdateSetting(_user, SettingTypeEnum.Application, "PPE_COUNTERS", SettingVersionEnum.v1, new MergeFieldCounters());
					}
					IMergeFieldCounters c = (IMergeFieldCounters) s.Data;
					Data4 d1 = GetTable(t);
					Field4 d1_code = new Field4(d1, "CODE");
					Field4 d1_curr_value = new Field4(d1, "CURR_VALUE");
					Field4 d1_reset = new Field4(d1, "RESET");
					Field4 d1_startat = new Field4(d1, "STARTAT");
					Field4 d1_nopt_1 = new Field4(d1, "NOPT_1");
					Field4 d1_last_set = new Field4(d1, "LAST_SET");
					d1.top();
					while(d1.eof() == 0) {
						if(d1.deleted() == 0) {
							// Each counter is built from STARTAT and CURR_VALUE. Unknown codes
							// fall through. If a code appears twice, the last live row wins.
							switch(d1_code.str()) {
								case "CTR_DAY1":
									c.Daily1 = new MergeFieldCounterDaily(d1_startat.getInt(), d1_curr_value.getInt());
									break;
								case "CTR_DAY2":
									c.Daily2 = new MergeFieldCounterDaily(d1_startat.getInt(), d1_curr_value.getInt());
									break;
								case "CTR_MONTH1":
									c.Month1 = new MergeFieldCounterMonthly(d1_startat.getInt(), d1_curr_value.getInt());
									break;
								case "CTR_MONTH2":
									c.Month2 = new MergeFieldCounterMonthly(d1_startat.getInt(), d1_curr_value.getInt());
									break;
								case "CTR_YEAR1":
									c.Year1 = new MergeFieldCounterYearly(d1_startat.getInt(), d1_curr_value.getInt());
									break;
								case "CTR_YEAR2":
									c.Year2 = new MergeFieldCounterYearly(d1_startat.getInt(), d1_curr_value.getInt());
									break;
								case "CTR_UNIQUE1":
									c.Unique1 = new MergeFieldCounterUnique(d1_startat.getInt(), d1_curr_value.getInt());
									break;
								case "CTR_UNIQUE2":
									c.Unique2 = new MergeFieldCounterUnique(d1_startat.getInt(), d1_curr_value.getInt());
									break;
								case "CTR_UNIQUE3":
									c.Unique3 = new MergeFieldCounterUnique(d1_startat.getInt(), d1_curr_value.getInt());
									break;
								case "CTR_UNIQUE4":
									c.Unique4 = new MergeFieldCounterUnique(d1_startat.getInt(), d1_curr_value.getInt());
									break;
								case "CTR_UNIQUE5":
									c.Unique5 = new MergeFieldCounterUnique(d1_startat.getInt(), d1_curr_value.getInt());
									break;
							}
						}
						d1.skip(1);
					}
					// The save runs even when no legacy row matched.
					ts.UpdateSetting(_user, SettingTypeEnum.Application, "PPE_COUNTERS", SettingVersionEnum.v1, c);
					_log.InfoFormat("Settings migrated.");
				}
			}

		}

		int GetSystemParameter(string name, int defValue) {
			// Convert.ToInt32 throws FormatException when the stored text is not numeric. A
			// default of 5 passes as "5" and comes back as 5.
			return Convert.ToInt32(GetSystemParameter(name, defValue.ToString()));
		}
		bool GetSystemParameter(string name, bool defValue) {
			// Returns true only when the stored text is exactly "1". A default of true is passed
			// as "1".
			return GetSystemParameter(name, defValue ? "1" : "0").Equals("1");
		}
		DateTime GetSystemParameter(string name, DateTime defValue) {
			// Dates travel as 14-digit yyyyMMddHHmmss text, the same format
			// SetSystemParameter(string, DateTime) writes.
			return DateTimeUtils.StrDateToDate(GetSystemParameter(name, defValue.ToString("yyyyMMddHHmmss")));
		}
		/// <summary>
		/// Opens a new table object on every call and scans all parameters for a case-insensitive
		/// name match. The first match wins. A null or empty value returns the default.
		/// </summary>
		string GetSystemParameter(string name, string defValue) {
			using(TableSystemParameter ts = new TableSystemParameter(_i, _pipe)) {
				foreach(ISystemParameter sp in ts.SystemParameters) {
					if(string.Compare(sp.Name, name, true) == 0) {
						return string.IsNullOrEmpty(sp.Value) ? defValue : sp.Value;
					}
				}
			}
			return defValue;
		}
		void SetSystemParameter(string name, int val) {
			SetSystemParameter(name, val.ToString());
		}
		void SetSystemParameter(string name, bool val) {
			SetSystemParameter(name, val ? "1" : "0");
		}
		void SetSystemParameter(string name, DateTime val) {
			SetSystemParameter(name, val.ToString("yyyyMMddHHmmss"));
		}
		/// <summary>
		/// Adds the parameter when the name lookup finds nothing. Otherwise it overwrites the
		/// existing record's value and saves it.
		/// </summary>
		void SetSystemParameter(string name, string val) {
			using(TableSystemParameter ts = new TableSystemParameter(_i, _pipe)) {
				ISystemParameter sp = ts.GetSystemParameterByName(name);
				if(sp == null) {
					ts.AddSystemParameter(_user, name, val);
				} else {
					sp.Name = name;
					sp.Value = val;
					ts.UpdateSystemParameter(_user, sp);
				}
			}
		}
		/// <summary>
		/// Reads one value from the legacy PP4_SYSPARAMS table. It opens and closes the table on
		/// each call and returns the default when the key is absent or its value is empty.
		/// </summary>
		string GetSystemParameterCode4(string ParamName, string DefaultValue) {
			string sReturnValue = DefaultValue;
			Data4 d = GetTable("PP4_SYSPARAMS");
			Field4 Name = new Field4(d, "NAME");
			Field4 Value = new Field4(d, "VALUE");
			Relate4set r = new Relate4set(d);
			// Single quotes are stripped and the name is upper-cased and trimmed before it is put
			// into the filter. For example, "sys_email_to " gives UPPER(NAME)='SYS_EMAIL_TO'.
			r.querySet("UPPER(NAME)='" + ParamName.ToUpper().Trim().Replace("'", "") + "'");
			r.top();
			while(r.eof() == 0) {
				// Each hit is checked again: deleted records are skipped and the trimmed names
				// must be equal when compared case-insensitively.
				if(d.deleted() == 0 && Name.str().ToUpper().Trim() == ParamName.ToUpper().Trim()) {
					sReturnValue = Value.str();
					break;
				}
				r.skip(1);
			}
			// The relation is freed and the table closed before returning, whether or not a row
			// was found.
			r.free();
			d.close();
			// An empty legacy value is treated the same as a missing key.
			if(!string.IsNullOrEmpty(sReturnValue)) {
				return sReturnValue;
			} else {
				return DefaultValue;
			}
		}
	}
}
