/*
 * Immutable pair of a procedure id and a prefix, set only through the two-argument constructor.
 */
namespace QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Common
{
    public class ProcedureParams
    {
        private readonly long _ProcedureId;
        public long ProcedureId
        {
            get { return _ProcedureId; }
        }
        private readonly string _Prefix;
        public string Prefix
        {
            get { return _Prefix; }
        }

        /// <summary>
        /// Leaves ProcedureId zero and Prefix null.
        /// </summary>
        public ProcedureParams()
        {
        }

        public ProcedureParams(long procedureId, string prefix):this()
        {
            _ProcedureId = procedureId;
            _Prefix = prefix;
        }
    }
}
