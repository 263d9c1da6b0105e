/*
 * Provides the first step of a four-step wizard, where the user builds the list of Office 365 and
 * LDAP users, groups and queries that an outbound rule includes. The grid and the dictionary
 * base.ItemDataList.AdditionalObjects share the user lists under the keys "USERS" (included users)
 * and "EXCLUDE_USERS" (excluded users). LoadPropertyData fills both keys from the database before
 * Init runs, and Init then copies "USERS" into the grid. ValidateData copies the grid back into
 * "USERS", and SavePropertyData writes the rule, deletes its stored users and re-adds both lists.
 * Grid edits reach the database only after a ValidateData call has refreshed "USERS".
 */
using Microsoft.Win32;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Windows.Forms;
using QuariTo.ActiveDirectory;
using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.Logging;
using QuariTo.Office365;
using QuariTo.AlbeNix.Signatures.Admin.Common;
using QuariTo.AlbeNix.Signatures.Common;
using QuariTo.AlbeNix.Signatures.Data.Common;
using QuariTo.AlbeNix.Signatures.Engine.Office365;
using QuariTo.AlbeNix.Signatures.Resources;
using QuariTo.Registry;
using Xceed.Editors;
using Xceed.Grid;

using ProgressForm = QuariTo.AlbeNix.Email.Admin.Common.ProgressForm;
namespace QuariTo.AlbeNix.Signatures.Admin.Component
{
	/// <summary>
	/// Reports itself as step 1 of 4. Each grid row carries its IRuleUser in Tag, and the grid, not
	/// the dictionary, is the working copy while the page is shown.
	/// </summary>
	public class ucStep1 : ucBaseWizard
	{
		#region Members

		private System.ComponentModel.IContainer components;
		private Panel panelClient;
		/// <summary>
		/// Read-only grid whose cells are addressed by the keys NAME, EMAIL, IMAGE and TYPE. The
		/// Tag of every data row must hold an IRuleUser, because the duplicate check in
		/// btnAddUser_Click casts it.
		/// </summary>
		private GridControl gridItems;
		private Column colName;
		private Column colEmail;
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
		private Column colType;
		/// <summary>
		/// Holds the icons for the IMAGE column, which stores each user's type as an integer.
		/// </summary>
		private ImageList imagelistItems;
		private Panel panelUsers_Buttons;
		private WinButton btnExcept;
		private WinPanel winPanel2;
		private WinButton btnRemoveUser;
		private Panel panelUsers_sep1;
		private Xceed.Grid.Editors.TextEditor textEditor1;
		private Xceed.Grid.Editors.TextEditor textEditor2;
		private Xceed.Grid.Viewers.NumericViewer numericViewer1;
		private Xceed.Grid.Editors.NumericEditor numericEditor1;
		private Xceed.Grid.Editors.TextEditor textEditor3;
		private Xceed.Grid.Editors.TextEditor textEditor4;
		private PictureBox picCaption;
		private WinButton btnAdd;
		private WinPanel winPanel1;

		#endregion

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public ucStep1()
		{
			// Any failure here is shown in frmException instead of being thrown, so the control is
			// still created if a resource lookup fails.
			try
			{
				InitializeComponent();

				// Update control fonts
				FontUtils.UpdateFont(this);

				// Load layout
				LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

				// Assign resources
				colName.Title = ResourceUtils.GetString("PP4_OFFICE365_WIZARD_STEP1_COLNAME");
				colType.Title = ResourceUtils.GetString("PP4_OFFICE365_WIZARD_STEP1_COLTYPE");
				colEmail.Title = ResourceUtils.GetString("PP4_OFFICE365_WIZARD_STEP1_COLEMAIL");
				// The IMAGE column holds an int, not an image, so the viewer is given
				// imagelistItems to render that value.
				colImage.CellViewer = new XceedImageViewer(imagelistItems);

				btnAdd.Text = ResourceUtils.GetString("BTN_ADD");
				btnRemoveUser.Text = ResourceUtils.GetString("BTN_REMOVE");
				btnExcept.Text = ResourceUtils.GetString("BTN_EXCEPT");
			}
			catch (Exception ex)
			{
				frmException f = new frmException(ex, base.Installation.AlbeNixComputer);
				f.ShowDialog();
			}
		}

		#endregion

		#region Overrides

		/// <summary>
		/// Dispose
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			try
			{
				// The layout is saved only on a managed dispose, matching the LoadControlSize call
				// in the constructor.
				if (disposing)
				{
					// Save layout
					LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

					if (components != null)
					{
						// Dispose of components
						components.Dispose();
					}
				}

				base.Dispose(disposing);
			}
			catch (Exception ex)
			{
				frmException f = new frmException(ex, base.Installation.AlbeNixComputer);
				f.ShowDialog();
			}
		}

		/// <summary>
		/// Init
		/// </summary>
		/// <param name="Title"></param>
		/// <param name="TitleDesc"></param>
		/// <param name="InformationText"></param>
		/// <param name="WizardImage"></param>
		/// <param name="PropertiesImage"></param>
		/// <param name="StepIndex"></param>
		/// <param name="StepCount"></param>
		/// <param name="EnableBack"></param>
		/// <param name="EnableNext"></param>
		public override void Init(out string Title, out string TitleDesc, out string InformationText,
			out Image WizardImage, out Image PropertiesImage, out int StepIndex, out int StepCount,
			out bool EnableBack, out bool EnableNext)
		{
			// All out values are assigned before the try block, so the wizard receives them even
			// if the loading below throws.
			StepIndex = 1;
			StepCount = 4;
			Title = ResourceUtils.GetString("PP4_OFFICE365_WIZARD_STEP1_TITLE");
			TitleDesc = ResourceUtils.GetString("PP4_OFFICE365_WIZARD_STEP1_TITLEDESC");
			InformationText = String.Empty;
			WizardImage = picCaption.Image;
			PropertiesImage = picCaption.Image;
			// Back stays disabled because this is the first step.
			EnableBack = false;
			EnableNext = true;

			try
			{
				// Hide
				btnExcept.Visible = false;

				// See if first time around and void object reference
				if (base.ItemDataList.Object == null)
				{
					base.ItemDataList.Object = new TableRule.Rule(base.Folder.Installation, base.Folder, -1, String.Empty, String.Empty,
						RuleTypeEnum.Outbound, true, false, null, null, CultureInfo.CurrentCulture.Calendar.MinSupportedDateTime,
						null, new UserModification(base.Installation.User, DateTime.Now), new UserModification(base.Installation.User, DateTime.Now));
				}

				// Load data from list to UI
				if (base.ItemDataList.AdditionalObjects.ContainsKey("USERS"))
				{
					// The cast needs the stored value to be a List<object> of IRuleUser items,
					// which is what LoadPropertyData stores.
					foreach (IRuleUser u in (List<object>)base.ItemDataList.AdditionalObjects["USERS"])
					{
						Xceed.Grid.DataRow x = gridItems.DataRows.AddNew();
						x.Cells["IMAGE"].Value = (int)u.Type;
						x.Cells["NAME"].Value = u.Name;
						x.Cells["TYPE"].Value = u.TypeString;
						x.Cells["EMAIL"].Value = u.EmailAddress;
						// The full IRuleUser is kept in Tag, so ValidateData can collect it later
						// and the LDAP duplicate check can compare its Guid.
						x.Tag = u;
						x.EndEdit();
					}
				}
			}
			catch (Exception ex)
			{
				frmException f = new frmException(ex, base.Installation.AlbeNixComputer);
				f.ShowDialog();
			}
		}

		/// <summary>
		/// Validate data
		/// </summary>
		/// <param name="ShowMessages"></param>
		/// <returns></returns>
		public override bool ValidateData(bool ShowMessages)
		{
			// Also serves as the sync point that copies grid rows into "USERS"; btnDel_Click and
			// btnAddUser_Click call it with false for that purpose alone.
			try
			{
				// Remove
				if (base.ItemDataList.AdditionalObjects.ContainsKey("USERS"))
				{
					base.ItemDataList.AdditionalObjects.Remove("USERS");
				}

				// Save mailbox entries
				base.ItemDataList.AdditionalObjects.Add("USERS", XceedUtils.GetAllRowsColumn(gridItems.DataRows, null, false));

				// Exclude users
				(base.ItemDataList.Object as IRule).HasUserExclude = base.ItemDataList.AdditionalObjects.ContainsKey("EXCLUDE_USERS") &&
					(base.ItemDataList.AdditionalObjects["EXCLUDE_USERS"] as List<IRuleUser>).Count > 0;

				// See if validation by rule
				if (XceedUtils.GetAllRowsColumn(gridItems.DataRows, null, false).Count == 0)
				{
					if (ShowMessages)
					{
						MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_OFFICE365_WIZARD_STEP1_VALIDATION_NOUSERSELECTED"),
							ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					}

					// Failed
					return false;
				}
			}
			catch (Exception ex)
			{
				frmException f = new frmException(ex, base.Installation.AlbeNixComputer);
				f.ShowDialog();
			}

			// Reached after the checks pass, and also after an exception has been shown by the
			// catch above.
			return true;
		}

		/// <summary>
		/// Go to next step
		/// </summary>
		/// <returns></returns>
		public override ucBaseWizard GetNextStep()
		{
			try
			{
				// Each call builds a new ucStep2. Null is returned only if that constructor
				// throws.
				return new ucStep2();
			}
			catch (Exception ex)
			{
				frmException f = new frmException(ex, base.Installation.AlbeNixComputer);
				f.ShowDialog();
			}

			return null;
		}

		/// <summary>
		/// Load property data
		/// </summary>
		/// <returns></returns>
		public override bool LoadPropertyData(object Item)
		{
			try
			{
				using (ProgressForm pf = new ProgressForm(ResourceUtils.GetString("PROGRESSFORM_DEFAULT_LOADING"), false))
				{
					// Copy the object
					base.ItemDataList.Object = (Item as IRule);
					base.ItemDataList.Created = (Item as IRule).Created;
					base.ItemDataList.LastModified = (Item as IRule).LastModified;

					using (TableRuleUser tableRuleUser = new TableRuleUser(base.Installation, base.Installation.AlbeNixComputer.Pipes.Configuration))
					{
						List<object> users = new List<object>();
						List<IRuleUser> excludeUsers = new List<IRuleUser>();

						// Load the rule users
						foreach (IRuleUser user in tableRuleUser.RuleUsers((Item as IRule)))
						{
							if (user.Scope == RuleUserScopeEnum.Include)
							{
								// Add to user list
								users.Add(user);
							}
							else
							{
								// Add to exclude user list
								excludeUsers.Add(user);
							}
						}

						// Add to dictionary
						base.ItemDataList.AdditionalObjects.Add("USERS", users);
						base.ItemDataList.AdditionalObjects.Add("EXCLUDE_USERS", excludeUsers);
					}
				}
			}
			catch (Exception ex)
			{
				frmException f = new frmException(ex, base.Installation.AlbeNixComputer);
				f.ShowDialog();
				return false;
			}

			return true;
		}

		/// <summary>
		/// Save property data
		/// </summary>
		/// <returns></returns>
		public override bool SavePropertyData()
		{
			try
			{
				using (ProgressForm pf = new ProgressForm(this.FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_SAVING"), false))
				{
					using (TableRule t = new TableRule(base.Installation, base.Installation.AlbeNixComputer.Pipes.Configuration))
					{
						// Update rule
						if (!t.UpdateRule(base.Installation.User, base.ItemDataList.Object as IRule))
						{
							pf.Hide();
							MessageBox.Show(this.FindForm(), ResourceUtils.GetString("ALLFORMS_ERR_DB_WRITING", "Failed to write rule entry"),
								ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
							return false;
						}

						using (TableRuleUser tu = new TableRuleUser(base.Installation, base.Installation.AlbeNixComputer.Pipes.Configuration))
						{
							// Delete all entries for this rule
							tu.DeleteAllRuleUsers(base.ItemDataList.Object as IRule);

							// Save the new additional objects
							if (base.ItemDataList.AdditionalObjects.ContainsKey("USERS"))
							{
								// Every item must be an IRuleUser. The id each one was loaded with
								// is not passed, only its fields.
								foreach (IRuleUser u in (base.ItemDataList.AdditionalObjects["USERS"] as IEnumerable))
								{
									tu.AddRuleUser(base.Installation.User, base.ItemDataList.Object as IRule, u.Type, u.Scope, u.Name, u.Guid, u.EmailAddress, u.AccountName,
										u.PathType, u.Credentials, u.Path, u.Filter, u.PathScope, u.Options);
								}
							}

							// Save the exclude users
							if (base.ItemDataList.AdditionalObjects.ContainsKey("EXCLUDE_USERS"))
							{
								// This page never changes the excluded list, so it is written back
								// as LoadPropertyData loaded it.
								foreach (IRuleUser u in (base.ItemDataList.AdditionalObjects["EXCLUDE_USERS"] as IEnumerable))
								{
									tu.AddRuleUser(base.Installation.User, base.ItemDataList.Object as IRule, u.Type, u.Scope, u.Name, u.Guid, u.EmailAddress, u.AccountName,
										u.PathType, u.Credentials, u.Path, u.Filter, u.PathScope, u.Options);
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				frmException f = new frmException(ex, base.Installation.AlbeNixComputer);
				f.ShowDialog();
				return false;
			}

			return true;
		}
		
		#endregion

		#region Events

		/// <summary>
		/// Has no body; Init hides the button this handler is attached to.
		/// </summary>
		private void btnExcept_Click(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// Remove user
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnDel_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Delete
				while (gridItems.SelectedRows.Count > 0)
				{
					gridItems.SelectedRows[0].Remove();
				}

				// Clear validate cache
				ValidateData(false);
			}
			catch (Exception ex)
			{
				frmException f = new frmException(ex, base.Installation.AlbeNixComputer);
				f.ShowDialog();
			}
		}

		/// <summary>
		/// Selected rows changed
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void gridItems_SelectedRowsChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Update UI elements
				btnRemoveUser.Enabled = gridItems.SelectedRows.Count > 0;
			}
			catch (Exception ex)
			{
				frmException f = new frmException(ex, base.Installation.AlbeNixComputer);
				f.ShowDialog();
			}
		}

		/// <summary>
		/// Radio scope changed
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void radioAllUsers_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Update UI elements
				btnRemoveUser.Enabled = gridItems.SelectedRows.Count > 0;
			}
			catch (Exception ex)
			{
				frmException f = new frmException(ex, base.Installation.AlbeNixComputer);
				f.ShowDialog();
			}
		}

		/// <summary>
		/// Add user
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnAddUser_Click(object sender, System.EventArgs e)
		{
			try
			{
				// New picks are split into userList, whose entries are added to the grid, and
				// duplicateList, whose entries are only reported and never added.
				List<IRuleUser> userList = new List<IRuleUser>(); // Normal
				List<IRuleUser> duplicateList = new List<IRuleUser>(); // Duplicate

				// Go and Pick
				using (TableSettings sts = new TableSettings(base.Installation, base.Installation.AlbeNixComputer.Pipes.Configuration))
				{
					using (frmAddUserType dlg = new frmAddUserType(base.Installation, base.ItemDataList.Object as IRule))
					{
						dlg.ShowGoogleApps = false;

						if (dlg.ShowDialog(this.FindForm()) == DialogResult.OK)
						{
							// Only Config and LDAP add entries. Any other type leaves both lists
							// empty, so the steps after the switch change nothing.
							switch (dlg.SelectedType)
							{
								case UserPathTypeEnum.Config:
                                    // Office 365
                                    ISetting set = sts.GetSettingByName("PPS_OFFICE365_OPTIONS");
									// With no stored Office 365 options there are no credentials
									// to connect with, so the method shows an error and returns
									// with the grid unchanged.
									if (set == null)
									{
										MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_OFFICE365_WIZARD_STEP1_FAILED_NO_CREDENTIALS"),
											ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
										return;
									}

									// User default UI
									IOffice365Options options = (IOffice365Options)set.Data;
									using (frmSelectOffice365User frm = new frmSelectOffice365User(options.Credentials))
									{
										try
										{
											using (SleepCursor sc = new SleepCursor(this.FindForm()))
											{
												// Use the user cache unless shift is held
												bool useCache = Control.ModifierKeys != Keys.Shift &&
													base.Installation.GetSystemParameter("SYS_OFFICE365_USER_CACHE", false);

                                                // Clear validate cache
                                                ValidateData(false);

												// Do the dramatic load
												frm.FillList(base.ItemDataList.AdditionalObjects["USERS"] as List<object>, useCache);
											}
										}
										catch (Exception ex)
										{
											// If loading fails, the exception text is shown and
											// nothing is added.
											MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_OFFICE365_WIZARD_STEP1_FAILED_TO_READ_USERS", ex.Message),
												ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
											return;
										}

										// Solect users
										if (frm.ShowDialog(this.FindForm()) == DialogResult.OK)
										{
											using (TableRuleUser ruleUserTable = new TableRuleUser(base.Installation, base.Installation.AlbeNixComputer.Pipes.Configuration))
											{
												// Update each
												foreach (Office365Object obj in frm.SelectedObjects)
												{
													// Convert
													IRuleUser ru = new TableRuleUser.RuleUser(base.Installation, base.ItemDataList.Object as IRule, -1,
														obj.Type == Office365ObjectTypeEnum.User ? UserTypeEnum.LocalUser : UserTypeEnum.LocalGroup, RuleUserScopeEnum.Include,
														obj.Name, Guid.NewGuid(), obj.EmailAddress, obj.Id, UserPathTypeEnum.Config, null, null, null, PathScopeEnum.Unknown, UserOptionsEnum.None,
														new UserModification(base.Installation.User), new UserModification(base.Installation.User));

													// See if we have users
													if ((!String.IsNullOrEmpty(ru.AccountName) &&
														ruleUserTable.GetRuleUserByAccount(RuleTypeEnum.Outbound, ru.AccountName) != null) ||
														(!String.IsNullOrEmpty(ru.EmailAddress) &&
														ruleUserTable.GetRuleUserByEmail(RuleTypeEnum.Outbound, ru.EmailAddress) != null))
													{
														duplicateList.Add(ru);
													}
													else
													{
														userList.Add(ru);
													}
												}
											}
										}
									}
									break;
								case UserPathTypeEnum.LDAP:
									using (frmLDAPQueryEx frm = new frmLDAPQueryEx(null, null, true, true))
									{
										using (new SleepCursor(this.FindForm()))
										{
											// The dialog's Init can be slow, so it runs under a
											// wait cursor.
											frm.Init();
										}

										if (frm.ShowDialog(this.FindForm()) == DialogResult.OK)
										{
											// Browse returns chosen directory objects, while
											// Search returns one query defined by path and filter.
											switch (frm.Mode)
											{
												case LDAPQueryMode.Browse:
													// Get each user and put it in the queue
													using (TableRuleUser ruleUserTable = new TableRuleUser(base.Installation, base.Installation.AlbeNixComputer.Pipes.Configuration))
													{
														foreach (ILdapObject obj in frm.SelectedObjects)
														{
															// The Guid comes from the directory object itself,
															// so picking the same object twice gives the same
															// Guid, which the grid check below relies on.
															IRuleUser ru = new TableRuleUser.RuleUser(base.Installation, base.ItemDataList.Object as IRule, -1,
																TableRuleUser.RuleUser.GetType(obj.GetDirectoryEntry()), RuleUserScopeEnum.Include,
																ActiveDirectoryAccess.GetObjectName(obj, false), ActiveDirectoryAccess.GetObjectGuid(obj, false),
																ActiveDirectoryAccess.GetObjectMail(obj, false), ActiveDirectoryAccess.GetObjectAccountName(obj, false),
																UserPathTypeEnum.LDAP, obj.Credentials, obj.Path, null, PathScopeEnum.Unknown, UserOptionsEnum.None,
																new UserModification(base.Installation.User), new UserModification(base.Installation.User));

															// For duplicate test
															bool isDuplicate = false;
															// Picks are checked first against rows already in
															// the grid, stopping at the first Guid match. Then,
															// only if no row matches, they are checked against
															// stored outbound rule users by account name, email
															// or Guid.
															foreach (Xceed.Grid.DataRow dr in gridItems.DataRows)
															{
																if (ru.Guid.Equals((dr.Tag as IRuleUser).Guid))
																{
																	duplicateList.Add(ru);
																	isDuplicate = true;
																	break;
																}
															}

															if (!isDuplicate)
															{
																// See if we have users
																if ((!String.IsNullOrEmpty(ru.AccountName) &&
																	ruleUserTable.GetRuleUserByAccount(RuleTypeEnum.Outbound, ru.AccountName) != null) ||
																	(!String.IsNullOrEmpty(ru.EmailAddress) &&
																	ruleUserTable.GetRuleUserByEmail(RuleTypeEnum.Outbound, ru.EmailAddress) != null) ||
																	ruleUserTable.GetIRuleUserUserByGuid(RuleTypeEnum.Outbound, ru.Guid) != null)
																{
																	duplicateList.Add(ru);
																}
																else
																{
																	userList.Add(ru);
																}
															}
														}
													}
													break;
												case LDAPQueryMode.Search:
													// Add to user list
													userList.Add(new TableRuleUser.RuleUser(base.Installation, base.ItemDataList.Object as IRule, -1,
														UserTypeEnum.LdapQuery, RuleUserScopeEnum.Include,
														String.Format("{0}:{1}", frm.Path, frm.SearchFilter), Guid.NewGuid(),
														null, null, UserPathTypeEnum.LDAP, frm.Credentials, frm.Path, frm.SearchFilter, PathScopeEnum.SubTree, UserOptionsEnum.None,
														new UserModification(base.Installation.User), new UserModification(base.Installation.User)));
													break;
											}
										}
									}
									break;
							}

							// Do we have duplicates?
							if (duplicateList.Count > 0)
							{
								using (frmDuplicatedUsers frm = new frmDuplicatedUsers())
								{
									frm.FillUserList(duplicateList);
									frm.ShowDialog(this.FindForm());
								}
							}

							// Modify
							foreach (IRuleUser u in userList)
							{
								Xceed.Grid.DataRow x = gridItems.DataRows.AddNew();
								x.Cells["IMAGE"].Value = (int)u.Type;
								x.Cells["NAME"].Value = u.Name;
								x.Cells["TYPE"].Value = u.TypeString;
								x.Cells["EMAIL"].Value = u.EmailAddress;
								x.Tag = u;
								x.EndEdit();
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				frmException f = new frmException(ex, base.Installation.AlbeNixComputer);
				f.ShowDialog();
			}
		}

		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStep1));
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
			this.panelUsers_Buttons = new System.Windows.Forms.Panel();
			this.btnAdd = new Xceed.Editors.WinButton();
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
			this.panelClient.SuspendLayout();
			this.winPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridItems)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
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
			this.panelClient.Controls.Add(this.panelUsers_Buttons);
			this.panelClient.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelClient.Location = new System.Drawing.Point(0, 0);
			this.panelClient.Name = "panelClient";
			this.panelClient.Size = new System.Drawing.Size(516, 372);
			this.panelClient.TabIndex = 0;
			// 
			// winPanel1
			// 
			this.winPanel1.BorderStyle = Xceed.Editors.EnhancedBorderStyle.ThreeDeeFull;
			this.winPanel1.Controls.Add(this.gridItems);
			this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.winPanel1.Location = new System.Drawing.Point(0, 0);
			this.winPanel1.Name = "winPanel1";
			this.winPanel1.Size = new System.Drawing.Size(516, 346);
			this.winPanel1.TabIndex = 61;
			this.winPanel1.UIStyle = Xceed.UI.UIStyle.Office2007;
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
			this.gridItems.Size = new System.Drawing.Size(514, 344);
			this.gridItems.TabIndex = 56;
			this.gridItems.Trimming = System.Drawing.StringTrimming.None;
			this.gridItems.UIStyle = Xceed.UI.UIStyle.Office2007;
			this.gridItems.WordWrap = false;
			this.gridItems.SelectedRowsChanged += new System.EventHandler(this.gridItems_SelectedRowsChanged);
			// 
			// colName
			// 
			this.colName.CanBeGrouped = false;
			this.colName.SortDirection = Xceed.Grid.SortDirection.Ascending;
			this.colName.Title = "NAME";
			this.colName.VisibleIndex = 1;
			this.colName.Width = 150;
			this.colName.Initialize("NAME", typeof(string));
			// 
			// colEmail
			// 
			this.colEmail.FormatSpecifier = "";
			this.colEmail.SortDirection = Xceed.Grid.SortDirection.Ascending;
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
			// 
			// celldataRowTemplate1column1
			// 
			this.celldataRowTemplate1column1.Initialize("NAME");
			// 
			// celldataRowTemplate1column11
			// 
			this.celldataRowTemplate1column11.Initialize("EMAIL");
            // 
            // celldataRowTemplate1column13
            // 
            this.celldataRowTemplate1column13.Initialize("IMAGE");
            // 
            // celldataRowTemplate1column12
            // 
            this.celldataRowTemplate1column12.Initialize("TYPE");
            // 
            // columnManagerRow1
            // 
            this.columnManagerRow1.AllowColumnReorder = false;
			this.columnManagerRow1.AutoHeightMode = Xceed.Grid.AutoHeightMode.None;
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column11);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column13);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column12);
			this.columnManagerRow1.Height = 16;
			// 
			// cellcolumnManagerRow1column1
			// 
			this.cellcolumnManagerRow1column1.Initialize("NAME");
			// 
			// cellcolumnManagerRow1column11
			// 
			this.cellcolumnManagerRow1column11.Initialize("EMAIL");
            // 
            // cellcolumnManagerRow1column13
            // 
            this.cellcolumnManagerRow1column13.Initialize("IMAGE");
            // 
            // cellcolumnManagerRow1column12
            // 
            this.cellcolumnManagerRow1column12.Initialize("TYPE");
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
            // btnAdd
            // 
            this.btnAdd.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnAdd.Location = new System.Drawing.Point(328, 2);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(92, 24);
            this.btnAdd.TabIndex = 16;
            this.btnAdd.Text = "add";
            this.btnAdd.UIStyle = Xceed.UI.UIStyle.Office2007;
            this.btnAdd.Click += new System.EventHandler(this.btnAddUser_Click);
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
            this.btnExcept.UIStyle = Xceed.UI.UIStyle.Office2007;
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
            this.btnRemoveUser.UIStyle = Xceed.UI.UIStyle.Office2007;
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
            // ucStep1
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.panelClient);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ucStep1";
            this.Size = new System.Drawing.Size(516, 372);
            this.panelClient.ResumeLayout(false);
            this.winPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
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
