/*
 * Lists run states; Working, Analyzing and InFlight all equal Progress, OK equals Completed and
 * Errors equals Failed.
 */
using System;

namespace QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Common.Enums
{
    [Serializable]
    public enum BayesianStatus
    {
        Progress = 1,
        Completed = 2,
        Failed = 4,
        Working = Progress, Analyzing = Progress, InFlight = Progress, OK = Completed, Errors = Failed
    }
}
