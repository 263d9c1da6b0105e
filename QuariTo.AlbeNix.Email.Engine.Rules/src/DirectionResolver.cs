/*
 * Decides whether a rule applies to a message going from the command's sender to one recipient, by
 * comparing the computed direction with the rule's direction flags, and records both directions
 * and the outcome on a timed "DIR" trace item.
 */
using QuariTo.Logging;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.MergeFields;
using QuariTo.AlbeNix.Email.Engine.Common;

namespace QuariTo.AlbeNix.Email.Engine
{
    public static class DirectionResolver
    {
        public static bool Resolve(ISmtpCommand cmd, IEmailMessageFork fork, IAlbeNixUser recipient, IRule rule, IProcessDocumentItem pdi)
        {
            bool res = false;

            RuleDirectionEnum dir = UserResolver.GetEmailDirection(cmd.Sender, recipient);
            IProcessDocumentItem pdiDir = pdi.AddItem("DIR");
            try
            {
                using(StopWatch swDir = new StopWatch(pdiDir))
                {
                    pdiDir.AddAttribute("direction", dir.ToString());

                    // A computed InboundOutbound direction matches a rule with either the Inbound
                    // or the Outbound flag set, while Internal and External each need their own
                    // flag; any other computed direction leaves res false.
                    if(dir == RuleDirectionEnum.InboundOutbound && (rule.Direction & RuleDirectionEnum.Inbound) > 0)
                    {
                        res = true;
                    }
                    else if(dir == RuleDirectionEnum.InboundOutbound && (rule.Direction & RuleDirectionEnum.Outbound) > 0)
                    {
                        res = true;
                    }
                    else if(dir == RuleDirectionEnum.Internal && (rule.Direction & RuleDirectionEnum.Internal) > 0)
                    {
                        res = true;
                    }
                    else if(dir == RuleDirectionEnum.External && (rule.Direction & RuleDirectionEnum.External) > 0)
                    {
                        res = true;
                    }
                }
            }
            finally
            {
                // Written in finally, so the trace keeps the rule direction and result even if the
                // comparison throws.
                pdiDir.AddAttribute("ruleDirection", rule.Direction.ToString());
                pdiDir.AddAttribute("resolved", res);
            }

            return res;
        }
    }
}
