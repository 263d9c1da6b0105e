extern alias MailBackupAdmin;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.Common;
using Xceed.Editors;
using Xceed.Grid;
using Xceed.SmartUI.Controls.TreeView;
using Xunit;
using MB = MailBackupAdmin::QuariTo.AlbeNix.Email.Admin.Component;
using SqlForm = MailBackupAdmin::QuariTo.AlbeNix.Email.Admin.Common.frmSQLServer;

namespace Email.Tests.Admin
{
    [Collection("Admin console")]
    public class MailBackupTests
    {
        // No SQL Server here: the archive points at a port where none listens.
        private const string Unreachable = "server=127.0.0.1,1;database=Archive;uid=sa;pwd=secret;connect timeout=5";
        private readonly IAlbeNixEmailInstallation _installation;
        private readonly MB.AlbeNixComponent _component;

        public MailBackupTests(AdminFixture f)
        {
            _installation = f.Connected();
            _component = new MB.AlbeNixComponent(_installation, new Node());
            Assert.False(_component.LicenseIsValid);
        }

        private IMailBackup Stored(TableSettings settings)
        {
            return (IMailBackup)settings.GetSettingByName("PPE_MAILBACKUP").Data;
        }

        // Runs an action while the message boxes and error forms it opens are closed and noted.
        private static List<string> Dialogs(Action action)
        {
            List<string> seen = new List<string>();
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += delegate
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f is frmException || f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        seen.Add(f.GetType().Name + ": " + string.Join(" ", f.Controls.Cast<Control>().Select(c => c.Text)));
                        f.Close();
                    }
                };
                timer.Start();
                action();
            }
            return seen;
        }

        private static void Click(object control, string handler)
        {
            control.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { control, EventArgs.Empty });
        }

        [Fact]
        public void TaskpadKeepsTheArchiveOptionsAndItsSearchReportsTheUnreachableSqlServer()
        {
            Assert.Null(_component.ParentComponentName);
            MB.ucDefTaskpad taskpad = (MB.ucDefTaskpad)_component.GetDefaultTaskpad(null, _component);
            _installation.ParentNode.ParentSmartControl.FindForm().Controls.Add(taskpad);
            taskpad.Permissions = new TableAdminPermission.SimpleAdminPermission(true);
            taskpad.Folder = _component.ParentFolder;
            taskpad.UpdateSecurity();
            taskpad.UpdateInformation();

            string pipe = _installation.AlbeNixComputer.Pipes.Configuration;
            using (TableSettings settings = new TableSettings(_installation, pipe))
            {
                // the first view writes the default: off, 90 days, zipped
                IMailBackup backup = Stored(settings);
                Assert.False(backup.Enable);
                Assert.Equal(90, backup.AutoDelete.Value);
                Assert.Equal(MailBackupCompressionTypeEnum.WinZip, backup.Compression);
                // a server chosen in frmSQLServer is stored so
                backup.Name = "127.0.0.1,1";
                backup.ConnectionString = Unreachable;
                backup.Enable = true;
                ISetting setting = settings.GetSettingByName("PPE_MAILBACKUP");
                settings.UpdateSetting(_installation.User, setting.Type, setting.Name, setting.Version, backup);
            }
            taskpad.UpdateSecurity();
            taskpad.UpdateInformation();
            Assert.True(RuleWizard.Field<WinCheckBox>(taskpad, "chkEnable").Checked);
            Assert.Equal("127.0.0.1,1", RuleWizard.Field<WinTextBox>(taskpad, "txtDatabase").Text);

            // keep mail 30 weeks, unzipped: written when the taskpad is left
            RuleWizard.Field<WinCheckBox>(taskpad, "chkMaintenance").Checked = true;
            RuleWizard.Field<WinNumericTextBox>(taskpad, "txtMaintValue").Value = 30;
            RuleWizard.Field<WinComboBox>(taskpad, "comboMaintUnit").SelectedIndex = 1;
            RuleWizard.Field<WinCheckBox>(taskpad, "chkZip").Checked = false;
            taskpad.Leaving();
            using (TableSettings settings = new TableSettings(_installation, pipe))
            {
                IMailBackup backup = Stored(settings);
                Assert.Equal(TimeSpanExOperatorEnum.Weeks, backup.AutoDelete.Operator);
                Assert.Equal(30, backup.AutoDelete.Value);
                Assert.Equal(MailBackupCompressionTypeEnum.None, backup.Compression);
                Assert.Equal(Unreachable, backup.ConnectionString);
            }

            // the search goes to the SQL Server, which is not there: one error, an empty list
            _installation.SetSystemParameter("SYS_BACKUP_TIMEOUT", 1);
            RuleWizard.Field<WinTextBox>(taskpad, "txtContent").Text = "invoice -draft";
            List<string> seen = Dialogs(() => Click(taskpad, "btnFind_Click"));
            Assert.True(seen.Count == 1 && seen[0].StartsWith("MessageBoxForm"), string.Join("\n", seen));
            Assert.Empty(RuleWizard.Field<GridControl>(taskpad, "gridItems").DataRows);
        }

        [Fact]
        public void ServerFormNeedsEveryField()
        {
            using (SqlForm form = new SqlForm(_installation))
            {
                form.Show();
                // server, database, user and password are asked for in turn
                foreach (string field in new[] { "txtServer", "txtDB", "txtUser", "txtPassword" })
                {
                    Assert.Single(Dialogs(() => Click(form, "btnOK_Click")));
                    Assert.NotEqual(DialogResult.OK, form.DialogResult);
                    RuleWizard.Field<WinTextBox>(form, field).Text = "x";
                }
                Assert.Equal("server=x;database=x;uid=x;pwd=x;connect timeout=180", form.ConnectionString);
            }
        }

        [Fact]
        public void RestoreFormNeedsAMailboxWhenOneIsChosen()
        {
            using (MB.frmRestore form = new MB.frmRestore(_installation))
            {
                form.Show();
                Assert.False(form.RestoreToSpecificMailbox);
                Assert.False(form.RestoreUsingIS);
                RuleWizard.Field<RadioButton>(form, "optMailbox").Checked = true;
                Assert.Single(Dialogs(() => Click(form, "btnOK_Click")));
                Assert.NotEqual(DialogResult.OK, form.DialogResult);
                RuleWizard.Field<WinTextBox>(form, "txtMailbox").Text = " anna@example.com ";
                Assert.Empty(Dialogs(() => Click(form, "btnOK_Click")));
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal("anna@example.com", form.RestoreToMailboxName);
            }
        }

        [Theory]
        [InlineData("invoice", "\"invoice\"")]
        [InlineData("invoice \"annual report\" -draft", "\"invoice\" AND \"annual report\" AND NOT \"draft\"")]
        [InlineData("spam or ham", "\"spam\" OR \"ham\"")]
        [InlineData("-draft", "")]
        public void SearchTextBecomesAFullTextCondition(string text, string condition)
        {
            Assert.Equal(condition, new MB.SqlFullTextSearch(text).NormalForm);
        }
    }
}
