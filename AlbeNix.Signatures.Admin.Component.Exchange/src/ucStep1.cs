/*
 * A user control for the first of four wizard steps that edits which directory users and groups a
 * rule includes, shown as grid rows whose Tag holds the IRuleUser. Data moves through
 * ItemDataList. LoadPropertyData reads an existing rule's users from TableRuleUser and splits them
 * into the "USERS" and "EXCLUDE_USERS" lists. Init builds the grid from "USERS", creating a new
 * Exchange rule first when none is loaded. ValidateData writes the grid back into "USERS".
 * SavePropertyData updates the rule, then rewrites all of its users from both lists. Add and
 * remove actions change only the grid until ValidateData runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using System.Windows.Forms;

using Xceed.Editors;

using QuariTo.Common;
using QuariTo.ActiveDirectory;
using QuariTo.AlbeNix.Signatures.Admin.Common;
using QuariTo.AlbeNix.Signatures.Common;
using QuariTo.AlbeNix.Signatures.Data.Common;
using QuariTo.AlbeNix.Signatures.Resources;


using ProgressForm = QuariTo.AlbeNix.Email.Admin.Common.ProgressForm;
namespace QuariTo.AlbeNix.Signatures.Admin.Component
{
	/// <summary>
	/// Summary description for ucStep1.
	/// </summary>
	public class ucStep1 : ucBaseWizard
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.Panel panelClient;

		/// <summary>
		/// Holds one row per included rule user. Rows use the column keys "IMAGE", "NAME", "TYPE"
		/// and "EMAIL", and each row's Tag carries the IRuleUser, so duplicate checks and later
		/// reads work from the Tag rather than from the cell text.
		/// </summary>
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
		private Xceed.Grid.Column colType;
		/// <summary>
		/// colImage stores (int) of the user's type, and the constructor draws it through an
		/// XceedImageViewer built on this list.
		/// </summary>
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
		private System.Windows.Forms.PictureBox picCaption;
		private Xceed.Editors.WinButton btnAdd;
		private Xceed.Editors.WinPanel winPanel1;
		
		#region Constructor, Destructor
		
		public ucStep1()
		{
			try
			{
				// This call is required by the Windows.Forms Designer.
				InitializeComponent();
			
				// Update all fonts recusively.
				FontUtils.UpdateFont(this);
			
				// Restores a stored size for this control. Dispose calls SaveControlSize with the
				// same assembly, so the two calls form a pair.
				LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

				// The designer sets placeholder titles and texts such as "NAME" and "add"; these
				// lines replace them with resource strings after InitializeComponent has created
				// the controls.
				colName.Title = ResourceUtils.GetString("PP4_EXCHANGE_WIZARD_STEP1_COLNAME");
				colType.Title = ResourceUtils.GetString("PP4_EXCHANGE_WIZARD_STEP1_COLTYPE");
				colEmail.Title = ResourceUtils.GetString("PP4_EXCHANGE_WIZARD_STEP1_COLEMAIL");
				colImage.CellViewer = new XceedImageViewer(imagelistItems);

				// Buttons.
				btnAdd.Text = ResourceUtils.GetString("BTN_ADD");
				btnRemoveUser.Text = ResourceUtils.GetString("BTN_REMOVE");
				btnExcept.Text = ResourceUtils.GetString("BTN_EXCEPT");

			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex, this.Installation.AlbeNixComputer);
				frm.ShowDialog();
			}
		}
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing)
				{
					// The size is saved while the child controls still exist, before components
					// and the base class are disposed.
					LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

					if (components != null)
					{
						components.Dispose();
					}
				}

				base.Dispose(disposing);
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex, this.Installation.AlbeNixComputer);
				frm.ShowDialog();
			}
		}
		
		#endregion
		
		
		#region Overriden Functions
		
		public override void Init(out string Title, out string TitleDesc, out string InformationText, out Image WizardImage, out Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
		{
			// Fixes this page as step 1 of 4 with Back disabled. The out values are assigned
			// before the try block, so they are set even if the rule setup below throws.
			StepIndex = 1;
			StepCount = 4;

			Title = ResourceUtils.GetString("PP4_EXCHANGE_WIZARD_STEP1_TITLE");
			TitleDesc = ResourceUtils.GetString("PP4_EXCHANGE_WIZARD_STEP1_TITLEDESC");

			InformationText = "";

			WizardImage = picCaption.Image;
			PropertiesImage = picCaption.Image;

			EnableBack = false;
			EnableNext = true;

			try
			{
				btnExcept.Visible = false;

				// A new-rule wizard reaches this point with no rule loaded. A fresh Exchange rule
				// is built for Folder, and both modification records are stamped with the current
				// user and time.
				if (this.ItemDataList.Object == null)
				{
					this.ItemDataList.Object = new QuariTo.AlbeNix.Signatures.Data.Common.TableRule.Rule(Folder.Installation,
						Folder, -1, "", "", RuleTypeEnum.Exchange, true, false, null, null, System.Globalization.CultureInfo.CurrentCulture.Calendar.MinSupportedDateTime, new RuleUpdateSettingsEx(), new UserModification(Installation.User, DateTime.Now), new UserModification(Installation.User, DateTime.Now));
				}

				// Rebuilds grid rows from the "USERS" list, which LoadPropertyData or an earlier
				// ValidateData filled. Storing the IRuleUser in row.Tag lets ValidateData and the
				// duplicate check read the full object back.
				if (this.ItemDataList.AdditionalObjects.ContainsKey("USERS"))
				{
					foreach (IRuleUser ruleUser in (List<object>)this.ItemDataList.AdditionalObjects["USERS"])
					{
						Xceed.Grid.DataRow row = gridItems.DataRows.AddNew();
						row.Cells["IMAGE"].Value = (int)ruleUser.Type;
						row.Cells["NAME"].Value = ruleUser.Name;
						row.Cells["TYPE"].Value = ruleUser.TypeString;
						row.Cells["EMAIL"].Value = ruleUser.EmailAddress;
						row.Tag = ruleUser;
						row.EndEdit();
					}
				}
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex, this.Installation.AlbeNixComputer);
				frm.ShowDialog();
			}
		}
		
		public override bool ValidateData(bool ShowMessages)
		{
			try
			{
				// The key is removed first so the Add below cannot collide with an entry from an
				// earlier call.
				if (ItemDataList.AdditionalObjects.ContainsKey("USERS"))
				{
					ItemDataList.AdditionalObjects.Remove("USERS");
				}

				// The list stored here is the one SavePropertyData later enumerates as IRuleUser
				// objects. The next line sets HasUserExclude only when "EXCLUDE_USERS" exists and
				// holds at least one entry.
				ItemDataList.AdditionalObjects.Add("USERS", XceedUtils.GetAllRowsColumn(gridItems.DataRows, null, false));

				(this.ItemDataList.Object as IRule).HasUserExclude = ItemDataList.AdditionalObjects.ContainsKey("EXCLUDE_USERS") && (ItemDataList.AdditionalObjects["EXCLUDE_USERS"] as List<IRuleUser>).Count > 0;

				// An empty grid fails validation. The message appears only when ShowMessages is
				// true, so btnDel_Click can resync without prompting. An exception inside the try
				// block falls through to return true.
				if (XceedUtils.GetAllRowsColumn(gridItems.DataRows, null, false).Count == 0)
				{
					if (ShowMessages)
					{
						MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_EXCHANGE_WIZARD_STEP1_VALIDATION_NOUSERSELECTED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					}

					return false;
				}
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex, this.Installation.AlbeNixComputer);
				frm.ShowDialog();
			}
			
			return true;
		}
		
		
		public override ucBaseWizard GetNextStep()
		{
			try
			{
				// Step 2 comes next. It returns null only when constructing it throws.
				return new ucStep2();
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex, this.Installation.AlbeNixComputer);
				frm.ShowDialog();
			}

			return null;
		}
		
		public override bool LoadPropertyData(object Item)
		{
			try
			{
				using (ProgressForm frmProgress = new ProgressForm(ResourceUtils.GetString("PROGRESSFORM_DEFAULT_LOADING"), false))
				{
					// Edit mode for an existing rule: the rule and its creation and modification
					// stamps are copied into ItemDataList before its users are read.
					this.ItemDataList.Object = (IRule)Item;
					this.ItemDataList.Created = (Item as IRule).Created;
					this.ItemDataList.LastModified = (Item as IRule).LastModified;

					using (TableRuleUser table = new TableRuleUser(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
					{
						List<object> usersList = new List<object>();
						List<IRuleUser> excludeUsersList = new List<IRuleUser>();

						foreach (IRuleUser user in table.RuleUsers((IRule)Item))
						{
							// Users whose scope is Include go to "USERS", which the grid shows.
							// Every other scope goes to "EXCLUDE_USERS", which this step keeps
							// unchanged until SavePropertyData writes it back.
							if (user.Scope == RuleUserScopeEnum.Include)
							{
								usersList.Add(user);
							}
							else
							{
								excludeUsersList.Add(user);
							}
						}

						this.ItemDataList.AdditionalObjects.Add("USERS", usersList);
						this.ItemDataList.AdditionalObjects.Add("EXCLUDE_USERS", excludeUsersList);
					}
				}
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex, this.Installation.AlbeNixComputer);
				frm.ShowDialog();
				return false;
			}

			return true;
		}

		public override bool SavePropertyData()
		{
			try
			{
				using (ProgressForm frmProgress = new ProgressForm(this.FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_SAVING"), false))
				{
					using (TableRule tableRule = new TableRule(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
					{
						// The rule row is written first. If that write fails, the progress form is
						// hidden so the error box is not covered, and no rule users are touched.
						if (!tableRule.UpdateRule(this.Installation.User, (IRule)this.ItemDataList.Object))
						{
							frmProgress.Hide();

							MessageBox.Show(this.FindForm(), ResourceUtils.GetString("ALLFORMS_ERR_DB_WRITING", "Failed to write rule entry"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);

							return false;
						}

						using (TableRuleUser tableRuleUser = new TableRuleUser(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
						{
							// Users.
							tableRuleUser.DeleteAllRuleUsers((IRule)this.ItemDataList.Object);

							if (this.ItemDataList.AdditionalObjects.ContainsKey("USERS"))
							{
								foreach (IRuleUser user in (System.Collections.IEnumerable)this.ItemDataList.AdditionalObjects["USERS"])
								{
									tableRuleUser.AddRuleUser(this.Installation.User, (IRule)this.ItemDataList.Object, user.Type, user.Scope, user.Name, user.Guid, user.EmailAddress, user.AccountName, user.PathType, user.Credentials, user.Path, user.Filter, user.PathScope, user.Options);
								}
							}

							if (this.ItemDataList.AdditionalObjects.ContainsKey("EXCLUDE_USERS"))
							{
								foreach (IRuleUser user in (System.Collections.IEnumerable)this.ItemDataList.AdditionalObjects["EXCLUDE_USERS"])
								{
									tableRuleUser.AddRuleUser(this.Installation.User, (IRule)this.ItemDataList.Object, user.Type, user.Scope, user.Name, user.Guid, user.EmailAddress, user.AccountName, user.PathType, user.Credentials, user.Path, user.Filter, user.PathScope, user.Options);
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex, this.Installation.AlbeNixComputer);
				frm.ShowDialog();

				return false;
			}

			return true;
		}
		
		#endregion

		#region Private Event Handlers

		private void btnExcept_Click(object sender, System.EventArgs e)
		{
		}

		#endregion
		
		#region Private Event Handlers

		private void btnDel_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Index 0 is removed on each pass because every removal shrinks SelectedRows.
				// Afterwards, ValidateData(false) copies the remaining rows into "USERS" without
				// showing a message.
				while (gridItems.SelectedRows.Count > 0)
				{
					gridItems.SelectedRows[0].Remove();
				}

				this.ValidateData(false);
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex, this.Installation.AlbeNixComputer);
				frm.ShowDialog();
			}
		}

		private void gridItems_SelectedRowsChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Remove is enabled only while at least one row is selected, matching its disabled
				// state in the designer.
				this.btnRemoveUser.Enabled = gridItems.SelectedRows.Count > 0;
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex, this.Installation.AlbeNixComputer);
				frm.ShowDialog();
			}
		}

		private void radioAllUsers_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				this.btnRemoveUser.Enabled = gridItems.SelectedRows.Count > 0;
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex, this.Installation.AlbeNixComputer);
				frm.ShowDialog();
			}
		}

		/// <summary>
		/// Opens the LDAP query dialog. Each chosen object becomes an Include-scope rule user,
		/// unless it already exists in the grid or among stored Exchange rule users; those are
		/// listed in a duplicates dialog instead. For example, picking two objects when one is
		/// already in the grid adds one row and lists the other.
		/// </summary>
		private void btnAddUser_Click(object sender, System.EventArgs e)
		{
			try
			{
				List<IRuleUser> users = new List<IRuleUser>();
				List<IRuleUser> duplicatedUsers = new List<IRuleUser>();

				IRuleUser ruleUser = null;

				using (frmLDAPQueryEx frm = new frmLDAPQueryEx(null, null, true, true))
				{
					using (new SleepCursor(this.FindForm()))
					{
						// The dialog's Init runs under a wait cursor, which is restored when the
						// using block ends.
						frm.Init();
					}

					if (frm.ShowDialog(this.FindForm()) == DialogResult.OK)
					{
						switch (frm.Mode)
						{
							case LDAPQueryMode.Ldap:
							{
								using (TableRuleUser table = new TableRuleUser(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
								{
									foreach (ILdapObject ldapObject in frm.SelectedObjects)
									{
										// In LDAP mode, the user type is read from the directory
										// entry. Name, Guid, mail and account come from
										// ActiveDirectoryAccess, and the path scope is Base, so
										// only that object is addressed.
										ruleUser = new TableRuleUser.RuleUser(Installation, (IRule)this.ItemDataList.Object, -1, TableRuleUser.RuleUser.GetType(ldapObject.GetDirectoryEntry()), RuleUserScopeEnum.Include, ActiveDirectoryAccess.GetObjectName(ldapObject, false), ActiveDirectoryAccess.GetObjectGuid(ldapObject, false), ActiveDirectoryAccess.GetObjectMail(ldapObject, false), ActiveDirectoryAccess.GetObjectAccountName(ldapObject, false), UserPathTypeEnum.Ldap, ldapObject.Credentials, ldapObject.Path, null, PathScopeEnum.Base, UserOptionsEnum.None, new UserModification(Installation.User), new UserModification(Installation.User));

										bool found = false;

										foreach (Xceed.Grid.DataRow row in gridItems.DataRows)
										{
											// The first check compares Guids against rows already
											// in the grid, so a user picked twice in one session
											// is caught before any database lookup.
											if (ruleUser.Guid.Equals((row.Tag as IRuleUser).Guid))
											{
												duplicatedUsers.Add(ruleUser);
												found = true;

												break;
											}
										}

										if (!found)
										{
											// The second check asks TableRuleUser for stored
											// Exchange rule users that match by account name, then
											// email, then Guid. The account and email lookups are
											// skipped when those values are null or empty.
											if (
													(!String.IsNullOrEmpty(ruleUser.AccountName) && table.GetRuleUserByAccount(RuleTypeEnum.Exchange, ruleUser.AccountName) != null) ||
													(!String.IsNullOrEmpty(ruleUser.EmailAddress) && table.GetRuleUserByEmail(RuleTypeEnum.Exchange, ruleUser.EmailAddress) != null) ||
													(table.GetIRuleUserUserByGuid(RuleTypeEnum.Exchange, ruleUser.Guid) != null)
												)
											{
												duplicatedUsers.Add(ruleUser);
											}
											else
											{
												users.Add(ruleUser);
											}
										}
									}
								}

								break;
							}

							case LDAPQueryMode.LDIF:
							{
								// LDIF mode adds a single entry named "{Path}:{Filter}" with a
								// newly generated Guid and Subtree scope. It is added without any
								// duplicate check.
								ruleUser = new TableRuleUser.RuleUser(Installation, (IRule)this.ItemDataList.Object, -1, UserTypeEnum.LDIF, RuleUserScopeEnum.Include, String.Format("{0}:{1}", frm.Path, frm.SearchFilter), Guid.NewGuid(), null, null, UserPathTypeEnum.Ldap, frm.Credentials, frm.Path, frm.SearchFilter, PathScopeEnum.Subtree, UserOptionsEnum.None, new UserModification(Installation.User), new UserModification(Installation.User));

								users.Add(ruleUser);

								break;
							}
						}

						// Duplicates are reported in one dialog after all selections are
						// processed, and rows are added only after that dialog closes.
						if (duplicatedUsers.Count > 0)
						{
							using(frmDuplicatedUsers frmDuplicates = new frmDuplicatedUsers())
							{
								frmDuplicates.FillUserList(duplicatedUsers);

								frmDuplicates.ShowDialog(this.FindForm());
							}
						}

						foreach (IRuleUser user in users)
						{
							Xceed.Grid.DataRow row = gridItems.DataRows.AddNew();
							row.Cells["IMAGE"].Value = (int)user.Type;
							row.Cells["NAME"].Value = user.Name;
							row.Cells["TYPE"].Value = user.TypeString;
							row.Cells["EMAIL"].Value = user.EmailAddress;
							row.Tag = user;
							row.EndEdit();
						}
					}
				}
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex, this.Installation.AlbeNixComputer);
				frm.ShowDialog();
			}
		}
		
		#endregion
		
		#region Windows.Forms Designer generated code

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
			this.winPanel1.BorderStyle = Xceed.Editors.EnhancedBorderStyle.EtchedThin;
			this.winPanel1.Controls.Add(this.gridItems);
			this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.winPanel1.Location = new System.Drawing.Point(0, 0);
			this.winPanel1.Name = "winPanel1";
			this.winPanel1.Size = new System.Drawing.Size(516, 346);
			this.winPanel1.TabIndex = 61;
			this.winPanel1.UIStyle = Xceed.UI.UIStyle.OfficeXP;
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
			this.gridItems.UIStyle = Xceed.UI.UIStyle.OfficeXP;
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
			this.columnManagerRow1.AutoHeightMode = Xceed.Grid.AutoHeightMode.None;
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
			this.btnAdd.UIStyle = Xceed.UI.UIStyle.OfficeXP;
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
			this.btnExcept.UIStyle = Xceed.UI.UIStyle.OfficeXP;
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
			this.btnRemoveUser.UIStyle = Xceed.UI.UIStyle.OfficeXP;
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
