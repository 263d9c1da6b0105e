/*
 * HAM is 1 and SPAM is implicitly 2; Ham and Spam are aliases with the same values.
 */
using System;

namespace QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Common.Enums
{
    [Serializable]
    public enum LearningType
    {
        HAM = 1,
        SPAM,
        Ham = HAM, Spam = SPAM
    }
}
