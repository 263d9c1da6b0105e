/*
 * Plain record of one language's message totals for a date, split into ham, low and high counts.
 */
using System;

namespace QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Common.Structs
{
    [Serializable]
    public struct ResultStruct
    {
        public Int64 resultId;
        public Int64 languageId;
        public DateTime date;
        public Int64 totalMessages;
        public Int64 totalHam;
        public Int64 totalLow;
        public Int64 totalHigh;
    }
}
