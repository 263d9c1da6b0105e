using System.Collections.Generic;
using QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Common;
using QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Common.Enums;
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Storage
{
    /// <summary>
    /// Bayesian Data
    /// </summary>
    public interface IBayesianDataEx
    {
        /// <summary>
        /// Gets the data session
        /// </summary>
        IDataSession DataSession
        {
            // The session passed to the other members, so callers can reuse one session for
            // several calls instead of opening their own.
            get;
        }
        /// <summary>
        /// Update Token Entry. This method doesn't create new record in Data.
        /// </summary>
        /// <param name="token">Token</param>
        /// <param name="languageId">language id</param>
        /// <param name="type">token type (ham or spam)</param>
        bool UpdateToken(IDataSession ds, string token, long languageId, LearningType type);
        /// <summary>
        /// Increase Message Count for language
        /// </summary>
        /// <param name="languageId">language id</param>
        /// <param name="type">message type (ham or spam)</param>
        bool IncreaseMessageCounter(IDataSession ds, long languageId, LearningType type);
        /// <summary>
        /// Update result record.
        /// </summary>
        bool UpdateResultRecord(IDataSession ds, long languageId, int messagesCounter, int hamCounter, int lowCounter, int highCounter);
        /// <summary>
        /// Get expressions for procedure
        /// </summary>
        List<ExpressionParams> GetExpressionsForProcedure(IDataSession ds, long procedureId);        
        /// <summary>
        /// Get procedures for email parts identified by contentType and charset
        /// </summary>
        List<ProcedureParams> GetProceduresForEmailPart(IDataSession ds, ContentType contentType, string charset);        
        /// <summary>
        /// Get language for character set
        /// </summary>
        long GetLanguageForCharset(IDataSession ds, string charset);

        /// <summary>
        /// Get the total ham and spam counter.
        /// </summary>
        void GetTotalCounters(IDataSession ds, long languageId, out long hamCounter, out long spamCounter);
        /// <summary>
        /// Get token counters.
        /// </summary>
        void GetTokenCounters(IDataSession ds, string token, long languageId, out long hamCounter, out long spamCounter);

        /// <summary>
        /// Meant to be called once the store is no longer needed; the interface does not say
        /// whether other members work after it.
        /// </summary>
        void Shutdown();
    }
}
