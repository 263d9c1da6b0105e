extern alias AutoReplies;
using System;
using System.Linq;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using Xceed.Editors;
using Xceed.Grid;
using Xceed.SmartUI.Controls.TreeView;
using Xunit;
using A = AutoReplies::QuariTo.AlbeNix.Email.Admin.Component;

namespace Email.Tests.Admin
{
    [Collection("Admin console")]
    public class AutoRepliesTests
    {
        private readonly IAlbeNixEmailInstallation _installation;
        private readonly A.AlbeNixComponent _component;
        private readonly IFilter _filter;
        private readonly ITemplate _template;

        public AutoRepliesTests(AdminFixture f)
        {
            _installation = f.Connected();
            _component = new A.AlbeNixComponent(_installation, new Node());
            Assert.False(_component.LicenseIsValid);
            // the filter that triggers the reply and the template it sends
            string pipe = _installation.AlbeNixComputer.Pipes.Configuration;
            using (TableFilter filters = new TableFilter(_installation, pipe))
                _filter = filters.AddFilter(_installation.User, (IAdminFolder)_component.ParentFolder, FilterTypeEnum.RegExEmail, PredefinedFilterTypeEnum.None, "Reply to " + Guid.NewGuid(), "", false, false, 0, Guid.NewGuid(), null);
            using (TableTemplate templates = new TableTemplate(_installation, pipe))
                _template = templates.AddTemplate(_installation.User, (IAdminFolder)_component.ParentFolder, "Away " + Guid.NewGuid(), "", TemplateTypeEnum.Notification, PredefinedTemplateTypeEnum.None,
                    null, TemplateFormatEnum.Plain, null, null, null, null, "I am away", "", "", "Back on Monday", null);
        }

        [Fact]
        public void WizardSavesAnAutoReplyThatTheTaskpadLists()
        {
            Assert.Null(_component.ParentComponentName);
            using (RuleWizard wizard = new RuleWizard(_component))
            {
                Assert.Equal("ucStep1", wizard.Step.Name);
                RuleWizard.Field<WinTextBox>(wizard.Step, "txtFilter").Tag = _filter;
                wizard.Next();
                RuleWizard.Field<WinTextBox>(wizard.Step, "txtFrom").Text = "postmaster@example.com";
                RuleWizard.Field<WinTextBox>(wizard.Step, "txtTemplate").Tag = _template;
                wizard.Next();
                RuleWizard.Field<System.Windows.Forms.RadioButton>(wizard.Step, "radioNoSchedule").Checked = true;
                wizard.Next();
                Assert.Equal("ucStep4", wizard.Step.Name);
                RuleWizard.Field<WinTextBox>(wizard.Step, "txtAutoReplyName").Text = "Holiday";
                wizard.Next();
                Assert.True(wizard.Dialogs.Count == 0, string.Join("\n", wizard.Dialogs));
            }

            using (TableAutoReplies replies = new TableAutoReplies(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
            {
                IAutoReply reply = replies.AutoReplies.Single(r => r.Name == "Holiday");
                Assert.Equal(_filter.Id, reply.Filter.Id);
                Assert.Equal(_template.Id, reply.Template.Id);
                Assert.Equal("postmaster@example.com", reply.ActionData);
                Assert.False(reply.HasSchedule);
            }
            A.ucDefTaskpad taskpad = (A.ucDefTaskpad)_component.GetDefaultTaskpad(null, _component);
            taskpad.Folder = _component.ParentFolder;
            taskpad.UpdateInformation();
            Assert.Contains(RuleWizard.Field<GridControl>(taskpad, "gridItems").DataRows.Cast<DataRow>(), r => (string)r.Cells["NAME"].Value == "Holiday");
        }

        [Fact]
        public void EachStepRefusesWhatItLacks()
        {
            using (TableAutoReplies replies = new TableAutoReplies(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
                replies.AddAutoReply(_installation.User, (IAdminFolder)_component.ParentFolder, AutoReplyTypeEnum.AutoReplyWithAttachment, "Existing", "", true, _filter, false, null, _template, "a@example.com");
            using (RuleWizard wizard = new RuleWizard(_component))
            {
                // no filter
                Assert.False(wizard.Step.ValidateData(false));
                RuleWizard.Field<WinTextBox>(wizard.Step, "txtFilter").Tag = _filter;
                wizard.Next();
                // a sender without @, then no template
                RuleWizard.Field<WinTextBox>(wizard.Step, "txtFrom").Text = "postmaster";
                RuleWizard.Field<WinTextBox>(wizard.Step, "txtTemplate").Tag = _template;
                Assert.False(wizard.Step.ValidateData(false));
                RuleWizard.Field<WinTextBox>(wizard.Step, "txtFrom").Text = "postmaster@example.com";
                RuleWizard.Field<WinTextBox>(wizard.Step, "txtTemplate").Tag = null;
                Assert.False(wizard.Step.ValidateData(false));
                RuleWizard.Field<WinTextBox>(wizard.Step, "txtTemplate").Tag = _template;
                wizard.Next();
                // a schedule chosen but none picked
                RuleWizard.Field<System.Windows.Forms.RadioButton>(wizard.Step, "radioSchedule").Checked = true;
                Assert.False(wizard.Step.ValidateData(false));
                RuleWizard.Field<System.Windows.Forms.RadioButton>(wizard.Step, "radioNoSchedule").Checked = true;
                wizard.Next();
                WinTextBox name = RuleWizard.Field<WinTextBox>(wizard.Step, "txtAutoReplyName");
                name.Text = "";
                Assert.False(wizard.Step.ValidateData(false));
                name.Text = "Existing";
                Assert.False(wizard.Step.ValidateData(false));
            }
        }
    }
}
