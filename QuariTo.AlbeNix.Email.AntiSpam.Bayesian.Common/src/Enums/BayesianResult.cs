/*
 * Lists analysis outcomes as distinct powers of two; Ham, Likely and Spam are aliases that share
 * the values of Legitimate, PossibleSpam and KnownSpam.
 */
using System;

namespace QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Common.Enums
{
    [Serializable]
    public enum BayesianResult
    {
        Legitimate = 1,
        PossibleSpam = 2,
        KnownSpam = 4,
        Unknown = 8,
        Ham = Legitimate, Likely = PossibleSpam, Spam = KnownSpam,
        OK = 16,
        Learning = 32
    }
}
