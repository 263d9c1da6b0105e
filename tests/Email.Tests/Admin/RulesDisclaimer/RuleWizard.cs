using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using QuariTo.AlbeNix.Email.Admin.Common;

namespace Email.Tests.Admin
{
    // Closes the error and message boxes that the console's forms would leave open, keeping their text.
    internal class DialogCloser : IDisposable
    {
        public readonly List<string> Dialogs = new List<string>();
        private readonly Timer _timer = new Timer { Interval = 100 };

        public DialogCloser()
        {
            _timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f is frmException || f.GetType().Name == "MessageBoxForm").ToList())
                {
                    Dialogs.Add(f.GetType().Name + ": " + f.Text + " " + string.Join(" ", f.Controls.Cast<Control>().Select(c => c.Text)));
                    f.Close();
                }
            };
            _timer.Start();
        }

        // Runs a button's click handler as a click on it does.
        public static void Click(Form form, string handler)
        {
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
            Application.DoEvents();
        }

        public static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        public virtual void Dispose()
        {
            _timer.Dispose();
        }
    }

    // A component's new rule wizard, as the folder's NewItemWizard opens it.
    internal sealed class RuleWizard : DialogCloser
    {
        public readonly frmWizard Form;

        public RuleWizard(IAlbeNixEmailComponent component)
        {
            component.Installation.Conditions.ResetSelections();
            component.Installation.Actions.ResetSelections();
            Form = new frmWizard("rule", "", component.FirstWizardStep(true), component.ParentFolder, component.MinWizardSize, "", true);
            Form.Show();
        }

        public ucBaseWizard Step { get { return Form.GetCurrentStep(); } }

        public void Next()
        {
            Click(Form, "btnNext_Click");
        }

        // Finish on the last page as the wizard runs it, with the data service stopping after the
        // page was checked, so that the save fails; the installation's pipe is put back afterwards.
        // Returns the page's next step, or null when the page gave none.
        public ucBaseWizard FinishWithoutTheDataService()
        {
            if (!Step.ValidateData(true)) throw new InvalidOperationException("the page refused its data");
            object pipes = Step.Installation.AlbeNixComputer.Pipes;
            FieldInfo configuration = pipes.GetType().GetField("_configuration", BindingFlags.NonPublic | BindingFlags.Instance);
            object pipe = configuration.GetValue(pipes);
            configuration.SetValue(pipes, "STOPPED" + Guid.NewGuid().ToString("N"));
            try
            {
                return Step.GetNextStep();
            }
            finally
            {
                configuration.SetValue(pipes, pipe);
            }
        }

        public override void Dispose()
        {
            base.Dispose();
            Form.Dispose();
        }
    }
}
