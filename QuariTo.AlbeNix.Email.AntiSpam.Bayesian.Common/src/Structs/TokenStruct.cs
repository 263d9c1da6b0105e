/*
 * Plain record of a token value's spam and ham counts within one language, with the time it last
 * changed.
 */
using System;

namespace QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Common.Structs
{
    [Serializable]
    public struct TokenStruct
    {
        public Int64 tokenId;
        public Int64 languageId;
        public String tokenValue;
        public Int64 spamCount;
        public Int64 hamCount;
        public DateTime lastModified;
    }
}
