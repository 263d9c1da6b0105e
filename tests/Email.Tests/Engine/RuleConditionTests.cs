using System;
using System.IO;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Engine;
using QuariTo.AlbeNix.Email.Engine.Common;
using QuariTo.Common;
using QuariTo.Logging;
using Email.Tests.Data;
using Xunit;

namespace Email.Tests.Engine
{
    /// <summary>Rule conditions and exceptions stored in the rule tables, resolved for a message.</summary>
    public class RuleConditionTests : IDisposable
    {
        private readonly EmailDatabase _db = new EmailDatabase();
        private readonly Log _log;

        public RuleConditionTests()
        {
            _log = new Log("RuleConditionTests", Path.Combine(Path.GetDirectoryName(_db.File), "rules.log"), "1MB");
        }

        public void Dispose() { _db.Dispose(); }

        private IRule AddRule(ConditionOperatorEnum op, params string[] recipientCounts)
        {
            IRule rule;
            using (TableRule tr = new TableRule(_db.Installation, _db.Dsm))
                rule = tr.AddRule(_db.User, _db.Folder, 1, "Rule", "", "", RuleTypeEnum.General, true, false, true, false, RuleDirectionEnum.All,
                    true, op, false, op, null, RuleActionEnum.Unknown, "", false, false);
            using (TableRuleCondition trc = new TableRuleCondition(_db.Installation, _db.Dsm))
                foreach (string count in recipientCounts)
                    trc.AddRuleCondition(_db.User, rule, RuleConditionTypeEnum.Condition, RuleConditionEnum.CondMessageContainsNumberOfRecipients, count);
            return rule;
        }

        private bool Resolve(IRule rule, int recipients, string content = "")
        {
            RecipientList list = new RecipientList();
            for (int i = 0; i < recipients; i++) list.Add(new EmailAddress("user" + i + "@example.com"));
            PostCatCommand cmd = new PostCatCommand(_db.Installation.Id, ProductTypeEnum.Officer, MailServerVersionEnum.Exchange2003,
                new EmailAddress("sender@example.org"), list, "Subject", EmailMessageForkContentLocationEnumEx.Memory, System.Text.Encoding.ASCII.GetBytes(content), "");
            IEmailMessageFork fork = cmd.ForkList.Get(EmailMessageForkTypeEnum.Original);
            using (Conditions conditions = new Conditions(_log, _db.Dsm, _db.Installation))
                return ConditionResolver.Resolve(_db.Dsm, _db.Installation, _log, cmd, fork, cmd.Recipients.GetAt(0), rule,
                    new ProcessDocument().AddItem("RULE"), conditions, false);
        }

        [Fact]
        public void RecipientCountOperatorsFromTheAdminCodes()
        {
            Assert.True(Resolve(AddRule(ConditionOperatorEnum.And, ">2"), 3));
            Assert.False(Resolve(AddRule(ConditionOperatorEnum.And, ">2"), 2));
            Assert.True(Resolve(AddRule(ConditionOperatorEnum.And, "<2"), 1));
            Assert.True(Resolve(AddRule(ConditionOperatorEnum.And, "=2"), 2));
            Assert.True(Resolve(AddRule(ConditionOperatorEnum.And, "&2|4"), 3));
            Assert.False(Resolve(AddRule(ConditionOperatorEnum.And, "!2|4"), 3));
        }

        [Fact]
        public void AndNeedsEveryConditionOrAnyOne()
        {
            Assert.False(Resolve(AddRule(ConditionOperatorEnum.And, ">1", ">5"), 3));
            Assert.True(Resolve(AddRule(ConditionOperatorEnum.Or, ">1", ">5"), 3));
            Assert.False(Resolve(AddRule(ConditionOperatorEnum.Or, ">4", ">5"), 3));
        }

        [Fact]
        public void HeaderConditionLooksAtEveryHeaderOfThatName()
        {
            IRule rule = AddRule(ConditionOperatorEnum.And);
            using (TableRuleCondition trc = new TableRuleCondition(_db.Installation, _db.Dsm))
                trc.AddRuleCondition(_db.User, rule, RuleConditionTypeEnum.Condition, RuleConditionEnum.CondMessageContainsHeaderNameValue, "Received:*.example.net*");
            Assert.True(Resolve(rule, 1, "Received: from a.example.org\r\nReceived: from b.example.net\r\nSubject: Hello\r\n\r\nHello\r\n"));
        }

        [Fact]
        public void BadConditionDataFailsTheCondition()
        {
            Assert.False(Resolve(AddRule(ConditionOperatorEnum.Or, ">x"), 3));
        }

        [Fact]
        public void RoutedAgainTheMessageGoesToTheNewRecipientsOnly()
        {
            PostCatCommand first = new PostCatCommand(_db.Installation.Id, ProductTypeEnum.Officer, MailServerVersionEnum.Exchange2003,
                new EmailAddress("sender@example.org"), new RecipientList("user0@example.com"), "Subject", EmailMessageForkContentLocationEnumEx.Memory, new byte[0], "");
            PostCatCommand again = new PostCatCommand(first, new RecipientList("user1@example.com"), "Subject", EmailMessageForkContentLocationEnumEx.Memory, new byte[0], "");
            IAlbeNixUserList recipients = again.ForkList.Get(EmailMessageForkTypeEnum.Original).Recipients;
            Assert.Equal(1, recipients.Count);
            Assert.Equal("user1@example.com", recipients.GetAt(0).EmailAddress.Address);
        }
    }
}
