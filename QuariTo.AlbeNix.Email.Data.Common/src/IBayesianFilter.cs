/*
 * Bayesian filter settings per computer: protection and learning switches, a threshold level with
 * a read-only numeric score, and an optional action id.
 */
using QuariTo.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    public interface IBayesianFilter
    {
        IComputer Computer { get; set; }

        bool EnableProtection { get; set; }

        bool EnableLearning { get; set; }

        BayesianThresholdEnum Threshold { get; set; }

        double ThresholdScore { get; }

        int? GenericActionId { get; set; }
    }
}
