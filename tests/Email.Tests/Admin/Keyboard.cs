using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Email.Tests.Admin
{
    // Keys as the message loop hands them to the focused control (Xvfb has no window manager that
    // makes a form active, which SendKeys needs): a click reaches the topmost control under the
    // point, a key goes through PreProcessMessage, a character to the control's WndProc.
    internal static class Keyboard
    {
        private const int WM_KEYDOWN = 0x100, WM_CHAR = 0x102;
        private static readonly MethodInfo WndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);

        // Focuses what a click at the middle of the control reaches.
        public static Control Click(Control control)
        {
            Point screen = control.PointToScreen(new Point(control.Width / 2, control.Height / 2));
            Control target = control.FindForm();
            for (Control hit = target; hit != null; hit = target.GetChildAtPoint(target.PointToClient(screen), GetChildAtPointSkip.Invisible))
                target = hit;
            target.Focus();
            Application.DoEvents();
            return target;
        }

        public static Control Focused(Control root)
        {
            if (root.Focused) return root;
            foreach (Control c in root.Controls)
            {
                Control f = Focused(c);
                if (f != null) return f;
            }
            return null;
        }

        // Types the text into the focused control of the form; '\t' is the Tab key, '\r' Enter.
        public static void Type(Form form, string text)
        {
            foreach (char ch in text)
            {
                Control c = Focused(form);
                if (ch == '\t' || ch == '\r')
                {
                    Message key = Message.Create(c.Handle, WM_KEYDOWN, (IntPtr)(ch == '\t' ? Keys.Tab : Keys.Enter), IntPtr.Zero);
                    if (!c.PreProcessMessage(ref key)) WndProc.Invoke(c, new object[] { key });
                }
                else
                    WndProc.Invoke(c, new object[] { Message.Create(c.Handle, WM_CHAR, (IntPtr)ch, IntPtr.Zero) });
                Application.DoEvents();
            }
        }
    }
}
