/*
 * Plain record of a procedure for one language and an Int64 contentType code, plus a token prefix.
 */
using System;

namespace QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Common.Structs
{
    [Serializable]
    public struct ProcedureStruct
    {
        public Int64 procedureId;
        public Int64 languageId;
        public Int64 contentType;
        public String tokenPrefix;
        public String description;
    }
}
