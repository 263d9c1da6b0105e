using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Common;
using QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Common.Enums;
using System.Collections.Generic;
namespace QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Storage
{    
    /// <summary>
    /// The BayesianData interface
    /// </summary>
    public interface IBayesianData
    {        
        /// <summary>
        /// Update Token Entry. This method doesn't create new record in Data.
        /// </summary>
        /// <param name="token">Token</param>
        /// <param name="languageId">language id</param>
        /// <param name="type">token type (ham or spam)</param>
        bool UpdateToken(string token, long languageId, LearningType type);
        /// <summary>
        /// Increase Message Count for language
        /// </summary>
        /// <param name="languageId">language id</param>
        /// <param name="type">message type (ham or spam)</param>
        bool IncreaseMessageCounter(long languageId, LearningType type);
        /// <summary>
        /// Update result record.
        /// </summary>
        bool UpdateResultRecord(long languageId, int messagesCounter, int hamCounter, int lowCounter, int highCounter);        
        /// <summary>
        /// Get expressions for procedure
        /// </summary>
        List<ExpressionParams> GetExpressionsForProcedure(long procedureId);
        /// <summary>
        /// Get procedures for email parts identified by contentType and charset
        /// </summary>
        List<ProcedureParams> GetProceduresForEmailPart(ContentType contentType, string charset);
        /// <summary>
        /// Get language for character set
        /// </summary>
        long GetLanguageForCharset(string charset);

        /// <summary>
        /// Get the total ham and spam counter.
        /// </summary>
        void GetTotalCounters(long languageId, out long hamCounter, out long spamCounter);
        /// <summary>
        /// Get token counters.
        /// </summary>
        void GetTokenCounters(string token, long languageId, out long hamCounter, out long spamCounter);
    }
}
