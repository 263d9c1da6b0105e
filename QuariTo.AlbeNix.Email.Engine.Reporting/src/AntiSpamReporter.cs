/*
 * Records anti-spam statistics in an external reporting database over OLE DB. Nothing is written
 * unless the PPE_REPORTING setting exists, is enabled and has a connection string. Each public
 * method reads that setting again through a new TableSettings built from the stored installation
 * and session manager, opens its own connection, and logs database errors and returns false
 * instead of throwing. AddRecipVerRejection increments one counter in the RECIPVER row for the
 * current hour. AddAntiSpam reads flags that earlier anti-spam stages left in a fork's process
 * document, sends one UPDATE for the hourly ANTISPAM row, then writes per-component, per-category,
 * sender and recipient rows. Rows are found by year, month, day and usually hour columns taken
 * from local time, so each call captures one DateTime.Now value and uses it for every statement.
 */
using System;
using System.Text;
using System.Data.OleDb;
using QuariTo.Logging;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Engine.Common;
using QuariTo.AlbeNix.Email.Sql;

namespace QuariTo.AlbeNix.Email.Engine.Reporting
{
    /// <summary>
    /// Its only state is the three references passed to the constructor. No connection, setting or
    /// action lookup is kept between calls, so each method call reads settings and opens a
    /// connection again.
    /// </summary>
    public class AntiSpamReporter : IDisposable
    {
        #region Properties

        /// <summary>
        /// Gets an error entry, with the exception attached, whenever a reporting write fails.
        /// Nothing else in the class writes to it.
        /// </summary>
        private Log _log;

        /// <summary>
        /// Passed together with _installation to every TableSettings and TableGenericAction that
        /// the methods create. The reporter makes no direct call on it.
        /// </summary>
        private IDataSessionManager _dsm;

        /// <summary>
        /// Paired with _dsm to scope setting and generic-action lookups. This class does not
        /// dispose either of them.
        /// </summary>
        private IInstallation _installation;

        #endregion

        #region Constructor

        /// <summary>
        /// Only stores the three references, with no null checks. A null log therefore only shows
        /// up when an error path tries to write to it.
        /// </summary>
        public AntiSpamReporter(Log log, IDataSessionManager dsm, IInstallation installation)
        {
            _log = log;
            _dsm = dsm;
            _installation = installation;
        }

        #endregion
        #region Public Methods

        /// <summary>
        /// Counts one recipient-verification rejection for the current hour. It returns true only
        /// after the UPDATE has run, and false when the setting is missing or disabled, the
        /// connection string is empty, or the database step throws. Unlike AddAntiSpam, it has no
        /// process-document item, and its try block starts after the setting is read. An exception
        /// from TableSettings or from the cast of setting.Data therefore reaches the caller instead
        /// of being logged.
        /// </summary>
        public bool AddRecipVerRejection()
        {
            using (TableSettings ts = new TableSettings(_installation, _dsm))
            {
                // A missing setting is treated the same as a disabled one: the method skips the
                // database and falls through to return false.
                ISetting setting = ts.GetSettingByName("PPE_REPORTING");
                if (setting != null)
                {
                    IReporting reporting = (IReporting)setting.Data;
                    // Both conditions must hold before a connection is attempted. An enabled
                    // setting with an empty connection string skips the database and returns
                    // false.
                    if (reporting.Enable && !string.IsNullOrEmpty(reporting.ConnectionString))
                    {
                        try
                        {
                            using (OleDbConnection cn = new OleDbConnection(reporting.ConnectionString))
                            {
                                cn.Open();

                                // Read once so that all four WHERE terms come from the same
                                // instant. Reading Now separately for each term could mix two
                                // hours when a call crosses an hour boundary. Hour is 0-23 in
                                // local time, so a call at 14:37 targets DATEHOUR=14.
                                DateTime now = DateTime.Now;
                                StringBuilder sql = new StringBuilder();
                                // Only increments a row that already exists for the hour. If no
                                // RECIPVER row matches the current year, month, day and hour, zero
                                // rows are affected and the method still returns true.
                                sql.Append("UPDATE RECIPVER SET RecipVerTriggered=RecipVerTriggered+1");
                                sql.Append(" WHERE DATEYEAR=" + now.Year.ToString());
                                sql.Append(" AND DATEMONTH=" + now.Month.ToString());
                                sql.Append(" AND DATEDAY=" + now.Day.ToString());
                                sql.Append(" AND DATEHOUR=" + now.Hour.ToString());

                                // The connection is already open. The command is disposed right
                                // after it runs, before the connection closes at the end of its
                                // using block.
                                using (OleDbCommand cmd = new OleDbCommand(sql.ToString(), cn)) { cmd.ExecuteNonQuery(); }

                                // Returned from inside both using blocks, so the connection is
                                // closed before the caller sees true.
                                return true;
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any failure to open the connection or run the update ends here, and
                            // the caller gets false instead of an exception.
                            _log.Error("Failed to store reporting recipient rejection information", ex);
                        }
                    }
                }
            }

            // Reached when the setting is absent or disabled, the connection string is empty, or
            // the database step failed.
            return false;
        }

        /// <summary>
        /// Add anti-spam statistics to the reporting database
        /// </summary>
        /// <param name="cmd">The smtp command that has been delivered</param>
        /// <param name="fork">The fork that has been created</param>
        /// <param name="pdi">The process document item that logs the activity</param>
        /// <returns>true on success; false on failure</returns>
		public bool AddAntiSpam(ISmtpCommand cmd, IEmailMessageFork fork, IProcessDocumentItem pdi)
		{
            // The item is created or reused under the caller's process-document item. It gets a
            // result attribute in finally, so even a failed call leaves one under REPORTING. An
            // "enabled" attribute is added only when the setting allows reporting. This call sits
            // outside the try block, so a null pdi throws to the caller.
            IProcessDocumentItem item = pdi.GetOrAddItem("REPORTING");
            StringBuilder sql = null;
            bool result = false;
            // Captured before any query so that every row this call writes, in every table, falls
            // into the same year, month, day and hour bucket. The sender and recipient rows also
            // share the same minute and second.
            DateTime now = DateTime.Now;

            try
            {
                // The StopWatch is created on the REPORTING item and disposed when the reporting
                // pass ends. It wraps the settings read and every database statement.
                using (StopWatch sw = new StopWatch(item))
                {
                    using (TableSettings ts = new TableSettings(_installation, _dsm))
                    {
                        // When the setting is missing, the method writes nothing, adds no
                        // "enabled" attribute, and result stays false.
                        ISetting setting = ts.GetSettingByName("PPE_REPORTING");
                        if (setting != null)
                        {
                            // This cast is inside the try block. If setting.Data is not an
                            // IReporting, the cast exception is logged and the call returns false.
                            IReporting reporting = (IReporting)setting.Data;
                            if (reporting.Enable && !string.IsNullOrEmpty(reporting.ConnectionString))
                            {
                                item.AddAttribute("enabled", true);

                                // One connection serves every statement below. Each command is
                                // created on it and disposed after running.
                                using (OleDbConnection cn = new OleDbConnection(reporting.ConnectionString))
                                {
                                    cn.Open();

                                    // A fork whose anti-spam status is Failed writes nothing, yet
                                    // result still becomes true because the connection opened and
                                    // nothing threw.
                                    if (fork.AntiSpamStatus != AntiSpamStatusEnum.Failed)
                                    {
                                        // -----------------------------------------------------------------------------------
                                        // Update statistics -----------------------------------------------------------------
                                        // -----------------------------------------------------------------------------------
                                        sql = new StringBuilder();
                                        // TotChecked is always the first assignment, which is why
                                        // every later column is appended with a leading comma.
                                        // With no flags set, the statement is just this increment
                                        // plus the WHERE clause.
                                        sql.Append("UPDATE ANTISPAM SET TotChecked=TotChecked+1");

                                        // One or antispam actions was triggered
                                        if (fork.AntiSpamActions.Count > 0)
                                            sql.Append(",TotTriggered=TotTriggered+1");

                                        // Each test below reads a boolean attribute at a path in
                                        // the fork's process document, with false passed as the
                                        // fallback. A triggered counter is only checked inside its
                                        // checked block, so a triggered flag without a checked
                                        // flag is never counted. Each checked/triggered pair adds
                                        // zero, one or two SET terms.
                                        if (fork.ProcessDocument.GetAttribute("AGENT/MESSAGE/ANTISPAM/RECIPIENT_VERIFICATION", "harvestProtectionEnabled", false))
                                        {
                                            sql.Append(",HarvestChecked=HarvestChecked+1");

                                            if (fork.ProcessDocument.GetAttribute("AGENT/MESSAGE/ANTISPAM/RECIPIENT_VERIFICATION", "harvestProtectionTriggered", false))
                                                sql.Append(",HarvestTriggered=HarvestTriggered+1");
                                        }

                                        if (fork.ProcessDocument.GetAttribute("AGENT/MESSAGE/ANTISPAM/WHITELIST/EMAIL", "checked", false))
                                        {
                                            sql.Append(",EmailWhitelistChecked=EmailWhitelistChecked+1");

                                            if (fork.ProcessDocument.GetAttribute("AGENT/MESSAGE/ANTISPAM/WHITELIST/EMAIL", "triggered", false))
                                                sql.Append(",EmailWhitelistTriggered=EmailWhitelistTriggered+1");
                                        }

                                        // The sender whitelist path is counted in the Comp1Checked
                                        // and Comp1Trigered columns.
                                        if (fork.ProcessDocument.GetAttribute("AGENT/MESSAGE/ANTISPAM/WHITELIST/SENDER", "checked", false))
                                        {
                                            sql.Append(",Comp1Checked=Comp1Checked+1");

                                            if (fork.ProcessDocument.GetAttribute("AGENT/MESSAGE/ANTISPAM/WHITELIST/SENDER", "triggered", false))
                                                sql.Append(",Comp1Trigered=Comp1Trigered+1");
                                        }

                                        if (fork.ProcessDocument.GetAttribute("AGENT/MESSAGE/ANTISPAM/WHITELIST/WORD", "checked", false))
                                        {
                                            sql.Append(",WordWhitelistChecked=WordWhitelistChecked+1");

                                            if (fork.ProcessDocument.GetAttribute("AGENT/MESSAGE/ANTISPAM/WHITELIST/WORD", "triggered", false))
                                                sql.Append(",WordWhitelistTriggered=WordWhitelistTriggered+1");
                                        }

                                        if (fork.ProcessDocument.GetAttribute("AGENT/MESSAGE/ANTISPAM/BLACKLIST/EMAIL", "checked", false))
                                        {
                                            sql.Append(",EmailBlacklistChecked=EmailBlacklistChecked+1");

                                            if (fork.ProcessDocument.GetAttribute("AGENT/MESSAGE/ANTISPAM/BLACKLIST/EMAIL", "triggered", false))
                                                sql.Append(",EmailBlacklistTriggered=EmailBlacklistTriggered+1");
                                        }

                                        // The BLACKLIST/SENDER path is counted in the IPBlacklist
                                        // columns, and BLACKLIST/HEADERS in the IPHeaderBlacklist
                                        // columns.
                                        if (fork.ProcessDocument.GetAttribute("AGENT/MESSAGE/ANTISPAM/BLACKLIST/SENDER", "checked", false))
                                        {
                                            sql.Append(",IPBlacklistChecked=IPBlacklistChecked+1");

                                            if (fork.ProcessDocument.GetAttribute("AGENT/MESSAGE/ANTISPAM/BLACKLIST/SENDER", "triggered", false))
                                                sql.Append(",IPBlacklistTriggered=IPBlacklistTriggered+1");
                                        }

                                        if (fork.ProcessDocument.GetAttribute("AGENT/MESSAGE/ANTISPAM/BLACKLIST/HEADERS", "checked", false))
                                        {
                                            sql.Append(",IPHeaderBlacklistChecked=IPHeaderBlacklistChecked+1");

                                            if (fork.ProcessDocument.GetAttribute("AGENT/MESSAGE/ANTISPAM/BLACKLIST/HEADERS", "triggered", false))
                                                sql.Append(",IPHeaderBlacklistTriggered=IPHeaderBlacklistTriggered+1");
                                        }

                                        if (fork.ProcessDocument.GetAttribute("AGENT/MESSAGE/ANTISPAM/BLACKLIST/WORD", "checked", false))
                                        {
                                            sql.Append(",WordBlacklistChecked=WordBlacklistChecked+1");

                                            if (fork.ProcessDocument.GetAttribute("AGENT/MESSAGE/ANTISPAM/BLACKLIST/WORD", "triggered", false))
                                                sql.Append(",WordBlacklistTrigered=WordBlacklistTrigered+1");
                                        }

                                        if (fork.ProcessDocument.GetAttribute("AGENT/MESSAGE/ANTISPAM/SPF/SENDER", "checked", false))
                                        {
                                            sql.Append(",SndSPFChecked=SndSPFChecked+1");

                                            // An empty result (fallback "") skips the outcome
                                            // counters, but SndSPFChecked has already been
                                            // incremented. Checked can therefore exceed the sum of
                                            // the SPF outcome columns.
                                            string spfResult = fork.ProcessDocument.GetAttribute("AGENT/MESSAGE/ANTISPAM/SPF/SENDER", "spfResult", "");
                                            if (!string.IsNullOrEmpty(spfResult))
                                            {
                                                // Enum.Parse here is case-sensitive and throws for
                                                // text that is neither a SpfResultEnum member name
                                                // nor a number. That exception goes to the outer
                                                // catch before any statement is sent, so nothing at
                                                // all is written for the message. SpfResultEnum
                                                // values not listed in this switch add no outcome
                                                // column.
                                                switch ((SpfResultEnum)Enum.Parse(typeof(SpfResultEnum), spfResult))
                                                {
                                                    case SpfResultEnum.Pass:
                                                        sql.Append(",SndSPFPass=SndSPFPass+1");
                                                        break;

                                                    case SpfResultEnum.SoftFail:
                                                        sql.Append(",SndSPFSFail=SndSPFSFail+1");
                                                        break;

                                                    case SpfResultEnum.HardFail:
                                                        sql.Append(",SndSPFHFail=SndSPFHFail+1");
                                                        break;

                                                    // A neutral record and no record at all are counted
                                                    // together in SndSPFNoRec.
                                                    case SpfResultEnum.NeutralRecord:
                                                    case SpfResultEnum.None:
                                                        sql.Append(",SndSPFNoRec=SndSPFNoRec+1");
                                                        break;
                                                }
                                            }
                                        }

                                        // Mirrors the sender SPF block for the REPLY_TO path and
                                        // writes the Rpl-prefixed columns. An unparsable result
                                        // here also aborts the whole pass before the first
                                        // statement runs.
                                        if (fork.ProcessDocument.GetAttribute("AGENT/MESSAGE/ANTISPAM/SPF/REPLY_TO", "checked", false))
                                        {
                                            sql.Append(",RplSPFChecked=RplSPFChecked+1");

                                            string spfResult = fork.ProcessDocument.GetAttribute("AGENT/MESSAGE/ANTISPAM/SPF/REPLY_TO", "spfResult", "");
                                            if (!string.IsNullOrEmpty(spfResult))
                                            {
                                                switch ((SpfResultEnum)Enum.Parse(typeof(SpfResultEnum), spfResult))
                                                {
                                                    case SpfResultEnum.Pass:
                                                        sql.Append(",RplSPFPass=RplSPFPass+1");
                                                        break;

                                                    case SpfResultEnum.SoftFail:
                                                        sql.Append(",RplSPFSFail=RplSPFSFail+1");
                                                        break;

                                                    case SpfResultEnum.HardFail:
                                                        sql.Append(",RplSPFHFail=RplSPFHFail+1");
                                                        break;

                                                    case SpfResultEnum.NeutralRecord:
                                                    case SpfResultEnum.None:
                                                        sql.Append(",RplSPFNoRec=RplSPFNoRec+1");
                                                        break;
                                                }
                                            }
                                        }

                                        // DNSBL and IP-range checks are counted separately for the
                                        // SENDER and HEADERS paths, in the DNSBL/DNSBLHead and
                                        // IPRange/IPRangeHead columns.
                                        if (fork.ProcessDocument.GetAttribute("AGENT/MESSAGE/ANTISPAM/DNSBLS/SENDER", "checked", false))
                                        {
                                            sql.Append(",DNSBLChecked=DNSBLChecked+1");

                                            if (fork.ProcessDocument.GetAttribute("AGENT/MESSAGE/ANTISPAM/DNSBLS/SENDER", "triggered", false))
                                                sql.Append(",DNSBLTriggered=DNSBLTriggered+1");
                                        }

                                        if (fork.ProcessDocument.GetAttribute("AGENT/MESSAGE/ANTISPAM/DNSBLS/HEADERS", "checked", false))
                                        {
                                            sql.Append(",DNSBLHeadChecked=DNSBLHeadChecked+1");

                                            if (fork.ProcessDocument.GetAttribute("AGENT/MESSAGE/ANTISPAM/DNSBLS/HEADERS", "triggered", false))
                                                sql.Append(",DNSBLHeadTriggered=DNSBLHeadTriggered+1");
                                        }

                                        if (fork.ProcessDocument.GetAttribute("AGENT/MESSAGE/ANTISPAM/IP_RANGES/SENDER", "checked", false))
                                        {
                                            sql.Append(",IPRangeChecked=IPRangeChecked+1");

                                            if (fork.ProcessDocument.GetAttribute("AGENT/MESSAGE/ANTISPAM/IP_RANGES/SENDER", "triggered", false))
                                                sql.Append(",IPRangeTriggered=IPRangeTriggered+1");
                                        }

                                        if (fork.ProcessDocument.GetAttribute("AGENT/MESSAGE/ANTISPAM/IP_RANGES/HEADERS", "checked", false))
                                        {
                                            sql.Append(",IPRangeHeadChecked=IPRangeHeadChecked+1");

                                            if (fork.ProcessDocument.GetAttribute("AGENT/MESSAGE/ANTISPAM/IP_RANGES/HEADERS", "triggered", false))
                                                sql.Append(",IPRangeHeadTriggered=IPRangeHeadTriggered+1");
                                        }

                                        if (fork.ProcessDocument.GetAttribute("AGENT/MESSAGE/ANTISPAM/SURBLS", "checked", false))
                                        {
                                            sql.Append(",SURBLChecked=SURBLChecked+1");

                                            if (fork.ProcessDocument.GetAttribute("AGENT/MESSAGE/ANTISPAM/SURBLS", "triggered", false))
                                                sql.Append(",SURBLTriggered=SURBLTriggered+1");
                                        }

                                        if (fork.ProcessDocument.GetAttribute("AGENT/MESSAGE/ANTISPAM/BAYESIAN", "checked", false))
                                        {
                                            sql.Append(",BayesianChecked=BayesianChecked+1");

                                            if (fork.ProcessDocument.GetAttribute("AGENT/MESSAGE/ANTISPAM/BAYESIAN", "triggered", false))
                                                sql.Append(",BayesianTriggered=BayesianTriggered+1");
                                        }

                                        if (fork.ProcessDocument.GetAttribute("AGENT/MESSAGE/ANTISPAM/SPAM_CHARACTERISTICS", "checked", false))
                                        {
                                            sql.Append(",SpamcharChecked=SpamcharChecked+1");

                                            if (fork.ProcessDocument.GetAttribute("AGENT/MESSAGE/ANTISPAM/SPAM_CHARACTERISTICS", "triggered", false))
                                                sql.Append(",SpamcharTriggered=SpamcharTriggered+1");
                                        }

                                        if (fork.ProcessDocument.GetAttribute("AGENT/MESSAGE/ANTISPAM/LANGUAGE_BLOCKING", "checked", false))
                                        {
                                            sql.Append(",LangChecked=LangChecked+1");

                                            if (fork.ProcessDocument.GetAttribute("AGENT/MESSAGE/ANTISPAM/LANGUAGE_BLOCKING", "triggered", false))
                                                sql.Append(",LangTriggered=LangTriggered+1");
                                        }

                                        // Sender callout counts as checked when either the checkMx
                                        // or the checkConnection attribute is true. A single
                                        // triggered attribute serves both.
                                        if (fork.ProcessDocument.GetAttribute("AGENT/MESSAGE/ANTISPAM/SENDER_CALLOUT", "checkMx", false) ||
                                            fork.ProcessDocument.GetAttribute("AGENT/MESSAGE/ANTISPAM/SENDER_CALLOUT", "checkConnection", false))
                                        {
                                            sql.Append(",Comp2Checked=Comp2Checked+1");

                                            if (fork.ProcessDocument.GetAttribute("AGENT/MESSAGE/ANTISPAM/SENDER_CALLOUT", "triggered", false))
                                                sql.Append(",Comp2Trigered=Comp2Trigered+1");
                                        }

                                        // Resolves each action ID recorded on the fork. An ID with
                                        // no matching action returns null and is skipped, adding
                                        // no primary-action column, though it already counted
                                        // toward TotTriggered through AntiSpamActions.Count.
                                        using (TableGenericAction tga = new TableGenericAction(_installation, _dsm))
                                        {
                                            foreach (int i in fork.AntiSpamActions)
                                            {
                                                IGenericAction antiSpamAction = tga.GetGenericActionByID(i);
                                                if (antiSpamAction != null)
                                                {
                                                    // Only these four primary actions add a column. Any
                                                    // other value adds nothing to the statement.
                                                    switch (antiSpamAction.PrimaryAction)
                                                    {
                                                        case GenericPrimaryActionEnum.Move:
                                                            sql.Append(",PriActMove=PriActMove+1");
                                                            // A move whose action data contains "CR" also
                                                            // increments CRSent, on top of PriActMove.
                                                            if (antiSpamAction.PrimaryActionData.Contains("CR")) sql.Append(",CRSent=CRSent+1");
                                                            break;

                                                        case GenericPrimaryActionEnum.Redirect:
                                                            sql.Append(",PriActRedirect=PriActRedirect+1");
                                                            break;

                                                        case GenericPrimaryActionEnum.Delete:
                                                            // The SMTP command passed in decides the column. A
                                                            // delete decided at the DATA or final BDAT command
                                                            // counts as PriActReject, and a delete at any other
                                                            // command type counts as PriActDelete.
                                                            if (cmd.Type == SmtpCommandTypeEnum.Data || cmd.Type == SmtpCommandTypeEnum.BdatLast)
                                                                sql.Append(",PriActReject=PriActReject+1");
                                                            else
                                                                sql.Append(",PriActDelete=PriActDelete+1");
                                                            break;

                                                        case GenericPrimaryActionEnum.Deliver:
                                                            // A deliver action whose data contains "JUNK" counts
                                                            // as PriActMoveJunk instead of PriActDeliver. Each
                                                            // deliver action therefore adds to exactly one of
                                                            // the two columns.
                                                            if (antiSpamAction.PrimaryActionData.Contains("JUNK"))
                                                                sql.Append(",PriActMoveJunk=PriActMoveJunk+1");
                                                            else
                                                                sql.Append(",PriActDeliver=PriActDeliver+1");
                                                            break;
                                                    }
                                               }
                                            }
                                        }

                                        // The WHERE clause comes last, after every SET term. It
                                        // matches one hourly row: a call at 09:05 in March gives
                                        // DATEMONTH=3 and DATEHOUR=9. If that row does not exist,
                                        // nothing is inserted.
                                        sql.Append(" WHERE DATEYEAR=" + now.Year.ToString());
                                        sql.Append(" AND DATEMONTH=" + now.Month.ToString());
                                        sql.Append(" AND DATEDAY=" + now.Day.ToString());
                                        sql.Append(" AND DATEHOUR=" + now.Hour.ToString());

                                        // This UPDATE runs before the component, category and
                                        // sender writes. If it throws, none of those are
                                        // attempted. If a later statement throws, this increment
                                        // has already been applied, because the statements are
                                        // sent one by one with no transaction around them.
                                        using (OleDbCommand cmd1 = new OleDbCommand(sql.ToString(), cn)) { cmd1.ExecuteNonQuery(); }

                                        // -----------------------------------------------------------------------------------
                                        // Update spam component and category counters ---------------------------------------
                                        // -----------------------------------------------------------------------------------
                                        foreach (IProcessDocumentItem spamComponent in fork.ProcessDocument.GetItems("AGENT/MESSAGE/ANTISPAM/SPAM_CHARACTERISTICS/COMPONENT"))
                                        {
                                            // Each COMPONENT item under SPAM_CHARACTERISTICS is
                                            // mapped to a name ID in the reporting database, using
                                            // "[Unknown component]" when the item has no name
                                            // attribute. A false return from the lookup skips that
                                            // component entirely.
                                            int amSpamCharacteristicId = 0;
                                            if (ReporterUtils.GetSqlSpamComponentId(
                                                cn,
                                                spamComponent.GetAttribute("name", "[Unknown component]"),
                                                out amSpamCharacteristicId))
                                            {
                                                // Spam char row exist - Test for existing row
                                                sql = new StringBuilder();
                                                // SPAMCHAR rows are bucketed per day, with no hour
                                                // term, unlike ANTISPAM and SPAMCATEGORIES. Every
                                                // message in a day adds to the same row for a given
                                                // component name.
                                                sql.Append("SELECT SPAMCHARID FROM SPAMCHAR");
                                                sql.Append(" WHERE DATEYEAR=" + now.Year.ToString());
                                                sql.Append(" AND DATEMONTH=" + now.Month.ToString());
                                                sql.Append(" AND DATEDAY=" + now.Day.ToString());
                                                sql.Append(" AND SPAMCHARNAMEID=" + amSpamCharacteristicId.ToString());

                                                int spamCharId = 0;
                                                // If a row exists for this day and name ID, it is
                                                // incremented; otherwise a new row is inserted.
                                                // Exactly one of the two statements is built into
                                                // sql before it runs below.
                                                if (SqlUtils.GetInt(cn, sql.ToString(), "SPAMCHARID", out spamCharId))
                                                {
                                                    // Row exist
                                                    sql = new StringBuilder();
                                                    sql.Append("UPDATE SPAMCHAR SET Checked=Checked+1");

                                                    // Check triggered status
                                                    if (spamComponent.GetAttribute("triggered", false))
                                                        sql.Append(",Triggered=Triggered+1");

                                                    sql.Append(" WHERE SPAMCHARID=" + spamCharId.ToString());
                                                }
                                                else
                                                {
                                                    // Row does not exist
                                                    sql = new StringBuilder();
                                                    sql.Append("INSERT INTO SPAMCHAR (DATEYEAR, DATEMONTH, DATEDAY, SPAMCHARNAMEID, Checked, Triggered) ");
                                                    sql.Append("VALUES (" + now.Year.ToString());
                                                    sql.Append("," + now.Month.ToString());
                                                    sql.Append("," + now.Day.ToString());
                                                    sql.Append("," + amSpamCharacteristicId.ToString());
                                                    // A new row starts with Checked=1 and with Triggered
                                                    // set to 1 or 0 from the component's triggered flag.
                                                    // These are the same amounts an update would have
                                                    // added to an existing row.
                                                    sql.Append(",1");

                                                    // Check triggered status
                                                    if (spamComponent.GetAttribute("triggered", false))
                                                        sql.Append(",1");
                                                    else
                                                        sql.Append(",0");

                                                    sql.Append(")");
                                                }

                                                // Runs whichever UPDATE or INSERT was built just
                                                // above, on the shared connection.
                                                using (OleDbCommand cmd1 = new OleDbCommand(sql.ToString(), cn)) { cmd1.ExecuteNonQuery(); }
                                            }
                                        }

                                        // Update categories
                                        using (TableGenericAction tga = new TableGenericAction(_installation, _dsm))
                                        {
                                            // A second pass over the same action IDs, with a new
                                            // TableGenericAction. Each action that resolves adds
                                            // one trigger to its category row for the current
                                            // hour.
                                            foreach (int i in fork.AntiSpamActions)
                                            {
                                                IGenericAction antiSpamAction = tga.GetGenericActionByID(i);
                                                if (antiSpamAction != null)
                                                {
                                                    // Add category name to reporting database
                                                    int amCategoryId = 0;
                                                    // Maps the action's name and ID to a category name
                                                    // ID in the reporting database. When the lookup
                                                    // returns false, the action is left out of the
                                                    // category counts.
                                                    if (ReporterUtils.GetSqlCategoryNameId(cn, antiSpamAction.Name, antiSpamAction.Id, out amCategoryId))
                                                    {
                                                        // Category row exist - Test for existing row
                                                        sql = new StringBuilder();
                                                        // Category rows include DATEHOUR, so the same
                                                        // category gets a separate row for each hour of each
                                                        // day.
                                                        sql.Append("SELECT SPAMCATEGORYID FROM SPAMCATEGORIES ");
                                                        sql.Append(" WHERE DATEYEAR=" + now.Year.ToString());
                                                        sql.Append(" AND DATEMONTH=" + now.Month.ToString());
                                                        sql.Append(" AND DATEDAY=" + now.Day.ToString());
                                                        sql.Append(" AND DATEHOUR=" + now.Hour.ToString());
                                                        sql.Append(" AND CATEGORYNAMEID=" + amCategoryId.ToString());

                                                        int spamCategoryId = 0;
                                                        // An existing row gets Triggered+1, and a missing
                                                        // row is inserted with Triggered=1. Category rows
                                                        // have no checked counter, because only actions that
                                                        // fired reach this loop.
                                                        if (SqlUtils.GetInt(cn, sql.ToString(), "SPAMCATEGORYID", out spamCategoryId))
                                                        {
                                                            // Row exist
                                                            sql = new StringBuilder();
                                                            sql.Append("UPDATE SPAMCATEGORIES SET Triggered=Triggered+1");
                                                            sql.Append(" WHERE SPAMCATEGORYID=" + spamCategoryId.ToString());
                                                        }
                                                        else
                                                        {
                                                            // Row does not exist
                                                            sql = new StringBuilder();
                                                            sql.Append("INSERT INTO SPAMCATEGORIES (DATEYEAR, DATEMONTH, DATEDAY, DATEHOUR, CATEGORYNAMEID, Triggered) ");
                                                            sql.Append("VALUES (" + now.Year.ToString());
                                                            sql.Append("," + now.Month.ToString());
                                                            sql.Append("," + now.Day.ToString());
                                                            sql.Append("," + now.Hour.ToString());
                                                            sql.Append("," + amCategoryId.ToString());
                                                            sql.Append(",1");    // triggered
                                                            sql.Append(")");
                                                        }

                                                        using (OleDbCommand cmd1 = new OleDbCommand(sql.ToString(), cn)) { cmd1.ExecuteNonQuery(); }
                                                    }
                                                }
                                            }
                                        }

                                        // -----------------------------------------------------------------------------------
                                        // Update sender address and recipient rows ------------------------------------------
                                        // -----------------------------------------------------------------------------------
                                        if (fork.AntiSpamActions.Count > 0)
                                        {
                                            // Written only for a message that triggered at least
                                            // one action, the same condition that incremented
                                            // TotTriggered. There is one row per message, stamped
                                            // to the second, and these rows are always inserted,
                                            // never updated.
                                            sql = new StringBuilder();
                                            sql.Append("INSERT INTO SPAMSENDERS (DateYear, DateMonth, DateDay, DateHour, DateMin, DateSec, Email, IP) ");
                                            sql.Append("VALUES (" + now.Year.ToString());
                                            sql.Append("," + now.Month.ToString());
                                            sql.Append("," + now.Day.ToString());
                                            sql.Append("," + now.Hour.ToString());
                                            sql.Append("," + now.Minute.ToString());
                                            sql.Append("," + now.Second.ToString());
                                            // OLE DB binds ? placeholders by position. The
                                            // parameters added below must stay in Email-then-IP
                                            // order; the names given to AddWithValue are not used
                                            // for matching.
                                            sql.Append(",?");
                                            sql.Append(",?)");

                                            using (OleDbCommand cmd1 = new OleDbCommand(sql.ToString(), cn))
                                            {
                                                // The sender address comes from the SMTP command,
                                                // not the fork, so every fork reported for the same
                                                // command records the same sender and IP.
                                                cmd1.Parameters.AddWithValue("Email", cmd.Sender.EmailAddress.Address);
                                                cmd1.Parameters.AddWithValue("IP", cmd.IpAddress.ToString());
                                                cmd1.ExecuteNonQuery();
                                            }

                                            // Add recipients if any
                                            foreach (IAlbeNixUser pu in fork.Recipients)
                                            {
                                                // Recipients with Id 0 or below are skipped. Only
                                                // those that GetSqlUserId maps to a
                                                // reporting-database user ID get a row, one per
                                                // recipient, with the sender row's timestamp.
                                                if (pu.Id > 0)
                                                {
                                                    int puId = 0;
                                                    if (ReporterUtils.GetSqlUserId(cn, pu, out puId))
                                                    {
                                                        sql = new StringBuilder();
                                                        sql.Append("INSERT INTO SPAMRECIPIENTS (DateYear, DateMonth, DateDay, DateHour, DateMin, DateSec, UserId) ");
                                                        sql.Append("VALUES (" + now.Year.ToString());
                                                        sql.Append("," + now.Month.ToString());
                                                        sql.Append("," + now.Day.ToString());
                                                        sql.Append("," + now.Hour.ToString());
                                                        sql.Append("," + now.Minute.ToString());
                                                        sql.Append("," + now.Second.ToString());
                                                        sql.Append("," + puId.ToString() + ")");

                                                        using (OleDbCommand cmd1 = new OleDbCommand(sql.ToString(), cn)) { cmd1.ExecuteNonQuery(); }
                                                    }
                                                }
                                            }
                                        }
                                        // -----------------------------------------------------------------------------------
                                    }

                                    // Set only when the whole block finishes without an exception.
                                    // This includes the case where reporting is enabled but the
                                    // anti-spam status was Failed and nothing was written.
                                    result = true;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from reading settings, the cast, opening the connection,
                // Enum.Parse or any statement ends up here. Statements that already ran stay
                // applied in the reporting database.
                _log.Error("Failed to store reporting anti-spam information", ex);
            }
            finally
            {
                // Runs on every path after GetOrAddItem, including a disabled or missing setting,
                // and records the final true or false on the REPORTING item.
                item.AddAttribute("result", result);
            }

            // False when the setting is missing or disabled, the connection string is empty, or an
            // exception was caught and logged.
            return result;
        }

        #endregion

        #region IDisposable Methods

        /// <summary>
        /// Releases nothing. The log, session manager and installation stay the caller's to
        /// dispose, and every settings table, action table, connection and command is disposed
        /// inside the method that created it.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion
    }
}
