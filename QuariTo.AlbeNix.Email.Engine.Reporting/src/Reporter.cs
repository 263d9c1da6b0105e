/*
 * Records per-message mail statistics in a reporting database reached over OLE DB, with the on/off
 * switch and connection string reread from the PPE_REPORTING setting on every call. Reporter.Add
 * walks the command's forks and reports the queued ones, or the immediate ones when none is
 * queued. For each chosen fork it opens a connection and writes one of two sets of counts:
 * challenge-response and release counts for outbound mail, or antivirus, virus, attachment,
 * traffic and rule counts for other mail. Most counters live in daily rows keyed by year, month
 * and day plus a user, engine, virus or rule id; Add looks each row up with a SELECT, updates it
 * if found and inserts it otherwise. Each fork's outcome is written back into its process document
 * under a REPORTING item.
 */
using System;
using System.Collections.Generic;
using System.IO;
using QuariTo.Logging;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Engine.Common;
using QuariTo.Common;
using System.Data.OleDb;
using System.Text;
using QuariTo.AlbeNix.Email.Sql;

namespace QuariTo.AlbeNix.Email.Engine.Reporting
{
  /// <summary>
  /// Keeps only the three dependencies given to the constructor and uses them on each Add call; no
  /// connection, setting or id map is held between calls.
  /// </summary>
  public class Reporter : IDisposable
  {
    /// <summary>
    /// Receives the error when any step of a fork's reporting throws; Add logs the error and does
    /// not rethrow it.
    /// </summary>
    private Log _log;
    /// <summary>
    /// Passed with _installation into a new TableSettings for every reported fork, so the reporting
    /// setting is read again each time.
    /// </summary>
    private IDataSessionManager _dsm;
    /// <summary>
    /// Used only to build the TableSettings that supplies the PPE_REPORTING setting.
    /// </summary>
    private IInstallation _installation;

    /// <summary>
    /// Stores the dependencies as given; nothing is checked or opened here, so a null argument only
    /// surfaces when Add first uses it.
    /// </summary>
    public Reporter(Log log, IDataSessionManager dsm, IInstallation installation)
    {
      _log = log;
      _dsm = dsm;
      _installation = installation;
    }

    /// <summary>
    /// Writes reporting rows for the selected forks of cmd and always returns true; a failed fork
    /// shows only in the log and in that fork's "result" attribute. writeMailToolsInformation gates
    /// the attachment, traffic and rule counts for non-outbound mail, while outbound and antivirus
    /// counts are written either way. Database ids looked up for internal users are cached on the
    /// user objects, so Add also changes cmd.Sender and the recipients.
    /// </summary>
    public bool Add(ISmtpCommand cmd, bool writeMailToolsInformation)
    {
      // One variable reused for every statement; each branch assigns a new builder before
      // appending, so no text carries over from the previous statement.
      StringBuilder sqlSb = null;

      // Read once, so every row this call writes uses the same local date and hour, even if the
      // work spans midnight or the top of an hour.
      DateTime timeNow = DateTime.Now;

      foreach (IEmailMessageFork fork in cmd.ForkList)
      {
        // When any Queued fork exists, only Queued forks are reported; otherwise only Immediate
        // forks are. Example: forks {Immediate, Queued} report just the Queued one, forks
        // {Immediate} report the Immediate one, and a fork of any other type is never reported.
        if (((!cmd.ForkList.Exists(EmailMessageForkTypeEnum.Queued) && fork.Type == EmailMessageForkTypeEnum.Immediate) ||
             (cmd.ForkList.Exists(EmailMessageForkTypeEnum.Queued) && fork.Type == EmailMessageForkTypeEnum.Queued))
          )
        {
          // Stays false unless every step below completes; the finally block writes it to the
          // process document.
          bool bSuccess = false;
          // The REPORTING item comes from the last item of the last item in the fork's process
          // document and receives the "enabled" and "result" attributes and the timing below.
          IProcessDocumentItem procDocReporting = fork.ProcessDocument.GetLast().GetLast().GetOrAddItem("REPORTING");
          try
          {
            // The stopwatch is built on the REPORTING item and disposed only after the settings
            // read, the connection and all SQL for this fork, including when they throw.
            using (StopWatch stopWatch = new StopWatch(procDocReporting))
            {
              // Settings are opened again for each fork, so a changed reporting setting applies
              // from the next fork or call on.
              using (TableSettings tableSettings = new TableSettings(_installation, _dsm))
              {
                // When the setting is missing, nothing is written, no "enabled" attribute is
                // added, and the fork still ends with result true.
                ISetting settingReporting = tableSettings.GetSettingByName("PPE_REPORTING");
                if (settingReporting != null)
                {
                  // A direct cast: if Data holds another type, the InvalidCastException is caught
                  // below and the fork's result is false.
                  IReporting reporting = (IReporting)settingReporting.Data;
                  // Recorded before the check below, so the process document shows when reporting
                  // was off or had no connection string.
                  procDocReporting.AddAttribute("enabled", (reporting != null && reporting.Enable && !String.IsNullOrEmpty(reporting.ConnectionString)));

                  if (reporting != null && reporting.Enable && !String.IsNullOrEmpty(reporting.ConnectionString))
                  {
                    // One connection per fork, closed by the using block when the fork's
                    // statements finish or one of them throws.
                    using (OleDbConnection conn = new OleDbConnection(reporting.ConnectionString))
                    {
                      // If Open throws, this fork is logged as failed and the loop goes on to the
                      // next selected fork.
                      conn.Open();
                      // Outbound mail only touches the CRREPLIES and ANTISPAM tables; all
                      // antivirus, attachment, traffic and rule counting is in the else branch.
                      if (cmd.MessageOrigin.Type == MessageOriginTypeEnum.Outbound)
                      {
                        // First check if released from quarantine...
                        if (cmd.MessageOrigin.FromChallengeResponse)
                        {
                          // Log email address sent from to CRReplies table so we do not ask the external sender again...
                          sqlSb = new StringBuilder();
                          // One CRREPLIES row per outbound message released through
                          // challenge-response, holding its timestamp split into six integer
                          // columns, the sender address and the monitoring-folder IP.
                          sqlSb.Append("INSERT INTO CRREPLIES (DateYear, DateMonth, DateDay, DateHour, DateMin, DateSec, Email, IP) ");
                          sqlSb.Append("VALUES (" + timeNow.Year.ToString());
                          sqlSb.Append("," + timeNow.Month.ToString());
                          sqlSb.Append("," + timeNow.Day.ToString());
                          sqlSb.Append("," + timeNow.Hour.ToString());
                          sqlSb.Append("," + timeNow.Minute.ToString());
                          sqlSb.Append("," + timeNow.Second.ToString());
                          // Single quotes in the address and in the IP text are doubled so each
                          // value stays inside its SQL string literal; the date parts are plain
                          // integers and need no quoting.
                          sqlSb.Append(",'" + cmd.Sender.EmailAddress.Address.Replace("'", "''") + "'");
                          sqlSb.Append(",'" + cmd.MessageOrigin.MonitoringFolderIpAddress.ToString().Replace("'", "''") + "')");
                          using (OleDbCommand dbCommand = new OleDbCommand(sqlSb.ToString(), conn))
                          {
                            dbCommand.ExecuteNonQuery();
                          }
                        }

                        sqlSb = new StringBuilder();
                        // The ANTISPAM row for the current hour is only updated; if no row exists
                        // for that year, month, day and hour, the statement changes nothing and no
                        // row is inserted here.
                        sqlSb.Append("UPDATE ANTISPAM SET TotReleased=TotReleased+1");
                        sqlSb.Append(" WHERE DATEYEAR=" + timeNow.Year.ToString());
                        sqlSb.Append(" AND DATEMONTH=" + timeNow.Month.ToString());
                        sqlSb.Append(" AND DATEDAY=" + timeNow.Day.ToString());
                        sqlSb.Append(" AND DATEHOUR=" + timeNow.Hour.ToString());
                        using (OleDbCommand dbCommand = new OleDbCommand(sqlSb.ToString(), conn))
                        {
                          dbCommand.ExecuteNonQuery();
                        }
                      }
                      else
                      {
                        // Antivirus counts are skipped entirely for forks whose status is
                        // NotChecked.
                        if (fork.AntiVirusStatus != AntiVirusStatusEnum.NotChecked)
                        {
                          // Open documents for both possible occurences of attachments
                          foreach (IProcessDocumentItem procDocAntiVirus in fork.ProcessDocument.GetItems("AGENT/MESSAGE/ANTIVIRUS"))
                          {
                            // Each child of an ANTIVIRUS item is handled as one engine's report,
                            // with its own "result", "checked" and "name" attributes.
                            foreach (IProcessDocumentItem procDocantiVirusEngine in procDocAntiVirus.Children)
                            {
                              // A missing "result" falls back to ErrorUnknown, but text that names
                              // no AntiVirusScanResultEnum member makes Enum.Parse throw, which
                              // ends this fork's reporting; this parse runs before the "checked"
                              // test, so it applies to unchecked engines too.
                              AntiVirusScanResultEnum scanResult = (AntiVirusScanResultEnum)Enum.Parse(typeof(AntiVirusScanResultEnum),
                                                                     procDocantiVirusEngine.GetAttribute("result", "ErrorUnknown"));
                              // Engines not marked checked add nothing to VIRUSSCANNING or
                              // VIRUSES.
                              if (procDocantiVirusEngine.GetAttribute("checked", false))
                              {
                                int idEngineName = 0;
                                // If no id is obtained for the engine name, the scan counters are
                                // skipped, but the VIRUS items below are still counted.
                                if (ReporterUtils.GetSqlEngineNameId(conn, procDocantiVirusEngine.GetAttribute("name", "[Unknown]"), out idEngineName))
                                {
                                  sqlSb = new StringBuilder();
                                  // VIRUSSCANNING holds one row per engine per day; the hour is
                                  // not part of the key.
                                  sqlSb.Append("SELECT VIRUSSCANNINGID FROM VIRUSSCANNING ");
                                  sqlSb.Append(" WHERE DATEYEAR=" + timeNow.Year.ToString());
                                  sqlSb.Append(" AND DATEMONTH=" + timeNow.Month.ToString());
                                  sqlSb.Append(" AND DATEDAY=" + timeNow.Day.ToString());
                                  sqlSb.Append(" AND ENGINENAMEID=" + idEngineName.ToString());
                                  int idVirusScanning = 0;
                                  // When GetInt returns true, idVirusScanning names the existing
                                  // row to update; otherwise a new row is inserted with the same
                                  // counts.
                                  if (SqlUtils.GetInt(conn, sqlSb.ToString(), "VIRUSSCANNINGID", out idVirusScanning))
                                  {
                                    sqlSb = new StringBuilder();
                                    sqlSb.Append("UPDATE VIRUSSCANNING SET TotChecked=TotChecked+1");
                                    // Only MalwareFound and Encrypted add to a second counter; any
                                    // other result counts as checked only. Example: three checked
                                    // scans in a day with MalwareFound, Encrypted and ErrorUnknown
                                    // leave TotChecked 3, TotTriggered 1 and TotSuspicious 1.
                                    if (scanResult == AntiVirusScanResultEnum.MalwareFound)
                                      sqlSb.Append(",TotTriggered=TotTriggered+1 ");
                                    if (scanResult == AntiVirusScanResultEnum.Encrypted)
                                      sqlSb.Append(",TotSuspicious=TotSuspicious+1 ");
                                    sqlSb.Append(" WHERE VIRUSSCANNINGID=" + idVirusScanning.ToString());
                                  }
                                  else
                                  {
                                    sqlSb = new StringBuilder();
                                    // A new row starts with the values an update would have added
                                    // to zero counters.
                                    sqlSb.Append("INSERT INTO VIRUSSCANNING (DATEYEAR, DATEMONTH, DATEDAY, ENGINENAMEID, TotChecked, TotTriggered, TotSuspicious) ");
                                    sqlSb.Append("VALUES (" + timeNow.Year.ToString());
                                    sqlSb.Append("," + timeNow.Month.ToString());
                                    sqlSb.Append("," + timeNow.Day.ToString());
                                    sqlSb.Append("," + idEngineName.ToString());
                                    sqlSb.Append(",1");
                                    sqlSb.Append("," + (scanResult == AntiVirusScanResultEnum.MalwareFound ? "1" : "0"));
                                    sqlSb.Append("," + (scanResult == AntiVirusScanResultEnum.Encrypted ? "1" : "0"));
                                    sqlSb.Append(")");
                                  }
                                  using (OleDbCommand dbCommand = new OleDbCommand(sqlSb.ToString(), conn))
                                  {
                                    dbCommand.ExecuteNonQuery();
                                  }
                                }

                                // Need to write to viruses table if some sort of virus was detected
                                foreach (IProcessDocumentItem procDocVirus in procDocantiVirusEngine.GetItems("VIRUS"))
                                {
                                  // A VIRUS item without a name is counted under "[Unknown]".
                                  string sVirusName = procDocVirus.GetAttribute("name", "[Unknown]");
                                  int idVirusName = 0;
                                  // If no id is obtained for the virus name, this VIRUS item is
                                  // not counted.
                                  if (ReporterUtils.GetSqlVirusNameId(conn, sVirusName, out idVirusName))
                                  {
                                    sqlSb = new StringBuilder();
                                    // VIRUSES holds one row per virus name per day; every VIRUS
                                    // item under every checked engine adds 1, so two engines
                                    // reporting the same virus add 2.
                                    sqlSb.Append("SELECT VIRUSID FROM VIRUSES ");
                                    sqlSb.Append(" WHERE DATEYEAR=" + timeNow.Year.ToString());
                                    sqlSb.Append(" AND DATEMONTH=" + timeNow.Month.ToString());
                                    sqlSb.Append(" AND DATEDAY=" + timeNow.Day.ToString());
                                    sqlSb.Append(" AND VIRUSNAMEID=" + idVirusName.ToString());
                                    int idVirus = 0;
                                    if (SqlUtils.GetInt(conn, sqlSb.ToString(), "VIRUSID", out idVirus))
                                    {
                                      // Update record
                                      sqlSb = new StringBuilder();
                                      sqlSb.Append("UPDATE VIRUSES SET Triggered=Triggered+1");
                                      sqlSb.Append(" WHERE VIRUSID=" + idVirus.ToString());
                                    }
                                    else
                                    {
                                      // Insert new record
                                      sqlSb = new StringBuilder();
                                      sqlSb.Append("INSERT INTO VIRUSES (DATEYEAR, DATEMONTH, DATEDAY, VIRUSNAMEID, Triggered) ");
                                      sqlSb.Append("VALUES (" + timeNow.Year.ToString());
                                      sqlSb.Append("," + timeNow.Month.ToString());
                                      sqlSb.Append("," + timeNow.Day.ToString());
                                      sqlSb.Append("," + idVirusName.ToString());
                                      sqlSb.Append(",1");
                                      sqlSb.Append(")");
                                    }
                                    using (OleDbCommand dbCommand = new OleDbCommand(sqlSb.ToString(), conn))
                                    {
                                      dbCommand.ExecuteNonQuery();
                                    }
                                  }
                                }
                              }
                            }
                          }
                        }

                        // Attachment, traffic and rule counts are written only when the caller
                        // asks for them.
                        if (writeMailToolsInformation)
                        {
                          // These flags keep the sender's rows from being counted again for later
                          // recipients of the same kind in this fork, because the recipient loop
                          // below repeats all counting for every recipient.
                          bool bInternalSenderAttachmentWritten = false;
                          bool bExternalSenderAttachmentWritten = false;
                          bool bInternalSenderTrafficWritten = false;
                          bool bExternalSenderTrafficWritten = false;

                          // Rule ids already counted for the sender in this fork; a new list is
                          // built for each fork.
                          List<int> rulesFired = new List<int>();

                          // The sender is internal when its Id is positive; an external sender
                          // gets no attachment, traffic or rule rows of its own.
                          bool bIsSenderInternal = (cmd.Sender.Id > 0);
                          // A nonzero SqlReportingId is used without a lookup; for an internal
                          // user a zero id is looked up and stored back on the user object, so
                          // later messages with the same object skip the query. An external user's
                          // stored value is used as it is.
                          int idSqlUserSender = cmd.Sender.SqlReportingId;
                          if (bIsSenderInternal && idSqlUserSender == 0)
                          {
                            if (ReporterUtils.GetSqlUserId(conn, cmd.Sender, out idSqlUserSender))
                              cmd.Sender.SqlReportingId = idSqlUserSender;
                          }
                          // Every recipient of the fork repeats the attachment, traffic and rule
                          // counting, with the flags above limiting the sender side.
                          foreach (IAlbeNixUser user in fork.Recipients)
                          {
                            // Get/Update SQL database reporting id for internal or external user
                            bool bIsRecipientInternal = (user.Id > 0);
                            // Same lookup-and-cache rule as for the sender, applied per recipient.
                            int idSqlUserRecipient = user.SqlReportingId;
                            if (bIsRecipientInternal && idSqlUserRecipient == 0)
                            {
                              if (ReporterUtils.GetSqlUserId(conn, user, out idSqlUserRecipient))
                                user.SqlReportingId = idSqlUserRecipient;
                            }

                            // Attachments are counted once per recipient; the sender side is
                            // counted only while the matching flag is still false.
                            foreach (IEmailAttachment attachment in fork.Parser.Attachments)
                            {
                              int idAttachmentType = 0;
                              int idAttachment = 0;
                              // Path.GetExtension yields ".pdf" for "report.pdf" and an empty
                              // string for a name without an extension; if no type id is obtained,
                              // the attachment is skipped for both sides.
                              if (ReporterUtils.GetSqlAttachmentTypeId(conn, Path.GetExtension(attachment.DisplayName), out idAttachmentType))
                              {
                                // Four cases: both internal adds IntSent for the sender and IntRec
                                // for the recipient; internal to external adds ExtSent for the
                                // sender; external to internal adds ExtRec for the recipient;
                                // external to external writes nothing.
                                if (bIsSenderInternal && bIsRecipientInternal)
                                {
                                  // Update attachment reporting for sender
                                  if (!bInternalSenderAttachmentWritten)
                                  {
                                    // This runs for every attachment of the first internal
                                    // recipient only, since the flag is set after the attachment
                                    // loop. Example: internal sender, two internal recipients,
                                    // attachments a.pdf and b.doc: the sender's pdf and doc rows
                                    // each gain IntSent 1, and each recipient's rows gain IntRec 1
                                    // per attachment.
                                    sqlSb = new StringBuilder();
                                    sqlSb.Append("SELECT ATTACHMENTID FROM ATTACHMENTS ");
                                    sqlSb.Append(" WHERE DATEYEAR=" + timeNow.Year.ToString());
                                    sqlSb.Append(" AND DATEMONTH=" + timeNow.Month.ToString());
                                    sqlSb.Append(" AND DATEDAY=" + timeNow.Day.ToString());
                                    sqlSb.Append(" AND USERID=" + idSqlUserSender.ToString());
                                    sqlSb.Append(" AND ATTACHMENTTYPEID=" + idAttachmentType.ToString());
                                    // Rows are per user, per attachment type, per day, so two .pdf
                                    // attachments of 1000 bytes each update the same row twice,
                                    // adding 2 to IntSent and 2000 to IntSentSize.
                                    if (SqlUtils.GetInt(conn, sqlSb.ToString(), "ATTACHMENTID", out idAttachment))
                                    {
                                      sqlSb = new StringBuilder();
                                      sqlSb.Append("UPDATE Attachments SET IntSent=IntSent+1, IntSentSize=IntSentSize+" + attachment.Content.Length.ToString());
                                      sqlSb.Append(" WHERE AttachmentID=" + idAttachment.ToString());
                                    }
                                    else
                                    {
                                      sqlSb = new StringBuilder();
                                      // Each INSERT lists the two columns being counted first, so
                                      // the same value tail of 1, the size and six zeros fits
                                      // every case; here IntSent and IntSentSize get the values
                                      // and the other six counters start at zero.
                                      sqlSb.Append("INSERT INTO Attachments (DATEYEAR, DATEMONTH, DATEDAY, USERID, AttachmentTypeID, IntSent, IntSentSize, IntRec, IntRecSize, ExtSent, ExtSentSize, ExtRec, ExtRecSize) ");
                                      sqlSb.Append("VALUES (" + timeNow.Year.ToString());
                                      sqlSb.Append("," + timeNow.Month.ToString());
                                      sqlSb.Append("," + timeNow.Day.ToString());
                                      sqlSb.Append("," + idSqlUserSender.ToString());
                                      sqlSb.Append("," + idAttachmentType.ToString());
                                      sqlSb.Append(",1");
                                      sqlSb.Append("," + attachment.Content.Length.ToString());
                                      sqlSb.Append(",0,0,0,0,0,0)");
                                    }
                                    using (OleDbCommand dbCommand = new OleDbCommand(sqlSb.ToString(), conn))
                                    {
                                      dbCommand.ExecuteNonQuery();
                                    }
                                  }
                                  // Update attachment reporting for recipient
                                  sqlSb = new StringBuilder();
                                  // The recipient's row is written for every internal recipient
                                  // and every attachment, with no flag.
                                  sqlSb.Append("SELECT ATTACHMENTID FROM ATTACHMENTS ");
                                  sqlSb.Append(" WHERE DATEYEAR=" + timeNow.Year.ToString());
                                  sqlSb.Append(" AND DATEMONTH=" + timeNow.Month.ToString());
                                  sqlSb.Append(" AND DATEDAY=" + timeNow.Day.ToString());
                                  sqlSb.Append(" AND USERID=" + idSqlUserRecipient.ToString());
                                  sqlSb.Append(" AND ATTACHMENTTYPEID=" + idAttachmentType.ToString());
                                  if (SqlUtils.GetInt(conn, sqlSb.ToString(), "ATTACHMENTID", out idAttachment))
                                  {
                                    sqlSb = new StringBuilder();
                                    sqlSb.Append("UPDATE Attachments SET IntRec=IntRec+1, IntRecSize=IntRecSize+" + attachment.Content.Length.ToString());
                                    sqlSb.Append(" WHERE AttachmentID=" + idAttachment.ToString());
                                  }
                                  else
                                  {
                                    sqlSb = new StringBuilder();
                                    // IntRec and IntRecSize lead the column list here, so the
                                    // shared value tail sets them and zeros the rest.
                                    sqlSb.Append("INSERT INTO Attachments (DATEYEAR, DATEMONTH, DATEDAY, USERID, AttachmentTypeID, IntRec, IntRecSize, IntSent, IntSentSize, ExtSent, ExtSentSize, ExtRec, ExtRecSize) ");
                                    sqlSb.Append("VALUES (" + timeNow.Year.ToString());
                                    sqlSb.Append("," + timeNow.Month.ToString());
                                    sqlSb.Append("," + timeNow.Day.ToString());
                                    sqlSb.Append("," + idSqlUserRecipient.ToString());
                                    sqlSb.Append("," + idAttachmentType.ToString());
                                    sqlSb.Append(",1");
                                    sqlSb.Append("," + attachment.Content.Length.ToString());
                                    sqlSb.Append(",0,0,0,0,0,0)");
                                  }
                                  using (OleDbCommand dbCommand = new OleDbCommand(sqlSb.ToString(), conn))
                                  {
                                    dbCommand.ExecuteNonQuery();
                                  }
                                }
                                else if (bIsSenderInternal && !bIsRecipientInternal)
                                {
                                  // Update attachment report for sender
                                  if (!bExternalSenderAttachmentWritten)
                                  {
                                    // Guarded by its own flag, so the sender's ExtSent is counted
                                    // only on the first external recipient, independently of the
                                    // internal-recipient flag.
                                    sqlSb = new StringBuilder();
                                    sqlSb.Append("SELECT ATTACHMENTID FROM ATTACHMENTS ");
                                    sqlSb.Append(" WHERE DATEYEAR=" + timeNow.Year.ToString());
                                    sqlSb.Append(" AND DATEMONTH=" + timeNow.Month.ToString());
                                    sqlSb.Append(" AND DATEDAY=" + timeNow.Day.ToString());
                                    sqlSb.Append(" AND USERID=" + idSqlUserSender.ToString());
                                    sqlSb.Append(" AND ATTACHMENTTYPEID=" + idAttachmentType.ToString());
                                    if (SqlUtils.GetInt(conn, sqlSb.ToString(), "ATTACHMENTID", out idAttachment))
                                    {
                                      sqlSb = new StringBuilder();
                                      sqlSb.Append("UPDATE Attachments SET ExtSent=ExtSent+1, ExtSentSize=ExtSentSize+" + attachment.Content.Length.ToString());
                                      sqlSb.Append(" WHERE AttachmentID=" + idAttachment.ToString());
                                    }
                                    else
                                    {
                                      sqlSb = new StringBuilder();
                                      // ExtSent and ExtSentSize lead the column list so the shared
                                      // value tail sets them.
                                      sqlSb.Append("INSERT INTO Attachments (DATEYEAR, DATEMONTH, DATEDAY, USERID, AttachmentTypeID, ExtSent, ExtSentSize, IntSent, IntSentSize, IntRec, IntRecSize, ExtRec, ExtRecSize) ");
                                      sqlSb.Append("VALUES (" + timeNow.Year.ToString());
                                      sqlSb.Append("," + timeNow.Month.ToString());
                                      sqlSb.Append("," + timeNow.Day.ToString());
                                      sqlSb.Append("," + idSqlUserSender.ToString());
                                      sqlSb.Append("," + idAttachmentType.ToString());
                                      sqlSb.Append(",1");
                                      sqlSb.Append("," + attachment.Content.Length.ToString());
                                      sqlSb.Append(",0,0,0,0,0,0)");
                                    }
                                    using (OleDbCommand dbCommand = new OleDbCommand(sqlSb.ToString(), conn))
                                    {
                                      dbCommand.ExecuteNonQuery();
                                    }
                                  }
                                }
                                else if (!bIsSenderInternal && bIsRecipientInternal)
                                {
                                  // Update attachment report for recipient
                                  sqlSb = new StringBuilder();
                                  // With an external sender only the recipient's row is written;
                                  // there is no sender row to update.
                                  sqlSb.Append("SELECT ATTACHMENTID FROM ATTACHMENTS ");
                                  sqlSb.Append(" WHERE DATEYEAR=" + timeNow.Year.ToString());
                                  sqlSb.Append(" AND DATEMONTH=" + timeNow.Month.ToString());
                                  sqlSb.Append(" AND DATEDAY=" + timeNow.Day.ToString());
                                  sqlSb.Append(" AND USERID=" + idSqlUserRecipient.ToString());
                                  sqlSb.Append(" AND ATTACHMENTTYPEID=" + idAttachmentType.ToString());
                                  if (SqlUtils.GetInt(conn, sqlSb.ToString(), "ATTACHMENTID", out idAttachment))
                                  {
                                    sqlSb = new StringBuilder();
                                    sqlSb.Append("UPDATE Attachments SET ExtRec=ExtRec+1, ExtRecSize=ExtRecSize+" + attachment.Content.Length.ToString());
                                    sqlSb.Append(" WHERE AttachmentID=" + idAttachment.ToString());
                                  }
                                  else
                                  {
                                    sqlSb = new StringBuilder();
                                    // ExtRec and ExtRecSize lead the column list so the shared
                                    // value tail sets them.
                                    sqlSb.Append("INSERT INTO Attachments (DATEYEAR, DATEMONTH, DATEDAY, USERID, AttachmentTypeID, ExtRec, ExtRecSize, IntSent, IntSentSize, IntRec, IntRecSize, ExtSent, ExtSentSize) ");
                                    sqlSb.Append("VALUES (" + timeNow.Year.ToString());
                                    sqlSb.Append("," + timeNow.Month.ToString());
                                    sqlSb.Append("," + timeNow.Day.ToString());
                                    sqlSb.Append("," + idSqlUserRecipient.ToString());
                                    sqlSb.Append("," + idAttachmentType.ToString());
                                    sqlSb.Append(",1");
                                    sqlSb.Append("," + attachment.Content.Length.ToString());
                                    sqlSb.Append(",0,0,0,0,0,0)");
                                  }
                                  using (OleDbCommand dbCommand = new OleDbCommand(sqlSb.ToString(), conn))
                                  {
                                    dbCommand.ExecuteNonQuery();
                                  }
                                }
                              }
                            }

                            // The flags are set after the attachment loop even when there were no
                            // attachments or every type lookup failed, so the sender side is only
                            // ever tried with the first recipient of each kind. Example: internal
                            // sender with recipients internal then external sets one flag on each
                            // recipient.
                            if (bIsSenderInternal && bIsRecipientInternal)
                              bInternalSenderAttachmentWritten = true;
                            else if (bIsSenderInternal)
                              bExternalSenderAttachmentWritten = true;

                            // Traffic follows the same four cases as attachments, but counts the
                            // message once per row and uses the fork's ContentBuffer length as the
                            // byte total; rows are per user per day with no type key.
                            if (bIsSenderInternal && bIsRecipientInternal)
                            {
                              // Update traffic reporting for sender
                              if (!bInternalSenderTrafficWritten)
                              {
                                // Runs only for the first internal recipient, so the sender's
                                // internal traffic is counted once per fork.
                                sqlSb = new StringBuilder();
                                sqlSb.Append("SELECT TRAFFICID FROM TRAFFIC ");
                                sqlSb.Append(" WHERE DATEYEAR=" + timeNow.Year.ToString());
                                sqlSb.Append(" AND DATEMONTH=" + timeNow.Month.ToString());
                                sqlSb.Append(" AND DATEDAY=" + timeNow.Day.ToString());
                                sqlSb.Append(" AND USERID=" + idSqlUserSender.ToString());
                                int idTraffic = 0;
                                if (SqlUtils.GetInt(conn, sqlSb.ToString(), "TRAFFICID", out idTraffic))
                                {
                                  sqlSb = new StringBuilder();
                                  // Example: a 5000-byte fork to three internal recipients adds
                                  // IntSentCnt 1 and IntSent 5000 to the sender's row, and
                                  // IntRecCnt 1 and IntRec 5000 to each recipient's row.
                                  sqlSb.Append("UPDATE TRAFFIC SET IntSentCnt=IntSentCnt+1, IntSent=IntSent+" + fork.ContentBuffer.Length.ToString());
                                  sqlSb.Append(" WHERE TRAFFICID=" + idTraffic.ToString());
                                }
                                else
                                {
                                  sqlSb = new StringBuilder();
                                  // The columns being counted lead the list, so ",1,length" sets
                                  // them and the six zeros fill the rest, as with attachments.
                                  sqlSb.Append("INSERT INTO TRAFFIC (DATEYEAR, DATEMONTH, DATEDAY, USERID, IntSentCnt, IntSent, IntRecCnt, IntRec, ExtSentCnt, ExtSent, ExtRecCnt, ExtRec) ");
                                  sqlSb.Append("VALUES (" + timeNow.Year.ToString());
                                  sqlSb.Append("," + timeNow.Month.ToString());
                                  sqlSb.Append("," + timeNow.Day.ToString());
                                  sqlSb.Append("," + idSqlUserSender.ToString());
                                  sqlSb.Append(",1");
                                  sqlSb.Append("," + fork.ContentBuffer.Length.ToString());
                                  sqlSb.Append(",0,0,0,0,0,0)");
                                }
                                using (OleDbCommand dbCommand = new OleDbCommand(sqlSb.ToString(), conn))
                                {
                                  dbCommand.ExecuteNonQuery();
                                }
                                // Set inside the block, unlike the attachment flags, but with the
                                // same effect of one sender count per fork.
                                bInternalSenderTrafficWritten = true;
                              }
                              {
                                // Update traffic reporting for recipient
                                sqlSb = new StringBuilder();
                                // This bare block always runs in the both-internal case, so each
                                // internal recipient of an internal sender is counted.
                                sqlSb.Append("SELECT TRAFFICID FROM TRAFFIC ");
                                sqlSb.Append(" WHERE DATEYEAR=" + timeNow.Year.ToString());
                                sqlSb.Append(" AND DATEMONTH=" + timeNow.Month.ToString());
                                sqlSb.Append(" AND DATEDAY=" + timeNow.Day.ToString());
                                sqlSb.Append(" AND USERID=" + idSqlUserRecipient.ToString());
                                int idTraffic = 0;
                                if (SqlUtils.GetInt(conn, sqlSb.ToString(), "TRAFFICID", out idTraffic))
                                {
                                  sqlSb = new StringBuilder();
                                  sqlSb.Append("UPDATE TRAFFIC SET IntRecCnt=IntRecCnt+1, IntRec=IntRec+" + fork.ContentBuffer.Length.ToString());
                                  sqlSb.Append(" WHERE TRAFFICID=" + idTraffic.ToString());
                                }
                                else
                                {
                                  sqlSb = new StringBuilder();
                                  // IntRecCnt and IntRec lead the column list so the shared value
                                  // tail sets them.
                                  sqlSb.Append("INSERT INTO TRAFFIC (DATEYEAR, DATEMONTH, DATEDAY, USERID, IntRecCnt, IntRec, IntSentCnt, IntSent, ExtSentCnt, ExtSent, ExtRecCnt, ExtRec) ");
                                  sqlSb.Append("VALUES (" + timeNow.Year.ToString());
                                  sqlSb.Append("," + timeNow.Month.ToString());
                                  sqlSb.Append("," + timeNow.Day.ToString());
                                  sqlSb.Append("," + idSqlUserRecipient.ToString());
                                  sqlSb.Append(",1");
                                  sqlSb.Append("," + fork.ContentBuffer.Length.ToString());
                                  sqlSb.Append(",0,0,0,0,0,0)");
                                }
                                using (OleDbCommand dbCommand = new OleDbCommand(sqlSb.ToString(), conn))
                                {
                                  dbCommand.ExecuteNonQuery();
                                }
                              }
                            }
                            else if (bIsSenderInternal && !bIsRecipientInternal)
                            {
                              // Update traffic reporting for sender
                              if (!bExternalSenderTrafficWritten)
                              {
                                // Runs only for the first external recipient, so the sender's
                                // outbound traffic is counted once per fork however many external
                                // recipients there are.
                                sqlSb = new StringBuilder();
                                sqlSb.Append("SELECT TRAFFICID FROM TRAFFIC ");
                                sqlSb.Append(" WHERE DATEYEAR=" + timeNow.Year.ToString());
                                sqlSb.Append(" AND DATEMONTH=" + timeNow.Month.ToString());
                                sqlSb.Append(" AND DATEDAY=" + timeNow.Day.ToString());
                                sqlSb.Append(" AND USERID=" + idSqlUserSender.ToString());
                                int idTraffic = 0;
                                if (SqlUtils.GetInt(conn, sqlSb.ToString(), "TRAFFICID", out idTraffic))
                                {
                                  sqlSb = new StringBuilder();
                                  sqlSb.Append("UPDATE TRAFFIC SET ExtSentCnt=ExtSentCnt+1, ExtSent=ExtSent+" + fork.ContentBuffer.Length.ToString());
                                  sqlSb.Append(" WHERE TRAFFICID=" + idTraffic.ToString());
                                }
                                else
                                {
                                  sqlSb = new StringBuilder();
                                  // ExtSentCnt and ExtSent lead the column list so the shared
                                  // value tail sets them.
                                  sqlSb.Append("INSERT INTO TRAFFIC (DATEYEAR, DATEMONTH, DATEDAY, USERID, ExtSentCnt, ExtSent, IntRecCnt, IntRec, IntSentCnt, IntSent, ExtRecCnt, ExtRec) ");
                                  sqlSb.Append("VALUES (" + timeNow.Year.ToString());
                                  sqlSb.Append("," + timeNow.Month.ToString());
                                  sqlSb.Append("," + timeNow.Day.ToString());
                                  sqlSb.Append("," + idSqlUserSender.ToString());
                                  sqlSb.Append(",1");
                                  sqlSb.Append("," + fork.ContentBuffer.Length.ToString());
                                  sqlSb.Append(",0,0,0,0,0,0)");
                                }
                                using (OleDbCommand dbCommand = new OleDbCommand(sqlSb.ToString(), conn))
                                {
                                  dbCommand.ExecuteNonQuery();
                                }
                                // Set only after the statement has run; if it throws, the fork's
                                // reporting ends anyway.
                                bExternalSenderTrafficWritten = true;
                              }
                            }
                            else if (!bIsSenderInternal && bIsRecipientInternal)
                            {
                              // Update traffic reporting for recipient
                              sqlSb = new StringBuilder();
                              // With an external sender only the internal recipient's traffic row
                              // is written.
                              sqlSb.Append("SELECT TRAFFICID FROM TRAFFIC ");
                              sqlSb.Append(" WHERE DATEYEAR=" + timeNow.Year.ToString());
                              sqlSb.Append(" AND DATEMONTH=" + timeNow.Month.ToString());
                              sqlSb.Append(" AND DATEDAY=" + timeNow.Day.ToString());
                              sqlSb.Append(" AND USERID=" + idSqlUserRecipient.ToString());
                              int idTraffic = 0;
                              if (SqlUtils.GetInt(conn, sqlSb.ToString(), "TRAFFICID", out idTraffic))
                              {
                                sqlSb = new StringBuilder();
                                sqlSb.Append("UPDATE TRAFFIC SET ExtRecCnt=ExtRecCnt+1, ExtRec=ExtRec+" + fork.ContentBuffer.Length.ToString());
                                sqlSb.Append(" WHERE TRAFFICID=" + idTraffic.ToString());
                              }
                              else
                              {
                                sqlSb = new StringBuilder();
                                // ExtRecCnt and ExtRec lead the column list so the shared value
                                // tail sets them.
                                sqlSb.Append("INSERT INTO TRAFFIC (DATEYEAR, DATEMONTH, DATEDAY, USERID, ExtRecCnt, ExtRec, IntSentCnt, IntSent, ExtSentCnt, ExtSent, IntRecCnt, IntRec) ");
                                sqlSb.Append("VALUES (" + timeNow.Year.ToString());
                                sqlSb.Append("," + timeNow.Month.ToString());
                                sqlSb.Append("," + timeNow.Day.ToString());
                                sqlSb.Append("," + idSqlUserRecipient.ToString());
                                sqlSb.Append(",1");
                                sqlSb.Append("," + fork.ContentBuffer.Length.ToString());
                                sqlSb.Append(",0,0,0,0,0,0)");
                              }
                              using (OleDbCommand dbCommand = new OleDbCommand(sqlSb.ToString(), conn))
                              {
                                dbCommand.ExecuteNonQuery();
                              }
                            }

                            // Iterate through rules

                            if (fork.RulesTriggered != null)
                            {
                              // Every triggered rule is visited again for each recipient;
                              // rulesFired limits only the sender side.
                              foreach (KeyValuePair<IRule, IProcessDocumentItem> rule in fork.RulesTriggered)
                              {
                                int idRuleName = 0;
                                int idRule = 0;
                                // The lookup gets both the rule's name and id; if it fails,
                                // neither sender nor recipient is counted for this rule.
                                if (ReporterUtils.GetSqlRuleNameId(conn, rule.Key.Name, rule.Key.Id, out idRuleName))
                                {
                                  // The sender is counted once per rule per fork, and the first
                                  // recipient that reaches this point picks the column. Example:
                                  // internal sender, rule R, recipients external then internal:
                                  // the sender's row gains EXTSNTTRIGGERED 1 on the first
                                  // recipient and nothing on the second.
                                  if (bIsSenderInternal && !rulesFired.Contains(rule.Key.Id))
                                  {
                                    // Update or insert rule for sender
                                    sqlSb = new StringBuilder();
                                    sqlSb.Append("SELECT RULEID FROM RULES ");
                                    sqlSb.Append(" WHERE DATEYEAR=" + timeNow.Year.ToString());
                                    sqlSb.Append(" AND DATEMONTH=" + timeNow.Month.ToString());
                                    sqlSb.Append(" AND DATEDAY=" + timeNow.Day.ToString());
                                    sqlSb.Append(" AND USERID=" + idSqlUserSender.ToString());
                                    sqlSb.Append(" AND RULENAMEID=" + idRuleName.ToString());
                                    if (SqlUtils.GetInt(conn, sqlSb.ToString(), "RULEID", out idRule))
                                    {
                                      sqlSb = new StringBuilder();
                                      if (bIsRecipientInternal)
                                        sqlSb.Append("UPDATE RULES SET INTTRIGGERED=INTTRIGGERED+1");
                                      else
                                        sqlSb.Append("UPDATE RULES SET EXTSNTTRIGGERED=EXTSNTTRIGGERED+1");
                                      sqlSb.Append(" WHERE RULEID=" + idRule.ToString());
                                    }
                                    else
                                    {
                                      sqlSb = new StringBuilder();
                                      // The three trailing values fill IntTriggered,
                                      // ExtSntTriggered and ExtRecTriggered in that order.
                                      sqlSb.Append("INSERT INTO RULES (DATEYEAR, DATEMONTH, DATEDAY, USERID, RULENAMEID, IntTriggered, ExtSntTriggered, ExtRecTriggered)");
                                      sqlSb.Append("VALUES (" + timeNow.Year.ToString());
                                      sqlSb.Append("," + timeNow.Month.ToString());
                                      sqlSb.Append("," + timeNow.Day.ToString());
                                      sqlSb.Append("," + idSqlUserSender.ToString());
                                      sqlSb.Append("," + idRuleName.ToString());
                                      if (bIsRecipientInternal)
                                        sqlSb.Append(",1,0,0");
                                      else
                                        sqlSb.Append(",0,1,0");
                                      sqlSb.Append(")");
                                    }
                                    using (OleDbCommand dbCommand = new OleDbCommand(sqlSb.ToString(), conn))
                                    {
                                      dbCommand.ExecuteNonQuery();
                                    }
                                    // Recorded only after the statement has run; if it throws, the
                                    // rest of this fork's reporting is abandoned.
                                    rulesFired.Add(rule.Key.Id);
                                  }
                                  // Each internal recipient is counted for every rule, with no
                                  // deduplication.
                                  if (bIsRecipientInternal)
                                  {
                                    sqlSb = new StringBuilder();
                                    sqlSb.Append("SELECT RULEID FROM RULES ");
                                    sqlSb.Append(" WHERE DATEYEAR=" + timeNow.Year.ToString());
                                    sqlSb.Append(" AND DATEMONTH=" + timeNow.Month.ToString());
                                    sqlSb.Append(" AND DATEDAY=" + timeNow.Day.ToString());
                                    sqlSb.Append(" AND USERID=" + idSqlUserRecipient.ToString());
                                    sqlSb.Append(" AND RULENAMEID=" + idRuleName.ToString());
                                    if (SqlUtils.GetInt(conn, sqlSb.ToString(), "RULEID", out idRule))
                                    {
                                      // When the row exists and the sender is internal, the new
                                      // builder stays empty and no update runs; only an external
                                      // sender adds to EXTRECTRIGGERED here.
                                      sqlSb = new StringBuilder();
                                      if (!bIsSenderInternal)
                                      {
                                        sqlSb.Append("UPDATE RULES SET EXTRECTRIGGERED=EXTRECTRIGGERED+1");
                                        sqlSb.Append(" WHERE RULEID=" + idRule.ToString());
                                      }
                                    }
                                    else
                                    {
                                      sqlSb = new StringBuilder();
                                      sqlSb.Append("INSERT INTO RULES (DATEYEAR, DATEMONTH, DATEDAY, USERID, RULENAMEID, IntTriggered, ExtSntTriggered, ExtRecTriggered)");
                                      sqlSb.Append("VALUES (" + timeNow.Year.ToString());
                                      sqlSb.Append("," + timeNow.Month.ToString());
                                      sqlSb.Append("," + timeNow.Day.ToString());
                                      sqlSb.Append("," + idSqlUserRecipient.ToString());
                                      sqlSb.Append("," + idRuleName.ToString());
                                      // A new recipient row starts with IntTriggered set for an
                                      // internal sender and with ExtRecTriggered set for an
                                      // external sender.
                                      if (bIsSenderInternal)
                                        sqlSb.Append(",1,0,0");
                                      else
                                        sqlSb.Append(",0,0,1");
                                      sqlSb.Append(")");
                                    }
                                    // Skips the empty builder left by the existing-row case with
                                    // an internal sender; every other path here has built a
                                    // statement.
                                    if (sqlSb.Length > 0)
                                    {
                                      using (OleDbCommand dbCommand = new OleDbCommand(sqlSb.ToString(), conn))
                                      {
                                        dbCommand.ExecuteNonQuery();
                                      }
                                    }
                                  }
                                }
                              }
                            }
                          }
                        }
                      }
                    }
                  }
                }
              }
            }

            // Reached only when every step for this fork ran; statements run before a failure are
            // not wrapped in a transaction here and stay in the database.
            bSuccess = true;
          }
          catch (Exception ex)
          {
            // The exception is logged and not rethrown, so the loop goes on to the next selected
            // fork.
            _log.Error("Failed to store reporting information", ex);
          }
          finally
          {
            // Runs on both paths, so every selected fork ends with a "result" attribute of true or
            // false.
            procDocReporting.AddAttribute("result", bSuccess);
          }
        }
      }

      // Always true, whatever happened to the forks; failures show only in the log and the process
      // documents.
      return true;
    }

       
    /// <summary>
    /// Add disposes its own connections, commands and settings, so there is nothing here to
    /// release.
    /// </summary>
    public void Dispose()
    {
      // Not used
    }

 
  }
}
