/*
 * Decides whether a rule may run by checking the licence its type needs: compression and
 * disclaimer rules each need their own licence, and every other type needs the mail tools licence.
 * The check is timed and recorded under a "TYPE" item added to the caller's process document item.
 */
using System;

using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Engine.Common;
using QuariTo.AlbeNix.Email.Data;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Engine
{
    public static class RuleTypeResolver
    {
        #region Resolve
        public static bool Resolve(
            IDataSessionManager dsm,
            IInstallation installation,
            ISmtpCommand cmd,
            IEmailMessageFork fork,
            IAlbeNixUser recipient,
            IRule rule,
            IProcessDocumentItem pdi)
        {
            // Starts false and is left false if opening the licence table or reading a licence
            // throws, so a failed check blocks the rule.
            bool resolve = false;

            IProcessDocumentItem pdiResolve = pdi.AddItem("TYPE");

            try
            {
                using (StopWatch sw = new StopWatch(pdiResolve))
                {
                    using (TableLicense tl = new TableLicense(installation, dsm))
                    {
                        switch (rule.Type)
                        {
                            case RuleTypeEnum.Compression: resolve = tl.HasCompressionLicense; break;
                            case RuleTypeEnum.Disclaimer: resolve = tl.HasDisclaimerLicense; break;
                            // Any rule type other than Compression or Disclaimer falls back to the
                            // mail tools licence.
                            default: resolve = tl.HasMailToolsLicense; break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                pdiResolve.AddAttribute("error", ex.Message);
            }
            finally
            {
                // Runs in finally so the trace always shows the rule type and the outcome,
                // including false after an error.
                pdiResolve.AddAttribute("ruleType", rule.Type.ToString());
                pdiResolve.AddAttribute("resolved", resolve);
            }

            return resolve;
        }
        #endregion
    }
}
