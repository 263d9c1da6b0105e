/*
 * Contract for analyzing raw bytes: Analyze returns a Boolean and sits alongside status and
 * completion events, while AnalyzeSync returns a double directly.
 */
using System;

namespace QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Common.Interfaces
{
    public interface IAnalyzer
    {
        event StatusChangedEventHandler StatusChanged;
        event CompletedEventHandler Completed;
        Boolean Analyze(Byte[] data);
        double AnalyzeSync(Byte[] data);
    }
}
