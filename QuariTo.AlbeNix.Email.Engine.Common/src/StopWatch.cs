using System;

using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Engine.Common
{
    /// <summary>
    /// Measures elapsed wall-clock time from construction or Reset until Stop. When a process
    /// document item is given, Stop records the result on it as "timeMS".
    /// </summary>
    public class StopWatch : IDisposable
    {
        private DateTime _start;
        private DateTime _end;

        private IProcessDocumentItem _pdi;

        private bool _started;

        public StopWatch()
        {
            _pdi = null;
            _start = System.DateTime.Now;
            _end = _start;
            _started = true;
        }

        public StopWatch(IProcessDocumentItem pdi) : this()
        {
            _pdi = pdi;
        }

        /// <summary>
        /// While running, returns the time elapsed so far; after Stop, returns the fixed time from
        /// start to stop.
        /// </summary>
        public TimeSpan LapTime
        {
            get
            {
                if (_started)
                {
                    return System.DateTime.Now.Subtract(_start);
                }
                else
                {
                    return _end.Subtract(_start);
                }
            }
        }

        /// <summary>
        /// Restarts timing from now; a later Stop records only the time since this call.
        /// </summary>
        public void Reset()
        {
            _start = System.DateTime.Now;
            _started = true;
        }

        public void Stop()
        {
            _end = System.DateTime.Now;
            _started = false;

            if (_pdi != null)
            {
                // Rounded to whole milliseconds, so 1.6 ms is recorded as "2".
                _pdi.AddAttribute("timeMS", Convert.ToInt32(LapTime.TotalMilliseconds).ToString());
            }
        }

        /// <summary>
        /// Disposing stops the watch, so a using block times its body and records it. Calling Stop
        /// first and then disposing records the attribute twice.
        /// </summary>
        public void Dispose()
        {
            Stop();
        }
    }
}
