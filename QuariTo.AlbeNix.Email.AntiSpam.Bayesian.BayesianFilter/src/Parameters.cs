/*
 * Holds the scoring settings for one language, read from the data store. The language row names a
 * parameter set row, and that row's columns fill the public fields. The languageId constructor
 * loads at once and throws when either row is missing or a read fails. The parameterless
 * constructor leaves every field at zero.
 */
using System;
using System.Collections.Generic;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Common;
using QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Storage;

namespace QuariTo.AlbeNix.Email.AntiSpam.Bayesian.BayesianFilter
{
	/// <summary>
	/// Summary description for Parameters.
	/// </summary>
	public class Parameters
	{
		#region constructors
		public Parameters()
		{
		}

		public Parameters(long languageId) : this()
		{
			Load(languageId);
		}

		#endregion

		#region public fields
		public float SpamOffset;
		public float HamOffset;
		public int MinTokens;
		public int MaxTokens;
        public int MaxInterestingTokens;
		public float MinScore;
		public float MaxScore;
		public float LikelySpamScore;
		public float CertainSpamScore;
		public int CertainSpamCount;
        public int InterestingWordCount;
        public float UnknownTokenScore;
		public float LowTreshold;
		public float HighTreshold;
		#endregion

		#region private methods

		private void Load(long languageId)
		{
			Logger.Log.Info("Loading ParameterSet...");

			try 
			{
                using (IDataSession ds = (CommonData.CachedData as ESENTData).DataSession)
                {
                    IDictionary<string,object> row = (CommonData.CachedData as ESENTData).GetTableRow(ds, "Language", (int) languageId);
                    // When the language row or parameter set row is missing, a warning is
                    // logged and an exception is thrown, so the zero thresholds are not used.
                    if (row != null)
                    {
                        IDictionary<string,object> row2 = (CommonData.CachedData as ESENTData).GetTableRow(ds, "ParameterSet", (int) row["ParameterSetId"]);
                        if (row2 != null)
						{
                            // Each row value is unboxed with an exact cast, so the stored column
                            // must hold exactly the float or int cast here, or an
                            // InvalidCastException is raised. Each key must match the stored
                            // column name exactly as written.
                            SpamOffset			    = (float)row2["SpamOffset"];
                            HamOffset			    = (float)row2["HamOffset"];
                            MinTokens			    = (int)row2["MinTokens"];
                            MaxTokens			    = (int)row2["MaxTokens"];
                            MaxInterestingTokens    = (int)row2["MaxIterestingTokens"];
                            MinScore			    = (float)row2["MinScore"];
                            MaxScore			    = (float)row2["MaxScore"];
                            LikelySpamScore		    = (float)row2["LikleySpamScore"];
                            CertainSpamScore	    = (float)row2["CertainSpamScore"];
                            // CertainSpamCount is fixed at 10 and not read from the row.
                            // CalculateTokenProbability needs more spam hits than this before a
                            // token absent from ham gets CertainSpamScore.
                            CertainSpamCount	    = 10;
                            UnknownTokenScore		= (float)row2["UnknownTokenScore"];
                            LowTreshold			    = (float)row2["LowThreshold"];
                            HighTreshold		    = (float)row2["HighThreshold"];
						} 
                        else
                        {
                            Logger.Log.WarnFormat("PrameterSet not found! Parameters not loaded! languageId={0}",languageId);
                            throw new InvalidOperationException(String.Format("ParameterSet not found for languageId={0}", languageId));
                        }
                    }
                    else
                    {
                        Logger.Log.WarnFormat("Language not found! Parameters not loaded! languageId={0}",languageId);
                        throw new InvalidOperationException(String.Format("Language not found for languageId={0}", languageId));
                    }
                }	
			}
			catch (Exception)
			{
				Logger.Log.Error("Error loading parameters...");
				// Rethrowing makes the constructor fail, and AnalyzerCommand's DoWork then catches
				// the error and reports Failed.
				throw;
			}

		}

		#endregion


	}
}
