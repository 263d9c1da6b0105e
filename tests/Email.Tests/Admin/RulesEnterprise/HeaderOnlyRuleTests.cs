extern alias Enterprise;
using System.Linq;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Engine.Common;
using QuariTo.AlbeNix.Email.Engine.Rules;
using QuariTo.Common;
using QuariTo.Logging;
using Xceed.SmartUI.Controls.TreeView;
using Xunit;
using E = Enterprise::QuariTo.AlbeNix.Email.Admin.Component;

namespace Email.Tests.Admin
{
    [Collection("Admin console")]
    public class HeaderOnlyRuleTests
    {
        private readonly AdminFixture _f;
        private readonly IAlbeNixEmailInstallation _installation;
        private readonly E.AlbeNixComponent _component;

        public HeaderOnlyRuleTests(AdminFixture f)
        {
            _f = f;
            _installation = f.Connected();
            _component = new E.AlbeNixComponent(_installation, new Node());
            Assert.False(_component.LicenseIsValid);
            if (!_installation.Conditions.Items.Any(c => c is E.CondMsgSCL))
            {
                _installation.Conditions.AddConditionRange(_component.Conditions);
                _installation.Actions.AddActionRange(_component.Actions);
            }
        }

        // A general rule whose only action adds an X-header: the actions page keeps no Delete, and
        // the engine's primary action leaves the matching message to its recipients.
        [Fact]
        public void HeaderOnlyRuleAcceptsTheMessage()
        {
            using (RuleWizard wizard = new RuleWizard(_component))
            {
                IAction header = _installation.Actions.DefaultSortedItems.Single(a => a is E.ActAddXHeader);
                header.Selected = true;
                header.Data = "Checked:yes";
                while (wizard.Step.Name != "ucStep8") wizard.Next();
                DialogCloser.Field<Xceed.Editors.WinTextBox>(wizard.Step, "txtRuleName").Text = "Header only";
                wizard.Next();
                Assert.Empty(wizard.Dialogs);
            }
            IRule rule;
            using (TableRule rules = new TableRule(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
                rule = rules.GetRulesByAdminFolder(_component.ParentFolder).Single(r => r.Name == "Header only");
            Assert.Equal(RuleActionEnum.Accept, rule.PrimaryAction);

            // the rule triggered for a message, as SmtpCommandProcessor then resolves its primary action
            PostCatCommand cmd = new PostCatCommand(_installation.Id, ProductTypeEnum.Officer, MailServerVersionEnum.Exchange2007,
                new EmailAddress("sender@example.org"), new RecipientList("user@example.com"), "Hello", EmailMessageForkContentLocationEnumEx.Memory, new byte[0], "");
            IEmailMessageFork fork = cmd.ForkList.Get(EmailMessageForkTypeEnum.Original);
            fork.ProcessDocument.AddItem("POSTCAT").AddItem("MESSAGE");
            fork.RulesTriggered = new RulesTriggeredList();
            fork.RulesTriggered.Add(new System.Collections.Generic.KeyValuePair<IRule, IProcessDocumentItem>(rule, new ProcessDocument().AddItem("RULE")));
            ActionsResolver.Resolve(new Log("HeaderOnlyRule", System.IO.Path.Combine(_f.Dir, "engine.log"), "1MB"), null, rule.Installation, cmd, fork);
            Assert.DoesNotContain(fork.Recipients.Cast<IAlbeNixUser>(), u => u.Status == AlbeNixUserStatusEnum.Blocked);
            Assert.NotEqual(HistoryToActionEnum.Blocked, fork.ToAction);
        }
    }
}
