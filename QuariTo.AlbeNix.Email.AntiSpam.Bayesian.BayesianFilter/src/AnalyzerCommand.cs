/*
 * Scores one email for spam. DoWork decodes the input, picks a language from the subject charset
 * and loads that language's parameters. It then tokenizes the email, gives each token a spam
 * probability from stored ham and spam counts, keeps the most decisive tokens and combines them
 * into SpamScore and a Result verdict. Finally it records the verdict in the result counters. The
 * steps share state through private fields, so each needs the ones before it: _Parameters is set
 * only by DetermineLanguage, and scoring reads the _Tokens list that Tokenize fills. Progress,
 * completion and failure are reported through StatusChanged.
 */
using System;
using System.Collections.Generic;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Storage;
using QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Common;
using QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Common.Enums;

namespace QuariTo.AlbeNix.Email.AntiSpam.Bayesian.BayesianFilter
{
	/// <summary>
	/// Command that performs Analyzing the email
	/// </summary>
	public class AnalyzerCommand : Command
	{

        #region Private classes

        private class Token
        {
            public readonly string Value;
            public readonly double SpamLevel;

            /// <summary>
            /// Distance of the token from neutral on a 0 to 1 scale: a level of 0.9 or 0.1 gives
            /// 0.8, and a level of 0.5 gives 0.
            /// </summary>
            internal double Delta
            {
                get { return 2*Math.Abs(0.5 - SpamLevel); }
            }

            internal Token(string value, double spamLevel)
            {
                Value = value;
                SpamLevel = spamLevel;
            }
        }

        #endregion

        #region Private members

        /// <summary>
        /// Do not send status notification if step is less than this value
        /// </summary>
        private const double MIN_PROGRESS_STEP = 0.05;

        /// <summary>
        /// The tokens used for scoring, most significant first
        /// </summary>
        private readonly List<Token> _Tokens = new List<Token>();

		/// <summary>
		/// Holds the raw data (input param)
		/// </summary>
		private object _data;

		/// <summary>
		/// The decoded email, this will hold the decoded email
		/// </summary>
		private DecodedEmail _Email;

        private long _languageId;

		/// <summary>
		/// The Parameters used for calculation
		/// </summary>
		private Parameters _Parameters;

        /// <summary>
        /// Last progress value reported, used to hold back updates smaller than MIN_PROGRESS_STEP.
        /// </summary>
        private double _progressSent;

        #endregion

        #region public members

        public double SpamScore;

		/// <summary>
		/// The result for this email
		/// </summary>
		public BayesianResult Result = BayesianResult.Unknown;

        #endregion

        #region constructor
        public AnalyzerCommand(object data)
		{
			_data = data;
		}
        #endregion

        #region protected methods

		/// <summary>
		/// Analyze the email
		/// </summary>
		protected override void DoWork()
		{
            try
            {
                // Thread.Name can be set only once, so a thread that already has a name keeps it.
                if (String.IsNullOrEmpty(System.Threading.Thread.CurrentThread.Name))
                {
                    System.Threading.Thread.CurrentThread.Name = "BAYESIAN_ANALYZER";
                }

                using (IDataSession ds = (CommonData.CachedData as ESENTData).DataSession)
                {
                    DateTime start = DateTime.Now;
                
                    DecodeEmail();
                    DetermineLanguage(ds);
                    Tokenize(ds);
                    SpamScore = CalculateSpamScore();
                    Result = CalculateBayesianResult();
                    UpdateDbResult(ds);
                
                    StatusEventArgs e = new StatusEventArgs(Id, BayesianStatus.Completed, 1, Result);
                    OnStatusChanged(e);

                    Logger.Log.InfoFormat("Analyzing completed in {0}, Result: {1}", DateTime.Now - start, Result);
                }
            }
            catch (Exception ex)
            {
                // Every exception ends here, so the command reports Failed with progress 0 instead
                // of throwing to its caller.
                Logger.Log.Error("Analyzing failed", ex);
                StatusEventArgs e = new StatusEventArgs(Id,BayesianStatus.Failed,0,BayesianResult.Unknown);
                OnStatusChanged(e);
            }
		}

		private BayesianResult CalculateBayesianResult()
		{
			if (SpamScore >= _Parameters.HighTreshold)
			{
			    return BayesianResult.Spam;
			}
			if (SpamScore >= _Parameters.LowTreshold)
			{
                return BayesianResult.Likely;
			}
			// The final Unknown is reached only when SpamScore is NaN, because any other value
			// meets one of the three comparisons.
			if (SpamScore < _Parameters.LowTreshold)
			{
                return BayesianResult.Ham;
			}
			return BayesianResult.Unknown;
		}

		private void UpdateDbResult(IDataSession ds)
		{
			int mailCount = 1;
			// One of the three counts is 1 unless Result is Unknown; in that case only the mail
			// count is added.
			int numberOfHam     = Result == BayesianResult.Ham ? 1 : 0;
			int numberOfLikely	= Result == BayesianResult.Likely ? 1 : 0;
			int numberOfSpam    = Result == BayesianResult.Spam ? 1 : 0;

			bool success = CommonData.CachedData.UpdateResultRecord(ds, _languageId, mailCount, numberOfHam, numberOfLikely, numberOfSpam);
			if (!success) Logger.Log.Warn("Updating Result record failed!");
		}

		private void DecodeEmail()
		{
			if (_data is DecodedEmail)
			{
				_Email = (DecodedEmail)_data;
			}
			else
			{
				_Email = new DecodedEmail(_data);
			}
		}

		private void DetermineLanguage(IDataSession ds)
		{
			_languageId = CommonData.CachedData.GetLanguageForCharset(ds, _Email.Subject.Charset);
			_Parameters = new Parameters(_languageId);
        }

		private void Tokenize(IDataSession ds)
		{
			Tokenizer tokenizer = new Tokenizer();
            tokenizer.LoadEmail(_Email);
            tokenizer.Tokenize(ds);
			
			int count = 0;
			double spamLevel;

			foreach (string token in tokenizer.Tokens)
			{
				spamLevel = CalculateTokenProbability(ds, token, _languageId);
				_Tokens.Add(new Token(token,spamLevel));

				double progress = (double)(++count) / (double)tokenizer.Tokens.Count;
                // Clamping keeps every progress report between 0.01 and 0.99, so none reaches 1
                // before scoring finishes. With 100 tokens the first report goes out at token 6,
                // because 0.06 exceeds the 0.05 step.
                progress = Math.Min(0.99, Math.Max(0.01, progress));

				if (progress - _progressSent > MIN_PROGRESS_STEP)
				{
					StatusEventArgs e = new StatusEventArgs(Id,BayesianStatus.Analyzing,progress,Result);
					OnStatusChanged(e);
                    _progressSent = progress;
				}
			}

            // Negating Delta sorts in descending order, most decisive tokens first. The sort is
            // not stable, so tokens with equal Delta may come in any order.
            _Tokens.Sort(delegate(Token t1, Token t2) { return (-1 * t1.Delta).CompareTo(-1 * t2.Delta); });

			// Keeps only the first MaxInterestingTokens entries; a list that is not longer than
			// that is left as it is.
			if (_Tokens.Count > _Parameters.MaxInterestingTokens)
			{
				Token[] tmp = new Token[_Parameters.MaxInterestingTokens];
				_Tokens.CopyTo(0,tmp,0,_Parameters.MaxInterestingTokens);
				_Tokens.Clear();
                _Tokens.AddRange(tmp);
			}
		}

        private double CalculateTokenProbability(IDataSession ds, string token, long languageId)
		{
            double prob = _Parameters.UnknownTokenScore;

			try
			{
                long hamCount, spamCount, totalHam, totalSpam;

                CommonData.CachedData.GetTotalCounters(ds, languageId, out totalHam, out totalSpam);
                CommonData.CachedData.GetTokenCounters(ds, token, languageId, out hamCount, out spamCount);

				// Tokens seen fewer than MinTokens times in total keep UnknownTokenScore. Each
				// side is its count's share of that class total, scaled by an offset and capped at
				// 1. For example, HamOffset 2 with 3 of 100 ham gives 0.06, and SpamOffset 1 with
				// 9 of 100 spam gives 0.09. The ratio is then 0.09 / 0.15 = 0.6, before it is
				// clamped to the MinScore to MaxScore range.
				if (spamCount + hamCount >= _Parameters.MinTokens)
				{
                    double hamTokenScore = Math.Min(1.0f, _Parameters.HamOffset * hamCount / totalHam);
                    double spamTokenScore = Math.Min(1.0f, _Parameters.SpamOffset * spamCount / totalSpam);
									
                    prob = Math.Max(_Parameters.MinScore,
                                       Math.Min(_Parameters.MaxScore, spamTokenScore / (spamTokenScore + hamTokenScore)));
									
					// A token never seen in ham overrides the ratio: more than CertainSpamCount
					// spam hits gives CertainSpamScore, and otherwise the token gets
					// LikelySpamScore.
					if (hamCount == 0)
					{
						if(spamCount > _Parameters.CertainSpamCount) 
                            prob = _Parameters.CertainSpamScore;
						else 
                            prob = _Parameters.LikelySpamScore;
					}
				}
			}
			catch(Exception ex)
			{
				// Lookup errors are logged, and the token keeps UnknownTokenScore instead of
				// failing the whole analysis.
				Logger.Log.WarnFormat("Error calculating token propability! token='{0}' languageId={1}",token,languageId );
				Logger.Log.Warn(ex);
			}

            return prob;	
		}

        private double CalculateSpamScore()
        {
            double spamScore;
            double spamProb = 1.0f;
            double hamProb = 1.0f;

            foreach (Token token in _Tokens)
            {
                spamProb = spamProb*token.SpamLevel;
                hamProb = hamProb*(1 - token.SpamLevel);
            }

            // Combines the kept tokens as independent evidence: levels 0.9 and 0.8 give 0.72 /
            // (0.72 + 0.02), about 0.973. With no tokens both products stay 1 and the score is
            // 0.5.
            spamScore = spamProb/(spamProb + hamProb);

            spamScore = Math.Min(_Parameters.MaxScore, Math.Max(_Parameters.MinScore, spamScore));

            Logger.Log.InfoFormat("Spam Score = {0}", spamScore);

            return spamScore;
        }

        /// <summary>
        /// Raises the StatusChanged event.
        /// </summary>
        /// <param name="args"></param>
        protected virtual void OnStatusChanged(StatusEventArgs args)
        {
            if (StatusChanged != null)
            {
                StatusChanged(this, args);
            }
        }

		#endregion

        #region event declarations

        /// <summary>
        /// Occurs with command status changes
        /// </summary>
        public event StatusChangedEventHandler StatusChanged;

        #endregion

	}
}
