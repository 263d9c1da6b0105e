using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using ADODB;

using QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Common;
using QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Common.Enums;
using QuariTo.Data.Common;
using QuariTo.Logging;
using QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Storage;

namespace QuariTo.AlbeNix.Email.AntiSpam.Bayesian.BayesianFilter
{
    /// <summary>
    /// A class for pattern matching based tokenizing.
    /// </summary>
    internal class TokenizingExpression
    {
        #region private members
        /// <summary>
        /// Regex source and options come from stored procedure parameters, so the pattern text is
        /// only known at run time.
        /// </summary>
        private string Pattern;
        private ExpressionType Type;
        private string Replacement;
        /// <summary>
        /// Bit flags cast straight to RegexOptions, so stored values must match that enum's
        /// numbering.
        /// </summary>
        private int Options;        
        #endregion

        //--------------------------------------------------------------------------------
        #region constructors
        /// <summary>
        /// Constructors
        /// </summary>
        /// <param name="param"></param>
        public TokenizingExpression(ExpressionParams param)
            : this(param.Pattern, (ExpressionType)param.Type, param.Replacement, param.Options)
        {
            return;
        }
            
        /// <summary>
        /// Options is kept as an int and cast only when a Regex is built.
        /// </summary>
        public TokenizingExpression(string pattern, ExpressionType type, string replacement, int options)
        {
            this.Pattern        = pattern;
            this.Type           = type;
            this.Replacement    = replacement;
            this.Options        = options;                               
            return;
        }
        #endregion

        //---------------------------------------------------------------------------------
        #region public methods

        public void Execute(ref string content, string prefix, ref List<string> Tokens)
        {
            // Only Extraction and Replacement act; any other type leaves both content and tokens
            // unchanged.
            if (this.Type == ExpressionType.Extraction)
                Extract(content, prefix, ref Tokens);
            // Replacement rewrites content through the ref parameter, so later expressions in the
            // same procedure see the rewritten text.
            if (this.Type == ExpressionType.Replacement)
                content = Replace(content);
            return;
        }

        #endregion

        //---------------------------------------------------------------------------------
        #region private methods


        /// <summary>
        /// Replaces a part of the content.
        /// </summary>
        /// <param name="content">Current content</param>
        /// <returns>Content where the part has been replaced</returns>
        private string Replace(string content)
        {
            // A new Regex is built on every call, so a bad stored pattern throws here rather than
            // at construction.
            Regex regex = new Regex(this.Pattern, (RegexOptions)this.Options);
            string result = regex.Replace(content, this.Replacement);
            return result;
        }

        /// <summary>
        /// Gets all matching patterns from the content and adds them as tokens.
        /// </summary>
        /// <param name="content">Content to be tokenized</param>
        /// <param name="prefix">Prefix added to each new token</param>
        /// <param name="Tokens">List<string> where new tokens should be added</param>
        private void Extract(string content, string prefix, ref List<string> Tokens)
        {
            // An empty match still yields a token equal to the bare prefix.
            Regex regex = new Regex(Pattern, (RegexOptions)Options);            
            MatchCollection matches = regex.Matches(content);
            for (int i = 0; i < matches.Count; i++)
            {                
                // The prefix is part of the key, so the same word from different expressions or
                // parts stays distinct; the linear Contains makes this quadratic in token count.
                if (!Tokens.Contains(prefix + matches[i].Value))
                {
                    Tokens.Add(prefix + matches[i].Value);                                
                }   
            }           
           }
        #endregion
    }
}
