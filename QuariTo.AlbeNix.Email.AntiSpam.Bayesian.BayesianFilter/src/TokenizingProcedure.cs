/*
 * Runs one stored tokenizing procedure over a text. The constructor loads the procedure's
 * expressions, and DoWork applies them in load order, passing each the procedure's prefix and the
 * text as changed by the expressions before it. Every expression adds to the shared Tokens list.
 */
using System;
using System.Collections.Generic;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Common;
using QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Storage;

namespace QuariTo.AlbeNix.Email.AntiSpam.Bayesian.BayesianFilter
{
	/// <summary>
	/// Summary description for TokenizingProcedure.
	/// </summary>
	internal class TokenizingProcedure : Command
	{
		#region private members

        public string Content;
        public List<string> Tokens = new List<string>();
        public List<TokenizingExpression> Expressions = new List<TokenizingExpression>();
        private readonly string Prefix;
        private readonly long ProcedureId;

		#endregion

		#region constructors

        public TokenizingProcedure(IDataSession ds, ProcedureParams param)
        {
            ProcedureId = param.ProcedureId;
            Prefix = param.Prefix;
            LoadExpressions(ds);
        }

        #endregion

        #region private methods

        private void LoadExpressions(IDataSession ds)
		{
			try 
			{
                foreach (ExpressionParams param in CommonData.CachedData.GetExpressionsForProcedure(ds, ProcedureId))
                {
                	TokenizingExpression expr = new TokenizingExpression(param);
                	Expressions.Add(expr);
                }
			}
			catch (Exception ex) 
			{
                // A load failure is only logged, so the procedure then runs with whatever
                // expressions were added before the failure.
                Logger.Log.Warn("TokenizingProcedure - Loading expression failed!", ex);
			}
		}
		#endregion

		#region protected methods
		protected override void DoWork()
		{
			try
			{
                // Working on a local copy leaves Content unchanged while the expressions rewrite
                // the text by reference. Content must be set before the procedure runs, and after
                // an error the tokens gathered so far are kept.
                string str = Content;
				foreach(TokenizingExpression expr in Expressions)
				{
					expr.Execute(ref str, Prefix, ref Tokens);
                }
			}
			catch(Exception ex)
			{
                Logger.Log.Error("TokenizingProcedure failed!", ex);
			}
		}
		#endregion
	}
}
