/*
 * Plain record of one expression: its id, integer type and option codes, pattern text, replacement
 * and description.
 */
using System;

namespace QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Common.Structs
{
    [Serializable]
    public struct ExpressionStruct
    {
        public Int64 expressionId;
        public Int64 type;
        public String expression;
        public String replacement;
        public Int64 option;
        public String description;
    }
}
