extern alias Greylist;
using System.Linq;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Resources;
using Xceed.Editors;
using Xceed.Grid;
using Xceed.SmartUI.Controls.TreeView;
using Xunit;
using E = Greylist::QuariTo.AlbeNix.Email.Admin.Component;
using EC = Greylist::QuariTo.AlbeNix.Email.Admin.Common;

namespace Email.Tests.Admin
{
    // The greylist groups are kept by the greylisting service's objects, here in-process on its
    // SQLite store as the greylisting tests make it.
    [Collection("Admin console")]
    public class GreylistTests
    {
        private readonly IAlbeNixEmailInstallation _installation;
        private readonly E.AlbeNixComponent _component;

        public GreylistTests(AdminFixture f)
        {
            _installation = f.Connected();
            _component = new E.AlbeNixComponent(_installation, new Node());
            Assert.False(_component.LicenseIsValid);
        }

        // The service's lists are read as the wizard reads them: Reset, then MoveNext.
        private static System.Collections.Generic.List<T> All<T>(System.Collections.Generic.IEnumerable<T> items)
        {
            System.Collections.Generic.List<T> list = new System.Collections.Generic.List<T>();
            System.Collections.Generic.IEnumerator<T> e = items.GetEnumerator();
            e.Reset();
            while (e.MoveNext())
                list.Add(e.Current);
            return list;
        }

        [Fact]
        public void NodeHangsUnderAntiSpamAndTheGroupWizardSavesAGroupWithItsAddresses()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Email.Tests.Greylisting.GreyListTests).TypeHandle);
            string group = "Partners " + System.Guid.NewGuid().ToString("N");
            Assert.Equal("AlbeNix.Email.Admin.Component.AntiSpam.dll", _component.ParentComponentName);
            Assert.Equal(ResourceUtils.GetString("PP4_GREYLIST_COMPONENT_NAME"), _component.ParentFolder.Name);
            Assert.IsType<E.ucDefTaskpad>(_component.GetDefaultTaskpad(null, _component));
            ucBaseWizard[] settings = _component.GetPropertyPages("ACTION");
            Assert.IsType<EC.ucStepGreylistSettings>(settings[0]);
            Assert.IsType<EC.ucStepGreylistGroups>(settings[1]);

            using (RuleWizard wizard = new RuleWizard(_component))
            {
                EC.ucStep1 addresses = Assert.IsType<EC.ucStep1>(wizard.Step);
                Assert.False(addresses.ValidateData(false));
                InsertionRow row = RuleWizard.Field<InsertionRow>(addresses, "insertionRow1");
                row.BeginEdit();
                row.Cells["IP"].Value = "192.168.10.0";
                row.Cells["MASK"].Value = "255.255.255.0";
                row.EndEdit();
                Assert.Equal(1, RuleWizard.Field<GridControl>(addresses, "gridItems").DataRows.Count);
                wizard.Next();
                EC.ucStep2 name = Assert.IsType<EC.ucStep2>(wizard.Step);
                RuleWizard.Field<WinTextBox>(name, "txtScheduleName").Text = " ";
                Assert.False(name.ValidateData(false));
                RuleWizard.Field<WinTextBox>(name, "txtScheduleName").Text = group;
                wizard.Next();
                Assert.True(wizard.Dialogs.Count == 0, string.Join("\n", wizard.Dialogs));
            }

            long id = All(new QuariTo.AlbeNix.Email.GreyListing.GroupManager()).Single(g => g.Name == group).GroupID;
            QuariTo.AlbeNix.Email.GreyListing.Common.Element element = All(new QuariTo.AlbeNix.Email.GreyListing.ElementManager()).Single(e => e.GroupId == id);
            Assert.Equal("192.168.10.0", element.IPNetAddress);
            Assert.Equal("255.255.255.0", element.IPNetMask);
        }

        [Fact]
        public void AnEmptyMinutesBoxIsRefusedLikeAnOutOfRangeOne()
        {
            using (EC.ucStepGreylistSettings page = new EC.ucStepGreylistSettings())
            using (DialogAnswer answer = new DialogAnswer("MessageBoxForm", f => f.Close()))
            {
                WinNumericTextBox block = RuleWizard.Field<WinNumericTextBox>(page, "txtBlock");
                System.ComponentModel.CancelEventArgs e = new System.ComponentModel.CancelEventArgs();
                block.Value = 30;
                page.GetType().GetMethod("txtBlock_Validating", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(page, new object[] { block, e });
                Assert.False(e.Cancel);
                block.Value = null;
                page.GetType().GetMethod("txtBlock_Validating", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(page, new object[] { block, e });
                Assert.True(e.Cancel);
            }
        }
    }
}
