/*
 * Measures wall-clock time from construction or Reset until Stop. When built with a process
 * document item, it records the result there as a "timeMS" attribute. Dispose calls Stop, so a
 * using block times its own body.
 */
using QuariTo.AlbeNix.Signatures.Data.Common;
using System;

namespace QuariTo.AlbeNix.Signatures.Engine.Common
{
    public class StopWatch : IDisposable
    {
        private DateTime _start;
        private DateTime _end;
        private IProcessDocumentItem _pdi;
        private bool _started;

        public StopWatch()
        {
            _pdi = null;
            _start = DateTime.Now;
            _end = _start;
            _started = true;
        }

        public StopWatch(IProcessDocumentItem pdi) : this() 
        {
            _pdi = pdi;
        }

        /// <summary>
        /// While running, this grows with each read; after Stop it stays fixed at _end minus
        /// _start.
        /// </summary>
        public TimeSpan LapTime
        {
            get
            {
                if (_started)
                {
                    return DateTime.Now.Subtract(_start);
                }
                else
                {
                    return _end.Subtract(_start);
                }
            }
        }

        public void Reset()
        {
            _start = DateTime.Now;
            _started = true;
        }

        public void Stop()
        {
            _end = DateTime.Now;
            _started = false;

            if (_pdi != null)
            {
                // Rounds to whole milliseconds, e.g. 1234.6 becomes 1235; a lap longer than
                // Int32.MaxValue milliseconds makes Convert.ToInt32 throw.
                _pdi.AddAttribute("timeMS", Convert.ToInt32(LapTime.TotalMilliseconds).ToString());
            }
        }

        public void Dispose()
        {
            this.Stop();
        }
    }
}
