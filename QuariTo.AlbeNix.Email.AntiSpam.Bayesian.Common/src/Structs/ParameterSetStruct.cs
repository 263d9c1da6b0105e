/*
 * Groups Double score and threshold values and Int64 token limits under one parameterSetId.
 * Nothing checks their ranges, and default(ParameterSetStruct) holds all zeros.
 */
using System;

namespace QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Common.Structs
{
    [Serializable]
    public struct ParameterSetStruct
    {
        public Int64 parameterSetId;
        public Double hamOffset;
        public Double spamOffset;
        public Double minScore;
        public Double maxScore;
        public Double likelySpamScore;
        public Double certainSpamScore;
        public Double UnknownTokenScore;
        public Int64 maxInterestingTokens;
        public Int64 minTokens;
        public Int64 maxTokens;
        public Double lowTreshold;
        public Double highTreshold;
    }
}
