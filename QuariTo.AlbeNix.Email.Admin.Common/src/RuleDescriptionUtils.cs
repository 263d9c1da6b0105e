/*
 * Builds the highlighted description text a hot-track control shows for the item being edited in a
 * wizard, where that item is a mail rule, a mail backup setting or a folder report. Each
 * Update*Description method assembles a string in which resource phrases are wrapped by InsertTag
 * as <HLGHname>…</HLGH> segments, then assigns it to HLText. The matching Update*DescriptionStatus
 * method passes a true or false flag to SetSelection for the same tag names, so a name used on one
 * side must be kept identical on the other. Every public method catches any exception and shows it
 * in an frmException dialog instead of rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Text;

using QuariTo.AlbeNix.Email.Data.Common;
using Ed = QuariTo.Editor;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
	/// <summary>
	/// All members are static and keep no state between calls; everything they read comes from the
	/// control and the ItemDataList passed in.
	/// </summary>
	public class RuleDescriptionUtils
	{
		/// <summary>
		/// Writes one line for the rule's type, users, excluded users and traffic direction, then
		/// one line per selected condition, exception, primary action and secondary action. If
		/// itemDataList.Object is not an IRule, the cast yields null, the first member access
		/// throws, and the catch shows the dialog while HLText keeps its previous value.
		/// </summary>
		public static void UpdateRuleDescription(QuariTo.Editor.resHotTrack hotTrackControl, ItemDataList itemDataList)
		{
			try
			{
				StringBuilder sb = new StringBuilder();

				// Each rule type has two intro wordings; the scheduled one is passed through
				// InsertTag under SCHEDULE, so only that variant carries a tag. Types not listed
				// fall to the generic wording in the default branch.
				switch ((itemDataList.Object as IRule).Type)
				{
					case RuleTypeEnum.Compression:
						if ((itemDataList.Object as IRule).Schedule != null)
							sb.Append(InsertTag(ResourceUtils.GetString("PP4_RULES_WIZARD_DESCRIPTION_CONSTANTS_THISCOMPRESSIONRULEISSCHEDULEDANDAPPLIESTO"), "SCHEDULE"));
						else
							sb.Append(ResourceUtils.GetString("PP4_RULES_WIZARD_DESCRIPTION_CONSTANTS_THISCOMPRESSIONRULEAPPLIESTO"));

						break;
					case RuleTypeEnum.Content:
						if ((itemDataList.Object as IRule).Schedule != null)
							sb.Append(InsertTag(ResourceUtils.GetString("PP4_RULES_WIZARD_DESCRIPTION_CONSTANTS_THISCONTENTRULEISSCHEDULEDANDAPPLIESTO"), "SCHEDULE"));
						else
							sb.Append(ResourceUtils.GetString("PP4_RULES_WIZARD_DESCRIPTION_CONSTANTS_THISCONTENTRULEAPPLIESTO"));

						break;
					case RuleTypeEnum.Disclaimer:
						if ((itemDataList.Object as IRule).Schedule != null)
							sb.Append(InsertTag(ResourceUtils.GetString("PP4_RULES_WIZARD_DESCRIPTION_CONSTANTS_THISDISCLAIMERRULEISSCHEDULEDANDAPPLIESTO"), "SCHEDULE"));
						else
							sb.Append(ResourceUtils.GetString("PP4_RULES_WIZARD_DESCRIPTION_CONSTANTS_THISDISCLAIMERRULEAPPLIESTO"));

						break;
					case RuleTypeEnum.File:
						if ((itemDataList.Object as IRule).Schedule != null)
							sb.Append(InsertTag(ResourceUtils.GetString("PP4_RULES_WIZARD_DESCRIPTION_CONSTANTS_THISFILERULEISSCHEDULEDANDAPPLIESTO"), "SCHEDULE"));
						else
							sb.Append(ResourceUtils.GetString("PP4_RULES_WIZARD_DESCRIPTION_CONSTANTS_THISFILERULEAPPLIESTO"));

						break;
					default:
						if ((itemDataList.Object as IRule).Schedule != null)
							sb.Append(InsertTag(ResourceUtils.GetString("PP4_RULES_WIZARD_DESCRIPTION_CONSTANTS_THISRULEISSCHEDULEDANDAPPLIESTO"), "SCHEDULE"));
						else
							sb.Append(ResourceUtils.GetString("PP4_RULES_WIZARD_DESCRIPTION_CONSTANTS_THISRULEAPPLIESTO"));

						break;
				}

				// Separates the intro from the users phrase that follows on the same line.
				sb.Append(" ");

				// A USERS segment is always written, in either the all-users or the selected-users
				// wording, so UpdateRuleDescriptionStatus can always set a flag for it.
				if ((itemDataList.Object as IRule).AllUsers)
				{
					sb.Append(InsertTag(ResourceUtils.GetString("PP4_RULES_WIZARD_DESCRIPTION_CONSTANTS_ALLUSERS"), "USERS"));
				}
				else
				{
					sb.Append(InsertTag(ResourceUtils.GetString("PP4_RULES_WIZARD_DESCRIPTION_CONSTANTS_SELECTEDUSERS"), "USERS"));
				}

				// The excluded-users clause is added only when the rule reports exclusions, and it
				// stays on the same line after a space.
				if ((itemDataList.Object as IRule).HasUserExclude)
				{
					sb.Append(" ");
					sb.Append(InsertTag(ResourceUtils.GetString("PP4_RULES_WIZARD_DESCRIPTION_CONSTANTS_EXCLUDEDUSERS"), "EXCLUDEDUSERS"));
				}

				// RuleDirectionEnum.All adds no traffic clause; every direction listed below maps
				// to its own phrase, each tagged TRAFFIC.
				if ((itemDataList.Object as IRule).Direction != RuleDirectionEnum.All)
				{
					sb.Append(" ");

					if ((itemDataList.Object as IRule).Direction == RuleDirectionEnum.Internally)
						sb.Append(InsertTag(ResourceUtils.GetString("PP4_RULES_WIZARD_DESCRIPTION_CONSTANTS_ANDCHECKSINTERNALLYSENTMESSAGES"), "TRAFFIC"));
					else if ((itemDataList.Object as IRule).Direction == RuleDirectionEnum.InternallyIn)
						sb.Append(InsertTag(ResourceUtils.GetString("PP4_RULES_WIZARD_DESCRIPTION_CONSTANTS_ANDCHECKSINTERNALLYRECEIVEDMESSAGES"), "TRAFFIC"));
					else if ((itemDataList.Object as IRule).Direction == RuleDirectionEnum.Externally)
						sb.Append(InsertTag(ResourceUtils.GetString("PP4_RULES_WIZARD_DESCRIPTION_CONSTANTS_ANDCHECKSEXTERNALLYSENTMESSAGES"), "TRAFFIC"));
					else if ((itemDataList.Object as IRule).Direction == RuleDirectionEnum.ExternallyIn)
						sb.Append(InsertTag(ResourceUtils.GetString("PP4_RULES_WIZARD_DESCRIPTION_CONSTANTS_ANDCHECKSEXTERNALLYRECEIVEDMESSAGES"), "TRAFFIC"));
					else if ((itemDataList.Object as IRule).Direction == RuleDirectionEnum.InternallyAndExternally)
						sb.Append(InsertTag(ResourceUtils.GetString("PP4_RULES_WIZARD_DESCRIPTION_CONSTANTS_ANDCHECKSINTERNALLYANDEXTERNALLYSENTMESSAGES"), "TRAFFIC"));
					else if ((itemDataList.Object as IRule).Direction == RuleDirectionEnum.InternallyAndExternallyIn)
						sb.Append(InsertTag(ResourceUtils.GetString("PP4_RULES_WIZARD_DESCRIPTION_CONSTANTS_ANDCHECKSINTERNALLYSENTANDEXTERNALLYRECEIVEDMESSAGES"), "TRAFFIC"));
					else if ((itemDataList.Object as IRule).Direction == RuleDirectionEnum.InternallyInAndExternally)
						sb.Append(InsertTag(ResourceUtils.GetString("PP4_RULES_WIZARD_DESCRIPTION_CONSTANTS_ANDCHECKSINTERNALLYRECEIVEDANDEXTERNALLYSENTMESSAGES"), "TRAFFIC"));
					else if ((itemDataList.Object as IRule).Direction == RuleDirectionEnum.InternallyAndExternallyInAndExternally)
						sb.Append(InsertTag(ResourceUtils.GetString("PP4_RULES_WIZARD_DESCRIPTION_CONSTANTS_ANDCHECKSINTERNALLYANDEXTERNALLYRECEIVEDMESSAGES"), "TRAFFIC"));
					else if ((itemDataList.Object as IRule).Direction == RuleDirectionEnum.AllInternalAndExternallySent)
						sb.Append(InsertTag(ResourceUtils.GetString("PP4_RULES_WIZARD_DESCRIPTION_CONSTANTS_ANDCHECKALLINTERNALANDEXTERNALLYSENTMESSAGES"), "TRAFFIC"));
					else if ((itemDataList.Object as IRule).Direction == RuleDirectionEnum.InboundIn)
						sb.Append(InsertTag(ResourceUtils.GetString("PP4_RULES_WIZARD_DESCRIPTION_CONSTANTS_ANDCHECKALLINTERNALANDEXTERNALLYRECEIVEDMESSAGES"), "TRAFFIC"));
					else if ((itemDataList.Object as IRule).Direction == RuleDirectionEnum.InternallyOutAndExternallyIn)
						sb.Append(InsertTag(ResourceUtils.GetString("PP4_RULES_WIZARD_DESCRIPTION_CONSTANTS_ANDCHECKINTERNALLYSENTANDALLEXTERNALMESSAGES"), "TRAFFIC"));
					else if ((itemDataList.Object as IRule).Direction == RuleDirectionEnum.InternallyInAndExternallyOut)
						sb.Append(InsertTag(ResourceUtils.GetString("PP4_RULES_WIZARD_DESCRIPTION_CONSTANTS_ANDCHECKINTERNALLYRECEIVEDANDALLEXTERNALMESSAGES"), "TRAFFIC"));
					else if ((itemDataList.Object as IRule).Direction == RuleDirectionEnum.Internal)
						sb.Append(InsertTag(ResourceUtils.GetString("PP4_RULES_WIZARD_DESCRIPTION_CONSTANTS_ANDCHECKALLINTERNALMESSAGES"), "TRAFFIC"));
					else if ((itemDataList.Object as IRule).Direction == RuleDirectionEnum.External)
						sb.Append(InsertTag(ResourceUtils.GetString("PP4_RULES_WIZARD_DESCRIPTION_CONSTANTS_ANDCHECKALLEXTERNALMESSAGES"), "TRAFFIC"));
					else if ((itemDataList.Object as IRule).Direction == RuleDirectionEnum.AllMessages)
						sb.Append(InsertTag(ResourceUtils.GetString("PP4_RULES_WIZARD_DESCRIPTION_CONSTANTS_ANDCHECKALLMESSAGES"), "TRAFFIC"));
				}

				if ((itemDataList.Object as IRule).HasConditions)
				{
					// firstWritten marks that the first selected condition has been written. It gets
					// "when", and every later one is prefixed by the rule's operator instead.
					bool firstWritten = false;

					// The loop walks the installation's full condition list, not a list owned by
					// the rule, and relies on ConditionSelected to pick out the ones that apply.
					// Output order therefore follows Conditions.Items.
					foreach (ICondition cnd in itemDataList.Installation.Conditions.Items)
					{
						if (cnd.ConditionSelected)
						{
							// Each selected condition starts a new line. With And as the operator
							// and three conditions A, B and C selected, the result is "\nwhen
							// A\nand B\nand C", in the resource wording.
							sb.Append("\n");

							if (!firstWritten)
							{
								sb.Append(ResourceUtils.GetString("PP4_RULES_WIZARD_DESCRIPTION_CONSTANTS_WHEN"));

								firstWritten = true;
							}
							else
							{
								// The rule's single ConditionOperator joins every pair, so mixed
								// and/or chains cannot be expressed in this text.
								switch ((itemDataList.Object as IRule).ConditionOperator)
								{
									case ConditionOperatorEnum.Or:
										sb.Append(ResourceUtils.GetString("PP4_RULES_WIZARD_DESCRIPTION_CONSTANTS_OR"));
										break;
									case ConditionOperatorEnum.And:
										sb.Append(ResourceUtils.GetString("PP4_RULES_WIZARD_DESCRIPTION_CONSTANTS_AND"));
										break;
								}
							}

							sb.Append(" ");

							// The tag name is the condition's constant as a string, which is the
							// name the status method later flags. When the condition needs data
							// and has it, the selected wording is used with the data description
							// inserted; otherwise the unselected wording appears as a placeholder.
							if (cnd.NeedData && cnd.ConditionHasData)
								sb.Append(InsertTag(cnd.SelectedDescription, cnd.ConditionConstant.ToString(), cnd.ConditionDataDescription));
							else
								sb.Append(InsertTag(cnd.UnselectedDescription, cnd.ConditionConstant.ToString()));
						}
					}
				}

				// Same layout as the conditions block, but driven by ExceptionSelected,
				// ExceptionOperator and ExceptionConstant, so one condition may show in both
				// blocks under two different tag names.
				if ((itemDataList.Object as IRule).HasExceptions)
				{
					bool firstWritten = false;

					foreach (ICondition cnd in itemDataList.Installation.Conditions.Items)
					{
						if (cnd.ExceptionSelected)
						{
							sb.Append("\n");

							if (!firstWritten)
							{
								sb.Append(ResourceUtils.GetString("PP4_RULES_WIZARD_DESCRIPTION_CONSTANTS_EXCEPTIF"));

								firstWritten = true;
							}
							else
							{
								switch ((itemDataList.Object as IRule).ExceptionOperator)
								{
									case ConditionOperatorEnum.Or:
										sb.Append(ResourceUtils.GetString("PP4_RULES_WIZARD_DESCRIPTION_CONSTANTS_OR"));
										break;
									case ConditionOperatorEnum.And:
										sb.Append(ResourceUtils.GetString("PP4_RULES_WIZARD_DESCRIPTION_CONSTANTS_AND"));
										break;
								}
							}

							sb.Append(" ");

							if (cnd.NeedData && cnd.ExceptionHasData)
								sb.Append(InsertTag(cnd.SelectedDescription, cnd.ExceptionConstant.ToString(), cnd.ExceptionDataDescription));
							else
								sb.Append(InsertTag(cnd.UnselectedDescription, cnd.ExceptionConstant.ToString()));
						}
					}
				}

				// A Deliver primary action writes no "then" line at all; any other action gets a
				// new line starting with the THEN phrase.
				if ((itemDataList.Object as IRule).PrimaryAction != RuleActionEnum.Deliver)
				{
					sb.Append("\n");
					sb.Append(ResourceUtils.GetString("PP4_RULES_WIZARD_DESCRIPTION_CONSTANTS_THEN"));
					sb.Append(" ");

					switch ((itemDataList.Object as IRule).PrimaryAction)
					{
						case RuleActionEnum.Quarantine:
							sb.Append(InsertTag(ResourceUtils.GetString("PP4_RULES_ACTIONS_FRMPRIMOVE_LBLDELIVER"), "PRIMARY_ACTION"));
							break;
						case RuleActionEnum.Move:
							// Move and Redirect pick their wording from whether PrimaryActionData
							// is null or empty; when it is set, PrimaryActionDataDescription fills
							// the PRIMARY_ACTION segment.
							if (string.IsNullOrEmpty((itemDataList.Object as IRule).PrimaryActionData))
								sb.Append(InsertTag(ResourceUtils.GetString("PP4_RULES_ACTIONS_PRIMOVE_UNSELECTED_DESC"), "PRIMARY_ACTION"));
							else
								sb.Append(InsertTag(ResourceUtils.GetString("PP4_RULES_ACTIONS_PRIMOVE_SELECTED_DESC"), "PRIMARY_ACTION", (itemDataList.Object as IRule).PrimaryActionDataDescription));
							break;
						case RuleActionEnum.Redirect:
							if (string.IsNullOrEmpty((itemDataList.Object as IRule).PrimaryActionData))
								sb.Append(InsertTag(ResourceUtils.GetString("PP4_RULES_ACTIONS_PRIREDIRECT_UNSELECTED_DESC"), "PRIMARY_ACTION"));
							else
								sb.Append(InsertTag(ResourceUtils.GetString("PP4_RULES_ACTIONS_PRIREDIRECT_SELECTED_DESC"), "PRIMARY_ACTION", (itemDataList.Object as IRule).PrimaryActionDataDescription));
							break;
					}
				}

				// Every selected secondary action is joined with AND on its own line, whatever the
				// rule's condition operator, and is tagged with its constant's string form.
				if ((itemDataList.Object as IRule).HasSecondaryActions)
				{
					// CustomSortedItems decides the order in which the actions are listed.
					foreach (IAction action in itemDataList.Installation.Actions.CustomSortedItems)
					{
						if (action.Selected)
						{
							sb.Append("\n");
							sb.Append(ResourceUtils.GetString("PP4_RULES_WIZARD_DESCRIPTION_CONSTANTS_AND"));
							sb.Append(" ");

							if (action.NeedData && action.HasData)
								sb.Append(InsertTag(action.SelectedDescription, action.Constant.ToString(), action.DataDescription));
							else
								sb.Append(InsertTag(action.UnselectedDescription, action.Constant.ToString()));
						}
					}
				}

				// HLText is assigned only after the whole string is built, so an exception
				// part-way through leaves the control's previous text in place.
				hotTrackControl.HLText = sb.ToString();
			}
			catch (Exception err)
			{
				// Exceptions end here instead of propagating, so callers get no sign of failure
				// beyond this dialog.
				frmException frmErr = new frmException(err);
				frmErr.ShowDialog();
			}
		}

		/// <summary>
		/// Builds the description for a mail backup setting: the Object is an ISetting whose Data
		/// is the IMailBackup read throughout. It writes only the users scope, conditions and
		/// exceptions, with no direction or action lines.
		/// </summary>
		public static void UpdateArchiveRuleDescription(QuariTo.Editor.resHotTrack hotTrackControl, ItemDataList itemDataList)
		{
			try
			{
				StringBuilder sb = new StringBuilder();

				// Selected tags the whole sentence as USERS. All writes plain text and adds a
				// USERS-tagged except-for clause only when AdditionalObjects holds a non-empty
				// "USERS" list. Other scope values write nothing here.
				switch(((itemDataList.Object as ISetting).Data as IMailBackup).UserScope)
				{
					case MailBackupUserScopeEnum.Selected:
						sb.Append(InsertTag(ResourceUtils.GetString("PP4_MAILBACKUP_WIZARD_DESCRIPTION_CONSTANTS_ARCHIVEMESSAGESELECTED"), "USERS"));
						break;
					case MailBackupUserScopeEnum.All:
						sb.Append(ResourceUtils.GetString("PP4_MAILBACKUP_WIZARD_DESCRIPTION_CONSTANTS_ARCHIVEMESSAGEALLUSERS"));
						
						if(itemDataList.AdditionalObjects.ContainsKey("USERS") && (itemDataList.AdditionalObjects["USERS"] as List<object>).Count > 0)
						{
							sb.Append(" ");
							sb.Append(InsertTag(ResourceUtils.GetString("PP4_MAILBACKUP_WIZARD_DESCRIPTION_CONSTANTS_EXCEPTFORSELECTED"), "USERS"));
						}

						break;
				}

				// Conditions and exceptions follow the same line-per-item scheme as
				// UpdateRuleDescription, but take their operators from the backup object rather
				// than from an IRule.
				if(((itemDataList.Object as ISetting).Data as IMailBackup).HasConditions)
				{
					bool firstWritten = false;

					foreach(ICondition cnd in itemDataList.Installation.Conditions.Items)
					{
						if(cnd.ConditionSelected)
						{
							sb.Append("\n");

							if(!firstWritten)
							{
								sb.Append(ResourceUtils.GetString("PP4_RULES_WIZARD_DESCRIPTION_CONSTANTS_WHEN"));

								firstWritten = true;
							}
							else
							{
								switch(((itemDataList.Object as ISetting).Data as IMailBackup).ConditionOperator)
								{
									case ConditionOperatorEnum.Or:
										sb.Append(ResourceUtils.GetString("PP4_RULES_WIZARD_DESCRIPTION_CONSTANTS_OR"));
										break;
									case ConditionOperatorEnum.And:
										sb.Append(ResourceUtils.GetString("PP4_RULES_WIZARD_DESCRIPTION_CONSTANTS_AND"));
										break;
								}
							}

							sb.Append(" ");

							if(cnd.NeedData && cnd.ConditionHasData)
								sb.Append(InsertTag(cnd.SelectedDescription, cnd.ConditionConstant.ToString(), cnd.ConditionDataDescription));
							else
								sb.Append(InsertTag(cnd.UnselectedDescription, cnd.ConditionConstant.ToString()));
						}
					}
				}

				if(((itemDataList.Object as ISetting).Data as IMailBackup).HasExceptions)
				{
					bool firstWritten = false;

					foreach(ICondition cnd in itemDataList.Installation.Conditions.Items)
					{
						if(cnd.ExceptionSelected)
						{
							sb.Append("\n");

							if(!firstWritten)
							{
								sb.Append(ResourceUtils.GetString("PP4_RULES_WIZARD_DESCRIPTION_CONSTANTS_EXCEPTIF"));

								firstWritten = true;
							}
							else
							{
								switch(((itemDataList.Object as ISetting).Data as IMailBackup).ExceptionOperator)
								{
									case ConditionOperatorEnum.Or:
										sb.Append(ResourceUtils.GetString("PP4_RULES_WIZARD_DESCRIPTION_CONSTANTS_OR"));
										break;
									case ConditionOperatorEnum.And:
										sb.Append(ResourceUtils.GetString("PP4_RULES_WIZARD_DESCRIPTION_CONSTANTS_AND"));
										break;
								}
							}

							sb.Append(" ");

							if(cnd.NeedData && cnd.ExceptionHasData)
								sb.Append(InsertTag(cnd.SelectedDescription, cnd.ExceptionConstant.ToString(), cnd.ExceptionDataDescription));
							else
								sb.Append(InsertTag(cnd.UnselectedDescription, cnd.ExceptionConstant.ToString()));
						}
					}
				}

				hotTrackControl.HLText = sb.ToString();
			}
			catch(Exception err)
			{
				frmException frmErr = new frmException(err);
				frmErr.ShowDialog();
			}
		}

		/// <summary>
		/// Builds the folder report description from the IFolderReport in Object and from which
		/// keys are present in AdditionalObjects. The folder and interval parts are keyed on the
		/// presence of keys, not on their values.
		/// </summary>
		public static void UpdateFolderReportDescription(QuariTo.Editor.resHotTrack hotTrackControl, ItemDataList itemDataList)
		{
			try
			{
				StringBuilder sb = new StringBuilder();

				// The job intro is followed directly by the USERS segment with no separator added
				// here.
				sb.Append(ResourceUtils.GetString("PP4_MAILBACKUP_WIZARD_FOLDER_DESCRIPTION_CONSTANTS_THISJOB"));

				if ((itemDataList.Object as IFolderReport).AllUsers)
				{
					sb.Append(InsertTag(ResourceUtils.GetString("PP4_MAILBACKUP_WIZARD_FOLDER_DESCRIPTION_CONSTANTS_ALLUSERS"), "USERS"));
				}
				else
				{
					sb.Append(InsertTag(ResourceUtils.GetString("PP4_MAILBACKUP_WIZARD_FOLDER_DESCRIPTION_CONSTANTS_SELECTEDUSERS"), "USERS"));
				}

				// The excluded-users clause needs an "EXCLUDE_USERS" entry that is a
				// List<ILicensedUser> with at least one element.
				if(itemDataList.AdditionalObjects.ContainsKey("EXCLUDE_USERS") && (itemDataList.AdditionalObjects["EXCLUDE_USERS"] as List<ILicensedUser>).Count > 0)
				{
					sb.Append(" ");
					sb.Append(InsertTag(ResourceUtils.GetString("PP4_MAILBACKUP_WIZARD_FOLDER_DESCRIPTION_CONSTANTS_EXCLUDEDUSERS"), "EXCLUDEDUSERS"));
				}

				// Only the presence of "STEP_FOLDERS" is checked; its value is never read. Without
				// it, both the folder phrase and the interval line are skipped.
				if(itemDataList.AdditionalObjects.ContainsKey("STEP_FOLDERS"))
				{
					sb.Append(" ");

					if((itemDataList.Object as IFolderReport).AllFolders)
						sb.Append(InsertTag(ResourceUtils.GetString("PP4_MAILBACKUP_WIZARD_FOLDER_DESCRIPTION_CONSTANTS_ANDINCLUDESALLFOLDERS"), "FOLDERS"));
					else
						sb.Append(InsertTag(ResourceUtils.GetString("PP4_MAILBACKUP_WIZARD_FOLDER_DESCRIPTION_CONSTANTS_ANDINCLUDESSELFOLDERS"), "FOLDERS"));

					// The interval line is nested inside the folder check, so "GEN_INTERVAL" has
					// an effect only when "STEP_FOLDERS" is also present.
					if(itemDataList.AdditionalObjects.ContainsKey("GEN_INTERVAL"))
					{
						sb.Append("\n");

						// All three intervals share one schedule sentence; the interval's
						// combo-box wording, lowercased, is inserted as the INTERVAL segment's
						// text through the three-argument InsertTag.
						switch((itemDataList.Object as IFolderReport).GenerateInterval)
						{
							case FolderReportGenerateIntervalEnum.Hourly:
								sb.Append(InsertTag(ResourceUtils.GetString("PP4_MAILBACKUP_WIZARD_FOLDER_DESCRIPTION_CONSTANTS_REPORTWILLBEGENERATEDUSINGCHEDULE"), "INTERVAL", ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_STEP5_COMBOSENDREPORT_HOURLY").ToLower()));
								break;
							case FolderReportGenerateIntervalEnum.Daily:
								sb.Append(InsertTag(ResourceUtils.GetString("PP4_MAILBACKUP_WIZARD_FOLDER_DESCRIPTION_CONSTANTS_REPORTWILLBEGENERATEDUSINGCHEDULE"), "INTERVAL", ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_STEP5_COMBOSENDREPORT_DAILY").ToLower()));
								break;
							case FolderReportGenerateIntervalEnum.Weekly:
								sb.Append(InsertTag(ResourceUtils.GetString("PP4_MAILBACKUP_WIZARD_FOLDER_DESCRIPTION_CONSTANTS_REPORTWILLBEGENERATEDUSINGCHEDULE"), "INTERVAL", ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_STEP5_COMBOSENDREPORT_WEEKLY").ToLower()));
								break;
						}
					}
				}

				hotTrackControl.HLText = sb.ToString();
			}
			catch (Exception err)
			{
				frmException frmErr = new frmException(err);
				frmErr.ShowDialog();
			}
		}

		/// <summary>
		/// Sets a flag for each tag that UpdateRuleDescription can write. A true flag means the
		/// segment is complete, and a false flag means it still needs input.
		/// </summary>
		public static void UpdateRuleDescriptionStatus(QuariTo.Editor.resHotTrack hotTrackControl, ItemDataList itemDataList)
		{
			try
			{
				// SCHEDULE is flagged true only when the rule has a schedule, which is also the
				// only case in which the description writes that tag.
				hotTrackControl.SetSelection("SCHEDULE", (itemDataList.Object as IRule).Schedule != null);

				// With AllUsers the USERS segment is complete; otherwise it counts as complete
				// only if AdditionalObjects holds a "USERS" list with at least one entry.
				if ((itemDataList.Object as IRule).AllUsers)
				{
					hotTrackControl.SetSelection("USERS", true);
				}
				else
				{
					if (itemDataList.AdditionalObjects.ContainsKey("USERS"))
						hotTrackControl.SetSelection("USERS", (itemDataList.AdditionalObjects["USERS"] as List<object>).Count > 0);
					else
						hotTrackControl.SetSelection("USERS", false);
				}

				// EXCLUDEDUSERS and TRAFFIC are flagged true unconditionally, since those phrases
				// need no further input.
				hotTrackControl.SetSelection("EXCLUDEDUSERS", true);

				hotTrackControl.SetSelection("TRAFFIC", true);

				// One pass over the condition list covers both conditions and exceptions. A
				// condition that needs data is flagged by its HasData value, and one that needs
				// none is always true.
				if ((itemDataList.Object as IRule).HasConditions || (itemDataList.Object as IRule).HasExceptions)
				{
					foreach (ICondition cnd in itemDataList.Installation.Conditions.Items)
					{
						if (cnd.ConditionSelected)
							hotTrackControl.SetSelection(cnd.ConditionConstant.ToString(), cnd.NeedData ? cnd.ConditionHasData : true);

						if (cnd.ExceptionSelected)
							hotTrackControl.SetSelection(cnd.ExceptionConstant.ToString(), cnd.NeedData ? cnd.ExceptionHasData : true);
					}
				}

				// This matches the description's wording choice: Quarantine is always complete,
				// while Move and Redirect are complete only once PrimaryActionData is non-empty.
				if ((itemDataList.Object as IRule).PrimaryAction != RuleActionEnum.Deliver)
				{
					hotTrackControl.SetSelection(
						"PRIMARY_ACTION",
						(itemDataList.Object as IRule).PrimaryAction == RuleActionEnum.Quarantine ||
						!string.IsNullOrEmpty((itemDataList.Object as IRule).PrimaryActionData)
					);
				}

				// Secondary actions use the same rule as conditions: if data is needed, the flag
				// is HasData; if not, the flag is true.
				if ((itemDataList.Object as IRule).HasSecondaryActions)
				{
					foreach (IAction action in itemDataList.Installation.Actions.CustomSortedItems)
					{
						if (action.Selected)
							hotTrackControl.SetSelection(action.Constant.ToString(), action.NeedData ? action.HasData : true);
					}
				}
			}
			catch (Exception err)
			{
				frmException frmErr = new frmException(err);
				frmErr.ShowDialog();
			}
		}

		/// <summary>
		/// The USERS segment of a backup description is always flagged true, whatever its scope or
		/// the "USERS" list. Conditions and exceptions are flagged as in
		/// UpdateRuleDescriptionStatus.
		/// </summary>
		public static void UpdateArchiveRuleDescriptionStatus(QuariTo.Editor.resHotTrack hotTrackControl, ItemDataList itemDataList)
		{
			try
			{
				hotTrackControl.SetSelection("USERS", true);

				if(((itemDataList.Object as ISetting).Data as IMailBackup).HasConditions || ((itemDataList.Object as ISetting).Data as IMailBackup).HasExceptions)
				{
					foreach(ICondition cnd in itemDataList.Installation.Conditions.Items)
					{
						if(cnd.ConditionSelected)
							hotTrackControl.SetSelection(cnd.ConditionConstant.ToString(), cnd.NeedData ? cnd.ConditionHasData : true);

						if(cnd.ExceptionSelected)
							hotTrackControl.SetSelection(cnd.ExceptionConstant.ToString(), cnd.NeedData ? cnd.ExceptionHasData : true);
					}
				}
			}
			catch(Exception err)
			{
				frmException frmErr = new frmException(err);
				frmErr.ShowDialog();
			}
		}

		/// <summary>
		/// Flags the segments written by UpdateFolderReportDescription; USERS follows the same
		/// AllUsers or "USERS" list test as for rules.
		/// </summary>
		public static void UpdateFolderReportDescriptionStatus(QuariTo.Editor.resHotTrack hotTrackControl, ItemDataList itemDataList)
		{
			try
			{
				if ((itemDataList.Object as IFolderReport).AllUsers)
				{
					hotTrackControl.SetSelection("USERS", true);
				}
				else
				{
					if (itemDataList.AdditionalObjects.ContainsKey("USERS"))
						hotTrackControl.SetSelection("USERS", (itemDataList.AdditionalObjects["USERS"] as List<object>).Count > 0);
					else
						hotTrackControl.SetSelection("USERS", false);
				}

				hotTrackControl.SetSelection("EXCLUDEDUSERS", true);

				// When AllFolders is false, FOLDERS is complete only if "SEL_FOLDERS" holds a
				// non-empty List<IMonitoringFolder>, which is a different key from the
				// "STEP_FOLDERS" presence check used by the description.
				if ((itemDataList.Object as IFolderReport).AllFolders)
				{
					hotTrackControl.SetSelection("FOLDERS", true);
				}
				else
				{
					if(itemDataList.AdditionalObjects.ContainsKey("SEL_FOLDERS"))
						hotTrackControl.SetSelection("FOLDERS", (itemDataList.AdditionalObjects["SEL_FOLDERS"] as List<IMonitoringFolder>).Count > 0);
					else
						hotTrackControl.SetSelection("FOLDERS", false);
				}

				// INTERVAL is always flagged true, since every interval case writes a filled-in
				// value.
				hotTrackControl.SetSelection("INTERVAL", true);
			}
			catch (Exception err)
			{
				frmException frmErr = new frmException(err);
				frmErr.ShowDialog();
			}
		}

		/// <summary>
		/// Turns each angle-bracketed part of a resource string into a named highlight segment. For
		/// example, "applies to &lt;all users&gt;" with tagname USERS becomes "applies to
		/// &lt;HLGHUSERS&gt;all users&lt;/HLGH&gt;". If sourcestring is null, Replace throws, the
		/// dialog is shown and null is returned, and StringBuilder.Append adds nothing for null.
		/// </summary>
		private static string InsertTag(string sourcestring, string tagname)
		{
			string resultstring = sourcestring;
			try
			{
				// The brackets are first swapped for temporary markers so that the '>' inside the
				// newly written "<HLGH…>" tag is not itself replaced by the closing-tag step.
				resultstring = resultstring.Replace("<", "~~(");
				resultstring = resultstring.Replace(">", ")~~");

				resultstring = resultstring.Replace("~~(", "<HLGH"+tagname+">");
				resultstring = resultstring.Replace(")~~", "</HLGH>");
			}
			catch (Exception err)
			{
				frmException frmErr = new frmException(err);
				frmErr.ShowDialog();
			}

			return resultstring;
		}

		/// <summary>
		/// Same tagging as the two-argument overload, then replaces the text inside the first
		/// tagged segment with desc. For example, "move to &lt;a folder&gt;" with tag
		/// PRIMARY_ACTION and desc "Archive" becomes "move to
		/// &lt;HLGHPRIMARY_ACTION&gt;Archive&lt;/HLGH&gt;".
		/// </summary>
		private static string InsertTag(string sourcestring, string tagname, string desc)
		{
			string resultstring = sourcestring;
			try
			{
				resultstring = resultstring.Replace("<", "~~(");
				resultstring = resultstring.Replace(">", ")~~");

				resultstring = resultstring.Replace("~~(", "<HLGH" + tagname + ">");
				resultstring = resultstring.Replace(")~~", "</HLGH>");

				// An empty desc leaves the resource's placeholder text in place; only the first
				// segment is ever filled, even when the string has several.
				if (resultstring.IndexOf(">") != -1 && desc.Length > 0)
				{
					int idx = resultstring.IndexOf(">");
					// For a source with balanced brackets, the first '>' ends the opening tag and
					// the next '<' starts its "</HLGH>", so the text between them is exactly the
					// segment's content.
					int idx2 = resultstring.IndexOf("<", idx + 1);

					string newStr = resultstring.Substring(0, idx + 1);
					newStr += desc;
					newStr += resultstring.Substring(idx2);

					resultstring = newStr;
				}
			}
			catch (Exception err)
			{
				frmException frmErr = new frmException(err);
				frmErr.ShowDialog();
			}
			return resultstring;
		}

	}
}
