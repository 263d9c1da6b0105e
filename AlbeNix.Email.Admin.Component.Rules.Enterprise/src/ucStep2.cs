using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Reflection;

using QuariTo.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Admin.Common;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// Summary description for ucStep2.
	/// </summary>
	public class ucStep2 : ucBaseWizard
	{
		#region member variables
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panelClient;
		private Xceed.Grid.GridControl gridItems;
		private Xceed.Grid.Column colName;
		private Xceed.Grid.Column colEmail;
		private Xceed.Grid.Column colImage;
		private Xceed.Grid.DataRow dataRowTemplate1;
		private Xceed.Grid.DataCell celldataRowTemplate1column1;
		private Xceed.Grid.DataCell celldataRowTemplate1column11;
		private Xceed.Grid.DataCell celldataRowTemplate1column13;
		private Xceed.Grid.ColumnManagerRow columnManagerRow1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column11;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column13;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column12;
		private Xceed.Grid.DataCell celldataRowTemplate1column12;
		private System.Windows.Forms.Panel panelUserOptions;
		private System.Windows.Forms.RadioButton radioAllUsers;
		private System.Windows.Forms.RadioButton radioSelUsers;
		private Xceed.Grid.Column colType;
		private System.Windows.Forms.ImageList imagelistItems;
		private System.Windows.Forms.Panel panelUsers_Buttons;
		private Xceed.Editors.WinButton btnExcept;
		private Xceed.Editors.WinPanel winPanel2;
		private Xceed.Editors.WinButton btnRemoveUser;
		private System.Windows.Forms.Panel panelUsers_sep1;
		private Xceed.Grid.Editors.TextEditor textEditor1;
		private Xceed.Grid.Editors.TextEditor textEditor2;
		private Xceed.Grid.Viewers.NumericViewer numericViewer1;
		private Xceed.Grid.Editors.NumericEditor numericEditor1;
		private Xceed.Grid.Editors.TextEditor textEditor3;
		private Xceed.Grid.Editors.TextEditor textEditor4;
		private PictureBox picCaption;
		private Xceed.Editors.WinButton btnAdd;
		private Xceed.Editors.WinPanel winPanel1;
		#endregion // member variables

		#region ucStep2
		/// <summary>
		/// ucStep2
		/// </summary>
		public ucStep2()
		{
			try
			{
				// init view
				InitializeComponent();
				// Font and saved size are applied after InitializeComponent, so they override the
				// designer's defaults.
				FontUtils.UpdateFont(this);
				LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);
				// texts
				radioAllUsers.Text = ResourceUtils.GetString("PP4_RULES_WIZARD_STEP2_RADIOALLUSERS");
				radioSelUsers.Text = ResourceUtils.GetString("PP4_RULES_WIZARD_STEP2_RADIOSELUSERS");
				colName.Title = ResourceUtils.GetString("PP4_RULES_WIZARD_STEP2_COLNAME");
				colType.Title = ResourceUtils.GetString("PP4_RULES_WIZARD_STEP2_COLTYPE");
				colEmail.Title = ResourceUtils.GetString("PP4_RULES_WIZARD_STEP2_COLEMAIL");
				// image lists
				colImage.CellViewer = new XceedImageViewer(imagelistItems);
				// texts and images
				btnAdd.Text = ResourceUtils.GetString("BTN_ADD");
				btnRemoveUser.Text = ResourceUtils.GetString("BTN_REMOVE");
				btnExcept.Text = ResourceUtils.GetString("BTN_EXCEPT");
			}
			catch (Exception ex)
			{
				frmException frmEx = new frmException(ex);
				frmEx.ShowDialog();
			}
		}
		#endregion

		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
				if( disposing )
				{
					// The control size is saved before the components are disposed, while the
					// layout still holds its values.
					LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);

					if (components != null) 
					{
						components.Dispose();
					}
				}
				base.Dispose(disposing);
			}
			catch (Exception ex)
			{
				frmException frmEx = new frmException(ex);
				frmEx.ShowDialog();
			}
		}
		#endregion

		#region Init
		/// <summary>
		/// Init
		/// </summary>
		public override void Init(out string Title, out string TitleDesc, out string InformationText, out Image WizardImage, out Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
		{
			// Step 2 of 8: users. Back returns to the rule type page.
			StepIndex = 2;
			StepCount = 8;
			Title = ResourceUtils.GetString("PP4_RULES_WIZARD_STEP2_TITLE");
			TitleDesc = ResourceUtils.GetString("PP4_RULES_WIZARD_STEP2_TITLEDESC");
			InformationText = "";
			WizardImage = picCaption.Image;
			PropertiesImage = picCaption.Image;
			EnableBack = true;
			EnableNext = true;
			try
			{
				// init data
				if (ItemDataList.Object == null)
				{
					// A rule that has no object yet gets default values. It is a general rule that
					// applies in every direction, to all users, and continues to later rules.
					ItemDataList.Object = new TableRule.Rule(
						Folder.Installation, Folder,
						-1, -1, 
						"", "", "",
						RuleTypeEnum.General,
						true,
						true, true, false, RuleDirectionEnum.Internal | RuleDirectionEnum.Incoming | RuleDirectionEnum.Outgoing,
						false, ConditionOperatorEnum.And,
						false, ConditionOperatorEnum.And,
						null,
						RuleActionEnum.Continue,
						"", "",
						false,
						true,
						new UserModification(Installation.User, DateTime.Now), new UserModification(Installation.User, DateTime.Now));
				}
				// properties
				if (PropertiesMode)
				{
					(this.FindForm() as frmProperties).ShowDescription = true;
					(this.FindForm() as frmProperties).DescriptionControl.RangeClick += new QuariTo.Editor.RangeClickEventHandler(ComponentRuleDescriptionUtils.Description_RangeClick);
				}
				else
				{
					(this.FindForm() as frmWizard).ShowDescription = true;
					(this.FindForm() as frmWizard).DescriptionControl.RangeClick += new QuariTo.Editor.RangeClickEventHandler(ComponentRuleDescriptionUtils.Description_RangeClick);
				}
				// The system parameter forbids "all users" rules. It disables the option and
				// clears AllUsers on the rule itself, so a stored all-users rule opens in
				// selected-users mode.
				if (Installation.GetSystemParameter("SYS_RULE_NO_ALL_USERS", false))
				{
					radioAllUsers.Enabled = false;
					radioAllUsers.Checked = false;
					(ItemDataList.Object as IRule).AllUsers = false;
				}
				// The grid is filled from USERS only when the rule is not for all users. In
				// all-users mode any stored rows are not shown.
				if ((ItemDataList.Object as IRule).AllUsers)
				{
					radioAllUsers.Checked = true;
				}
				else
				{
					if (ItemDataList.AdditionalObjects.ContainsKey("USERS"))
					{
						foreach (ILicensedUser licensedUser in (ItemDataList.AdditionalObjects["USERS"] as List<object>))
						{
							Xceed.Grid.DataRow newDataRow = gridItems.DataRows.AddNew();
							// The user type, cast to int, is the index into imagelistItems that
							// the image column viewer draws.
							newDataRow.Cells["IMAGE"].Value = (int)licensedUser.Type;
							newDataRow.Cells["NAME"].Value = licensedUser.Name;
							newDataRow.Cells["TYPE"].Value = licensedUser.TypeString;
							newDataRow.Cells["EMAIL"].Value = licensedUser.EmailAddress;
							newDataRow.Tag = licensedUser;
							newDataRow.EndEdit();
						}
					}
					radioSelUsers.Checked = true;
				}

				// description
				UpdateRuleDescription(RuleDescriptionTypeEnum.Full, false);
			}
			catch (Exception ex)
			{
				frmException frmEx = new frmException(ex);
				frmEx.ShowDialog();
			}
		}
		#endregion
		#region ValidateData
		/// <summary>
		/// ValidateData
		/// </summary>
		public override bool ValidateData(bool ShowMessages)
		{
			try
			{
				// remove references from previous runs
				if (ItemDataList.AdditionalObjects.ContainsKey("USERS"))
				{
					// remove references from last run
					ItemDataList.AdditionalObjects.Remove("USERS");
				}
				// The USERS entry is rebuilt from the grid rows on every call, so it always
				// mirrors what the grid shows. The old entry is removed just above so the key is
				// never added twice.
				ItemDataList.AdditionalObjects.Add("USERS", XceedUtils.GetAllRowsColumn(gridItems.DataRows, null, false));

				(ItemDataList.Object as IRule).AllUsers = radioAllUsers.Checked;
				(ItemDataList.Object as IRule).HasUserExclude = 
					ItemDataList.AdditionalObjects.ContainsKey("EXCLUDE_USERS") && 
					(ItemDataList.AdditionalObjects["EXCLUDE_USERS"] as List<ILicensedUser>).Count > 0;

				(ItemDataList.Object as IRule).RuleDescription = RuleDescription;

				// Only the "selected users" mode needs at least one row. In "all users" mode an
				// empty grid is accepted.
				if (radioSelUsers.Checked && XceedUtils.GetAllRowsColumn(gridItems.DataRows, null, false).Count == 0)
				{
					if (ShowMessages)
					{
						MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_RULES_WIZARD_STEP2_VALIDATION_NOUSERSELECTED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					return false;
				}
			}
			catch (Exception ex)
			{
				frmException frmEx = new frmException(ex);
				frmEx.ShowDialog();
			}
			return true;
		}
		#endregion
		public override ucBaseWizard GetPrevStep()
		{
			return new ucStep1();
		}
		#region GetNextStep
		/// <summary>
		/// GetNextStep
		/// </summary>
		public override ucBaseWizard GetNextStep()
		{
			try
			{
				return new ucStep3();
			}
			catch (Exception ex)
			{
				frmException frmEx = new frmException(ex);
				frmEx.ShowDialog();
			}
			return null;
		}
		#endregion
		#region Leaving
		/// <summary>
		/// Leaving
		/// </summary>
		public override void Leaving()
		{
			// Removes the RangeClick handler that Init attached. An equal delegate to the same
			// static method is enough for removal, which keeps the handler from being attached
			// again each time the page is shown.
			if (PropertiesMode)
			{
				(this.FindForm() as frmProperties).DescriptionControl.RangeClick -= new QuariTo.Editor.RangeClickEventHandler(ComponentRuleDescriptionUtils.Description_RangeClick);
			}
			else
			{
				(this.FindForm() as frmWizard).DescriptionControl.RangeClick -= new QuariTo.Editor.RangeClickEventHandler(ComponentRuleDescriptionUtils.Description_RangeClick);
			}
		}		
		#endregion

		#region deal with property data loading and saving		

		#region LoadPropertyData
		/// <summary>
		/// LoadPropertyData
		/// </summary>
		public override bool LoadPropertyData(Object Item)
		{
			try
			{
				using (ProgressForm progressForm = new ProgressForm(ResourceUtils.GetString("PROGRESSFORM_DEFAULT_LOADING"), false))
				{
					// item
					ItemDataList.Object = (IRule)Item;
					// The creation and modification stamps are copied so the wizard shows the
					// stored rule's history, not new stamps.
					ItemDataList.Created = (Item as IRule).Created;
					ItemDataList.LastModified = (Item as IRule).LastModified;
					
					// actions
					using (TableRuleAction tableRuleAction = new TableRuleAction(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
					{
						List<IRuleAction> actions = new List<IRuleAction>();
						foreach (IRuleAction action in tableRuleAction.RuleActions((IRule)Item))
						{
							// Marking each stored action as selected in the shared catalog lets
							// later pages show the rule's current choices. SavePropertyData reads
							// these flags back.
							Installation.Actions.SetSelection(action);
							actions.Add(action);
						}
						ItemDataList.AdditionalObjects["ACTIONS"] = actions;
					}
					
					// conditions/exceptions
					using (TableRuleCondition tableRuleCondition = new TableRuleCondition(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
					{
						List<IRuleCondition> conditions = new List<IRuleCondition>();
						List<IRuleCondition> exceptions = new List<IRuleCondition>();
						foreach (IRuleCondition cond in tableRuleCondition.RuleConditionsAndExceptions((IRule)Item))
						{
							Installation.Conditions.SetSelection(cond);
							// Every type other than Condition is treated as an exception.
							if (cond.Type == RuleConditionTypeEnum.Condition)
							{
								conditions.Add(cond);
							}
							else
							{
								exceptions.Add(cond);
							}
						}
						ItemDataList.AdditionalObjects["CONDITIONS"] = conditions;
						ItemDataList.AdditionalObjects["EXCEPTIONS"] = exceptions;
					}

					// users
					using (TableRuleUser tableRuleUser = new TableRuleUser(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
					{
						List<Object> users = new List<object>();
						List<ILicensedUser> excludeUsers = new List<ILicensedUser>();
						foreach (IRuleUser user in tableRuleUser.RuleUsers((IRule)Item))
						{
							// Users with Normal scope make up the included list. Any other scope
							// goes to the excluded list that the Except dialog edits.
							if (user.Scope == RuleUserScopeEnum.Normal)
							{
								users.Add(user.User);
							}
							else
							{
								excludeUsers.Add(user.User);
							}
						}
						// Add is used here rather than the indexer. These keys are expected to be
						// absent when a rule is first loaded into this item list.
						ItemDataList.AdditionalObjects.Add("USERS", users);
						ItemDataList.AdditionalObjects.Add("EXCLUDE_USERS", excludeUsers);
					}
				}
			}
			catch (Exception ex)
			{
				frmException frmEx = new frmException(ex);
				frmEx.ShowDialog();
			}
			return true;
		}		
		#endregion

		#region SavePropertyData
		/// <summary>
		/// SavePropertyData
		/// </summary>
		public override bool SavePropertyData()
		{
			try
			{
				using (ProgressForm progressForm = new ProgressForm(this.FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_SAVING"), false))
				{
					using (TableRule tableRule = new TableRule(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
					{
						// item
						if (!tableRule.UpdateRule(Installation.User, ItemDataList.Object as IRule))
						{
							// The progress form is hidden first so the error box is not covered by
							// it.
							progressForm.Hide();
							MessageBox.Show(this.FindForm(), ResourceUtils.GetString("ALLFORMS_ERR_DB_WRITING", "Failed to write rule entry"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
							return false;
						}

						// users
						using (TableRuleUser tableRuleUser = new TableRuleUser(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
						{
							// Rule users are replaced wholesale: every link is deleted, then the
							// normal and excluded lists are written again. This means a user taken
							// off either list disappears without any per-user comparison.
							tableRuleUser.DeleteAllRuleUsers(ItemDataList.Object as IRule);
							if (ItemDataList.AdditionalObjects.ContainsKey("USERS"))
							{
								foreach (ILicensedUser user in ItemDataList.AdditionalObjects["USERS"] as List<object>)
								{
									// Items in USERS are stored as object and are cast to
									// ILicensedUser here.
									tableRuleUser.AddRuleUser(Installation.User, ItemDataList.Object as IRule, user, RuleUserScopeEnum.Normal);
								}
							}
							if (ItemDataList.AdditionalObjects.ContainsKey("EXCLUDE_USERS"))
							{
								foreach (ILicensedUser user in ItemDataList.AdditionalObjects["EXCLUDE_USERS"] as List<ILicensedUser>)
								{
									tableRuleUser.AddRuleUser(Installation.User, ItemDataList.Object as IRule, user, RuleUserScopeEnum.Exclude);
								}
							}
						}
				
						// conditions/exceptions
						using (TableRuleCondition tableRuleCondition = new TableRuleCondition(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
						{
							// Conditions are matched against the lists captured by
							// LoadPropertyData. A selected item that is not yet stored is added,
							// one already stored is updated in place, and a stored item that is no
							// longer selected is deleted. CONDITIONS and EXCEPTIONS are read
							// directly, so this step expects LoadPropertyData to have filled them.
							foreach (ICondition cond in Installation.Conditions.Items)
							{
								TableRuleCondition.FindRuleCondition finder = new TableRuleCondition.FindRuleCondition(cond);

								IRuleCondition condInList = (ItemDataList.AdditionalObjects["CONDITIONS"] as List<IRuleCondition>).Find(finder.FindRuleConditionPredicate);
								IRuleCondition exceiptInList = (ItemDataList.AdditionalObjects["EXCEPTIONS"] as List<IRuleCondition>).Find(finder.FindRuleExceptionPredicate);

								if (cond.ConditionSelected)
								{
									if (condInList == null)
									{
										tableRuleCondition.AddRuleCondition(
											Installation.User, ItemDataList.Object as IRule, RuleConditionTypeEnum.Condition, 
											cond.ConditionConstant, cond.ConditionData);
									}
									else
									{
										condInList.ConditionData = cond.ConditionData;
										tableRuleCondition.UpdateRuleCondition(Installation.User, condInList);
									}
								}
								else
								{
									if (condInList != null)
									{
										tableRuleCondition.DeleteRuleCondition(condInList);
									}
								}
						
								// Exceptions follow the same add, update or delete rules on their
								// own list. One catalog condition can be both a condition and an
								// exception of the rule.
								if (cond.ExceptionSelected)
								{
									if (exceiptInList == null)
									{
										tableRuleCondition.AddRuleCondition(
											Installation.User, ItemDataList.Object as IRule, RuleConditionTypeEnum.Exception, 
											cond.ExceptionConstant, cond.ExceptionData);
									}
									else
									{
										exceiptInList.ConditionData = cond.ExceptionData;
										tableRuleCondition.UpdateRuleCondition(Installation.User, exceiptInList);
									}
								}
								else
								{
									if (exceiptInList != null)
									{
										tableRuleCondition.DeleteRuleCondition(exceiptInList);
									}
								}
							}
						}

						// actions
						using (TableRuleAction tableRuleAction = new TableRuleAction(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
						{
							// Actions use the same add, update or delete rules. OrderId is written
							// on update too, so a reordered but otherwise unchanged action still
							// gets its new position.
							foreach (IAction action in Installation.Actions.DefaultSortedItems)
							{
								TableRuleAction.FindRuleAction finder = new TableRuleAction.FindRuleAction(action);
								IRuleAction actionInList = (ItemDataList.AdditionalObjects["ACTIONS"] as List<IRuleAction>).Find(finder.FindRuleActionPredicate);
							
								if (action.Selected)
								{
									if (actionInList == null)
									{
										tableRuleAction.AddRuleAction(Installation.User,
											ItemDataList.Object as IRule, action.OrderId, action.Constant, action.Data);
									}
									else
									{
										actionInList.ActionData = action.Data;
										actionInList.OrderId = action.OrderId;
										tableRuleAction.UpdateRuleAction(Installation.User, actionInList);
									}
								}
								else
								{
									if (actionInList != null)
									{
										tableRuleAction.DeleteRuleAction(actionInList);
									}
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				frmException frmEx = new frmException(ex);
				frmEx.ShowDialog();
			}
			return true;
		}
		#endregion

		#endregion

		#region btnExcept_Click
		/// <summary>
		/// btnExcept_Click
		/// </summary>
		private void btnExcept_Click(object sender, System.EventArgs e)
		{
			try
			{
				using (frmRuleExceptDialog frmExceptDialog = new frmRuleExceptDialog(Installation))
				{
					using (SleepCursor cs = new SleepCursor(this.FindForm()))
					{
						List<ILicensedUser> licensedUsers = new List<ILicensedUser>();
						// The users currently in the grid are handed to the dialog as the
						// candidates that can be excluded.
						foreach (ILicensedUser licensedUser in XceedUtils.GetAllRowsColumn(gridItems.DataRows, null, false))
						{
							licensedUsers.Add(licensedUser);
						}					
						// The exclude list is created empty when missing, so FillList always
						// receives a list.
						if (!ItemDataList.AdditionalObjects.ContainsKey("EXCLUDE_USERS"))
						{
							ItemDataList.AdditionalObjects.Add("EXCLUDE_USERS", new List<ILicensedUser>());
						}
						frmExceptDialog.FillList(ItemDataList.AdditionalObjects["EXCLUDE_USERS"] as List<ILicensedUser>, licensedUsers);
					}
					if (frmExceptDialog.ShowDialog(this) == DialogResult.OK)
					{
						// After OK, the dialog's selection replaces the previous exclude list
						// completely.
						if (ItemDataList.AdditionalObjects.ContainsKey("EXCLUDE_USERS"))
						{
							ItemDataList.AdditionalObjects.Remove("EXCLUDE_USERS");
						}
						ItemDataList.AdditionalObjects.Add("EXCLUDE_USERS", frmExceptDialog.SelectedUsers);
						UpdateRuleDescription(RuleDescriptionTypeEnum.Full, false);
					}
				}
			}
			catch (Exception ex)
			{
				frmException frmEx = new frmException(ex);
				frmEx.ShowDialog();
			}
		}
		#endregion
		#region btnDel_Click
		/// <summary>
		/// btnDel_Click
		/// </summary>
		private void btnDel_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Rows are always removed from index 0 because each removal shrinks SelectedRows.
				// Walking forward with an index would skip rows.
				while (gridItems.SelectedRows.Count > 0)
				{
					gridItems.SelectedRows[0].Remove();
				}
				// Revalidating without messages refreshes USERS in the item list to match the grid
				// after the removal.
				ValidateData(false);
				if (gridItems.DataRows.Count == 0)
				{
					UpdateRuleDescription(RuleDescriptionTypeEnum.Full, true);
				}
			}
			catch (Exception ex)
			{
				frmException frmEx = new frmException(ex);
				frmEx.ShowDialog();
			}
		}
		#endregion
		#region gridItems_SelectedRowsChanged
		/// <summary>
		/// gridItems_SelectedRowsChanged
		/// </summary>
		private void gridItems_SelectedRowsChanged(object sender, System.EventArgs e)
		{
			try
			{
				btnRemoveUser.Enabled = gridItems.SelectedRows.Count > 0;
			}
			catch (Exception ex)
			{
				frmException frmEx = new frmException(ex);
				frmEx.ShowDialog();
			}
		}
		#endregion
		#region radioAllUsers_CheckedChanged
		/// <summary>
		/// radioAllUsers_CheckedChanged
		/// </summary>
		private void radioAllUsers_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				// This handler is wired to both radio buttons. It reads radioSelUsers, so the
				// result is the same whichever one raised the event.
				gridItems.Visible = radioSelUsers.Checked;
				btnAdd.Enabled = radioSelUsers.Checked;
				// Remove stays disabled in all-users mode even when rows were selected before.
				btnRemoveUser.Enabled = 
					radioSelUsers.Checked && gridItems.SelectedRows.Count > 0;
				UpdateRuleDescription(RuleDescriptionTypeEnum.Full, false);
			}
			catch (Exception ex)
			{
				frmException frmEx = new frmException(ex);
				frmEx.ShowDialog();
			}
		}
		#endregion
		#region btnAdd_Click
		/// <summary>
		/// btnAdd_Click
		/// </summary>
		private void btnAddUser_Click(object sender, System.EventArgs e)
		{
			try
			{
				using (frmRuleSelectUsers frmRuleUsers = new frmRuleSelectUsers(this.Installation))
				{
					using (SleepCursor cs = new SleepCursor(this.FindForm()))
					{
						List<ILicensedUser> licensedUsers = new List<ILicensedUser>();
						// The rows already in the grid are passed to the picker, presumably so
						// they can be shown or left out there. New selections are appended as new
						// rows.
						foreach (ILicensedUser licensedUser in XceedUtils.GetAllRowsColumn(gridItems.DataRows, null, false))
						{
							licensedUsers.Add(licensedUser);
						}					
						frmRuleUsers.FillList(licensedUsers);
					}
					if (frmRuleUsers.ShowDialog(this.FindForm()) == DialogResult.OK)
					{
						foreach (ILicensedUser licensedUser in frmRuleUsers.SelectedUsers)
						{
							Xceed.Grid.DataRow newDataRow = gridItems.DataRows.AddNew();
							newDataRow.Cells["IMAGE"].Value = (int)licensedUser.Type;
							newDataRow.Cells["NAME"].Value = licensedUser.Name;
							newDataRow.Cells["TYPE"].Value = licensedUser.TypeString;
							newDataRow.Cells["EMAIL"].Value = licensedUser.EmailAddress;
							newDataRow.Tag = licensedUser;
							newDataRow.EndEdit();
						}
						// The description is rebuilt after rows are added, so it lists the new
						// users.
						UpdateRuleDescription(RuleDescriptionTypeEnum.Full, true);
					}
				}
			}
			catch (Exception ex)
			{
				frmException frmEx = new frmException(ex);
				frmEx.ShowDialog();
			}
		}
		#endregion

		#region Designer Ceremony
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStep2));
			this.panelClient = new System.Windows.Forms.Panel();
			this.winPanel1 = new Xceed.Editors.WinPanel();
			this.gridItems = new Xceed.Grid.GridControl();
			this.colName = new Xceed.Grid.Column();
			this.colEmail = new Xceed.Grid.Column();
			this.colImage = new Xceed.Grid.Column();
			this.colType = new Xceed.Grid.Column();
			this.dataRowTemplate1 = new Xceed.Grid.DataRow();
			this.celldataRowTemplate1column1 = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1column11 = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1column13 = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1column12 = new Xceed.Grid.DataCell();
			this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
			this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1column11 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1column13 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1column12 = new Xceed.Grid.ColumnManagerCell();
			this.panelUserOptions = new System.Windows.Forms.Panel();
			this.radioSelUsers = new System.Windows.Forms.RadioButton();
			this.radioAllUsers = new System.Windows.Forms.RadioButton();
			this.panelUsers_Buttons = new System.Windows.Forms.Panel();
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.btnExcept = new Xceed.Editors.WinButton();
			this.winPanel2 = new Xceed.Editors.WinPanel();
			this.btnRemoveUser = new Xceed.Editors.WinButton();
			this.panelUsers_sep1 = new System.Windows.Forms.Panel();
			this.imagelistItems = new System.Windows.Forms.ImageList(this.components);
			this.textEditor1 = new Xceed.Grid.Editors.TextEditor();
			this.textEditor2 = new Xceed.Grid.Editors.TextEditor();
			this.numericViewer1 = new Xceed.Grid.Viewers.NumericViewer();
			this.numericEditor1 = new Xceed.Grid.Editors.NumericEditor();
			this.textEditor3 = new Xceed.Grid.Editors.TextEditor();
			this.textEditor4 = new Xceed.Grid.Editors.TextEditor();
			this.btnAdd = new Xceed.Editors.WinButton();
			this.panelClient.SuspendLayout();
			this.winPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridItems)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
			this.panelUserOptions.SuspendLayout();
			this.panelUsers_Buttons.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor3.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor4.TemplateControl)).BeginInit();
			this.SuspendLayout();
			// 
			// panelClient
			// 
			this.panelClient.Controls.Add(this.winPanel1);
			this.panelClient.Controls.Add(this.panelUserOptions);
			this.panelClient.Controls.Add(this.panelUsers_Buttons);
			this.panelClient.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelClient.Location = new System.Drawing.Point(0, 0);
			this.panelClient.Name = "panelClient";
			this.panelClient.Size = new System.Drawing.Size(516, 372);
			this.panelClient.TabIndex = 0;
			// 
			// winPanel1
			// 
			this.winPanel1.BorderStyle = Xceed.Editors.EnhancedBorderStyle.DropDownListBoxStyle;
			this.winPanel1.Controls.Add(this.gridItems);
			this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.winPanel1.Location = new System.Drawing.Point(0, 40);
			this.winPanel1.Name = "winPanel1";
			this.winPanel1.Size = new System.Drawing.Size(516, 306);
			this.winPanel1.TabIndex = 61;
			this.winPanel1.UIStyle = Xceed.UI.UIStyle.ExplorerBar;
			// 
			// gridItems
			// 
			this.gridItems.AllowCellNavigation = false;
			this.gridItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.gridItems.Columns.Add(this.colName);
			this.gridItems.Columns.Add(this.colEmail);
			this.gridItems.Columns.Add(this.colImage);
			this.gridItems.Columns.Add(this.colType);
			this.gridItems.DataRowTemplate = this.dataRowTemplate1;
			this.gridItems.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridItems.FixedColumnSplitter.Visible = false;
			this.gridItems.FixedHeaderRows.Add(this.columnManagerRow1);
			this.gridItems.GridLineBackColor = System.Drawing.Color.Transparent;
			this.gridItems.GridLineColor = System.Drawing.Color.Transparent;
			this.gridItems.Location = new System.Drawing.Point(0, 0);
			this.gridItems.Name = "gridItems";
			this.gridItems.ReadOnly = true;
			this.gridItems.RowSelectorPane.Visible = false;
			this.gridItems.ShowFocusRectangle = false;
			this.gridItems.Size = new System.Drawing.Size(514, 304);
			this.gridItems.TabIndex = 56;
			this.gridItems.Trimming = System.Drawing.StringTrimming.None;
			this.gridItems.UIStyle = Xceed.UI.UIStyle.ExplorerBar;
			this.gridItems.WordWrap = false;
			this.gridItems.SelectedRowsChanged += new System.EventHandler(this.gridItems_SelectedRowsChanged);
			// 
			// colName
			// 
			this.colName.CanBeGrouped = false;
			this.colName.SortDirection = Xceed.Grid.SortDirection.None;
			this.colName.Title = "NAME";
			this.colName.VisibleIndex = 1;
			this.colName.Width = 150;
			this.colName.Initialize("NAME", typeof(string));
			// 
			// colEmail
			// 
			this.colEmail.FormatSpecifier = "";
			this.colEmail.SortDirection = Xceed.Grid.SortDirection.None;
			this.colEmail.Title = "EMAIL";
			this.colEmail.VisibleIndex = 3;
			this.colEmail.Width = 200;
			this.colEmail.Initialize("EMAIL", typeof(string));
			// 
			// colImage
			// 
			this.colImage.CanBeSorted = false;
			this.colImage.MaxWidth = 18;
			this.colImage.MinWidth = 18;
			this.colImage.Title = "";
			this.colImage.VisibleIndex = 0;
			this.colImage.Width = 18;
			this.colImage.Initialize("IMAGE", typeof(int));
			// 
			// colType
			// 
			this.colType.VisibleIndex = 2;
			this.colType.Width = 100;
			this.colType.Initialize("TYPE", typeof(string));
			// 
			// dataRowTemplate1
			// 
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column11);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column13);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column12);
			this.dataRowTemplate1.ShowTreeLine = true;
			this.celldataRowTemplate1column1.Initialize("NAME");
			this.celldataRowTemplate1column11.Initialize("EMAIL");
			this.celldataRowTemplate1column13.Initialize("IMAGE");
			this.celldataRowTemplate1column12.Initialize("TYPE");
			// 
			// columnManagerRow1
			// 
			this.columnManagerRow1.AllowColumnReorder = false;
			this.columnManagerRow1.AutoHeightMode = Xceed.Grid.AutoHeightMode.FixedHeight;
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column11);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column13);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column12);
			this.columnManagerRow1.Height = 16;
			this.cellcolumnManagerRow1column1.Initialize("NAME");
			this.cellcolumnManagerRow1column11.Initialize("EMAIL");
			this.cellcolumnManagerRow1column13.Initialize("IMAGE");
			this.cellcolumnManagerRow1column12.Initialize("TYPE");
			// 
			// panelUserOptions
			// 
			this.panelUserOptions.Controls.Add(this.radioSelUsers);
			this.panelUserOptions.Controls.Add(this.radioAllUsers);
			this.panelUserOptions.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelUserOptions.Location = new System.Drawing.Point(0, 0);
			this.panelUserOptions.Name = "panelUserOptions";
			this.panelUserOptions.Size = new System.Drawing.Size(516, 40);
			this.panelUserOptions.TabIndex = 0;
			// 
			// radioSelUsers
			// 
			this.radioSelUsers.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioSelUsers.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioSelUsers.Location = new System.Drawing.Point(0, 20);
			this.radioSelUsers.Name = "radioSelUsers";
			this.radioSelUsers.Size = new System.Drawing.Size(516, 20);
			this.radioSelUsers.TabIndex = 2;
			this.radioSelUsers.Text = "ONLY THE FOLLOWING USERS";
			this.radioSelUsers.CheckedChanged += new System.EventHandler(this.radioAllUsers_CheckedChanged);
			// 
			// radioAllUsers
			// 
			this.radioAllUsers.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioAllUsers.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioAllUsers.Location = new System.Drawing.Point(0, 0);
			this.radioAllUsers.Name = "radioAllUsers";
			this.radioAllUsers.Size = new System.Drawing.Size(516, 20);
			this.radioAllUsers.TabIndex = 1;
			this.radioAllUsers.Text = "ALL USERS";
			this.radioAllUsers.CheckedChanged += new System.EventHandler(this.radioAllUsers_CheckedChanged);
			// 
			// panelUsers_Buttons
			// 
			this.panelUsers_Buttons.Controls.Add(this.btnAdd);
			this.panelUsers_Buttons.Controls.Add(this.picCaption);
			this.panelUsers_Buttons.Controls.Add(this.btnExcept);
			this.panelUsers_Buttons.Controls.Add(this.winPanel2);
			this.panelUsers_Buttons.Controls.Add(this.btnRemoveUser);
			this.panelUsers_Buttons.Controls.Add(this.panelUsers_sep1);
			this.panelUsers_Buttons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelUsers_Buttons.Location = new System.Drawing.Point(0, 346);
			this.panelUsers_Buttons.Name = "panelUsers_Buttons";
			this.panelUsers_Buttons.Size = new System.Drawing.Size(516, 26);
			this.panelUsers_Buttons.TabIndex = 60;
			// 
			// picCaption
			// 
			this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point(108, -3);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(28, 32);
			this.picCaption.TabIndex = 19;
			this.picCaption.TabStop = false;
			this.picCaption.Visible = false;
			// 
			// btnExcept
			// 
			this.btnExcept.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnExcept.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnExcept.Location = new System.Drawing.Point(0, 2);
			this.btnExcept.Name = "btnExcept";
			this.btnExcept.Size = new System.Drawing.Size(92, 24);
			this.btnExcept.TabIndex = 18;
			this.btnExcept.Text = "except";
			this.btnExcept.UIStyle = Xceed.UI.UIStyle.ExplorerBar;
			this.btnExcept.Click += new System.EventHandler(this.btnExcept_Click);
			// 
			// winPanel2
			// 
			this.winPanel2.Dock = System.Windows.Forms.DockStyle.Right;
			this.winPanel2.Location = new System.Drawing.Point(420, 2);
			this.winPanel2.Name = "winPanel2";
			this.winPanel2.Size = new System.Drawing.Size(4, 24);
			this.winPanel2.TabIndex = 16;
			// 
			// btnRemoveUser
			// 
			this.btnRemoveUser.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnRemoveUser.Enabled = false;
			this.btnRemoveUser.Location = new System.Drawing.Point(424, 2);
			this.btnRemoveUser.Name = "btnRemoveUser";
			this.btnRemoveUser.Size = new System.Drawing.Size(92, 24);
			this.btnRemoveUser.TabIndex = 17;
			this.btnRemoveUser.Text = "remove";
			this.btnRemoveUser.UIStyle = Xceed.UI.UIStyle.ExplorerBar;
			this.btnRemoveUser.Click += new System.EventHandler(this.btnDel_Click);
			// 
			// panelUsers_sep1
			// 
			this.panelUsers_sep1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelUsers_sep1.Location = new System.Drawing.Point(0, 0);
			this.panelUsers_sep1.Name = "panelUsers_sep1";
			this.panelUsers_sep1.Size = new System.Drawing.Size(516, 2);
			this.panelUsers_sep1.TabIndex = 11;
			// 
			// imagelistItems
			// 
			this.imagelistItems.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagelistItems.ImageStream")));
			this.imagelistItems.TransparentColor = System.Drawing.Color.Magenta;
			this.imagelistItems.Images.SetKeyName(0, "");
			this.imagelistItems.Images.SetKeyName(1, "");
			this.imagelistItems.Images.SetKeyName(2, "");
			this.imagelistItems.Images.SetKeyName(3, "");
			this.imagelistItems.Images.SetKeyName(4, "");
			this.imagelistItems.Images.SetKeyName(5, "");
			this.imagelistItems.Images.SetKeyName(6, "");
			this.imagelistItems.Images.SetKeyName(7, "");
			this.imagelistItems.Images.SetKeyName(8, "");
			this.imagelistItems.Images.SetKeyName(9, "");
			this.imagelistItems.Images.SetKeyName(10, "");
			// 
			// textEditor1
			// 
			this.textEditor1.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			this.textEditor1.TemplateControl.Controls.Add(this.textEditor1.TemplateControl.TextBoxArea);
			this.textEditor1.TemplateControl.DropDownButton = null;
			this.textEditor1.TemplateControl.Location = new System.Drawing.Point(0, 0);
			this.textEditor1.TemplateControl.Name = "";
			this.textEditor1.TemplateControl.TabIndex = 0;
			this.textEditor1.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			// 
			// textEditor2
			// 
			this.textEditor2.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			this.textEditor2.TemplateControl.Controls.Add(this.textEditor2.TemplateControl.TextBoxArea);
			this.textEditor2.TemplateControl.DropDownButton = null;
			this.textEditor2.TemplateControl.Location = new System.Drawing.Point(0, 0);
			this.textEditor2.TemplateControl.Name = "";
			this.textEditor2.TemplateControl.TabIndex = 0;
			this.textEditor2.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			// 
			// numericEditor1
			// 
			this.numericEditor1.TemplateControl.AllowDropDown = false;
			this.numericEditor1.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			this.numericEditor1.TemplateControl.Controls.Add(this.numericEditor1.TemplateControl.TextBoxArea);
			this.numericEditor1.TemplateControl.DropDownControl.CausesValidation = false;
			this.numericEditor1.TemplateControl.DropDownControl.Size = new System.Drawing.Size(135, 110);
			this.numericEditor1.TemplateControl.DropDownControl.TabIndex = 0;
			this.numericEditor1.TemplateControl.Location = new System.Drawing.Point(0, 0);
			this.numericEditor1.TemplateControl.Name = "";
			this.numericEditor1.TemplateControl.TabIndex = 0;
			this.numericEditor1.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			// 
			// textEditor3
			// 
			this.textEditor3.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			this.textEditor3.TemplateControl.Controls.Add(this.textEditor3.TemplateControl.TextBoxArea);
			this.textEditor3.TemplateControl.DropDownButton = null;
			this.textEditor3.TemplateControl.Location = new System.Drawing.Point(0, 0);
			this.textEditor3.TemplateControl.Name = "";
			this.textEditor3.TemplateControl.TabIndex = 0;
			this.textEditor3.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			// 
			// textEditor4
			// 
			this.textEditor4.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			this.textEditor4.TemplateControl.Controls.Add(this.textEditor4.TemplateControl.TextBoxArea);
			this.textEditor4.TemplateControl.DropDownButton = null;
			this.textEditor4.TemplateControl.Location = new System.Drawing.Point(0, 0);
			this.textEditor4.TemplateControl.Name = "";
			this.textEditor4.TemplateControl.TabIndex = 0;
			this.textEditor4.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			// 
			// btnAdd
			// 
			this.btnAdd.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnAdd.Enabled = false;
			this.btnAdd.Location = new System.Drawing.Point(328, 2);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(92, 24);
			this.btnAdd.TabIndex = 16;
			this.btnAdd.Text = "add";
			this.btnAdd.UIStyle = Xceed.UI.UIStyle.ExplorerBar;
			this.btnAdd.Click += new System.EventHandler(this.btnAddUser_Click);
			// 
			// ucStep2
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.panelClient);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "ucStep2";
			this.Size = new System.Drawing.Size(516, 372);
			this.panelClient.ResumeLayout(false);
			this.winPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridItems)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
			this.panelUserOptions.ResumeLayout(false);
			this.panelUsers_Buttons.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor3.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor4.TemplateControl)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
