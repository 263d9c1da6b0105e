/*
 * Migrates legacy table-file data (folders, schedules, merge fields and templates) into the new
 * admin tables, recording old-to-new id maps in _tt under each source table name. Folder import
 * runs in two steps that share one id list. PP4_FOLDERS_Parents walks the tree from parent -1 and
 * creates a root admin folder for each top-level row whose component GUID is one of five known
 * values. PP4_FOLDERS_Recursive then attaches every descendant of those roots. The other three
 * methods each clear their target table, copy live rows, and log failures instead of rethrowing;
 * templates read _tt["PP4_FOLDERS"], so folders must be migrated first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.Text;
using System.Security.Cryptography;
using QuariTo.Editor;
using static QuariTo.Editor.DateTimePickerWF;
using QuariTo.Data;
using QuariTo.Data.Common;
using QuariTo.Common;
using QuariTo.Logging;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Resources;

using CodeBase;

namespace QuariTo.AlbeNix.Email.Migration
{
	public partial class AlbeNix7Local : IDisposable
	{
		/// <summary>
		/// Collects rows whose PARENT_ID equals parentId, then recurses into each one. Only at the
		/// top level (parentId -1) does it create folders, so deeper calls just walk the tree. It
		/// expects _tt["PP4_FOLDERS"] to exist already, because it never adds that entry.
		/// </summary>
		private void PP4_FOLDERS_Parents(TableAdminFolder taf, CodeBase.Data4 t, int parentId, List<int> parents)
		{
			string tableName = "PP4_FOLDERS";

			Field4 FOLDER_ID = new Field4(t, "FOLDER_ID");
			Field4 _PARENT_ID = new Field4(t, "PARENT_ID");
			Field4 CMP_ID = new Field4(t, "CMP_ID");
			Field4 NAME = new Field4(t, "NAME");
			Field4 DESC = new Field4(t, "DESC");
			Field4 CREATE_SUB = new Field4(t, "CREATE_SUB");

			// Child ids are gathered here and recursed into only after the scan ends, because
			// every call rewinds the shared cursor t with top(). Recursing mid-scan would lose the
			// outer row position.
			List<int> toBeParents = new List<int>();

			t.top();
			while (t.eof() == 0)
			{
				if (t.deleted() == 0)
				{
					if (_PARENT_ID.getInt() == parentId)
					{
						// create root component
						if (parentId == -1)
						{
							// Opens and closes PP4_COMPONENTS once per root row. Guid.ToString()
							// yields the lowercase hyphenated form, so the case labels must be
							// written that way. A GUID that matches no label creates nothing.
							Guid guid = PP4_COMPONENTS_GetGuid(CMP_ID.getInt());
							switch (guid.ToString())
							{
								// rules
								case "e2d0225a-b4bd-46a0-a0f2-c22817f75b0c":
									// The parent argument is null, so the new folder is a root;
									// the old FOLDER_ID maps to its new Id. A repeated FOLDER_ID
									// would make Dictionary.Add throw.
									_tt[tableName].Add(
										FOLDER_ID.getInt(), taf.AddAdminFolder(
											_user,
											null,
											"AlbeNix.Email.Admin.Component.Rules.Enterprise.dll",
											ResourceUtils.GetString("PP4_RULES_COMPONENT_NAME"),
											ResourceUtils.GetString("PP4_RULES_COMPONENT_DESC"),
											true,
											true).Id);
									// Adding the id to parents is what lets PP4_FOLDERS_Recursive
									// hang this folder's children beneath it.
									parents.Add(FOLDER_ID.getInt());
									break;
								// disclaimers
								case "b3c0109b-b3bd-43b0-abd2-d11717f65c0a":
									_tt[tableName].Add(
										FOLDER_ID.getInt(),taf.AddAdminFolder(
											_user,
											null,
											"AlbeNix.Email.Admin.Component.Rules.Disclaimer.dll",
											ResourceUtils.GetString("PP4_DISCLAIMERS_COMPONENT_NAME"),
											ResourceUtils.GetString("PP4_DISCLAIMERS_COMPONENT_DESC"),
											true,
											true).Id);
									parents.Add(FOLDER_ID.getInt());
									break;
								// compression
								case "b3c0212b-c1ba-11c4-abc1-d12317f63c0a":
									_tt[tableName].Add(
										FOLDER_ID.getInt(), taf.AddAdminFolder(
											_user,
											null,
											"AlbeNix.Email.Admin.Component.Rules.Compression.dll",
											ResourceUtils.GetString("PP4_COMPRESSION_COMPONENT_NAME"),
											ResourceUtils.GetString("PP4_COMPRESSION_COMPONENT_DESC"),
											true,
											true).Id);
									parents.Add(FOLDER_ID.getInt());
									break;
								// filters
								case "e3d0215b-b6ad-48a0-a0f3-c22817f75a0d":
									_tt[tableName].Add(
										FOLDER_ID.getInt(), taf.AddAdminFolder(
											_user,
											null,
											"AlbeNix.Email.Admin.Component.Filters.dll",
											ResourceUtils.GetString("PP4_FILTERS_COMPONENT_NAME"),
											ResourceUtils.GetString("PP4_FILTERS_COMPONENT_DESC"),
											true,
											true).Id);
									parents.Add(FOLDER_ID.getInt());
									break;
								// templates
								case "e3d0226b-b7ad-48a0-a0f3-c22817f85a0d":
									_tt[tableName].Add(
										FOLDER_ID.getInt(), taf.AddAdminFolder(
											_user,
											null,
											"AlbeNix.Email.Admin.Component.Templates.dll",
											ResourceUtils.GetString("PP4_TEMPLATES_COMPONENT_NAME"),
											ResourceUtils.GetString("PP4_TEMPLATES_COMPONENT_DESC"),
											true,
											true).Id);
									parents.Add(FOLDER_ID.getInt());
									break;
							}
						}

						// Each matching row is queued for descent whether or not it produced a
						// folder.
						toBeParents.Add(FOLDER_ID.getInt());
					}
				}
				t.skip(1);
			}

			foreach (int pid in toBeParents)
				PP4_FOLDERS_Parents(taf, t, pid, parents);

		}

		/// <summary>
		/// Makes full passes over the table until a pass adds nothing, so a child stored before its
		/// parent is still picked up. Example: with 5 known, row B (parent 7) precedes row A (id 7,
		/// parent 5). Pass 1 adds A but skips B, pass 2 adds B, and pass 3 adds nothing and stops.
		/// </summary>
		private void PP4_FOLDERS_Recursive(TableAdminFolder taf, CodeBase.Data4 t, List<int> parents)
		{
			string tableName = "PP4_FOLDERS";

			Field4 FOLDER_ID = new Field4(t, "FOLDER_ID");
			Field4 _PARENT_ID = new Field4(t, "PARENT_ID");
			Field4 CMP_ID = new Field4(t, "CMP_ID");
			Field4 NAME = new Field4(t, "NAME");
			Field4 DESC = new Field4(t, "DESC");
			Field4 CREATE_SUB = new Field4(t, "CREATE_SUB");

			// scans the folder table adding children of known parents
			bool again = false;
			do
			{
				again = false;
				t.top();
				while (t.eof() == 0)
				{
					if (t.deleted() == 0)
					{
						// The ContainsKey check skips folders mapped on earlier passes or created
						// as roots, so each old id is added once.
						if (parents.Contains(_PARENT_ID.getInt()) && !_tt[tableName].ContainsKey(FOLDER_ID.getInt()))
						{
							// The parent's new id comes from the _tt map, while PARENT_ID -1 gives
							// a null (root) parent. NAME is passed for two arguments, and
							// CREATE_SUB 1 becomes true.
							_tt[tableName].Add(FOLDER_ID.getInt(), taf.AddAdminFolder(_user, (_PARENT_ID.getInt() != -1) ? taf.GetAdminFolderByID(_tt[tableName][_PARENT_ID.getInt()]) : null, NAME.str(), NAME.str(), DESC.str(), CREATE_SUB.getInt() == 1, true).Id);
							parents.Add(FOLDER_ID.getInt());
							again = true;
						}
					}
					t.skip(1);
				}
			} while (again);
		}

		/// <summary>
		/// Linear scan of live rows; the first CMP_ID match wins. It returns Guid.Empty when
		/// nothing matches. A malformed GUID string makes the Guid constructor throw, and finally
		/// still closes the table.
		/// </summary>
		private Guid PP4_COMPONENTS_GetGuid(int compId)
		{
			Guid x = Guid.Empty;

			string tableName = "PP4_COMPONENTS";
			Data4 t = GetTable(tableName);
			try
			{
				Field4 CMP_ID = new Field4(t, "CMP_ID");
				Field4 NAME = new Field4(t, "NAME");
				Field4 GUID = new Field4(t, "GUID");

				t.top();
				while (t.eof() == 0)
				{
					if (t.deleted() == 0)
						if (CMP_ID.getInt() == compId)
						{
							x = new Guid(GUID.str());
							break;
						}

					t.skip(1);
				}
			}
			finally
			{
				t.close();
			}

			return x;
		}

		/// <summary>
		/// Runs only when _tt has no PP4_SCHEDULES entry. The entry is added before any work, so a
		/// later call skips the table even if this run failed partway. Existing schedules are
		/// deleted first, and every row goes into one schedule root folder.
		/// </summary>
		private void PP4_SCHEDULES()
		{
			string tableName = "PP4_SCHEDULES";
			_log.InfoFormat("Processing table {0}...", tableName);

			try
			{
				if (!_tt.ContainsKey(tableName))
				{
					_tt.Add(tableName, new Dictionary<int, int>());

					TableSchedule st = new TableSchedule(_i, _pipe);
					st.DeleteAll();

					Data4 t = GetTable(tableName);

					// old fields
					Field4 SCH_ID = new Field4(t, "SCH_ID");
					Field4 NAME = new Field4(t, "NAME");
					Field4 DESC = new Field4(t, "DESC");
					Field4 USE_WEEK = new Field4(t, "USE_WEEK");
					Field4 WEEK_DISP = new Field4(t, "WEEK_DISP");
					Field4 USE_DATE = new Field4(t, "USE_DATE");
					Field4 IGNORE_YR = new Field4(t, "IGNORE_YR");
					Field4 DATE_OP = new Field4(t, "DATE_OP");
					Field4 DATE_1 = new Field4(t, "DATE_1");
					Field4 DATE_2 = new Field4(t, "DATE_2");

					using (TableAdminFolder taf = new TableAdminFolder(_i, _pipe))
					{
						// Reuses a root folder with the localized schedule name when one exists;
						// otherwise it creates one.
						IAdminFolder sfolder = taf.GetAdminFolderByName(null, ResourceUtils.GetString("PP4_SCHEDULE_COMPONENT_NAME"));
						if (sfolder == null)
							sfolder = taf.AddAdminFolder(
								_user,
								null,
								"AlbeNix.Email.Admin.Component.Schedules.dll",
								ResourceUtils.GetString("PP4_SCHEDULE_COMPONENT_NAME"),
								ResourceUtils.GetString("PP4_SCHEDULE_COMPONENT_DESC"),
								false,
								true);

						// convert old schedules to new schedules
						t.top();
						while (t.eof() == 0)
						{
							if (t.deleted() == 0)
							{
								// new schedule week - quarter-hour fields per hour
								ScheduleWeek sWeek = new ScheduleWeek();
								// Each hour has four quarter-hour columns named WK plus start hhmm
								// plus end hhmm. For h=9 these are WK09000915, WK09150930,
								// WK09300945 and WK09451000. For h=23 the last one wraps to
								// WK23450000.
								for (int h = 0; h < 24; h++)
								{
									string[] f = {
																	 "WK" + h.ToString("00") + "00" + h.ToString("00") + "15",
																	 "WK" + h.ToString("00") + "15" + h.ToString("00") + "30",
																	 "WK" + h.ToString("00") + "30" + h.ToString("00") + "45",
																	 "WK" + h.ToString("00") + "45" + ((h < 23) ? (h + 1) : 0).ToString("00") + "00" };
									string[] sf = { "", "", "", "" };
									Field4[] fld = { new Field4(t, f[0]), new Field4(t, f[1]), new Field4(t, f[2]), new Field4(t, f[3]) };
									sf[0] = fld[0].str();
									sf[1] = fld[1].str();
									sf[2] = fld[2].str();
									sf[3] = fld[3].str();

									// Character i of each column stands for day i, and "1" marks
									// the quarter active. A value shorter than seven characters
									// makes Substring throw, which aborts the whole table through
									// the outer catch.
									for (int i = 0; i < 7; i++)
									{
										sWeek.Days[i].Hours[h].ZeroToFifteen = sf[0].Substring(i, 1).Equals("1");
										sWeek.Days[i].Hours[h].FifteenToThirty = sf[1].Substring(i, 1).Equals("1");
										sWeek.Days[i].Hours[h].ThrirtyToFortyFive = sf[2].Substring(i, 1).Equals("1");
										sWeek.Days[i].Hours[h].FortyFiveToZero = sf[3].Substring(i, 1).Equals("1");
									}
								}

								_log.InfoFormat("Adding schedule '{0}'", NAME.str());
								// WEEK_DISP and DATE_OP are cast straight from stored integers.
								// Enum casts do no checking, so the old numeric codes pass through
								// unchanged.
								_tt[tableName].Add(
									SCH_ID.getInt(), st.AddSchedule(
										_user,
										sfolder,
										ScheduleTypeEnum.Combined,
										NAME.str(),
										DESC.str(),
										USE_WEEK.getInt() == 1,
										(ScheduleWeekDisplayEnum)WEEK_DISP.getInt(),
										sWeek,
										USE_DATE.getInt() == 1,
										IGNORE_YR.getInt() == 1,
										(DateOperatorEnum)DATE_OP.getInt(),
										DateTimeUtils.StrDateToDate(DATE_1.str()),
										DateTimeUtils.StrDateToDate(DATE_2.str())).Id);
							}

							t.skip(1);
						}
					}

					t.close();

					_log.InfoFormat("{0} rows migrated.", st.Rows.Count);
				}
			}
			catch (Exception ex)
			{
				// Errors are logged and echoed to the console rather than rethrown, so the caller
				// goes on to the next table.
				_log.Error(string.Format("Failed to migrate table '{0}'.", tableName), ex);
				Console.WriteLine(string.Format("Failed to migrate table '{0}'. Error:{1}", tableName, ex.ToString()));
			}
		}

		/// <summary>
		/// Copies merge fields after clearing the target table. Its _tt entry is created but never
		/// filled, so it serves only to mark the table as processed.
		/// </summary>
		private void PP4_FIELDS()
		{
			string tableName = "PP4_FIELDS";
			_log.InfoFormat("Processing table {0}...", tableName);

			try
			{
				if (!_tt.ContainsKey(tableName))
				{
					_tt.Add(tableName, new Dictionary<int, int>());

					TableMergeField tmf = new TableMergeField(_i, _pipe);
					tmf.DeleteAll();

					Data4 t = GetTable(tableName);

					Field4 FIELD_ID = new Field4(t, "FIELD_ID");
					Field4 NAME = new Field4(t, "NAME");
					Field4 TYPE = new Field4(t, "TYPE");
					Field4 CODE = new Field4(t, "CODE");

					// add merge fields
					t.top();
					while (t.eof() == 0)
					{
						if (t.deleted() == 0)
						{
							_log.InfoFormat("Adding merge field '{0}' ({1})", NAME.str(), CODE.str());
							// Checks the CODE before adding, so among rows sharing a code the
							// first one wins and later ones are only logged.
							if (tmf.GetMergeFieldByCode(CODE.str()) == null)
								// mergefields have unique constraint
								tmf.AddMergeField(_user, NAME.str(), (MergeFieldTypeEnum)TYPE.getInt(), CODE.str());
							else
								_log.InfoFormat("Skipping duplicated merge field '{0}' ({1})", NAME.str(), CODE.str());
						}

						t.skip(1);
					}

					t.close();

					_log.InfoFormat("{0} rows migrated.", tmf.Rows.Count);
				}
			}
			catch (Exception ex)
			{
				_log.Error(string.Format("Failed to migrate table '{0}'.", tableName), ex);
				Console.WriteLine(string.Format("Failed to migrate table '{0}'. Error:{1}", tableName, ex.ToString()));
			}
		}

		/// <summary>
		/// Copies templates after clearing the target table. A row whose FOLDER_ID was migrated
		/// becomes a Normal template in that folder. A row with an unmapped folder is imported only
		/// when its TMPL_ID is 1000001, as the challenge/response template; any other such row is
		/// dropped without a log entry.
		/// </summary>
		private void PP4_TEMPLATES()
		{
			string tableName = "PP4_TEMPLATES";
			_log.InfoFormat("Processing table {0}...", tableName);

			try
			{
				if (!_tt.ContainsKey(tableName))
				{
					_tt.Add(tableName, new Dictionary<int, int>());

					TableTemplate st = new TableTemplate(_i, _pipe);
					st.DeleteAll();

					Data4 t = GetTable(tableName);

					Field4 TMPL_ID = new Field4(t, "TMPL_ID");
					Field4 NAME = new Field4(t, "NAME");
					Field4 DESC = new Field4(t, "DESC");
					Field4 TYPE = new Field4(t, "TYPE");
					Field4 CODEPAGE = new Field4(t, "CODEPAGE");
					Field4memo SUBJECT = new Field4memo(t, "SUBJECT");
					Field4 FORMAT = new Field4(t, "FORMAT");
					Field4memo HTML = new Field4memo(t, "HTML");
					Field4memo PLAIN = new Field4memo(t, "PLAIN");
					Field4memo RTF = new Field4memo(t, "RTF");
					Field4memo ATTACH = new Field4memo(t, "ATTACH");
					Field4 FOLDER_ID = new Field4(t, "FOLDER_ID");

					// add templates
					t.top();
					while (t.eof() == 0)
					{
						if (t.deleted() == 0)
						{
							// A TableAdminFolder is created and disposed for each live row.
							using (TableAdminFolder taf = new TableAdminFolder(_i, _pipe))
							{
								if (_tt["PP4_FOLDERS"].ContainsKey(FOLDER_ID.getInt()))
								{
									IAdminFolder folder = taf.GetAdminFolderByID(_tt["PP4_FOLDERS"][FOLDER_ID.getInt()]);
									// A CODEPAGE of exactly "unicode" switches every memo to
									// strUnicode(). The subject is clipped to 500 characters here
									// and to 999 in the challenge/response branch.
									string subj = StringUtils.ClipString(((CODEPAGE.str().Equals("unicode")) ? SUBJECT.strUnicode() : SUBJECT.str()), 500, "");
									string hml = (CODEPAGE.str().Equals("unicode")) ? HTML.strUnicode() : HTML.str();
									string rtf = (CODEPAGE.str().Equals("unicode")) ? RTF.strUnicode() : RTF.str();
									string plain = (CODEPAGE.str().Equals("unicode")) ? PLAIN.strUnicode() : PLAIN.str();
									string attach = (CODEPAGE.str().Equals("unicode")) ? ATTACH.strUnicode() : ATTACH.str();
									// Attachment names are pipe-separated. An empty memo still
									// yields one empty name, because splitting "" returns a single
									// empty string.
									IAttachmentNameList attachments = new AttachmentNameList(attach.Split('|'));

									_log.InfoFormat("Adding template '{0}'", NAME.str());
									// This inner try lets one failing template be logged while the
									// scan continues. The challenge/response branch has no such
									// try, so a failure there ends the table through the outer
									// catch.
									try
									{
										_tt[tableName].Add(
										TMPL_ID.getInt(), st.AddTemplate(
											_user,
											folder,
											NAME.str(),
											DESC.str(),
											(TemplateTypeEnum)TYPE.getInt(),
											PredefinedTemplateTypeEnum.Normal,
											null,
											(TemplateFormatEnum)FORMAT.getInt(),
											System.Text.Encoding.Default,
											System.Text.Encoding.Default,
											System.Text.Encoding.Default,
											System.Text.Encoding.Default,
											subj,
											hml,
											rtf,
											plain,
											attachments).Id);
									}
									catch (Exception ex)
									{
										_log.Error(string.Format("Failed to migrate template '{0}'.", NAME.str()), ex);
									}
								}
								else
								{
									// predefined templates
									if (TMPL_ID.getInt() == 1000001)
									{
										// Looks up the challenge/response root folder by its
										// localized name and creates it if it is absent.
										IAdminFolder folder = taf.GetAdminFolderByName(null, ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_FOLDER_CHALLENGERESPONSE_NAME"));
										if (folder == null)
											folder = taf.AddAdminFolder(
												_user,
												null,
												"AlbeNix.Email.Admin.Component.AntiSpam.ChallengeResponse.dll",
												ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_FOLDER_CHALLENGERESPONSE_NAME"),
												ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_CHALLENGERESPONSE_LBLDESC"),
												false,
												true);
										// The sender address is read from system parameter
										// SYS_CR_FROM, with an empty string as the default.
										IEmailAddress from = new EmailAddress(GetSystemParameterCode4("SYS_CR_FROM", ""));
										string subj = StringUtils.ClipString(((CODEPAGE.str().Equals("unicode")) ? SUBJECT.strUnicode() : SUBJECT.str()), 999, "");
										string hml = (CODEPAGE.str().Equals("unicode")) ? HTML.strUnicode() : HTML.str();
										string rtf = (CODEPAGE.str().Equals("unicode")) ? RTF.strUnicode() : RTF.str();
										string plain = (CODEPAGE.str().Equals("unicode")) ? PLAIN.strUnicode() : PLAIN.str();
										string attach = (CODEPAGE.str().Equals("unicode")) ? ATTACH.strUnicode() : ATTACH.str();
										IAttachmentNameList attachments = new AttachmentNameList(attach.Split('|'));

										_log.Info("Adding C/R template");
										_tt[tableName].Add(
											TMPL_ID.getInt(), st.AddTemplate(
												_user,
												folder,
												NAME.str(),
												DESC.str(),
												(TemplateTypeEnum)TYPE.getInt(),
												PredefinedTemplateTypeEnum.ChallengeResponse,
												from,
												(TemplateFormatEnum)FORMAT.getInt(),
												System.Text.Encoding.Default,
												System.Text.Encoding.Default,
												System.Text.Encoding.Default,
												System.Text.Encoding.Default,
												subj,
												hml,
												rtf,
												plain,
												attachments).Id);
									}
								}
							}
						}

						t.skip(1);
					}

					t.close();

					_log.InfoFormat("{0} rows migrated.", st.Rows.Count);
				}
			}
			catch (Exception ex)
			{
				_log.Error(string.Format("Failed to migrate table '{0}'.", tableName), ex);
				Console.WriteLine(string.Format("Failed to migrate table '{0}'. Error:{1}", tableName, ex.ToString()));
			}
		}
	}
}
