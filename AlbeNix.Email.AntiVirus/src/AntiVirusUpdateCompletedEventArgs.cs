using System;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.AntiVirus
{
    /// <summary>
    /// Provides the event arguments for AntiVirusUpdater.Completed.
    /// </summary>
    [Serializable]
    public class AntiVirusUpdateCompletedEventArgs
    {
        /// <summary>
        /// Engine and result are kept as given, with no copy.
        /// </summary>
        private IAntiVirusEngine _engine;

        private AntiVirusUpdateResult _result;

        /// <summary>
        /// Initialize a new instance of the AntiVirusUpdateCompletedEventArgs class.
        /// </summary>
        /// <param name="engine">Anti virus engine for which the event occured.</param>
        /// <param name="result">Result of the update.</param>
        public AntiVirusUpdateCompletedEventArgs(IAntiVirusEngine engine, AntiVirusUpdateResult result)
        {
            // Either value may be null; the constructor does not check.
            _engine = engine;
            _result = result;
        }

        /// <summary>
        /// Gets the anti virus engine for which the event occured.
        /// </summary>
        public IAntiVirusEngine Engine
        {
            get
            {
                return _engine;
            }
        }

        /// <summary>
        /// Gets the result of the update.
        /// </summary>
        public AntiVirusUpdateResult Result
        {
            get
            {
                return _result;
            }
        }
    }
}
