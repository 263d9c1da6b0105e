/*
 * Keeps an in-memory copy of the Bayesian tables, fills it from the database on construction,
 * changes its token, language and result counters, and writes them back in SaveToDB. Callers that
 * change Token, Language or Result rows lock the table they change. SaveToDB takes the same table
 * lock only long enough to copy the table and accept its changes, then writes the copy, so updates
 * can go on during the database write. The Modified flag lets SaveToDB(false) skip the write when
 * nothing has been flagged. Calling IDisposable.Dispose triggers a save.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Collections.Generic;

using QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Common;
using QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Storage.BayesianDataSetTableAdapters;
using Enums = QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Common.Enums;

namespace QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Storage
{
	[DesignerCategory("Code")]
	public class CachedData : BayesianDataSet, IBayesianData, IDisposable
	{
		/// <summary>
		/// Set by the update methods and cleared at the end of each save that runs; while it is
		/// false, SaveToDB(false) returns without touching the database.
		/// </summary>
		private bool _Modified = false;
		public bool Modified
		{
			get { return _Modified; }
			set { _Modified = value; }
		}

		/// <summary>
		/// Load failures are logged, not thrown, so a new instance can start with some tables
		/// empty.
		/// </summary>
		public CachedData()
		{
			LoadDataFromDB();
		}
		~CachedData()
		{
			this.Dispose();
		}

		void IDisposable.Dispose()
		{
			this.SaveToDB();
		}

		/// <summary>
		/// Tables are filled in this fixed order inside one try, so an exception stops the fills
		/// that follow it and leaves those tables unfilled by this call.
		/// </summary>
		public void LoadDataFromDB()
		{
			try
			{
				TokenTableAdapter TA1 = new TokenTableAdapter();
				TA1.Fill(this.Token);

				ResultTableAdapter TA2 = new ResultTableAdapter();
				TA2.Fill(this.Result);

				LanguageTableAdapter TA3 = new LanguageTableAdapter();
				TA3.Fill(this.Language);

				ParameterSetTableAdapter TA4 = new ParameterSetTableAdapter();
				TA4.Fill(this.ParameterSet);

				CharsetTableAdapter TA5 = new CharsetTableAdapter();
				TA5.Fill(this.Charset);

				ProcedureTableAdapter TA6 = new ProcedureTableAdapter();
				TA6.Fill(this.Procedure);

				ProcedureExpressionTableAdapter TA7 = new ProcedureExpressionTableAdapter();
				TA7.Fill(this.ProcedureExpression);

				ExpressionTableAdapter TA8 = new ExpressionTableAdapter();
				TA8.Fill(this.Expression);
			}
			catch (Exception e)
			{
				Logger.Log.Error("Error loading data from db!", e);
			}
		}


		/// <summary>
		/// Synchronized locks this instance, so calls to this method wait for each other, for
		/// UpdateResultRecord and for the metadata block in SaveToDB. Example: the first Spam call
		/// for a new token adds a row with spamCount 1 and hamCount 0 and returns false; the next
		/// Spam call finds the row, raises spamCount to 2 and returns true.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public bool UpdateToken(string token, long languageId, Enums.LearningType type)
		{
			bool found = false;
			try
			{
				TokenRow tr = this.Token.FindBytokenId(CommonData.GetTokenId(token, languageId));
				if (tr != null)
				{
					if (Enums.LearningType.Spam == type)
					{
						lock (this.Token)
						{
							tr.spamCount++;
						}
						found = true;
					}
					if (Enums.LearningType.Ham == type)
					{
						lock (this.Token)
						{
							tr.hamCount++;
						}
						found = true;
					}
					// Set for any existing row, even when the type is neither Spam nor Ham.
					_Modified = true;
				}
				else
				{
					int spamCounter = 0;
					int hamCounter = 0;
					if (type == Enums.LearningType.Ham)
						hamCounter++;
					if (type == Enums.LearningType.Spam)
						spamCounter++;

					lock (this.Token)
					{
						// This id must equal what CommonData.GetTokenId returns for the same token
						// and language, or later lookups will not find the row.
						long id = QuariTo.Common.StringUtils.GetHashCode32(string.Format("token='{0}';languageId={1}", token, languageId));
						this.Token.AddTokenRow(id, languageId, token, spamCounter, hamCounter, DateTime.Now);
					}
				}
			}
			catch (Exception e)
			{
				Logger.Log.Error("DB Error! Updating token failed!", e);
			}
			return found;
		}

		public void SaveToDB()
		{
			SaveToDB(false);
		}

		/// <summary>
		/// The static lock lets only one save run at a time across all instances. Each section has
		/// its own try, so a failure in one section does not stop the sections after it. _Modified
		/// is cleared after all sections have run, whatever they logged.
		/// </summary>
		public void SaveToDB(bool forced)
		{
			TokenDataTable new_token;
			LanguageDataTable new_language;
			ResultDataTable new_result;

			lock (_SaveLockObj)
			{
				if (!_Modified && !forced)
					return;

				DateTime dt1 = DateTime.Now;

				// Save metadata first
				try
				{
					// The lock on this excludes the Synchronized update methods while the metadata
					// tables are written.
					lock (this)
					{
						ParameterSetTableAdapter TA4 = new ParameterSetTableAdapter();
						TA4.Update(this.ParameterSet);

						CharsetTableAdapter TA5 = new CharsetTableAdapter();
						TA5.Update(this.Charset);

						ProcedureTableAdapter TA6 = new ProcedureTableAdapter();
						TA6.Update(this.Procedure);

						ProcedureExpressionTableAdapter TA7 = new ProcedureExpressionTableAdapter();
						TA7.Update(this.ProcedureExpression);

						ExpressionTableAdapter TA8 = new ExpressionTableAdapter();
						TA8.Update(this.Expression);
					}
				}
				catch (Exception e)
				{
					Logger.Log.Error("DB Error! Synchronizing DataSet and database failed!", e);
				}

				// Save tokens
				try
				{
					lock (this.Token)
					{
						// Copy keeps the row states, so the adapter still sees the inserts and
						// updates. AcceptChanges then resets the live table, so later changes are
						// counted from this point.
						new_token = (TokenDataTable)this.Token.Copy();
						this.Token.AcceptChanges();
					}

					TokenTableAdapter TA1 = new TokenTableAdapter();
					TA1.Update(new_token);
				}
				catch (Exception e)
				{
					Logger.Log.Error("DB Error! Synchronizing DataSet and database failed!", e);
				}

				// Save languages
				try
				{
					lock (this.Language)
					{
						new_language = (LanguageDataTable)this.Language.Copy();
						this.Language.AcceptChanges();
					}

					LanguageTableAdapter TA3 = new LanguageTableAdapter();
					TA3.Update(new_language);
				}
				catch (Exception e)
				{
					Logger.Log.Error("DB Error! Synchronizing DataSet and database failed!", e);
				}

				// Save results
				try
				{
					lock (this.Result)
					{
						new_result = (ResultDataTable)this.Result.Copy();
						this.Result.AcceptChanges();
					}

					ResultTableAdapter TA2 = new ResultTableAdapter();
					TA2.Update(new_result);
				}
				catch (Exception e)
				{
					Logger.Log.Error("DB Error! Synchronizing DataSet and database failed!", e);
				}

				_Modified = false;
				DateTime dt2 = DateTime.Now;
				Logger.Log.InfoFormat("DB Updated in {0}", dt2 - dt1);
			}
		}

		/// <summary>
		/// For an unknown languageId with a Spam or Ham type, lr is null and the increment throws.
		/// The error is logged and false is returned. Any other type returns true without a lookup
		/// check.
		/// </summary>
		public bool IncreaseMessageCounter(long languageId, Enums.LearningType type)
		{
			bool found = false;
			try
			{
				LanguageRow lr = this.Language.FindBylanguageId(languageId);
				if (Enums.LearningType.Spam == type)
				{
					lock (this.Language)
					{
						lr.spamCount++;
					}
				}
				if (Enums.LearningType.Ham == type)
				{
					lock (this.Language)
					{
						lr.hamCount++;
					}
				}
				_Modified = true;
				found = true;
			}
			catch (Exception e)
			{
				Logger.Log.Error("DB Error! Increasing message counter in Language table failed!", e);
			}
			return found;
		}

		/// <summary>
		/// Keeps one row per language per day. The first call of the day adds a row with the given
		/// counts, and later calls add to those counts. Example: a first call with 5 messages and 3
		/// ham, then a call with 2 and 1, leaves 7 and 4.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public bool UpdateResultRecord(long languageId, int messagesCounter, int hamCounter, int lowCounter, int highCounter)
		{
			string searchExpression = string.Format("date = '{0}' and languageId = {1}", DateTime.Today.ToString("yyyy-MM-dd"), languageId);
			ResultRow rr = null;
			try
			{
				try
				{
					DataRow[] rows = this.Result.Select(searchExpression);
					if (rows.Length == 0)
					{
						lock (this.Result)
						{
							this.Result.AddResultRow(languageId, DateTime.Today, messagesCounter, hamCounter, lowCounter, highCounter);
						}
						_Modified = true;
						return true;
					}
					else
					{
						rr = (ResultRow)rows[0];
					}
				}
				catch (Exception e)
				{
					// If Select fails, rr stays null, nothing is added and the method still
					// returns true.
					Logger.Log.Error("Updating result table error!", e);
				}

				if (rr != null)
				{
					lock (this.Result)
					{
						rr.totalMessages += messagesCounter;
						rr.totalHam += hamCounter;
						rr.totalHigh += highCounter;
						rr.totalLow += lowCounter;
					}
					_Modified = true;
				}
				return true;
			}
			catch (Exception e)
			{
				Logger.Log.Error("DB Error! Updating Result table failed!", e);
				return false;
			}
		}

		/// <summary>
		/// Link rows are read in procedureOrder and each is resolved to its Expression row. Links
		/// with no matching expression are skipped. On error, the expressions collected so far are
		/// returned.
		/// </summary>
		public List<ExpressionParams> GetExpressionsForProcedure(long procedureId)
		{
			List<ExpressionParams> expressions = new List<ExpressionParams>();
			string filter = string.Format("procedureId={0}", procedureId);
			try
			{
				DataRow[] procedureExpressionRows = this.ProcedureExpression.Select(filter, "procedureOrder ASC");
				foreach (ProcedureExpressionRow per in procedureExpressionRows)
				{
					ExpressionRow er = this.Expression.FindByexpressionId(per.expressionId);
					if (er != null)
					{
					    // A null replacement becomes an empty string, as ExpressionParams is given
					    // a string in every case.
					    var replacement = er.IsreplacementNull() ? "" : er.replacement;
						expressions.Add(new ExpressionParams(er.expression, (int)er.type, replacement, (int)er.option));
					}
				}
			}
			catch (Exception e)
			{
				Logger.Log.Error("DB Error! Getting Expressions for procedure failed!", e);
			}

			return expressions;
		} // GetExpressionsForProcedure

		/// <summary>
		/// The charset first picks the language, then procedures are chosen by that language and
		/// the content type. A null tokenPrefix becomes an empty string.
		/// </summary>
		public List<ProcedureParams> GetProceduresForEmailPart(Enums.ContentType contentType, string charset)
		{
			Logger.Log.InfoFormat("Getting list of tokenizing procedures for contentType='{0}' and charset='{1}'", contentType, charset);
			List<ProcedureParams> procedures = new List<ProcedureParams>();
			try
			{
				long languageId = GetLanguageForCharset(charset);
				string filter = string.Format("languageId={0} and contentType={1}", languageId, (int)contentType);
				DataRow[] rows = this.Procedure.Select(filter);
				foreach (DataRow row in rows)
				{
					ProcedureRow pr = row as ProcedureRow;
					if (pr != null)
					{
                        var tokenPrefix = !pr.IstokenPrefixNull() ? pr.tokenPrefix : "";
						procedures.Add(new ProcedureParams(pr.procedureId, tokenPrefix));
					}
				}
			}
			catch (Exception e)
			{
				Logger.Log.Error("DB Error. Reading list of procedures failed!", e);
			}
			return procedures;
		}

		/// <summary>
		/// Exactly one charset match is needed. Zero or several matches fall back to the single
		/// language row with type=1. If that also fails, the error is logged and -1 is returned.
		/// </summary>
		public long GetLanguageForCharset(string charset)
		{
			// Single quotes are doubled to keep the value inside the filter literal, so x'y
			// becomes charset='x''y'. Null is treated as an empty string.
			string filter = string.Format("charset='{0}'", (charset ?? "").Replace("'", "''"));
			try
			{
				DataRow[] rows = this.Charset.Select(filter);
				if (rows != null && rows.Length == 1)
				{
					return ((CharsetRow)rows[0]).languageId;
				}
				filter = "type=1";
				rows = this.Language.Select(filter);
				if (rows != null && rows.Length == 1)
				{
					return ((LanguageRow)rows[0]).languageId;
				}
				throw new Exception("Cant determine default language!");
			}
			catch (Exception)
			{
				Logger.Log.ErrorFormat("DB Error! GetLanguageForCharset failed! charset='{0}'", charset);
			}
			return -1;
		}

		/// <summary>
		/// Both counters stay 0 when the language row is not found.
		/// </summary>
		public void GetTotalCounters(long languageId, out long hamCounter, out long spamCounter)
		{
			hamCounter = spamCounter = 0;
			LanguageRow lr = null;
			try
			{
				lr = this.Language.FindBylanguageId(languageId);
			}
			catch (Exception e)
			{
				Logger.Log.Error("DB Error! Reading Language table failed!", e);
			}
			finally
			{
				if (lr != null)
				{
					hamCounter = lr.hamCount;
					spamCounter = lr.spamCount;
				}
			}
		}

		/// <summary>
		/// An unknown token gives 0 for both counters.
		/// </summary>
		public void GetTokenCounters(string token, long languageId, out long hamCounter, out long spamCounter)
		{
			hamCounter = spamCounter = 0;
			try
			{
				TokenRow tr = this.Token.FindBytokenId(CommonData.GetTokenId(token, languageId));
				if (tr != null)
				{
					hamCounter = tr.hamCount;
					spamCounter = tr.spamCount;
				}
			}
			catch (Exception e)
			{
				Logger.Log.ErrorFormat("DB Error! while searching token '{0}' and languageId={1}", token, languageId);
				Logger.Log.Error(e);
			}
		}

		/// <summary>
		/// Static, so saves from all instances share this one lock.
		/// </summary>
		private static Object _SaveLockObj = new object();
	}
}
