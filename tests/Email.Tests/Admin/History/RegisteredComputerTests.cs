using System;
using System.Linq;
using System.Net;
using Microsoft.Win32;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.History;
using QuariTo.Common;
using QuariTo.Registry;
using Xceed.SmartUI.Controls.TreeView;
using Xunit;

namespace Email.Tests.Admin
{
    [Collection("Admin console")]
    public class RegisteredComputerTests
    {
        private readonly AdminFixture _f;

        public RegisteredComputerTests(AdminFixture f)
        {
            _f = f;
        }

        // The local computer registered as the console's "add computer" writes it (its address and
        // the DataManager's remoting port), read back as frmMain reads the registrations: the
        // history list is the DataManager's, reached over remoting.
        [Fact]
        public void TheLocalComputerAsTheConsoleRegistersItReachesTheDataManagersHistory()
        {
            string computers = RegistryAccess.GetProductPath(ProductTypeEnum.Officer, false) + @"\Computers\127.0.0.1";
            object[] saved = { null, null };
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(computers))
                if (key != null) saved = new[] { key.GetValue("DisplayName"), key.GetValue("Port") };
            using (RemoteLists lists = new RemoteLists(_f, AlbeNixDB.CreateHistoryDatabase))
            {
                int id = _f.Connected().Id;
                HistoryListEx published = new HistoryListEx(lists.Log, lists.Data);
                foreach (string subject in new[] { "Quarterly figures", "Lunch on Friday" })
                    published.Add(id, DateTime.Now, TimeSpan.FromMilliseconds(30), IPAddress.Parse("192.0.2.7"), new AlbeNixUser(new EmailAddress("anna@example.com")),
                        new AlbeNixUserList(new IEmailAddress[] { new EmailAddress("bob@example.org") }), subject, 2, HistoryFromActionEnum.Message, "", HistoryToActionEnum.Deliver, "", "", null);
                lists.Publish(published);

                AlbeNixEmailPipeNames pipes = new AlbeNixEmailPipeNames(_f.Pipe, null, null, null);
                AlbeNixEmailComputer.AddLocalComputerRegistration(new AlbeNixEmailComputer(null, false, ProductTypeEnum.Officer, "127.0.0.1", "127.0.0.1", pipes, lists.Computer.RemotePort, null, null), lists.Log);
                try
                {
                    IAlbeNixEmailComputer computer = AlbeNixEmailComputer.GetLocalComputerRegistrations(ProductTypeEnum.Officer, new Node(), pipes, lists.Log).Single(c => c.Name == "127.0.0.1");
                    Assert.Equal(lists.Computer.RemotePort, computer.RemotePort);
                    IHistoryListEx history = (IHistoryListEx)RemoteUtils.Connect(computer, typeof(HistoryListEx), false);
                    Assert.Equal(new[] { "Lunch on Friday", "Quarterly figures" }, history.Items(id, 0, 10).Select(h => h.Subject).OrderBy(s => s));
                }
                finally
                {
                    if (saved[1] == null)
                        Registry.CurrentUser.DeleteSubKeyTree(computers);
                    else
                        using (RegistryKey key = Registry.CurrentUser.CreateSubKey(computers))
                        {
                            key.SetValue("DisplayName", saved[0] ?? "");
                            key.SetValue("Port", saved[1]);
                        }
                }
            }
        }
    }
}
