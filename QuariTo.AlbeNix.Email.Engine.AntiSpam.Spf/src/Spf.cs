/*
 * Runs SPF checks for an SMTP session's envelope sender, its HELO domain and the message's
 * Reply-To addresses through a native library, and maps each outcome to a configured generic
 * action. Both public methods load the PPE_AS_SPF setting and the local DNS cache system
 * parameter. They call the x86 or x64 native export chosen by PlatformDetection.Platform, then
 * look up an action id for the SPF result. Results are written as attributes under an SPF child of
 * the process document item given to the constructor. If the found action has StopProcessing set,
 * the returned status becomes Block; otherwise the fork's current AntiSpamStatus is returned
 * unchanged.
 */
using System;
using System.Net;
using System.Runtime.InteropServices;
using QuariTo.AlbeNix.Email.Engine.Common;
using QuariTo.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.Logging;
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Engine.AntiSpam
{
    /// <summary>
    /// Holds only references passed in by the caller, so one instance can run any number of checks
    /// against the same process document.
    /// </summary>
    public class Spf : IDisposable
    {
        #region Private Fields

        private Log _log;
        private ISmtpCommand _cmd;
        private IDataSessionManager _dsm;
        private IInstallation _installation;
        /// <summary>
        /// Parent process item; each check reuses or creates a single SPF child and then adds a new
        /// SENDER or REPLY_TO child per call, so repeated calls add entries rather than replacing
        /// them.
        /// </summary>
        private IProcessDocumentItem _pdi;

        #endregion

        #region Constructor

        /// <summary>
        /// Stores the dependencies without checking them, so a null argument only fails when a
        /// check first uses it.
        /// </summary>
        public Spf(Log log, ISmtpCommand cmd, IDataSessionManager dsm, IInstallation installation, IProcessDocumentItem pdi)
        {
            _log = log;
            _cmd = cmd;
            _dsm = dsm;
            _installation = installation;
            _pdi = pdi;
        }

        #endregion

        #region External Calls

        /// <summary>
        /// The x86 and x64 imports share native export names; the x64 ones are renamed on the
        /// managed side through EntryPoint so both can live in one class.
        /// </summary>
        [DllImport("spf.dll")]
        private static extern int CheckSpf([MarshalAs(UnmanagedType.LPStr)] string sender, [MarshalAs(UnmanagedType.LPStr)] string ip, [MarshalAs(UnmanagedType.LPStr)] string helo);

        [DllImport("spf_x64.dll", EntryPoint = "CheckSpf")]
        private static extern int CheckSpf_x64([MarshalAs(UnmanagedType.LPStr)] string sender, [MarshalAs(UnmanagedType.LPStr)] string ip, [MarshalAs(UnmanagedType.LPStr)] string helo);

        /// <summary>
        /// The integer flag is fed 1 or 0 from the boolean cache parameter, and the integer result
        /// is cast straight to SpfResultEnum, so the native codes must line up with that enum's
        /// values.
        /// </summary>
        [DllImport("spf.dll")]
        private static extern int CheckSpfEx([MarshalAs(UnmanagedType.LPStr)] string sender, [MarshalAs(UnmanagedType.LPStr)] string ip, [MarshalAs(UnmanagedType.LPStr)] string helo, [MarshalAs(UnmanagedType.I4)] int useLocalCache);

        [DllImport("spf_x64.dll", EntryPoint = "CheckSpfEx")]
        private static extern int CheckSpfEx_x64([MarshalAs(UnmanagedType.LPStr)] string sender, [MarshalAs(UnmanagedType.LPStr)] string ip, [MarshalAs(UnmanagedType.LPStr)] string helo, [MarshalAs(UnmanagedType.I4)] int useLocalCache);

        #endregion

        #region Public Methods

        /// <summary>
        /// Checks the envelope sender first and then, unless it passed, the HELO domain on its own.
        /// Either one passing counts as a pass. The out action is null unless a configured action
        /// matched the result, and the return value is only ever the fork's status or Block.
        /// </summary>
        public AntiSpamStatusEnum CheckSender(IEmailMessageFork fork, IEmailAddress emailAddress, string heloDomain, IPAddress ipAddress, out IGenericAction action)
        {
            action = null;

            // GetOrAddItem shares one SPF node between the sender and Reply-To checks, while
            // AddItem gives this call its own SENDER node.
            IProcessDocumentItem pdiSpf = _pdi.GetOrAddItem("SPF");
            IProcessDocumentItem pdi = pdiSpf.AddItem("SENDER");

            // Starting from the fork's status means every early exit, such as DMZ, internal IP,
            // missing setting or SPF disabled, returns that status unchanged.
            var result = fork.AntiSpamStatus;

            try
            {
                // The using block disposes the stopwatch when the checks end, including when an
                // exception leaves the block.
                using (var stopWatch = new StopWatch(pdi))
                {
                    // Connections flagged as DMZ and internal addresses skip SPF entirely; the
                    // only trace is the message attribute, and action stays null.
                    if (_cmd.FromDMZ)
                    {
                        pdi.AddAttribute("message", "IP is DMZ");
                    }
                    else if (IpUtils.IsInternal(ipAddress))
                    {
                        pdi.AddAttribute("message", "IP is internal");
                    }
                    else
                    {
                        using (TableSettings tbl = new TableSettings(_installation, _dsm))
                        {
                            ISetting setting = tbl.GetSettingByName("PPE_AS_SPF");
                            // If the setting row is absent, nothing is checked and no attribute
                            // says so, apart from the triggered and result values written in
                            // finally.
                            if (setting != null)
                            {
                                ISPF spf = (ISPF)setting.Data;

                                if (!spf.Enable)
                                {
                                    pdi.AddAttribute("message", "SPF is disabled");
                                }
                                else
                                {
                                    // Read on every call rather than cached, so a change to the
                                    // system parameter applies to the next message.
                                    bool useLocalCache = Engine.Common.SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_RECIPVER_SPF_DNS_LOCAL_CACHE", false);

                                    pdi.AddAttribute("checked", true);
                                    pdi.AddAttribute("emailAddress", emailAddress.Address);
                                    pdi.AddAttribute("ipAddress", ipAddress.ToString());
                                    pdi.AddAttribute("heloDomain", heloDomain);
                                    pdi.AddAttribute("usingLocalCache", useLocalCache);

                                    // PermError is the starting value, so a platform that matches
                                    // neither switch case leaves the sender result at PermError,
                                    // with no native call and no log entry.
                                    SpfResultEnum senderSpfResult = SpfResultEnum.PermError;
                                    SpfResultEnum heloSpfResult = SpfResultEnum.PermError;

                                    try
                                    {
                                        switch (PlatformDetection.Platform)
                                        {
                                            case PlatformTypeEnum.x86:
                                                senderSpfResult = (SpfResultEnum)QuariTo.AlbeNix.Email.Engine.AntiSpam.Spf.CheckSpfEx(emailAddress.Address, ipAddress.ToString(), heloDomain, useLocalCache ? 1 : 0);
                                                break;
                                            case PlatformTypeEnum.x64:
                                                senderSpfResult = (SpfResultEnum)QuariTo.AlbeNix.Email.Engine.AntiSpam.Spf.CheckSpfEx_x64(emailAddress.Address, ipAddress.ToString(), heloDomain, useLocalCache ? 1 : 0);
                                                break;
                                            default:
                                                break;
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        // A failed native call, such as a missing DLL or a bad
                                        // entry point, is logged and treated as TempError so that
                                        // processing continues.
                                        _log.Error(ex);
                                        senderSpfResult = SpfResultEnum.TempError;
                                    }

                                    // Check the domain in the Helo as well. 
                                    try
                                    {
                                        // The HELO check runs only when the sender did not pass
                                        // and a HELO domain exists. The sender argument is empty,
                                        // so only the HELO identity is evaluated against the
                                        // connecting IP.
                                        if (senderSpfResult != SpfResultEnum.Pass && !string.IsNullOrEmpty(heloDomain))
                                        {
                                            switch (PlatformDetection.Platform)
                                            {
                                                case PlatformTypeEnum.x86:
                                                    heloSpfResult = (SpfResultEnum)QuariTo.AlbeNix.Email.Engine.AntiSpam.Spf.CheckSpfEx("", ipAddress.ToString(), heloDomain, useLocalCache ? 1 : 0);
                                                    break;
                                                case PlatformTypeEnum.x64:
                                                    heloSpfResult = (SpfResultEnum)QuariTo.AlbeNix.Email.Engine.AntiSpam.Spf.CheckSpfEx_x64("", ipAddress.ToString(), heloDomain, useLocalCache ? 1 : 0);
                                                    break;
                                                default:
                                                    break;
                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        _log.Error(ex);
                                        heloSpfResult = SpfResultEnum.TempError;
                                    }

                                    // To pass either sender spf or helo spf is enough
                                    SpfResultEnum overallSpfResult = SpfResultEnum.PermError;
                                    // Example: sender SoftFail with HELO Pass gives Pass, and no
                                    // action is looked up. Sender HardFail with HELO Neutral gives
                                    // HardFail, because only the sender result survives when
                                    // nothing passes.
                                    if (senderSpfResult == SpfResultEnum.Pass || heloSpfResult == SpfResultEnum.Pass)
                                    {
                                        overallSpfResult = SpfResultEnum.Pass;
                                    }
                                    else
                                    {
                                        overallSpfResult = senderSpfResult;
                                    }


                                    pdi.AddAttribute("spfResult", overallSpfResult.ToString());
                                    // When the HELO check was skipped, heloSpfResult keeps its
                                    // PermError start value, so this records false.
                                    pdi.AddAttribute("heloDomainPass", heloSpfResult == SpfResultEnum.Pass);

                                    // Pass, TempError and PermError have no case here, so those
                                    // outcomes never produce an action and never block.
                                    switch (overallSpfResult)
                                    {
                                        case SpfResultEnum.None:
                                        case SpfResultEnum.Neutral:
                                            // A null id means no action is configured for this
                                            // result; action then stays null even though SPF did
                                            // not pass.
                                            if (spf.NoneNeutralGenericActionId != null)
                                            {
                                                using (TableGenericAction tbl2 = new TableGenericAction(_installation, _dsm))
                                                {
                                                    action = tbl2.GetGenericActionByID(spf.NoneNeutralGenericActionId.Value);
                                                }
                                            }
                                            break;
                                        case SpfResultEnum.SoftFail:
                                            if (spf.SoftFailGenericActionId != null)
                                            {
                                                using (TableGenericAction tbl2 = new TableGenericAction(_installation, _dsm))
                                                {
                                                    action = tbl2.GetGenericActionByID(spf.SoftFailGenericActionId.Value);
                                                }
                                            }
                                            break;
                                        case SpfResultEnum.HardFail:
                                            if (spf.HardFailGenericActionId != null)
                                            {
                                                using (TableGenericAction tbl2 = new TableGenericAction(_installation, _dsm))
                                                {
                                                    action = tbl2.GetGenericActionByID(spf.HardFailGenericActionId.Value);
                                                }
                                            }
                                            break;
                                    }

                                    // Stop processing if requested
                                    if (action != null && action.StopProcessing)
                                    {
                                        // Only an action with StopProcessing set changes the
                                        // status. A matched action without it is still returned
                                        // through the out parameter and marked as triggered.
                                        result = AntiSpamStatusEnum.Block;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                // Runs on every exit path, exceptions included, so the document always records
                // whether an action was found and which status came out.
                pdi.AddAttribute("triggered", action != null);
                pdi.AddAttribute("result", result.ToString());
                pdiSpf.AddAttribute("triggered", action != null);
            }

            // Exceptions from the setting or action lookups are not caught here; they pass to the
            // caller after finally has written its attributes.
            return result;
        }

        /// <summary>
        /// Runs the SPF check once for each Reply-To address using the session's IP and HELO. It
        /// uses the cmd argument rather than the stored command, and it has none of the DMZ,
        /// internal-IP or HELO-only checks found in CheckSender.
        /// </summary>
        public AntiSpamStatusEnum CheckReplyTo(ISmtpCommand cmd, IEmailMessageFork fork, out IGenericAction action)
        {
            action = null;

            IProcessDocumentItem pdiSpf = _pdi.GetOrAddItem("SPF");
            IProcessDocumentItem pdi = pdiSpf.AddItem("REPLY_TO");

            var result = fork.AntiSpamStatus;

            try
            {
                using (var stopWatch = new StopWatch(pdi))
                {
                    // With no Reply-To addresses the loop body never runs and the fork's status is
                    // returned as is.
                    foreach (IEmailAddress emailAddress in fork.Parser.ReplyTo)
                    {
                        // skip if the Reply-To is the same as sender.
                        if (cmd.Sender.EmailAddress.AddressHash.Equals(emailAddress.AddressHash))
                        {
                            // This code is just for logging
                            pdi.AddAttribute("message", "Reply-To address is the same as sender address.");
                            // Addresses are compared by AddressHash, so a Reply-To matching the
                            // envelope sender is skipped and repeats no check already done on the
                            // sender.
                            continue;
                        }

                        // copied from Sender
                        using (TableSettings tbl = new TableSettings(_installation, _dsm))
                        {
                            // The setting is reloaded for every address in the loop, so two
                            // Reply-To entries mean two lookups.
                            ISetting setting = tbl.GetSettingByName("PPE_AS_SPF");
                            if (setting != null)
                            {
                                ISPF spf = (ISPF)setting.Data;

                                if (!spf.Enable)
                                {
                                    pdi.AddAttribute("message", "SPF is disabled");
                                    // Returning from inside the try still runs the finally block,
                                    // so triggered and result are recorded even when SPF is
                                    // disabled.
                                    return result;
                                }
                                else
                                {
                                    bool useLocalCache = Engine.Common.SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_RECIPVER_SPF_DNS_LOCAL_CACHE", false);

                                    pdi.AddAttribute("checked", true);
                                    // With several Reply-To addresses these attributes are added
                                    // again on the same REPLY_TO node for each address checked.
                                    pdi.AddAttribute("emailAddress", emailAddress.Address);
                                    pdi.AddAttribute("ipAddress", cmd.IpAddress.ToString());
                                    pdi.AddAttribute("heloDomain", cmd.Helo);
                                    pdi.AddAttribute("usingLocalCache", useLocalCache);

                                    // The same PermError default applies: an unknown platform
                                    // leaves the result at PermError, which no case below maps to
                                    // an action.
                                    SpfResultEnum spfResult = SpfResultEnum.PermError;
                                    try
                                    {
                                        switch (PlatformDetection.Platform)
                                        {
                                            case PlatformTypeEnum.x86:
                                                spfResult = (SpfResultEnum)QuariTo.AlbeNix.Email.Engine.AntiSpam.Spf.CheckSpfEx(emailAddress.Address, cmd.IpAddress.ToString(), cmd.Helo, useLocalCache ? 1 : 0);
                                                break;
                                            case PlatformTypeEnum.x64:
                                                spfResult = (SpfResultEnum)QuariTo.AlbeNix.Email.Engine.AntiSpam.Spf.CheckSpfEx_x64(emailAddress.Address, cmd.IpAddress.ToString(), cmd.Helo, useLocalCache ? 1 : 0);
                                                break;
                                            default:
                                                break;
                                        }
                                    }
                                    catch
                                    {
                                        // Any exception is mapped to TempError and the loop moves
                                        // on; unlike CheckSender, nothing is logged here.
                                        spfResult = SpfResultEnum.TempError;
                                    }

                                    pdi.AddAttribute("spfResult", spfResult.ToString());

                                    // Unlike CheckSender, no HELO result can lift this to Pass, so
                                    // each Reply-To domain is judged on its own.
                                    switch (spfResult)
                                    {
                                        case SpfResultEnum.None:
                                        case SpfResultEnum.Neutral:
                                            if (spf.NoneNeutralGenericActionId != null)
                                            {
                                                using (TableGenericAction tbl2 = new TableGenericAction(_installation, _dsm))
                                                {
                                                    // action is only assigned when an id is configured,
                                                    // so across several addresses it holds the last
                                                    // action found, not necessarily one for the last
                                                    // address.
                                                    action = tbl2.GetGenericActionByID(spf.NoneNeutralGenericActionId.Value);
                                                }
                                            }
                                            break;
                                        case SpfResultEnum.SoftFail:
                                            if (spf.SoftFailGenericActionId != null)
                                            {
                                                using (TableGenericAction tbl2 = new TableGenericAction(_installation, _dsm))
                                                {
                                                    action = tbl2.GetGenericActionByID(spf.SoftFailGenericActionId.Value);
                                                }
                                            }
                                            break;
                                        case SpfResultEnum.HardFail:
                                            if (spf.HardFailGenericActionId != null)
                                            {
                                                using (TableGenericAction tbl2 = new TableGenericAction(_installation, _dsm))
                                                {
                                                    action = tbl2.GetGenericActionByID(spf.HardFailGenericActionId.Value);
                                                }
                                            }
                                            break;
                                    }

                                    // Stop processing if requested
                                    if (action != null && action.StopProcessing)
                                    {
                                        // Once set, Block is not reset by later addresses, because
                                        // nothing in the loop assigns result any other value.
                                        result = AntiSpamStatusEnum.Block;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                // triggered reflects whatever action holds after the loop, which may come from an
                // earlier address.
                pdi.AddAttribute("triggered", action != null);
                pdi.AddAttribute("result", result.ToString());
                pdiSpf.AddAttribute("triggered", action != null);
            }

            return result;
        }

        /// <summary>
        /// No native or managed resources are held; the native calls keep no handle here, so there
        /// is nothing to release.
        /// </summary>
        public void Dispose()
        {
            // so far no need to implement any
        }

        #endregion
    }
}
