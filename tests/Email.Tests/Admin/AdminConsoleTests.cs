using System;
using System.Linq;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.Common;
using Xceed.SmartUI.Controls.TreeView;
using Xunit;

namespace Email.Tests.Admin
{
    [Collection("Admin console")]
    public class AdminConsoleTests
    {
        private readonly AdminFixture _f;

        public AdminConsoleTests(AdminFixture f)
        {
            _f = f;
        }

        [Fact]
        public void InternalLoginConnectsUnlicensedAndLoadsTheOptionsComponentByFileName()
        {
            Assert.True(Security.IsInternalLogin(AdminFixture.Password));
            IAlbeNixEmailInstallation installation = _f.Installation(false);

            // with no key the licence check opens the evaluation dialog; it is closed unanswered
            bool evaluationShown = _f.Connect(installation);
            Assert.True(installation.Connected);
            Assert.True(installation.User.IsAdministrator);
            Assert.True(evaluationShown);
            Assert.False(installation.License.IsValid);
            IAlbeNixEmailComponent options = installation.GetComponent("AlbeNix.Email.Admin.Component.Options.dll");
            Assert.Equal("QuariTo.AlbeNix.Email.Admin.Component.AlbeNixComponent", options.GetType().FullName);
            Node folder = installation.ParentNode.Items.Cast<Node>().Single(n => n.Tag == options);
            Assert.Equal(options.ParentFolder.Name, folder.Text);
        }

        [Fact]
        public void LoginsWithoutRightsAreRefused()
        {
            // a wrong or empty password is no internal login
            Assert.False(Security.IsInternalLogin("wrong"));
            Assert.False(Security.IsInternalLogin(""));

            // no admin users listed: only an administrator of the computer may connect
            IAlbeNixEmailInstallation installation = _f.Installation(false);
            Assert.Throws<PermissionException>(() => installation.Connect(new ProgressForm("connect", false), new Credentials(CredentialsTypeEnum.Windows, "operator", ""), ConnectionOptionsEnum.Standard));

            // admin users listed: an administrator who is not among them is refused as well
            using (TableAdminUser users = new TableAdminUser(installation, _f.Pipe))
            {
                IAdminUser someone = users.AddUser(new User("AlbeNix"), @"DOMAIN\someone", true);
                installation = _f.Installation(true);
                Assert.Throws<PermissionException>(() => installation.Connect(new ProgressForm("connect", false), new Credentials(CredentialsTypeEnum.Windows, "operator", ""), ConnectionOptionsEnum.Standard));
                Assert.False(installation.Connected);
                users.DeleteUser(someone);
            }
        }

        // the System Parameters dialog refuses a new parameter whose name is taken
        [Fact]
        public void SystemParametersRefuseANewParameterWithATakenName()
        {
            IAlbeNixEmailInstallation installation = _f.Connected();
            installation.SetSystemParameter("SYS_TEST_TAKEN", "1");
            IAlbeNixEmailComponent component = installation.LoadedComponents[0];
            ucStepSysParams page = new ucStepSysParams();
            bool loaded;
            using (DialogCloser dialogs = new DialogCloser())
            using (frmProperties properties = new frmProperties(new System.Windows.Forms.Control[] { page, new ucStepModified() },
                new AlbeNixEmailFolder(component, new TableAdminFolder.AdminFolder(installation, null, -1, "", "", "", false, null, null), null),
                component.MinPropertiesSize, false, "", "", "", "", "", "", null, out loaded))
            {
                Xceed.Grid.GridControl grid = DialogCloser.Field<Xceed.Grid.GridControl>(page, "gridItems");
                Xceed.Grid.InsertionRow insertion = DialogCloser.Field<Xceed.Grid.InsertionRow>(page, "insertionRow1");
                int rows = grid.DataRows.Count;
                insertion.BeginEdit();
                insertion.Cells["NAME"].Value = "SYS_TEST_TAKEN";
                insertion.Cells["VALUE"].Value = "2";
                insertion.EndEdit();
                Assert.Equal(rows, grid.DataRows.Count);
                Assert.Single(dialogs.Dialogs);
                insertion.CancelEdit();
            }
        }

        // a page that fails while reading its data, as one does when its table can't be read
        private class FailingPage : ucBaseWizard
        {
            public override bool LoadPropertyData(object Item)
            {
                throw new InvalidOperationException("the settings could not be read");
            }
        }

        // a properties dialog whose page failed to load is reported as not loaded, so it is not opened
        [Fact]
        public void PropertiesDialogWhosePageFailsToLoadIsNotLoaded()
        {
            IAlbeNixEmailInstallation installation = _f.Connected();
            IAlbeNixEmailComponent component = installation.LoadedComponents[0];
            bool loaded;
            using (DialogCloser dialogs = new DialogCloser())
            using (frmProperties properties = new frmProperties(new System.Windows.Forms.Control[] { new FailingPage(), new ucStepModified() },
                new AlbeNixEmailFolder(component, new TableAdminFolder.AdminFolder(installation, null, -1, "", "", "", false, null, null), null),
                component.MinPropertiesSize, false, "", "", "", "", "", "", null, out loaded))
            {
                Assert.Single(dialogs.Dialogs);
                Assert.False(loaded);
            }
        }

        // a page that fails while saving its data, as one does when its table can't be written
        private class FailingSavePage : ucStepModified
        {
            public override bool SavePropertyData()
            {
                throw new InvalidOperationException("the settings could not be written");
            }
        }

        // when a page fails on OK the error is shown and the dialog stays usable, so the user can try again or cancel
        [Fact]
        public void PropertiesDialogStaysUsableWhenAPageFailsToSave()
        {
            IAlbeNixEmailInstallation installation = _f.Connected();
            IAlbeNixEmailComponent component = installation.LoadedComponents[0];
            bool loaded;
            using (DialogCloser dialogs = new DialogCloser())
            using (frmProperties properties = new frmProperties(new System.Windows.Forms.Control[] { new FailingSavePage() },
                new AlbeNixEmailFolder(component, new TableAdminFolder.AdminFolder(installation, null, -1, "", "", "", false, null, null), null),
                component.MinPropertiesSize, false, "", "", "", "", "", "", null, out loaded))
            {
                Assert.True(loaded);
                DialogCloser.Click(properties, "btnOK_Click");
                Assert.Single(dialogs.Dialogs);
                Assert.True(DialogCloser.Field<System.Windows.Forms.Panel>(properties, "panelClient").Enabled);
            }
        }

        // each selection in the tree puts a new pane in place; the console's own pane that it replaces is released
        [Fact]
        public void SelectingAnotherNodeReleasesTheConsolesOwnPane()
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            IAlbeNixEmailInstallation installation = _f.Installation(false);
            System.Windows.Forms.Control rootPane = null, installationPane = null;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += delegate
            {
                System.Windows.Forms.Form main = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().FirstOrDefault(f => f.GetType().FullName == "QuariTo.AlbeNix.Email.Admin.frmMain");
                if (main == null || !main.Visible) return;
                timer.Stop();
                try
                {
                    // the root is selected, then the installation's node, added as CreateNode adds it
                    SmartTreeView tree = (SmartTreeView)main.GetType().GetField("tvMain").GetValue(main);
                    tree.SelectedItem = tree.Items[0];
                    rootPane = DialogCloser.Field<System.Windows.Forms.Panel>(main, "panelClient").Controls[0];
                    Node node = new Node(installation.Name) { Tag = installation };
                    ((Node)tree.Items[0]).Items.Add(node);
                    tree.SelectedItem = node;
                    installationPane = DialogCloser.Field<System.Windows.Forms.Panel>(main, "panelClient").Controls[0];
                }
                finally
                {
                    main.Close();
                }
            };
            timer.Start();
            try
            {
                // a registered computer that can't be reached is reported as the console starts
                using (new DialogCloser())
                    System.Reflection.Assembly.LoadFrom(System.IO.Path.Combine(bin, "AlbeNix.Email.Admin.exe")).GetType("QuariTo.AlbeNix.Email.Admin.Program")
                        .GetMethod("Main", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).Invoke(null, null);
            }
            finally
            {
                timer.Dispose();
            }
            Assert.Equal("ucMainTaskpad", rootPane.GetType().Name);
            Assert.Equal("ucInstallationTaskpad", installationPane.GetType().Name);
            Assert.True(rootPane.IsDisposed);
        }

        // the configuration wizard's mail-server page shows the integration as it was saved
        [Fact]
        public void SisaConfigStepShowsTheSavedDisabledFlag()
        {
            IAlbeNixEmailInstallation installation = _f.Connected();
            installation.SetSystemParameter("SYS_SISA_ENABLE", false);
            ucStep_Config_SISA page = new ucStep_Config_SISA { Folder = new AlbeNixEmailFolder(installation.LoadedComponents[0],
                new TableAdminFolder.AdminFolder(installation, null, -1, "", "", "", false, null, null), null) };
            string title, desc, info; System.Drawing.Image wizardImage, propertiesImage; int index, count; bool back, next;
            using (new DialogCloser())
                page.Init(out title, out desc, out info, out wizardImage, out propertiesImage, out index, out count, out back, out next);
            Assert.True(DialogCloser.Field<System.Windows.Forms.RadioButton>(page, "radioDisable").Checked);
            Assert.False(DialogCloser.Field<System.Windows.Forms.RadioButton>(page, "radioEnable").Checked);
            Assert.False(DialogCloser.Field<System.Windows.Forms.Panel>(page, "panelServer").Enabled);
        }
    }
}
