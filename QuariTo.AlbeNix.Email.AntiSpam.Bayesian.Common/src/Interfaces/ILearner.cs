/*
 * Contract for learning from raw bytes with an Int32 type code, either through Learn alongside
 * status and completion events or through LearnSync.
 */
using System;

namespace QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Common.Interfaces
{
    public interface ILearner
    {
        event StatusChangedEventHandler StatusChanged;
        event CompletedEventHandler Completed;
        Boolean Learn(Byte[] data, Int32 type);
        Boolean LearnSync(Byte[] data, Int32 type);
    }
}
