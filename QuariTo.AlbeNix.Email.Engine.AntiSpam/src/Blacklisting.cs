using System;
using System.Collections.Generic;
using System.Net;
using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.Logging;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Engine.Common;

namespace QuariTo.AlbeNix.Email.Engine.AntiSpam
{
    /// <summary>
    /// The allow- and block-list steps of AntiSpam.Check over the installation's predefined IP
    /// ranges and filters (Filter). An allow-list hit makes the fork WhiteListed; a block-list
    /// hit returns the list's action, and blocks the fork when that action stops processing.
    /// Without a hit the fork's status comes back unchanged.
    /// </summary>
    public abstract class ListCheck : IDisposable
    {
        protected Log _log;
        protected IDataSessionManager _dsm;
        protected IInstallation _installation;
        protected IProcessDocumentItem _pdi;
        private readonly string _item;

        protected ListCheck(Log log, IDataSessionManager dsm, IInstallation installation, IProcessDocumentItem pdi, string item)
        {
            _log = log;
            _dsm = dsm;
            _installation = installation;
            _pdi = pdi;
            _item = item;
        }

        protected AntiSpamStatusEnum Check(IEmailMessageFork fork, string step, Func<Filter, IProcessDocumentItem, IGenericAction[], bool> lookup, out IGenericAction action)
        {
            IProcessDocumentItem pdi = _pdi.GetOrAddItem(_item).AddItem(step);
            IGenericAction[] found = new IGenericAction[1];
            bool hit = false;
            using (new StopWatch(pdi))
            using (Filter filter = new Filter(_log, _dsm, _installation))
                hit = lookup(filter, pdi, found);
            action = found[0];
            pdi.AddAttribute("triggered", hit);
            if (!hit)
                return fork.AntiSpamStatus;
            if (this is Whitelisting)
                return AntiSpamStatusEnum.WhiteListed;
            return action != null && action.StopProcessing ? AntiSpamStatusEnum.Block : fork.AntiSpamStatus;
        }

        protected static string Content(IEmailMessageFork fork)
        {
            IEmailMessageParser p = fork.Parser;
            return p == null ? "" : String.Join("\n", p.Subject, p.PlainTextBody, p.HtmlBody);
        }

        protected AntiSpamStatusEnum Ip(IEmailMessageFork fork, string step, IpRangeTypeEnum type, IEnumerable<IPAddress> addresses, out IGenericAction action)
        {
            return Check(fork, step, (f, pdi, a) =>
            {
                foreach (IPAddress ip in addresses)
                    if (f.ExistsInFilter(type, ip, pdi, out a[0]))
                        return true;
                return false;
            }, out action);
        }

        protected AntiSpamStatusEnum Email(IEmailMessageFork fork, string step, PredefinedFilterTypeEnum type, IAlbeNixUser user, IUser licensedUser, out IGenericAction action)
        {
            return Check(fork, step, (f, pdi, a) => user != null && f.ExistsInFilter(type, user, licensedUser, pdi, out a[0]), out action);
        }

        protected AntiSpamStatusEnum Words(IEmailMessageFork fork, PredefinedFilterTypeEnum type, out IGenericAction action)
        {
            string content = Content(fork);
            return Check(fork, "WORD_PHRASE", (f, pdi, a) => f.ExistsInFilter(type, content, pdi, out a[0]), out action);
        }

        public void Dispose()
        {
        }
    }

    public class Blacklisting : ListCheck
    {
        public Blacklisting(Log log, IDataSessionManager dsm, IInstallation installation, IProcessDocumentItem pdi)
            : base(log, dsm, installation, pdi, "BLACKLIST")
        {
        }

        public AntiSpamStatusEnum CheckIpAddress(IEmailMessageFork fork, IPAddress ipAddress, out IGenericAction action)
        {
            return Ip(fork, "IP", IpRangeTypeEnum.Blacklist, new[] { ipAddress }, out action);
        }

        public AntiSpamStatusEnum CheckIpHeaders(IEmailMessageFork fork, List<IPAddress> addresses, out IGenericAction action)
        {
            return Ip(fork, "IP_HEADERS", IpRangeTypeEnum.Blacklist, addresses, out action);
        }

        public AntiSpamStatusEnum CheckEmail(IEmailMessageFork fork, IAlbeNixUser sender, IUser licensedUser, out IGenericAction action)
        {
            return Email(fork, "SENDER", PredefinedFilterTypeEnum.Blacklist, sender, licensedUser, out action);
        }

        public AntiSpamStatusEnum CheckFrom(IEmailMessageFork fork, IAlbeNixUser from, IUser licensedUser, out IGenericAction action)
        {
            return Email(fork, "FROM", PredefinedFilterTypeEnum.Blacklist, from, licensedUser, out action);
        }

        public AntiSpamStatusEnum CheckWordPhrase(ISmtpCommand cmd, IEmailMessageFork fork, out IGenericAction action)
        {
            return Words(fork, PredefinedFilterTypeEnum.WordBlacklist, out action);
        }
    }

    public class Whitelisting : ListCheck
    {
        public Whitelisting(Log log, IDataSessionManager dsm, IInstallation installation, IProcessDocumentItem pdi)
            : base(log, dsm, installation, pdi, "WHITELIST")
        {
        }

        public AntiSpamStatusEnum CheckIpAddress(IEmailMessageFork fork, IPAddress ipAddress)
        {
            IGenericAction action;
            return Ip(fork, "IP", IpRangeTypeEnum.Whitelist, new[] { ipAddress }, out action);
        }

        public AntiSpamStatusEnum CheckIpHeaders(IEmailMessageFork fork, List<IPAddress> addresses)
        {
            IGenericAction action;
            return Ip(fork, "IP_HEADERS", IpRangeTypeEnum.Whitelist, addresses, out action);
        }

        public AntiSpamStatusEnum CheckEmail(IEmailMessageFork fork, IAlbeNixUser sender, IUser licensedUser)
        {
            IGenericAction action;
            return Email(fork, "SENDER", PredefinedFilterTypeEnum.Whitelist, sender, licensedUser, out action);
        }

        public AntiSpamStatusEnum CheckFrom(IEmailMessageFork fork, IAlbeNixUser from, IUser licensedUser)
        {
            IGenericAction action;
            return Email(fork, "FROM", PredefinedFilterTypeEnum.Whitelist, from, licensedUser, out action);
        }

        public AntiSpamStatusEnum CheckWordPhrase(ISmtpCommand cmd, IEmailMessageFork fork)
        {
            IGenericAction action;
            return Words(fork, PredefinedFilterTypeEnum.WordWhitelist, out action);
        }
    }
}
