extern alias Templates;
using System;
using System.Linq;
using System.Windows.Forms;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.Editor;
using Xceed.SmartUI.Controls.TreeView;
using Xunit;
using T = Templates::QuariTo.AlbeNix.Email.Admin.Component;

namespace Email.Tests.Admin
{
    [Collection("Admin console")]
    public class TemplatesTests
    {
        private readonly IAlbeNixEmailInstallation _installation;
        private readonly T.AlbeNixComponent _component;

        public TemplatesTests(AdminFixture f)
        {
            // the component as the console loads it, behind its licence check (no key here)
            _installation = f.Connected();
            _component = new T.AlbeNixComponent(_installation, new Node());
            Assert.False(_component.LicenseIsValid);
        }

        [Fact]
        public void NodeHangsUnderOptionsAndItsWizardSavesATemplateWithMergeFields()
        {
            Assert.Equal("AlbeNix.Email.Admin.Component.Options.dll", _component.ParentComponentName);
            Assert.Equal(ResourceUtils.GetString("PP4_TEMPLATES_COMPONENT_NAME"), _component.ParentFolder.Name);
            Assert.IsType<T.ucDefTaskpad>(_component.GetDefaultTaskpad(null, _component));
            Assert.IsType<T.ucDefTasklist>(_component.GetDefaultTasklist(null, _component.ParentFolder));

            ucBaseWizard page;
            using (RuleWizard wizard = new RuleWizard(_component))
            {
                Assert.Equal("ucStep1", wizard.Step.Name);
                RuleWizard.Field<RadioButton>(wizard.Step, "radioEmail").Checked = true;
                wizard.Next();
                Assert.Equal("ucStep2_email", wizard.Step.Name);
                page = wizard.Step;
                RuleWizard.Field<resTagEditor>(wizard.Step, "tagEditor").TagText = "Hello %[]AD:givenName[Friend]%";
                MultiEditor2 editor = RuleWizard.Field<MultiEditor2>(wizard.Step, "multiEditor");
                editor.EditorFormat = PP4EditorFormat.Plain;
                editor.PlainText = "Dear %[^]AD:givenName[Friend]%,";
                wizard.Next();
                Assert.Equal("ucStep3", wizard.Step.Name);
                RuleWizard.Field<Xceed.Editors.WinTextBox>(wizard.Step, "txtTemplateName").Text = "Welcome";
                wizard.Next();
                Assert.True(wizard.Dialogs.Count == 0, string.Join("\n", wizard.Dialogs));
            }
            // the wizard leaves the pages it steps past undisposed; Mono's finalizer of their editor crashes
            page.Dispose();

            using (TableTemplate templates = new TableTemplate(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
            {
                ITemplate template = templates.GetTemplateByName("Welcome");
                Assert.Equal(TemplateTypeEnum.Email, template.Type);
                Assert.Equal(TemplateFormatEnum.Plain, template.Format);
                Assert.Equal("Hello %[]AD:givenName[Friend]%", template.Subject);
                Assert.Equal("Dear %[^]AD:givenName[Friend]%,", template.Plain);
                // a second template of that name in the folder is refused
                Assert.True(templates.TemplateExists(_component.ParentFolder.Id, "Welcome"));
            }
        }

        [Fact]
        public void PropertiesStoreTheEditedFormatAndTexts()
        {
            ITemplate template;
            System.Text.Encoding e = System.Text.Encoding.UTF8;
            using (TableTemplate templates = new TableTemplate(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
                template = templates.AddTemplate(_installation.User, _component.ParentFolder, "Edited", "", TemplateTypeEnum.Email, PredefinedTemplateTypeEnum.Custom, null,
                    TemplateFormatEnum.Html, e, e, e, e, "Old", "<p>Old</p>", "", "", new AttachmentNameList(""));
            ucBaseWizard[] pages = _component.GetPropertyPages(template.Type);
            bool loaded;
            using (DialogCloser dialogs = new DialogCloser())
            using (frmProperties properties = new frmProperties(pages, _component.ParentFolder, _component.MinPropertiesSize, true, template, "", "", "", "", "", null, out loaded))
            {
                properties.Show();
                Assert.True(loaded);
                MultiEditor2 editor = DialogCloser.Field<MultiEditor2>(pages[0], "multiEditor");
                Assert.Equal(PP4EditorFormat.Html, editor.EditorFormat);
                editor.EditorFormat = PP4EditorFormat.Plain;
                editor.PlainText = "New";
                DialogCloser.Field<resTagEditor>(pages[0], "tagEditor").TagText = "New subject";
                DialogCloser.Click(properties, "btnOK_Click");
                Assert.True(dialogs.Dialogs.Count == 0, string.Join("\n", dialogs.Dialogs));
            }
            using (TableTemplate templates = new TableTemplate(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
            {
                template = templates.GetTemplateByID(template.Id);
                Assert.Equal(TemplateFormatEnum.Plain, template.Format);
                Assert.Equal("New subject", template.Subject);
                Assert.Equal("New", template.Plain);
            }
        }

        [Fact]
        public void FieldsDialogListsTheDirectoryFieldsOrAllWithTheirCategory()
        {
            using (TableMergeField fields = new TableMergeField(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
            {
                fields.AddMergeField(_installation.User, "Test department", MergeFieldTypeEnum.User, "AD:department");
                fields.AddMergeField(_installation.User, "Test size", MergeFieldTypeEnum.Message, "MSG:size");
            }
            Func<string[]> listed = () =>
            {
                using (T.frmFields dialog = new T.frmFields(_component.ParentFolder))
                {
                    dialog.FillList();
                    return RuleWizard.Field<Xceed.Grid.GridControl>(dialog, "gridItems").DataRows.Cast<Xceed.Grid.DataRow>()
                        .Where(r => r.Cells["NAME"].Value.ToString().StartsWith("Test ")).Select(r => r.Cells["NAME"].Value + ": " + r.Cells["TYPE"].Value).ToArray();
                }
            };
            Assert.Equal(new[] { "Test department: " + ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_COMBOTYPES_DIRECTORY") }, listed());
            _installation.SetSystemParameter("SYS_SHOW_FIELD_CATEGORY", true);
            Assert.Equal(new[] { "Test department: " + ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_COMBOTYPES_DIRECTORY"),
                "Test size: " + ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_COMBOTYPES_MESSAGE") }, listed());
            _installation.SetSystemParameter("SYS_SHOW_FIELD_CATEGORY", false);
        }

        [Fact]
        public void MergeFieldsAreWrittenInTheEditorsFormat()
        {
            _installation.SetSystemParameter("SYS_TEMPLATE_TEST_FIELD", "Zo\u00eb & co\r\nSales");
            T.FieldDecoder decoder = new T.FieldDecoder(_installation);
            const string field = "%[]PP_SYSPAR:SYS_TEMPLATE_TEST_FIELD[]%";
            Assert.Equal("<p>Zo&#235; &amp;&nbsp;co<br/>\r\nSales</p>", decoder.DecodeFields(null, PP4Editors.Html, "<p>" + field + "</p>"));
            Assert.Equal("Zo\\'eb & co\\line\r\nSales", decoder.DecodeFields(null, PP4Editors.Rtf, field));
            Assert.Equal("Zo\u00eb & co\r\nSales", decoder.DecodeFields(null, PP4Editors.PlainText, field));
            // case and prefix from the format; an unset field takes its default, or vanishes with its prefix
            Assert.Equal("To: ZO\u00cb & CO\r\nSALES", decoder.DecodeFields(null, PP4Editors.PlainText, "%[^To: ]PP_SYSPAR:SYS_TEMPLATE_TEST_FIELD[]%"));
            Assert.Equal("Hi there", decoder.DecodeFields(null, PP4Editors.PlainText, "%[Hi ]PP_SYSPAR:SYS_TEMPLATE_UNSET[there]%"));
            Assert.Equal("", decoder.DecodeFields(null, PP4Editors.PlainText, "%[Hi ]PP_SYSPAR:SYS_TEMPLATE_UNSET[]%"));
        }

        [Fact]
        public void CaseFunctionLongerThanTheValueLeavesTheValueAsItIs()
        {
            T.FieldDecoder decoder = new T.FieldDecoder(_installation);
            Assert.Equal("Hi", decoder.DecodeFields(null, PP4Editors.PlainText, "%[{u=3}]PP_SYSPAR:SYS_TEMPLATE_UNSET[Hi]%"));
        }

        [Fact]
        public void RtfValueKeepsItsBracesAndWideCharactersEscaped()
        {
            _installation.SetSystemParameter("SYS_TEMPLATE_TEST_BRACES", "{\u0416}");
            T.FieldDecoder decoder = new T.FieldDecoder(_installation);
            Assert.Equal("\\{\\u1046?\\}", decoder.DecodeFields(null, PP4Editors.Rtf, "%[]PP_SYSPAR:SYS_TEMPLATE_TEST_BRACES[]%"));
        }
    }
}
