using System;
using System.Windows.Forms;

namespace QuariTo.Common
{
    /// <summary>
    /// Shows the wait cursor on a control until disposed, then restores the previous one.
    /// </summary>
    public class SleepCursor : IDisposable
    {
        private readonly Control _control;
        private readonly Cursor _previous;

        public SleepCursor(Control control)
        {
            _control = control;
            _previous = control != null ? control.Cursor : Cursor.Current;
            if (control != null) control.Cursor = Cursors.WaitCursor;
            Cursor.Current = Cursors.WaitCursor;
        }

        public void Dispose()
        {
            if (_control != null && !_control.IsDisposed) _control.Cursor = _previous;
            Cursor.Current = _previous;
        }
    }
}
