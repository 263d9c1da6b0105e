using System;
using System.Collections.Generic;
using System.Threading;
using ADODB;
using QuariTo.Logging;
using QuariTo.Data.Common;
using QuariTo.Common;
using QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Common;
using QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Common.Enums;
using QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Storage;

namespace QuariTo.AlbeNix.Email.AntiSpam.Bayesian.BayesianFilter
{
    /// <summary>
    /// Learns the tokens of an email for the given learning type.
    /// </summary>
    public class LearnerCommand : Command                
    {
        /// <summary>
        /// A progress event is raised only after progress has grown by more than 5% since the last
        /// one sent.
        /// </summary>
        private const double MIN_PROGRESS_STEP = 0.05;

        #region events

        // Event occurs when status changes.
        public event StatusChangedEventHandler StatusChanged = null;
        #endregion
        #region private members

        // Data to learn from
        private readonly object _data;

        // Type of learning to perform.
        private readonly LearningType _type;
        /// <summary>
        /// Either the caller's DecodedEmail or one built here from the raw data.
        /// </summary>
        private DecodedEmail _Email;
        
        // Language of the email.
        private long _languageId;

        // List of tokens extracted from the email data.
        private List<string> _Tokens;

        private Parameters _Parameters;

        /// <summary>
        /// Starts at 0, so the first progress value of 0.01 is not reported.
        /// </summary>
        private double _progressSent;
        
        #endregion

        //--------------------------------------------------------------------------------
        #region constructor

        public LearnerCommand(object data, int type)
        {
            _data = data;
            _type = (LearningType)type;
        }

        #endregion

        /// <summary>
        /// Main learning routine.
        /// Decodes and tokenizes the email and adds its tokens to the storage.
        /// </summary>
        protected override void DoWork()
        {
            try
            {
                // Only names an unnamed thread, so a pooled thread keeps any name it already has.
                if (string.IsNullOrEmpty(Thread.CurrentThread.Name))
                    Thread.CurrentThread.Name = "BAYESIAN_LEARNING";
                using (IDataSession ds = CommonData.CachedData.DataSession)
                {
                    DateTime learnStart = DateTime.Now;                    
                    // Order matters: language needs the decoded subject charset, and Tokenize
                    // needs the Parameters set by DetermineLanguage.
                    DecodeEmail();
                    DetermineLanguage(ds);               
                    
                    Tokenize(ds);
					LearnTokens(ds);
				
                    StatusEventArgs args = new StatusEventArgs(Id, BayesianStatus.OK, 1.0, BayesianResult.Learning);
                        OnStatusChanged(args);
                    Logger.Log.InfoFormat("Learning completed in {0}", DateTime.Now - learnStart);
                }
            } 
			catch (Exception e)
			{
				// Any failure, including one from inside the tokenizer, ends here; the status
				// reports Errors with progress 0 and no exception reaches the caller.
				Logger.Log.Error("Learning failed!", e);
                StatusEventArgs args = new StatusEventArgs(Id, BayesianStatus.Errors, 0, BayesianResult.Learning);                                                       
                OnStatusChanged(args);
			}            
        }

        private void LearnTokens(IDataSession ds)
        {
            int index = 0;
            double progressComplete = 0;
            foreach (string token in _Tokens)
            {
                LearnToken(ds, token);
            
                // Report progress.
                progressComplete = (double)(++index) / _Tokens.Count;
                // Clamped to 0.01..0.99 so 1.0 is only sent by the final OK status; with 40
                // tokens, token 3 gives 0.075 and is reported.
                progressComplete = Math.Min(0.99, Math.Max(0.01, progressComplete));
                if (progressComplete - _progressSent > MIN_PROGRESS_STEP)
                {
                    StatusEventArgs args = new StatusEventArgs(Id, BayesianStatus.Working, progressComplete, null);                                                       
                    OnStatusChanged(args);
                    _progressSent = progressComplete;
                }
            }
   
            // With no tokens the loop is skipped, yet the message counter below is still
            // increased.
            Logger.Log.InfoFormat("Tokens updated: {0}", _Tokens.Count);
            // A failed counter update is only logged; tokens already updated stay counted.
            if (!CommonData.CachedData.IncreaseMessageCounter(ds, _languageId, _type))            
                Logger.Log.ErrorFormat("Failed to increase message counter Language id:{0}, type:{1}", _languageId, _type);                
        }

        /// <summary>
        /// Updates the count/probabilty of a token to represent the new learning 
        /// session.
        /// </summary>
        /// <param name="token"></param>
        private void LearnToken(IDataSession ds, string token)
        {            
            // Each token is written with the language and learning type fixed earlier in DoWork.
            CommonData.CachedData.UpdateToken(ds, token, this._languageId, _type);            
        }

        #region private methods

        /// <summary>
        /// Converts the input to a DecodedEmail.
        /// </summary>
        private void DecodeEmail()
        {
            Logger.Log.Info("decoding email...");
            DateTime dcodeStart = DateTime.Now;

            // A DecodedEmail passes through as-is; anything else is handed to the DecodedEmail
            // constructor.
            if (_data is DecodedEmail) 
                _Email = (DecodedEmail)_data;
            else                            
                _Email = new DecodedEmail(_data);
            DateTime decodeEnd = DateTime.Now;

            Logger.Log.InfoFormat("Email decoded in {0}", decodeEnd - dcodeStart);
        }

        /// <summary>
        /// Determines the language of the decoded email.
        /// </summary>        
        private void DetermineLanguage(IDataSession ds)
        {
            // Language is taken from the subject charset alone, so a null Subject throws here.
            _languageId = CommonData.CachedData.GetLanguageForCharset(ds, this._Email.Subject.Charset);
            this._Parameters = new Parameters(_languageId);
        }

        /// Parses the content of the email and stores a distinct list of tokens.
        /// Each token represents a word or test-pattern in the email.
        private void Tokenize(IDataSession ds)
        {
            Tokenizer tokenizer = new Tokenizer();
            tokenizer.LoadEmail(_Email);
            tokenizer.Tokenize(ds);
            
            this._Tokens = tokenizer.Tokens;            
            // Below MinTokens the message contributes no tokens but still counts as learned.
            if (tokenizer.Tokens.Count < _Parameters.MinTokens)
                this._Tokens = new List<string>();
            // Keeps the first MaxTokens in extraction order, subject first; with MaxTokens 500 and
            // 620 tokens, 120 are removed from the end.
            if (tokenizer.Tokens.Count > _Parameters.MaxTokens)
                this._Tokens.RemoveRange(_Parameters.MaxTokens, this._Tokens.Count - _Parameters.MaxTokens);        
        }

        #endregion

        #region private event processing methods

        // Internal event handler.
        protected virtual void OnStatusChanged(StatusEventArgs args)
        {
            if (StatusChanged != null)
                StatusChanged(this, args);
        }


        #endregion
    }
}
