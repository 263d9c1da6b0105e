using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;

namespace Email.Tests.Admin
{
    // Answers the modal dialog that a button of a wizard step opens, as the user fills and
    // confirms it.
    internal sealed class DialogAnswer : IDisposable
    {
        private readonly Timer _timer = new Timer { Interval = 100 };
        private readonly List<Form> _answered = new List<Form>();

        public DialogAnswer(string formType, Action<Form> answer)
        {
            _timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == formType && !_answered.Contains(f)).ToList())
                {
                    _answered.Add(f);
                    answer(f);
                }
            };
            _timer.Start();
        }

        public int Count { get { return _answered.Count; } }

        public static void Click(object control, string handler)
        {
            control.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { control, EventArgs.Empty });
        }

        // An anti-spam category for the return values and settings that pick one.
        public static IGenericAction Category(IAlbeNixEmailInstallation installation, IAlbeNixEmailFolder folder, string name)
        {
            using (TableGenericAction actions = new TableGenericAction(installation, installation.AlbeNixComputer.Pipes.Configuration))
                return actions.AddGenericAction(installation.User, (IAdminFolder)folder, name, "", GenericActionTypeEnum.AntiSpam, GenericPrimaryActionEnum.Identify, "",
                    false, null, false, null, false, null, false, false, false, false, false, false, false, false, null);
        }

        // Opens property pages on an item as frmProperties does: all load, then all initialise.
        public static ucBaseWizard[] Properties(IAlbeNixEmailComponent component, object item, params ucBaseWizard[] pages)
        {
            ItemDataList data = new ItemDataList(component.Installation);
            foreach (ucBaseWizard page in pages)
            {
                page.PropertiesMode = true;
                page.Folder = component.ParentFolder;
                page.ItemDataList = data;
                Xunit.Assert.True(page.LoadPropertyData(item));
            }
            foreach (ucBaseWizard page in pages)
            {
                string title, desc, info;
                System.Drawing.Image left, top;
                int index, count;
                bool back, next;
                page.Init(out title, out desc, out info, out left, out top, out index, out count, out back, out next);
            }
            return pages;
        }

        // The component's task pad as frmMain opens it on the folder's node, for an administrator.
        public static ucBaseTaskpad OpenTaskpad(IAlbeNixEmailComponent component)
        {
            List<string> dialogs = new List<string>();
            Action<Form> close = f => { dialogs.Add(f.Text + " " + string.Join(" ", f.Controls.Cast<Control>().Select(c => c.Text))); f.Close(); };
            ucBaseTaskpad taskpad = component.GetDefaultTaskpad(null, component);
            using (new DialogAnswer("frmException", close))
            using (new DialogAnswer("MessageBoxForm", close))
            {
                taskpad.Permissions = new TableAdminPermission.SimpleAdminPermission(true);
                taskpad.LeftControl = false;
                taskpad.Folder = component.ParentFolder;
                taskpad.ClearInformation();
                taskpad.UpdateSecurity();
                taskpad.UpdateInformation();
            }
            Xunit.Assert.True(dialogs.Count == 0, string.Join("\n", dialogs));
            return taskpad;
        }

        // The names in a task pad's grid of items.
        public static List<string> Listed(ucBaseTaskpad taskpad)
        {
            Xceed.Grid.GridControl grid = (Xceed.Grid.GridControl)taskpad.GetType().GetField("gridItems", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(taskpad);
            return grid.DataRows.Cast<Xceed.Grid.DataRow>().Select(r => (string)r.Cells["NAME"].Value).ToList();
        }

        public void Dispose()
        {
            _timer.Dispose();
        }
    }
}
