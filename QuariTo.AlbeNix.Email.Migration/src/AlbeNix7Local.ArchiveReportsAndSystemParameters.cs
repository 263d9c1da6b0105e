/*
 * Copies archive users, archive conditions, reporting connection settings, SQL reports with their
 * auto-generate options, selected system parameters and the greylist switch from local Code4
 * tables into the newer table and setting classes. Each method logs, skips work when `_tt` already
 * holds its table name, walks rows with top/eof/deleted/skip, writes through the target tables as
 * `_user`, and catches every exception so a failed table is logged and printed but never rethrown.
 * `_tt` is shared state: it marks tables already handled and carries old-to-new id maps.
 * PP4_ARCHIVE_USERS reads the "PP4_USERS" map, so that table must be migrated first.
 * PP4_REPORTS_CONN, PP4_SYSPARAMS and PP4_GREYLIST never add their name to `_tt`, so calling them
 * again repeats their work.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;

using CodeBase;
using QuariTo.Common;
using QuariTo.Logging;
using QuariTo.Data;
using QuariTo.Data.Common;
using QuariTo.Zip;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Migration {
  public partial class AlbeNix7Local : IDisposable {

    #region Methods

    /// <summary>
    /// Replaces all mail backup users with one Recipient-scoped entry for each live archive row
    /// whose old USER_ID has a mapped licensed user.
    /// </summary>
    private void PP4_ARCHIVE_USERS() {
      String tableName = "PP4_ARCHIVE_USERS";

      _log.InfoFormat("Processing table {0}...", tableName);

      try {
        // The name is registered before any work is done, so a later call skips this table even
        // when this attempt failed partway.
        if (!_tt.ContainsKey(tableName)) {
          _tt.Add(tableName, new Dictionary<int, int>());

          #region Migration Code
          
          var backupusers =  new TableMailBackupUser(_i, _pipe);
          var licusers = new TableLicensedUser(_i, _pipe);
          // Clearing first means a rerun rebuilds the list instead of adding duplicates.
          backupusers.DeleteAll();
          
          var t = this.GetTable(tableName);
          var userID = new Field4(t, "USER_ID");
  
          t.top();
          while (t.eof() == 0) {
            // Example: USER_ID 12 mapped in `_tt["PP4_USERS"]` to 57 looks up licensed user 57. If
            // `_tt` has no "PP4_USERS" entry, this indexer throws and the whole table goes to the
            // outer catch.
            if (t.deleted() == 0&&_tt["PP4_USERS"].ContainsKey(userID.getInt())) {
              var lic = licusers.GetLicensedUserByID(_tt["PP4_USERS"][userID.getInt()]);
              // Rows whose mapped user has no licensed record are skipped without logging.
              if(lic!=null) {
              // The inner try lets one failed add be logged while the loop continues with the next
              // row.
              try {
                backupusers.AddMailBackupUser(_user,lic ,RuleUserScopeEnum.Recipient  );
              }
              catch (Exception ie) {
                _log.Error("Failed to add mailbackup user.",ie);}

             }
            }

            t.skip(1);
          }

          t.close();

          #endregion

          // The count is the backup user table's row count after the adds, not the number of
          // source rows read.
          _log.InfoFormat("{0} rows migrated.", backupusers.Rows.Count);
        }
      } catch (Exception e) {
        _log.Error(String.Format("Failed to migrate table '{0}'.", tableName), e);
        Console.WriteLine(String.Format("Failed to migrate table '{0}'. Error:{1}", tableName, e.ToString()));
      }
    }

    /// <summary>
    /// Rebuilds the mail backup conditions from the archive conditions table. Each condition's
    /// stored data is rewritten through its rule dialog so that old ids resolve via `_tt`.
    /// </summary>
    private void PP4_ARCHIVE_CONDITIONS() {
      String tableName = "PP4_ARCHIVE_CONDITIONS";

      _log.InfoFormat("Processing table {0}...", tableName);

      try {
        if (!_tt.ContainsKey(tableName)) {
          _tt.Add(tableName, new Dictionary<int, int>());

          #region Migration Code

          var backupconds = new TableMailBackupCondition(_i, _pipe);
          var adminfolders = new TableAdminFolder(backupconds   ) ;
          // Existing conditions are deleted so reruns do not append a second copy.
          backupconds.DeleteAll();

          //define local pp 7 table
          var t = this.GetTable(tableName);
          var isExcept = new Field4(t, "IS_EXCEPT");
          var condID = new Field4(t, "COND");
          var condData = new Field4(t, "COND_DATA");

          t.top();

          while (t.eof() == 0) {
            if (t.deleted() == 0 ) {
              // COND is cast straight to the rule condition enum. Codes with no registered
              // condition return null, and those rows are dropped.
              var c = _i.Conditions.GetCondition((RuleConditionEnum)( condID.getInt() ));
              if (c != null) {
               // TranslateData needs the first admin folder and the whole `_tt` map. If RuleDialog
               // is not a ucBaseRuleDialog, the `as` cast yields null and the call throws into the
               // outer catch, ending this table.
               String nuCond="";

               (c.RuleDialog as ucBaseRuleDialog)
                    .TranslateData( adminfolders.AdminFolders[0] ,_tt, condData.str(), out nuCond);

               // NextOrderId gives each condition the next order position in read order. IS_EXCEPT
               // 1 makes an Exclusion, and any other value makes an Inclusion.
               backupconds.AddMailBackupCondition(_user,backupconds.NextOrderId,
                 isExcept.getInt()==1? RuleConditionTypeEnum.Exclusion: RuleConditionTypeEnum.Inclusion,
                         (RuleConditionEnum)( condID.getInt()), nuCond);
              }
            }

            t.skip(1);
          }

          t.close();
          #endregion

          _log.InfoFormat("{0} rows migrated.", backupconds.Rows.Count);
        }
      } catch (Exception e) {
        _log.Error(String.Format("Failed to migrate table '{0}'.", tableName), e);
        Console.WriteLine(String.Format("Failed to migrate table '{0}'. Error:{1}", tableName, e.ToString()));
      }
    }

    //PP4_REPORTS_CONN, into PP7_SETTINGS (PPE_REPORTING / Reporting)

    private void PP4_REPORTS_CONN() {
      // Moves the reporting connection parameters into the local PPE_REPORTING setting, creating a
      // disabled default setting first when none exists.
      String tableName = "PP4_REPORTS_CONN";

      _log.InfoFormat("Processing table {0}...", tableName);

      try {
        if (!_tt.ContainsKey(tableName)) {
          using (TableSettings table = new TableSettings(_i, _pipe)) {
            ISetting setting = table.GetSettingByName("PPE_REPORTING");

            // The default is written immediately, so the cast and update below always work on a
            // stored setting.
            if (setting == null) {
              setting = table.UpdateSetting(_user,
                SettingTypeEnum.Local, 
                "PPE_REPORTING",
                SettingVersionEnum.Version_1, 
                new Reporting(false, null, null));
            }

            // The existing data object is edited in place. Any fields it has besides these three
            // keep their current values.
            IReporting dataStructure = (IReporting)setting.Data;

            dataStructure.ConnectionString = this.GetSystemParameterCode4("$SYS_REPORT_CONNECTION", "");
            // Enable is true only when the connection string is non-empty and SYS_REPORTING_ENABLE
            // is exactly "1". For example, an empty connection with the flag set to "1" stays
            // disabled.
            dataStructure.Enable = !String.IsNullOrEmpty(dataStructure.ConnectionString) && this.GetSystemParameterCode4("SYS_REPORTING_ENABLE", "0").Equals("1");
            dataStructure.Name = this.GetSystemParameterCode4("$SYS_REPORT_SERVER", "");

            // The edited structure is written back under the same name, type and version it was
            // read with.
            table.UpdateSetting(_user,
              SettingTypeEnum.Local,
              "PPE_REPORTING",
              SettingVersionEnum.Version_1,
              dataStructure);

            _log.InfoFormat("Settings migrated.");
          }
        }
      } catch (Exception e) {
        _log.Error(String.Format("Failed to migrate table '{0}'.", tableName), e);
        Console.WriteLine(String.Format("Failed to migrate table '{0}'. Error:{1}", tableName, e.ToString()));
      }
    }
    
    /// <summary>
    /// Copies report definitions into SQL reports under a reporting admin folder, then applies the
    /// matching auto-generate options row. With `replace` false, existing reports are kept and
    /// matched by file name.
    /// </summary>
    private void PP4_REPORTS(Boolean replace) {
      String tableName = "PP4_REPORTS";

      _log.InfoFormat("Processing table {0}...", tableName);

      try {
        if (!_tt.ContainsKey(tableName)) {
          _tt.Add(tableName, new Dictionary<int, int>());

          #region Migration Code
          TableSqlReport table = new TableSqlReport(_i, _pipe);
          
          if (replace) {
            table.DeleteAll();
          }

          // The folder is looked up by its localized name at root level and created only when
          // absent. Every report added below goes into it.
          IAdminFolder folder = null;
          using (TableAdminFolder table2 = new TableAdminFolder(_i, _pipe)) {
            folder = table2.GetAdminFolderByName(null, ResourceUtils.GetString("PP4_REPORTS_COMPONENT_NAME"));
            if (folder == null) { 
              folder = table2.AddAdminFolder(_user, null, 
                "AlbeNix.Email.Admin.Component.Reporting.dll",
                ResourceUtils.GetString("PP4_REPORTS_COMPONENT_NAME"),
                ResourceUtils.GetString("PP4_REPORTS_COMPONENT_DESC"),
                false,
                true);            

            }
          }

          Data4 t = this.GetTable(tableName);
          Data4 tAg = this.GetTable("PP4_REPORTS_AG_OPTIONS");

          Field4 reportID = new Field4(t, "REPORT_ID");
          Field4 autoGenerate = new Field4(t, "AUTOGEN");
          Field4 canAgen = new Field4(t, "CAN_AG");
          Field4 agInterval = new Field4(t, "AG_IVAL");
          Field4 agTo = new Field4(t, "AG_TO");

          Field4 name = new Field4(t, "NAME");
          Field4 desc = new Field4(t, "DESC");
          Field4 fileName = new Field4(t, "FILENAME");
          Field4 licType = new Field4(t, "LICTYPE");

          Field4 sHour = new Field4(t, "S_HOUR");
          Field4 sLhour = new Field4(t, "S_LHOUR");
          Field4 sDay = new Field4(t, "S_DAY");
          Field4 sLDay = new Field4(t, "S_LDAY");
          Field4 sWeek = new Field4(t, "S_WEEK");
          Field4 sLWeek = new Field4(t, "S_LWEEK");
          Field4 sMnth = new Field4(t, "S_MONTH");
          Field4 sLMnth = new Field4(t, "S_LMONTH");
          Field4 sYr = new Field4(t, "S_YEAR");
          Field4 sLYear = new Field4(t, "S_LYEAR");
          Field4 sTop10 = new Field4(t, "S_TOP10");
          Field4 sTop25 = new Field4(t, "S_TOP25");
          Field4 sTop50 = new Field4(t, "S_TOP50");
          Field4 sTop100 = new Field4(t, "S_TOP100");
          Field4 canFilt = new Field4(t, "CAN_FLT");
          Field4 fDtX = new Field4(t, "F_DATEX");
          Field4 fDtFr = new Field4(t, "F_DATFR");
          Field4 fDtTo = new Field4(t, "F_DATTO");
          Field4 fSndMail = new Field4(t, "F_SNDMAIL");
          Field4 fSndDom = new Field4(t, "F_SNDDOM");
          Field4 fRcpMail = new Field4(t, "F_RCPMAIL");
          Field4 fRcpDom = new Field4(t, "F_RCPDOM");
          Field4 fRule = new Field4(t, "F_RULE");

          Field4 agId = new Field4(tAg, "AG_OPT_ID");
          Field4 rId = new Field4(tAg, "REPORT_ID");
          Field4 agFormat = new Field4(tAg, "FORMAT");
          Field4 agStart = new Field4(tAg, "START");
          Field4 agEnd = new Field4(tAg, "END");
          Field4 agDays = new Field4(tAg, "DAYS");
          Field4 agWekDay = new Field4(tAg, "WEK_DAY");
          Field4 agMnthT = new Field4(tAg, "MTH_TYPE");
          Field4 agMday = new Field4(tAg, "MTH_DAY");
          Field4 agMws = new Field4(tAg, "MTH_WS");
          Field4 agMwd = new Field4(tAg, "MTH_WD");
          Field4 agMonths = new Field4(tAg, "MONTHS");
          Field4 agLast = new Field4(tAg, "LAST_GEN");

          t.top();
          while (t.eof() == 0) {
            if (t.deleted() == 0 ) {            

              String fileNameRaw = fileName.str();
              // Only backslash paths are trimmed. For example, "C:\rep\a.rpt" becomes "a.rpt",
              // while a name without a backslash is kept as is.
              String actualFileName = fileNameRaw.Contains(@"\")? Path.GetFileName(fileNameRaw): fileNameRaw;

              // A report already stored under the same file name is reused, not re-added. Its
              // auto-generate options are still rewritten below.
              ISqlReport rep = table.GetSqlReportByFileName(actualFileName) ;
 
              if (rep == null) {
                _log.InfoFormat("Adding SQL report  '{0}'", name.str());
                // LICTYPE 0 gives AntiSpam and any other value gives Audit. CAN_AG is cast
                // directly to the interval enum, and each display or filter flag is true only when
                // its field equals 1.
                rep = table.AddSqlReport(_user, folder, name.str(), desc.str(),
                  SqlReportTypeEnum.Standard ,
                  (licType.getInt() == 0 
                    ? LicenseApplicationTypeEnum.AntiSpam
                    : LicenseApplicationTypeEnum.Audit),  
                  (SqlReportAutoGenerateIntervalEnum)canAgen.getInt(), 
                  null, 
                  Path.GetFileName(actualFileName)
                    , 
                  new TableSqlReport.SqlReportDisplay(
                    sHour.getInt() == 1,
                    sLhour.getInt() == 1,

                    sDay.getInt() == 1,
                    sLDay.getInt() == 1,

                    sWeek.getInt() == 1,
                    sLWeek.getInt() == 1,

                    sMnth.getInt() == 1,
                    sLMnth.getInt() == 1,

                    sYr.getInt() == 1,
                    sLYear.getInt() == 1,

                    sTop10.getInt() == 1,
                    sTop25.getInt() == 1,
                    sTop50.getInt() == 1,
                    sTop100.getInt() == 1),
                  new TableSqlReport.SqlReportFilter(
                fDtX.getInt() == 1,
                fDtFr.getInt() == 1,
                fDtTo.getInt() == 1,

                fSndMail.getInt() == 1,
                fSndDom.getInt() == 1,
                fRcpMail.getInt() == 1,
                fRcpDom.getInt() == 1,

                fRule.getInt() == 1
                    ));
          
              }
              

              // The options table is rescanned from the start for each report, and the break stops
              // at the first live row with the same REPORT_ID.
              tAg.top();

              while (tAg.eof() == 0) {
                if (tAg.deleted() == 0 && rId.getInt() == reportID.getInt()) {

                  // AUTOGEN, AG_IVAL and AG_TO come from the report row, while format, times, days
                  // and months come from the options row. An AUTOGEN value other than 1 clears any
                  // existing schedule.
                  if (autoGenerate.getInt() == 1) {

                    rep.AutoGenerate = new TableSqlReport.SqlReportAutoGenerate(
                      (SqlReportAutoGenerateTypeEnum)agInterval.getInt(),
                      new RecipientList(agTo.str()),

                      (SqlReportAutoGenerateFormatEnum)agFormat.getInt(),

                      new HourMinute(agStart.str()),
                      new HourMinute(agEnd.str()),

                      new Weekdays(agDays.str()), 

                      DateTimeUtils.WeekDayIntToDayOfWeek(agWekDay.getInt()) ,

                      (SqlReportAutoGenerateMonthTypeEnum)agMnthT.getInt(),
                      (Int16)agMday.getInt(),
                      (MonthWeekEnum)agMws.getInt(),
                      DateTimeUtils.WeekDayIntToDayOfWeek(agMwd.getInt()) ,

                      new Months(agMonths.str()) ,                    
                     DateTimeUtils.StrDateToDate(agLast.str())  );
                    }
                  else { rep.AutoGenerate = null; }

                  // The report is updated only inside a matching options row. A report with no
                  // options row keeps whatever AutoGenerate it was added or found with.
                  table.UpdateSqlReport(_user,rep);
                  break;
                }
                tAg.skip(1);
              }
            }
            t.skip(1);
          }
          
          t.close();

          #endregion

          // The count is the SQL report table's row count, which includes reports kept because
          // `replace` was false.
          _log.InfoFormat("{0} rows migrated.", table.Rows.Count);
        }
      } catch (Exception e) {
        _log.Error(String.Format("Failed to migrate table '{0}'.", tableName), e);
        Console.WriteLine(String.Format("Failed to migrate table '{0}'. Error:{1}", tableName, e.ToString()));
      }
    }

    //PP4_SYSPARAMS
    private void PP4_SYSPARAMS() {
      // Clears all system parameters, then copies a fixed list of them from the Code4 source.
      String tableName = "PP4_SYSPARAMS";

      _log.InfoFormat("Processing table {0}...", tableName);

      try {
        if (!_tt.ContainsKey(tableName)) {
          // The using block disposes the table right after the delete. The copies below go through
          // SetSystemParameter, not through this object.
          using (TableSystemParameter t = new TableSystemParameter(_i, _pipe)) {
            t.DeleteAll();
          }
          

          #region Migration Code

          String tx;
          


          //query sysparams
          tx = "SYS_SISA_ENABLE";
          // These five are always written, using "0" or an empty string when the source has no
          // value, so they exist after the delete.
          SetSystemParameter(tx, GetSystemParameterCode4(tx, "0"));

          tx = "SYS_EMAIL_FROM";
          SetSystemParameter(tx, GetSystemParameterCode4(tx, ""));

          tx = "SYS_EMAIL_TO";
          SetSystemParameter(tx, GetSystemParameterCode4(tx, ""));

          tx = "SYS_EMAIL_CC";
          SetSystemParameter(tx, GetSystemParameterCode4(tx, ""));

          tx = "SYS_EMAIL_BCC";
          SetSystemParameter(tx, GetSystemParameterCode4(tx, ""));

          tx = "SYS_PP_MSG_LICENSE_FROM";
          // The remaining four are written only when the source value is non-empty. Because of the
          // earlier delete, an empty source leaves them absent.
          if (!String.IsNullOrEmpty(GetSystemParameterCode4(tx, ""))) {
            SetSystemParameter(tx, GetSystemParameterCode4(tx, ""));
          }

          tx = "SYS_MSG_LICENSE_FROM";
          if (!String.IsNullOrEmpty(GetSystemParameterCode4(tx, ""))) {
            SetSystemParameter(tx, GetSystemParameterCode4(tx, ""));
          }

          
          tx = "SYS_FIELDS_IGNORE_ONBEHALF";
          if (!String.IsNullOrEmpty(GetSystemParameterCode4(tx, ""))) {
            SetSystemParameter(tx, GetSystemParameterCode4(tx, ""));
          }

          tx = ("SYS_DISCLAIMER_ENABLE_FORCE_CHARSET");
          if (!String.IsNullOrEmpty(GetSystemParameterCode4(tx, ""))) {
            SetSystemParameter(tx, GetSystemParameterCode4(tx, ""));
          }

          _log.InfoFormat("System parameters migrated.");
          #endregion
        }
      } catch (Exception e) {
        _log.Error(String.Format("Failed to migrate table '{0}'.", tableName), e);
        Console.WriteLine(String.Format("Failed to migrate table '{0}'. Error:{1}", tableName, e.ToString()));
      }
    }
    
    //PP4_GREYLIST
    private void PP4_GREYLIST() 
    {
      // Writes the local PPE_GREYLIST setting with the current computer and an enable flag taken
      // from SYS_GREYLIST_ENABLE equal to "1".
      String tableName = "PP4_GREYLIST";

      _log.InfoFormat("Processing table {0}...", tableName);

      try
      {
        if (!_tt.ContainsKey(tableName))
        {
    
          #region Migration Code
          using (TableSettings table = new TableSettings(_i, _pipe)) 
          {
            Boolean grey = this.GetSystemParameterCode4("SYS_GREYLIST_ENABLE", "0").Equals("1");

            // A new structure is built rather than read from storage, so any existing greylist
            // setting is replaced as a whole and its third value becomes null.
            Greylist dataStructure = new Greylist(new Computer(_i.Computer), grey,null);
            
            table.UpdateSetting(_user, SettingTypeEnum.Local, "PPE_GREYLIST", SettingVersionEnum.Version_1, dataStructure);
          }

          _log.InfoFormat("Settings migrated.");
          #endregion
        }
      }
      catch (Exception e)
      {
        // As in the other methods, the exception is logged and printed but not rethrown, so the
        // caller continues.
        _log.Error(String.Format("Failed to migrate table '{0}'.", tableName), e);
        Console.WriteLine(String.Format("Failed to migrate table '{0}'. Error:{1}", tableName, e.ToString()));
      }
    }
    #endregion

  }

}
