/*
 * Immutable, serializable status report that carries a run id, a status, a progress number and an
 * arbitrary payload. Serialization lets it be copied across remoting boundaries, which requires
 * Data to be serializable as well.
 */
using System;
using QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Common.Enums;

namespace QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Common
{
    [Serializable]
    public class StatusEventArgs
    {
        private readonly Guid _id;
        private readonly double _progress;
        private readonly BayesianStatus _status;
        private readonly object _data;

        public StatusEventArgs(Guid id, BayesianStatus status, double progress, object data)
        {
            _id = id;
            _status = status;
            _progress = progress;
            _data = data;
        }

        public Guid ID
        {
            get { return _id; }
        }
        /// <summary>
        /// Stored as given; nothing restricts its range.
        /// </summary>
        public double Progress
        {
            get { return _progress; }
        }
        public BayesianStatus Status
        {
            get { return _status; }
        }
        public Object Data
        {
            get { return _data; }
        }
    }
}
