using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using QuariTo.AlbeNix.Signatures.Admin.Common;
using QuariTo.AlbeNix.Signatures.Admin.Component;
using Xceed.SmartUI;
using Xunit;

namespace Signatures.Tests.Admin.Templates
{
    [Collection("Signatures admin console")]
    public class MergeFieldSettingsTests
    {
        private readonly SignaturesAdminFixture _f;

        public MergeFieldSettingsTests(SignaturesAdminFixture f) { _f = f; }

        private static T Field<T>(object o, string name)
        {
            for (System.Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo field = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (field != null) return (T)field.GetValue(o);
            }
            return default(T);
        }

        [Fact]
        public void AFieldDefinedInTheTemplatesSettingsIsOfferedByTheEditorsInsertFieldMenu()
        {
            IAlbeNixSignaturesComponent templates = _f.Connected().GetComponent("AlbeNix.Signatures.Admin.Component.Templates.dll");
            ucBaseTaskpad taskpad = templates.GetDefaultTaskpad(null, templates);
            taskpad.Folder = templates.ParentFolder;
            _f.Form.Controls.Add(taskpad);

            // the task pad's Settings: the merge-field page, where a field is typed into the new row and kept with OK
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += delegate
            {
                Form properties = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is frmProperties);
                if (properties == null) return;
                timer.Stop();
                // (the console loads the component from its file: its types are compared by name)
                Control page = Field<Control[]>(properties, "_pages").Single(p => p.GetType().FullName == typeof(ucStepMergeFields).FullName);
                Xceed.Grid.InsertionRow row = Field<Xceed.Grid.InsertionRow>(page, "insertionRow1");
                row.BeginEdit();
                row.Cells["NAME"].Value = "Full Name";
                row.Cells["CODE"].Value = "CN";
                Field<Button>(properties, "btnOK").PerformClick();
            };
            timer.Start();
            try
            {
                Field<Button>(taskpad, "btnSettings").PerformClick();
            }
            finally
            {
                timer.Dispose();
                _f.Form.Controls.Remove(taskpad);
            }

            using (frmWizard wizard = new frmWizard("New template", "", templates.FirstWizardStep(true), templates.ParentFolder, templates.MinWizardSize, "", true))
            {
                wizard.Show();
                SmartItem menu = Field<SmartItem>(Field<QuariTo.Editor.MultiEditor2>(wizard.GetCurrentStep(), "multiEditor"), "toolInsertField");
                Assert.Contains("Full Name", menu.Items.Cast<SmartItem>().SelectMany(category => category.Items.Cast<SmartItem>()).Select(i => i.Text));
            }
        }
    }
}
