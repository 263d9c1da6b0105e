/*
 * Links an expression id to a procedure id, with procedureOrder giving its position within that
 * procedure.
 */
using System;

namespace QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Common.Structs
{
    [Serializable]
    public struct ProcedureExpressionStruct
    {
        public Int64 procedureExpressionId;
        public Int64 procedureId;
        public Int64 procedureOrder;
        public Int64 expressionId;
    }
}
