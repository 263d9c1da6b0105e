using System;
using System.Drawing;
using System.Windows.Forms;

namespace AlbeNix.Signatures.Client.Outlook._2010.AddIn {
    // The add-in's icon in the notification area, with a balloon for each message.
    public class Notifier : IDisposable {
        private NotifyIcon _icon;

        public Notifier() {
            _icon = new NotifyIcon();
            _icon.Icon = SystemIcons.Information;
            _icon.Text = "AlbeNix Signatures";
            _icon.Visible = true;
        }

        public void DisplayMessage(string message, bool error) {
            _icon.ShowBalloonTip(5000, _icon.Text, message, error ? ToolTipIcon.Error : ToolTipIcon.Info);
        }

        public void Dispose() {
            _icon.Visible = false;
            _icon.Dispose();
        }
    }
}
