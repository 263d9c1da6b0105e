/*
 * Tells whether a rule's schedule is active and records that check, with its id, name and timing,
 * under a SCHEDULE item in the process document.
 */
using System;

using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Engine.Common;

namespace QuariTo.AlbeNix.Email.Engine
{
    public static class ScheduleResolver
    {
        public static bool Resolve(ISmtpCommand cmd, IEmailMessageFork fork, 
                IAlbeNixUser recipient, IRule rule, IProcessDocumentItem pdi)
        {
            bool isActive = false;
            IProcessDocumentItem process = pdi.AddItem("SCHEDULE");

            try
            {
                using (StopWatch stopWatch = new StopWatch(process))
                {
                    isActive = rule.Schedule.IsActive;
                    process.AddAttribute("id", rule.Schedule.Id.ToString());
                    process.AddAttribute("name", rule.Schedule.Name);
                    process.AddAttribute("resolved", isActive);
                }
            }
            catch (Exception err)
            {
                // The error is recorded and not rethrown. The method returns false unless IsActive
                // had already been read as true before the failure.
                process.AddAttribute("error", err.Message);
            }

            return isActive;
        }
    }
}
