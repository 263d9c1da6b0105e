using QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Common.Enums;

namespace QuariTo.AlbeNix.Email.AntiSpam.Bayesian.BayesianFilter
{
    /// <summary>The learn types BayesianLookup passes to Learner.Learn: the values of LearningType.</summary>
    public enum LearnTypeEnum
    {
        Legit = LearningType.HAM,
        Spam = LearningType.SPAM
    }
}
