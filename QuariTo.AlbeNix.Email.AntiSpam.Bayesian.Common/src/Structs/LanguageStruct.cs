/*
 * Plain record of a language with its ham and spam counts and the id of its ParameterSetStruct.
 */
using System;

namespace QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Common.Structs
{
    [Serializable]
    public struct LanguageStruct
    {
        public Int64 languageId;
        public Int64 type;
        public String name;
        public String description;
        public Int64 hamCount;
        public Int64 spamCount;
        public Int64 parameterSetId;
    }
}
