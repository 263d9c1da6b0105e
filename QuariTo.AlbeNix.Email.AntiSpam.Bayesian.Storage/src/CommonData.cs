/*
 * Keeps one shared Bayesian data store, built as ESENTData when the class is first used, and turns
 * a token plus a language ID into a numeric ID by hashing.
 */
using QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Common.Enums;
using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.Registry;

namespace QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Storage
{
    public static class CommonData
    {
        public static IBayesianDataEx CachedData;
        static CommonData()
        {
            CachedData = new ESENTData();            
        }

        /// <summary>
        /// Get token ID.
        /// </summary>
        public static long GetTokenId(string token, long languageId)
        {
            // Both values are hashed as one string, so the same token gets a different ID in each
            // language.
            return
                StringUtils.GetHashCode32(
                    string.Format("token='{0}';languageId={1}", token, languageId));            
        }
    }
}
