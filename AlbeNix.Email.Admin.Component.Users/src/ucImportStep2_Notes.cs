/*
 * Imports directory users over LDAP into the licensed-user table, in one of two modes: all users
 * found by a search, or users the administrator moves by hand from an available grid to a selected
 * grid. Init reads the server and the mode from the IUserSelection held in ItemDataList.Object,
 * and changing the server, the credentials or the mode refills the available grid through
 * FillNotesUserList. ValidateData replaces ItemDataList.Object with a new user selection, runs the
 * search in all-users mode, then removes duplicates and checks the licence against the selected
 * grid. GetNextStep must come after a ValidateData call that returned true, because it saves each
 * selected row and, in all-users mode, the selection ValidateData built. Each grid row's Tag
 * carries an ILicensedUser, and that object, not the visible cells, is what gets saved.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.DirectoryServices;
using System.Collections.Generic;

using Xceed.Grid;

using QuariTo.ActiveDirectory;
using QuariTo.Data.Common;
using QuariTo.Exchange;
using QuariTo.Common;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// This UserControl step is used to specify the LDAP server that contains the users and to fill the available users list.
	/// </summary>
	public class ucImportStep2_Notes : ucBaseWizard
	{
		#region Designer fields

		/// <summary>
		/// Owns the two image lists created in InitializeComponent, and Dispose disposes it.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel panelUsers;
		/// <summary>
		/// Lists directory users not yet chosen. Only FillNotesUserList fills it, and btnDel_Click
		/// moves rows back into it.
		/// </summary>
		private Xceed.Grid.GridControl gridAvailUsers;
		private Xceed.Grid.ColumnManagerRow columnManagerRow1;
		private Xceed.Grid.DataRow dataRowTemplate1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column1;
		private Xceed.Grid.DataCell celldataRowTemplate1column1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column11;
		private Xceed.Grid.DataCell celldataRowTemplate1column11;
		private Xceed.Grid.Column colAvailEmail;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column12;
		private Xceed.Grid.DataCell celldataRowTemplate1column12;
		private Xceed.Grid.Column colAvailName;
		/// <summary>
		/// Shows the licensed user's Type as an integer index into imagelistItems, through the
		/// image viewer the constructor assigns.
		/// </summary>
		private Xceed.Grid.Column colAvailImage;
		private System.Windows.Forms.Panel panelButtons;
		private System.Windows.Forms.Panel panelButtonsTop;
		private System.Windows.Forms.Panel panelButtonsSep1;
		/// <summary>
		/// Holds the users to import. In all-users mode ValidateData fills it from the search, and
		/// GetNextStep saves one licensed user for each row.
		/// </summary>
		private Xceed.Grid.GridControl gridSelUsers;
		private Xceed.Grid.Column colSelImage;
		private Xceed.Grid.Column colSelName;
		private Xceed.Grid.Column colSelEmail;
		private Xceed.Grid.DataRow dataRow1;
		private Xceed.Grid.DataCell dataCell1;
		private Xceed.Grid.DataCell dataCell2;
		private Xceed.Grid.DataCell dataCell3;
		private Xceed.Grid.ColumnManagerRow columnManagerRow2;
		private Xceed.Grid.ColumnManagerCell columnManagerCell1;
		private Xceed.Grid.ColumnManagerCell columnManagerCell2;
		private Xceed.Grid.ColumnManagerCell columnManagerCell3;
		private System.Windows.Forms.Panel panelSelUsers;
		private System.Windows.Forms.Label lblSelUsers;
		private System.Windows.Forms.Panel panelAvailUsers;
		private System.Windows.Forms.Label lblAvailUsers;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column13;
		private Xceed.Grid.DataCell celldataRowTemplate1column13;
		/// <summary>
		/// No code in this control sets these hidden columns, from TYPE to PRI_GROUP_ID.
		/// btnAdd_Click and btnDel_Click copy every cell by field name, though, so both grids must
		/// keep exactly the same field names.
		/// </summary>
		private Xceed.Grid.Column colAvailType;
		private Xceed.Grid.Column colAvailPath;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column14;
		private Xceed.Grid.DataCell celldataRowTemplate1column14;
		private Xceed.Grid.Column colAvailDomainName;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column15;
		private Xceed.Grid.DataCell celldataRowTemplate1column15;
		private Xceed.Grid.Column colSelType;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2column1;
		private Xceed.Grid.DataCell celldataRow1column1;
		private Xceed.Grid.Column colSelPath;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2column11;
		private Xceed.Grid.DataCell celldataRow1column11;
		private Xceed.Grid.Column colSelDomainName;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2column12;
		private Xceed.Grid.DataCell celldataRow1column12;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column16;
		private Xceed.Grid.DataCell celldataRowTemplate1column16;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column17;
		private Xceed.Grid.DataCell celldataRowTemplate1column17;
		private Xceed.Grid.Column colAvailManagerName;
		private Xceed.Grid.Column colAvailManEmail;
		private Xceed.Grid.Column colSelManName;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2column13;
		private Xceed.Grid.DataCell celldataRow1column13;
		private Xceed.Grid.Column colSelManEmail;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2column14;
		private Xceed.Grid.DataCell celldataRow1column14;
		private System.Windows.Forms.Panel panelComputerEx;
		private System.Windows.Forms.Panel panelDC;
		private System.Windows.Forms.Panel panel3;
		private Xceed.Grid.Column colAvailComputer;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column18;
		private Xceed.Grid.DataCell celldataRowTemplate1column18;
		private Xceed.Grid.Column colSelComputer;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2column15;
		private Xceed.Grid.DataCell celldataRow1column15;
		private Xceed.Grid.Column colAvailJunkEnable;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column19;
		private Xceed.Grid.DataCell celldataRowTemplate1column19;
		private Xceed.Grid.Column colSelJunkEnable;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2column16;
		private Xceed.Grid.DataCell celldataRow1column16;
		private Xceed.Grid.Column colAvailMbxPath;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column110;
		private Xceed.Grid.DataCell celldataRowTemplate1column110;
		private Xceed.Grid.Column colAvailAccName;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column111;
		private Xceed.Grid.DataCell celldataRowTemplate1column111;
		private Xceed.Grid.Column colSelMbxPath;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2column17;
		private Xceed.Grid.DataCell celldataRow1column17;
		private Xceed.Grid.Column colSelAccName;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2column18;
		private Xceed.Grid.DataCell celldataRow1column18;
		private Xceed.Grid.Column colAvailMbxServer;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column112;
		private Xceed.Grid.DataCell celldataRowTemplate1column112;
		private Xceed.Grid.Column colSelMbxServer;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2column19;
		private Xceed.Grid.DataCell celldataRow1column19;
		private Xceed.Grid.Column colAvailOtherMailbox;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column113;
		private Xceed.Grid.DataCell celldataRowTemplate1column113;
		private Xceed.Grid.Column colSelOtherMailbox;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2column110;
		private Xceed.Grid.DataCell celldataRow1column110;
		/// <summary>
		/// The two radio buttons choose the mode, and their CheckedChanged handlers enable one
		/// group of panels and disable the other.
		/// </summary>
		private System.Windows.Forms.RadioButton radioAllUsers;
		private System.Windows.Forms.RadioButton radioOnlyUsers;
		private System.Windows.Forms.Panel panelQueryLeft;
		private System.Windows.Forms.Panel panelUserOptions99;
		private System.Windows.Forms.Panel panelQuery99;
		/// <summary>
		/// Holds the server name. Its Tag keeps the last value that txtDC_Validated handled.
		/// </summary>
		private Xceed.Editors.WinTextBox txtDC;
		private Xceed.Editors.WinButton btnDC;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panelQueryFilter;
		/// <summary>
		/// Holds the custom LDAP filter for the all-users search. ValidateData reads its text
		/// whether or not chkQuery is ticked, and uses a fixed default filter when the box is
		/// empty.
		/// </summary>
		private Xceed.Editors.WinTextBox txtQueryFilter;
		private Xceed.Editors.WinPanel winPanel1;
		private Xceed.Grid.Viewers.NumericViewer numericViewer1;
		private Xceed.Grid.Editors.NumericEditor numericEditor1;
		private Xceed.Grid.Editors.TextEditor textEditor1;
		private Xceed.Grid.Editors.TextEditor textEditor2;
		private Xceed.Grid.Editors.TextEditor textEditor3;
		private Xceed.Grid.Editors.TextEditor textEditor4;
		private Xceed.Grid.Editors.TextEditor textEditor5;
		private Xceed.Grid.Editors.TextEditor textEditor6;
		private Xceed.Grid.Editors.TextEditor textEditor7;
		private Xceed.Grid.Editors.TextEditor textEditor8;
		private Xceed.Grid.Viewers.CheckBoxViewer checkBoxViewer1;
		private Xceed.Grid.Editors.CheckBoxEditor checkBoxEditor1;
		private Xceed.Grid.Editors.TextEditor textEditor9;
		private Xceed.Grid.Editors.TextEditor textEditor10;
		private Xceed.Grid.Editors.TextEditor textEditor11;
		private Xceed.Grid.Editors.TextEditor textEditor12;
		private Xceed.Editors.WinPanel winPanel2;
		private Xceed.Grid.Viewers.NumericViewer numericViewer2;
		private Xceed.Grid.Editors.NumericEditor numericEditor2;
		private Xceed.Grid.Editors.TextEditor textEditor13;
		private Xceed.Grid.Editors.TextEditor textEditor14;
		private Xceed.Grid.Editors.TextEditor textEditor15;
		private Xceed.Grid.Editors.TextEditor textEditor16;
		private Xceed.Grid.Editors.TextEditor textEditor17;
		private Xceed.Grid.Editors.TextEditor textEditor18;
		private Xceed.Grid.Editors.TextEditor textEditor19;
		private Xceed.Grid.Editors.TextEditor textEditor20;
		private Xceed.Grid.Viewers.CheckBoxViewer checkBoxViewer2;
		private Xceed.Grid.Editors.CheckBoxEditor checkBoxEditor2;
		private Xceed.Grid.Editors.TextEditor textEditor21;
		private Xceed.Grid.Editors.TextEditor textEditor22;
		private Xceed.Grid.Editors.TextEditor textEditor23;
		private Xceed.Grid.Editors.TextEditor textEditor24;
		/// <summary>
		/// Supplies the images for the IMAGE column of both grids, indexed by licensed user type.
		/// </summary>
		private System.Windows.Forms.ImageList imagelistItems;
		private Xceed.Editors.WinButton btnDelOne;
		private Xceed.Editors.WinButton btnAddOne;
		private Xceed.Editors.WinCheckBox chkQuery;
		private System.Windows.Forms.ImageList imagelistTreeview;
		/// <summary>
		/// Both picture boxes are hidden and only carry images, which Init hands to the wizard as
		/// the step and properties images.
		/// </summary>
		private System.Windows.Forms.PictureBox picCaption;
		private System.Windows.Forms.PictureBox picConfig;
		private Xceed.Grid.Column colPriGroupId;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column114;
		private Xceed.Grid.DataCell celldataRowTemplate1column114;
		private Xceed.Grid.Column colSelPriGroupId;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2column111;
		private Xceed.Grid.DataCell celldataRow1column111;
		/// <summary>
		/// Its Tag stores the ILdapCredentials confirmed in the credentials dialog, and is null
		/// until one is confirmed. Every listing and the built user selection read the credentials
		/// from here.
		/// </summary>
		private System.Windows.Forms.LinkLabel linkCustomCredentials;
		private System.Windows.Forms.Panel panel9;
		private System.Windows.Forms.Label lblServer;
		private System.Windows.Forms.Panel panel6;

		#endregion

		#region Constructors

		#region ucImportStep2_Notes - The constructor
		/// <summary>
		/// The constructor of the ‘ucImportStep2_Notes’ class.
		/// </summary>
		public ucImportStep2_Notes()
		{
			// If setup fails, the exception dialog is shown and the control remains partly set up,
			// with designer captions where the resource text was not yet applied.
			try
			{
				InitializeComponent();

				// The font and the stored control size are applied after the designer layout, so
				// they override the designer values.
				Resources.FontUtils.UpdateFont(this);
				LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

				// The captions come from resource strings and replace the placeholder texts set in
				// InitializeComponent.
				lblServer.Text = ResourceUtils.GetString("PP4_USERS_IMPORT_WIZARD_STEP2_NOTES_LBLSERVER");
				radioAllUsers.Text = ResourceUtils.GetString("PP4_USERS_IMPORT_WIZARD_STEP2_NOTES_RADIOALLUSERS");
				linkCustomCredentials.Text = ResourceUtils.GetString("PP4_USERS_IMPORT_WIZARD_STEP2_LINKCUSTOMCREDENTIALS");
				chkQuery.Text = ResourceUtils.GetString("PP4_USERS_IMPORT_WIZARD_STEP2_NOTES_LBLFILTER");
				radioOnlyUsers.Text = ResourceUtils.GetString("PP4_USERS_IMPORT_WIZARD_STEP2_NOTES_RADIOONLYUSERS");
				lblAvailUsers.Text = ResourceUtils.GetString("PP4_USERS_IMPORT_WIZARD_STEP2_NOTES_LBLAVAILABLEUSERS");
				lblSelUsers.Text = ResourceUtils.GetString("PP4_USERS_IMPORT_WIZARD_STEP2_NOTES_LBLSELECTEDUSERS");
				// Both image columns draw the type index as a picture from imagelistItems instead
				// of showing the number.
				colAvailImage.CellViewer = new XceedImageViewer(imagelistItems);
				colAvailName.Title = ResourceUtils.GetString("PP4_USERS_IMPORT_WIZARD_STEP2_NOTES_COLNAME");
				colAvailEmail.Title = ResourceUtils.GetString("PP4_USERS_IMPORT_WIZARD_STEP2_NOTES_COLEMAIL");
				colSelImage.CellViewer = new XceedImageViewer(imagelistItems);
				colSelName.Title = ResourceUtils.GetString("PP4_USERS_IMPORT_WIZARD_STEP2_NOTES_COLNAME");
				colSelEmail.Title = ResourceUtils.GetString("PP4_USERS_IMPORT_WIZARD_STEP2_NOTES_COLEMAIL");
				btnAddOne.Text = ResourceUtils.GetString("BTN_ADDONE");
				btnDelOne.Text = ResourceUtils.GetString("BTN_REMOVEONE");
			}
			catch (Exception ex)
			{
				frmException fExc = new frmException(ex);
				fExc.ShowDialog();
			}
		}
		#endregion

		#endregion

		#region Dispose

		#region Dispose - Dispose of all objects that this class is using
		/// <summary>
		/// Dispose of all objects that this class is using.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing)
				{
					// The size is saved before the components are disposed, while the control
					// still holds its final layout.
					LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

					if (components != null)
					{
						components.Dispose();
					}
				}
				// base.Dispose runs whether or not disposing is true. An exception from any step
				// is shown in the dialog and not rethrown.
				base.Dispose(disposing);
			}
			catch (Exception ex)
			{
				frmException fExc = new frmException(ex);
				fExc.ShowDialog();
			}
		}
		#endregion

		#endregion

		#region Public

		#region Init - This method is called when the next or previous button is selected
		/// <summary>
		/// This method is called when the next or previous button is selected.
		/// </summary>
		/// <param name="Title">The title of the wizard step.</param>
		/// <param name="TitleDesc">The description of the title.</param>
		/// <param name="InformationText">The wizard step information text.</param>
		/// <param name="WizardImage">The image of the wizard step.</param>
		/// <param name="PropertiesImage">The image that is displayed on top of the dialog.</param>
		/// <param name="StepIndex">The wizard step index. Index -1 gives no range information.</param>
		/// <param name="StepCount">The number of steps in the wizard.</param>
		/// <param name="EnableBack">Enable the back button if True.</param>
		/// <param name="EnableNext">Enable the next button if True.</param>
		public override void Init(out string Title,
				out string TitleDesc,
				out string InformationText,
				out Image WizardImage,
				out Image PropertiesImage,
				out int StepIndex,
				out int StepCount,
				out bool EnableBack,
				out bool EnableNext)
		{
			// The configuration wizard shows no step range, so the index is -1 and the count is 0.
			if (ItemDataList.AdditionalInformation.Equals("CONFIG_WIZARD"))
			{
				StepIndex = -1;
				StepCount = 0;
				WizardImage = picConfig.Image;
			}
			else
			{
				// In the import wizard this step is shown as the second of two steps.
				StepIndex = 2;
				StepCount = 2;
				WizardImage = picCaption.Image;
			}

			Title = ResourceUtils.GetString("PP4_USERS_IMPORT_WIZARD_STEP2_NOTES_TITLE");
			TitleDesc = ResourceUtils.GetString("PP4_USERS_IMPORT_WIZARD_STEP2_NOTES_TITLEDESC");
			InformationText = "";
			PropertiesImage = picCaption.Image;
			// Back is always disabled here and Next always enabled. The real checks happen in
			// ValidateData when Next is pressed.
			EnableBack = false;
			EnableNext = true;

			// Data binding section
			try
			{
				// This assumes ItemDataList.Object already holds an IUserSelection.
				txtDC.Text = (ItemDataList.Object as IUserSelection).Server;

				// Any type other than All selects the selected-users mode. Setting Checked raises
				// the radio handler, which in selected-users mode lists the users from the server
				// text set just above, so the server must be set first.
				if ((ItemDataList.Object as IUserSelection).Type == UserSelectionTypeEnum.All)
				{
					radioAllUsers.Checked = true;
				}
				else
				{
					radioOnlyUsers.Checked = true;
				}
			}
			catch (Exception ex)
			{
				frmException fExc = new frmException(ex);
				fExc.ShowDialog();
			}
		}
		#endregion

		#region ValidateData - This method is called when the next or previous button is selected
		/// <summary>
		/// This method is called when the next or previous button is selected.
		/// </summary>
		/// <param name="ShowMessages">Show validation messages when true.</param>
		/// <returns>True when data is valid, otherwise false.</returns>
		public override bool ValidateData(bool ShowMessages)
		{
			// The checks run in this order: server, filter and selection. The first one that fails
			// returns false and leaves ItemDataList.Object unchanged.
			try
			{
				// Check the gui
				if (txtDC.Text.Length == 0)
				{
					if (ShowMessages) MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_USERS_IMPORT_WIZARD_STEP2_NOTES_VALIDATION_NOSERVERSPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
				if (chkQuery.Checked == true && txtQueryFilter.Text.Length == 0)
				{
					if (ShowMessages) MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_USERS_IMPORT_WIZARD_STEP2_NOTES_VALIDATION_NOSEARCHFILTERSPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
				// In all-users mode an empty selected grid is allowed here, because the search
				// below fills it.
				if (radioOnlyUsers.Checked == true && gridSelUsers.DataRows.Count == 0)
				{
					if (ShowMessages) MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_USERS_IMPORT_WIZARD_STEP2_NOTES_VALIDATION_NOUSERSELECTED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}

				// Fill the user selection object
				ItemDataList.Object = new TableUserSelection.UserSelection(
					Installation,
					-1,
					UserSelectionTypeEnum.Selected,
					UserSelectionScopeEnum.Subtree,
					Guid.NewGuid(),
					txtDC.Text,
					(ItemDataList.Object as IUserSelection).PathType,
					("LDAP://" + txtDC.Text),
					(txtQueryFilter.Text.Length == 0 ? "(&(|(objectClass=dominoPerson)(objectClass=dominoGroup))(mail=*))" : txtQueryFilter.Text),
					linkCustomCredentials.Tag as ILdapCredentials,
					true,
					new UserModification(Installation.User),
					new UserModification(Installation.User)
					);

				// Later changes to the path or credentials go to this new object, and those
				// changes are what is saved in GetNextStep.
				IUserSelection userSelection = ItemDataList.Object as IUserSelection;

				// Find the users
				if (radioAllUsers.Checked == true)
				{
					// Create progress form
					using (ProgressForm pForm = new ProgressForm(FindForm(), ResourceUtils.GetString("PP4_USERS_WIZARD_STEP1_PROGRESS_READINGUSERS"), true))
					{
						// Both grids are frozen for the search. The available grid is always
						// unfrozen in the finally block below, and the selected grid is unfrozen
						// there only when it is empty.
						gridAvailUsers.BeginInit();
						gridSelUsers.BeginInit();

						try
						{
							try
							{
								using (DirectorySearcher searcher = new DirectorySearcher())
								{
									if (!userSelection.Path.ToUpper().StartsWith("LDAP://"))
									{
										userSelection.Path = ("LDAP://" + userSelection.Server);
									}

									// This system parameter defaults to true. When set, the search
									// binds with anonymous authentication. Any entered user name
									// and password are carried over, but the authentication type
									// is replaced.
									if (Installation.GetSystemParameter("SYS_USERS_DOMINO8_COMP", true))
									{
										if (userSelection.Credentials == null)
											userSelection.Credentials = new QuariTo.ActiveDirectory.LdapCredentials("", "", AuthenticationTypes.Anonymous);
										else
											userSelection.Credentials = new QuariTo.ActiveDirectory.LdapCredentials(userSelection.Credentials.UserName, userSelection.Credentials.Password, AuthenticationTypes.Anonymous);
									}

									// The root entry is taken only after the path and the
									// credentials are settled above.
									searcher.SearchRoot = userSelection.GetDirectoryEntry();
									// The filter is either the query box text or the default,
									// which matches dominoPerson or dominoGroup objects that have
									// any mail value.
									searcher.Filter = userSelection.Filter;

									if (Installation.GetSystemParameter("SYS_USERS_DOMINO8_SET_PAGESIZE", false))
									{
										// A non-zero page size makes the searcher request results
										// in pages. Without it the server's own size limit may cut
										// the result short. This is off by default.
										searcher.PageSize = 100000;
									}

									// Scope is cast straight to SearchScope, so the selection's
									// scope values must line up with SearchScope. The selection
									// built above uses Subtree.
									searcher.SearchScope = (SearchScope)userSelection.Scope;
									// Only these three attributes are requested. Each hit is then
									// opened again through its own DirectoryEntry to test cn and
									// mail.
									searcher.PropertiesToLoad.Add("objectClass");
									searcher.PropertiesToLoad.Add("cn");
									searcher.PropertiesToLoad.Add("mail");

									using (SearchResultCollection searchResults = searcher.FindAll())
									{
										// The progress range is set to the number of hits.
										// StepStatus below advances it only for rows that are
										// added.
										pForm.ShowStatus(searchResults.Count, false);

										// The setting is read once, before the loop, so every hit
										// uses the same value.
										bool includeContacts = Installation.GetSystemParameter("SYS_SYNC_NOTES_INCLUDE_CONTACTS", false);

										foreach (SearchResult searchResult in searchResults)
										{
											// Each hit is bound with the same credentials the
											// search used.
											ILdapObject ldapObject = new LdapObject(searchResult.Path, userSelection.Credentials);

											using (DirectoryEntry directoryEntry = ldapObject.GetDirectoryEntry())
											{
												// Entries without both a common name and a mail
												// attribute are never listed.
												if (directoryEntry.Properties.Contains("cn") && directoryEntry.Properties.Contains("mail"))
												{
													// The licensed user is built from the hit's path and
													// the current selection's PathType before the
													// contact check, so a skipped contact is built and
													// then dropped.
													ILicensedUser licensedUser = new TableLicensedUser.LicensedUser(Installation.User, Installation, Folder, (ItemDataList.Object as IUserSelection).PathType, new LdapObject(searchResult.Path, userSelection.Credentials));

													// Skip contacts unless they are included
													if (!includeContacts && ActiveDirectoryAccess.GetObjectClass(directoryEntry).Equals("contact")) continue;

													DataRow selUsersObjectRow = gridSelUsers.DataRows.AddNew();
													// The IMAGE cell holds the type as an int, which the
													// column draws from imagelistItems.
													selUsersObjectRow.Cells["IMAGE"].Value = (int)licensedUser.Type;
													selUsersObjectRow.Cells["NAME"].Value = ActiveDirectoryAccess.GetObjectName(directoryEntry);
													// The mail attribute was confirmed present above, so
													// its first value is taken.
													selUsersObjectRow.Cells["EMAIL"].Value = (directoryEntry.Properties.Contains("mail") ? (string)directoryEntry.Properties["mail"][0] : null);
													selUsersObjectRow.Tag = licensedUser;
													selUsersObjectRow.EndEdit();

													// The detail line shows the running count of rows
													// added. For example, the fifth row added reports 5.
													pForm.UpdateDetailMessage(ResourceUtils.GetString("PP4_USERS_WIZARD_STEP1_PROGRESS_FOUNDUSERS", gridSelUsers.DataRows.Count.ToString()));
													pForm.StepStatus();
													// Cancelling stops the search early. The rows found
													// so far stay in the list and still go through the
													// duplicate and licence checks.
													if (pForm.Cancel == true)
													{
														break;
													}
												}
											}
										}
									}
								}

								// An empty result in the all-users mode stops the step, so nothing
								// is saved.
								if (gridSelUsers.DataRows.Count == 0)
								{
									// The progress form is hidden first so that the message box
									// shows on its own.
									pForm.Hide();
									if (ShowMessages) MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_USERS_IMPORT_WIZARD_STEP2_AD_VALIDATION_NOUSERFOUND"), ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Information);
									return false;
								}
							}
							catch (Exception ex)
							{
								pForm.Hide();
								// This error message appears even when ShowMessages is false.
								MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_USERS_IMPORT_WIZARD_STEP2_AD_ERROR_FAILEDTOREADUSERS", ex.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
								// In the all-users mode the selected list was filled by the
								// search, so it is emptied on failure and the next attempt starts
								// clean. In the selected-users mode the administrator's picks are
								// kept.
								if (radioAllUsers.Checked) gridSelUsers.DataRows.Clear();
								return false;
							}
						}
						finally
						{
							// The available grid leaves its frozen state here on every path out of
							// the search, including the early returns.
							gridAvailUsers.EndInit();
							if (gridSelUsers.DataRows.Count == 0)
								gridSelUsers.EndInit();
						}
					}
				}

				// Both modes reach these checks: all-users mode with the rows the search found,
				// and selected-users mode with the rows the administrator moved across.
				if (gridSelUsers.DataRows.Count > 0)
				{
					try
					{
						// Create the progress form
						using (ProgressForm pForm = new ProgressForm(FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_VALIDATING"), gridSelUsers.DataRows.Count, false))
						{
							// Duplicates are collected first and removed only after the loop, so
							// the DataRows collection is not changed while it is being enumerated.
							List<DataRow> duplicatedRows = new List<DataRow>();

							// One licensed-user table serves both the duplicate lookups and the
							// enrolled count below, and is disposed when the checks end.
							using (TableLicensedUser tLicensedUsers = new TableLicensedUser(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
							{
								// No duplicated users allowed
								foreach (DataRow dataRow in gridSelUsers.DataRows)
								{
									// Every row's Tag must be an ILicensedUser. Any other Tag
									// makes the cast throw, and the outer catch then rejects the
									// step.
									ILicensedUser selectedUser = (ILicensedUser)dataRow.Tag;
									// A row counts as a duplicate when its Guid is already
									// licensed, or when its email address is non-empty and already
									// licensed. An empty address never matches by email.
									if (tLicensedUsers.GetLicensedUserByGuid(selectedUser.Guid) != null || !string.IsNullOrEmpty(selectedUser.EmailAddress) && tLicensedUsers.GetLicensedUserByEmail(selectedUser.EmailAddress, false) != null)
									{
										duplicatedRows.Add(dataRow);
									}
									// StepStatus runs once per row, which matches the row count
									// given to the progress form.
									pForm.StepStatus();
								}

								if (duplicatedRows.Count > 0)
								{
									pForm.Hide();
									using (frmDuplicatedUsers fDupUsers = new frmDuplicatedUsers())
									{
										// The dialog lists the duplicates. OK means carry on
										// without them, and any other result aborts the step.
										fDupUsers.FillUserList(XceedUtils.GetAllRowsColumn(duplicatedRows, null, false));
										if (fDupUsers.ShowDialog(FindForm()) != DialogResult.OK)
										{
											if (radioAllUsers.Checked) gridSelUsers.DataRows.Clear();
											return false;
										}
									}
									// The progress form was hidden while the dialog was shown, so
									// it is shown again for the remaining checks.
									pForm.Show();
								}

								// Remove the duplicated users
								gridSelUsers.BeginInit();
								// When no duplicates were found the list is empty and this loop
								// changes nothing.
								foreach (DataRow duplicatedRow in duplicatedRows)
								{
									duplicatedRow.Remove();
								}
								gridSelUsers.EndInit();

								// Check if the license is valid
								if (!Installation.License.IsValid)
								{
									pForm.Hide();
									if (ShowMessages) MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_USERS_WIZARD_STEP1_VALIDATION_NOVALIDLICENSEFOUND"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
									if (radioAllUsers.Checked) gridSelUsers.DataRows.Clear();
									return false;
								}

								// Check the license count
								int enrolledUserCount = tLicensedUsers.LicensedUserCount;
								// The licence check counts users already enrolled plus every row
								// still selected. A user count of -1 means no limit. Example: a
								// limit of 50 with 40 enrolled and 12 selected gives 52, which is
								// over 50, so the step is rejected and the message reports 10 free
								// places.
								if (Installation.License.UserCount != -1 && Installation.License.UserCount < enrolledUserCount + ((List<object>)XceedUtils.GetAllRowsColumn(gridSelUsers.DataRows, null, false)).Count)
								{
									pForm.Hide();
									// The message gets the number of selected rows and the free
									// places, which is UserCount minus the enrolled count. The
									// example above gives 12 and 10.
									if (ShowMessages) MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_USERS_WIZARD_STEP1_VALIDATION_TOOMANYUSERS", gridSelUsers.DataRows.Count.ToString(), Convert.ToString(Installation.License.UserCount - enrolledUserCount)), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
									if (radioAllUsers.Checked) gridSelUsers.DataRows.Clear();
									return false;
								}
							}
						}

						// This is reached when every selected user turned out to be a duplicate.
						if (gridSelUsers.DataRows.Count == 0)
						{
							if (ShowMessages) MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_USERS_IMPORT_WIZARD_STEP2_AD_VALIDATION_NOUSERSELECTED"), ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Information);
							if (radioAllUsers.Checked) gridSelUsers.DataRows.Clear();
							return false;
						}
					}
					finally
					{
						if (gridSelUsers.DataRows.Count == 0)
							gridSelUsers.EndInit();
					}
				}
			}
			catch (Exception ex)
			{
				// Any unexpected exception rejects the step after the exception dialog, whatever
				// ShowMessages says.
				frmException fExc = new frmException(ex);
				fExc.ShowDialog();
				if (radioAllUsers.Checked) gridSelUsers.DataRows.Clear();
				return false;
			}
			// True is reached only after every check passed, and ItemDataList.Object then holds
			// the new selection that GetNextStep saves.
			return true;
		}
		#endregion

		#region GetNextStep - Get the next step
		/// <summary>
		/// Get the next step.
		/// </summary>
		/// <returns>The next step, null when this it the end of the wizard.</returns>
		public override ucBaseWizard GetNextStep()
		{
			// If a save throws, the loop stops at that user, the exception dialog is shown and
			// null is returned.
			try
			{
				TableUserSelection userSelectionTable;
				IUserSelection userSelection;

				// Add licensed users
				using (var progress = new ProgressForm(FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_SAVING"), gridSelUsers.DataRows.Count, false))
				{
					using (TableLicensedUser tableLicensedUsers = new TableLicensedUser(Installation, Computer.Pipes.Configuration))
					{
						// Each row's Tag holds the licensed user built during the search or the
						// listing, and that user is what gets saved.
						foreach (ILicensedUser licensedUser in XceedUtils.GetAllRowsColumn(gridSelUsers.DataRows, null, false))
						{
							// Every field comes from the licensed user object, so the hidden grid
							// cells play no part in what is saved.
							tableLicensedUsers.AddLicensedUser(Installation.User, Folder, licensedUser.Type, licensedUser.Name, licensedUser.Guid, licensedUser.EmailAddress, licensedUser.AccountName, licensedUser.PathType, licensedUser.Credentials, licensedUser.Path, licensedUser.Options);
						}
					}
				}

				// Add user selection
				if (radioAllUsers.Checked)
				{
					// Add notes user selection
					userSelectionTable = new TableUserSelection(Installation, Computer.Pipes.Configuration);
					// The finally block disposes the table even when AddUserSelection throws.
					try
					{
						userSelection = ItemDataList.Object as IUserSelection;
						// The Type saved here is the Selected value set in ValidateData, although
						// this branch runs only in all-users mode.
						userSelectionTable.AddUserSelection(Installation.User, userSelection.Type, userSelection.Scope, userSelection.Guid, userSelection.Server, userSelection.PathType, userSelection.Path, userSelection.Filter, userSelection.Credentials, userSelection.AutoLicense);
					}
					finally
					{
						userSelectionTable.Dispose();
					}
				}

				// When executing the config wizard step a generic step object is provided
				if (ItemDataList.AdditionalInformation.Equals("CONFIG_WIZARD"))
				{
					// The config wizard passes its closing step in AdditionalObjects. If that
					// entry is not a ucBaseWizard, the as cast gives null.
					return (ItemDataList.AdditionalObjects["CONFIG_COMPLETE_STEP"] as ucBaseWizard);
				}
				else
				{
					// Returning null ends the import wizard after this step.
					return null;
				}
			}
			catch (Exception ex)
			{
				frmException fExc = new frmException(ex);
				fExc.ShowDialog();
			}
			return null;
		}
		#endregion

		#region GetPrevStep - Get the previous step
		/// <summary>
		/// Get the previous step.
		/// </summary>
		/// <returns>The previous step, or null when there is no previous step.</returns>
		public override ucBaseWizard GetPrevStep()
		{
			try
			{
				// A new first step is created on each call, so it starts from its own initial
				// state.
				return new ucImportStep1();
			}
			catch (Exception ex)
			{
				frmException fExc = new frmException(ex);
				fExc.ShowDialog();
			}
			return null;
		}
		#endregion

		#endregion

		#region Private

		#region ucImportStep2_Notes_Resize - Called when the control is resized
		/// <summary>
		/// Called when the control is resized.
		/// </summary>
		private void ucImportStep2_Notes_Resize(object sender, EventArgs e)
		{
			// The available panel gets half the users panel less half the button column, and the
			// selected panel fills the rest. Integer division applies: with the designer sizes,
			// 680 / 2 - 56 / 2 gives 340 - 28 = 312.
			try
			{
				// Set the optimal layout
				panelAvailUsers.Width = panelUsers.Width / 2 - panelButtons.Width / 2;
				// The spacer pushes the buttons toward the middle. The two 30-pixel buttons and
				// the 4-pixel gap make 64 pixels, so half the height less 30 roughly centres them.
				// Example: a height of 403 gives 171.
				panelButtonsTop.Height = panelButtons.Height / 2 - 30;
			}
			catch (Exception ex)
			{
				frmException fExc = new frmException(ex);
				fExc.ShowDialog();
			}
		}
		#endregion

		#region splitter1_SplitterMoved - Called when the splitter is moved
		/// <summary>
		/// Called when the splitter is moved.
		/// </summary>
		private void splitter1_SplitterMoved(object sender, SplitterEventArgs e)
		{
			try
			{
				// The same width rule as the resize handler, so after a drag the two grids are
				// split evenly again around the buttons.
				panelAvailUsers.Width = panelUsers.Width / 2 - panelButtons.Width / 2;
			}
			catch (Exception ex)
			{
				frmException fExc = new frmException(ex);
				fExc.ShowDialog();
			}
		}
		#endregion

		#region btnAdd_Click - Add all selected available users to the selected useers list
		/// <summary>
		/// Add all selected available users to ther selected useers list.
		/// </summary>
		private void btnAdd_Click(object sender, EventArgs e)
		{
			// Double-clicking an image, name or email cell in the available grid also runs this
			// handler. Rows are taken from the front of the selection one at a time, and the loop
			// ends only because removing each row also drops it from SelectedRows.
			try
			{
				DataRow availUsersSelectedRow;
				DataRow selUsersObjectRow;

				// Freeze changes
				gridAvailUsers.BeginInit();
				gridSelUsers.BeginInit();

				// Check every selected avail user
				while (gridAvailUsers.SelectedRows.Count > 0)
				{
					// Get the avail user
					availUsersSelectedRow = gridAvailUsers.SelectedRows[0] as DataRow;

					// Add a new list item to the selected users list
					selUsersObjectRow = gridSelUsers.DataRows.AddNew();

					// Copy all sub items and properties to the new object
					foreach (DataCell c in availUsersSelectedRow.Cells)
					{
						// Every cell, hidden ones included, is copied by field name.
						selUsersObjectRow.Cells[c.FieldName].Value = availUsersSelectedRow.Cells[c.FieldName].Value;
					}

					// The Tag carries the licensed user object, so it must move with the visible
					// cells.
					selUsersObjectRow.Tag = availUsersSelectedRow.Tag;

					// Force the item to display itself
					selUsersObjectRow.EndEdit();

					// Remove the original item from the available users list
					gridAvailUsers.DataRows.Remove(availUsersSelectedRow);
				}

				// Update the grids
				gridAvailUsers.EndInit();
				// Ending both freezes repaints the grids with the moved rows in place.
				gridSelUsers.EndInit();
			}
			catch (Exception ex)
			{
				frmException fExc = new frmException(ex);
				fExc.ShowDialog();
			}
		}
		#endregion

		#region btnDel_Click - Remove all selected client useers from the selected useers list
		/// <summary>
		/// Remove all selected client useers from the selected useers list.
		/// </summary>
		private void btnDel_Click(object sender, EventArgs e)
		{
			// Mirror of btnAdd_Click that moves rows back to the available grid. Double-clicking
			// an image, name or email cell in the selected grid also runs it.
			try
			{
				DataRow selUsersSelectedRow;
				DataRow availUsersObjectRow;

				// Freeze changes
				gridAvailUsers.BeginInit();
				gridSelUsers.BeginInit();

				// Check every selected user
				while (gridSelUsers.SelectedRows.Count > 0)
				{
					// Get the selected user
					selUsersSelectedRow = gridSelUsers.SelectedRows[0] as DataRow;

					// Add a new list item to the available users list
					availUsersObjectRow = gridAvailUsers.DataRows.AddNew();

					// Copy all sub items and properties too the new object
					foreach (DataCell c in selUsersSelectedRow.Cells)
					{
						availUsersObjectRow.Cells[c.FieldName].Value = selUsersSelectedRow.Cells[c.FieldName].Value;
					}

					// The Tag moves back with the row, so the same licensed user can be selected
					// again without a new search.
					availUsersObjectRow.Tag = selUsersSelectedRow.Tag;

					// Force the item to display itself
					availUsersObjectRow.EndEdit();

					// Remove the original item from the selected users list
					gridSelUsers.DataRows.Remove(selUsersSelectedRow);
				}

				// Update the grids
				gridAvailUsers.EndInit();
				gridSelUsers.EndInit();
			}
			catch (Exception ex)
			{
				frmException fExc = new frmException(ex);
				fExc.ShowDialog();
			}
		}
		#endregion

		#region gridAvailUsers_SelectedRowsChanged - Called when the selected row is changed
		/// <summary>
		/// Called when the selected row is changed.
		/// </summary>
		private void gridAvailUsers_SelectedRowsChanged(object sender, EventArgs e)
		{
			try
			{
				// Enable the add button when an user is selected
				btnAddOne.Enabled = gridAvailUsers.SelectedRows.Count > 0;
			}
			catch (Exception ex)
			{
				frmException fExc = new frmException(ex);
				fExc.ShowDialog();
			}
		}
		#endregion

		#region gridSelUsers_SelectedRowsChanged - Called when the selected row is changed
		/// <summary>
		/// Called when the selected row is changed.
		/// </summary>
		private void gridSelUsers_SelectedRowsChanged(object sender, EventArgs e)
		{
			try
			{
				// Enable the remove button when an user is selected
				btnDelOne.Enabled = gridSelUsers.SelectedRows.Count > 0;
			}
			catch (Exception ex)
			{
				frmException fExc = new frmException(ex);
				fExc.ShowDialog();
			}
		}
		#endregion

		#region txtDC_Validated - Set Tag property so we can check if the textbox text has changed
		/// <summary>
		/// Set Tag property so we can check if the textbox text has changed.
		/// </summary>
		private void txtDC_Validated(object sender, EventArgs e)
		{
			// The Tag keeps the last server that was handled, so leaving the box without changing
			// the text does not repeat the directory search.
			if (txtDC.Text.Length > 0 && !txtDC.Text.Equals(txtDC.Tag))
			{
				// Fill the notes user list
				if (radioOnlyUsers.Checked)
				{
					// The listing uses whatever credentials are currently held in the link's Tag.
					FillNotesUserList(new LdapObject("LDAP://" + txtDC.Text, linkCustomCredentials.Tag as ILdapCredentials));
				}

				// The Tag is updated even when the all-users mode is active, so switching to
				// selected users later reloads the list from the radio handler instead.
				txtDC.Tag = txtDC.Text;
			}
		}
		#endregion

		#region btnDC_Click - Called when the button is clicked
		/// <summary>
		/// Called when the button is clicked.
		/// </summary>
		private void btnDC_Click(object sender, EventArgs e)
		{
			// The computer list is filled under a wait cursor before the dialog opens. On OK the
			// chosen name replaces the server text.
			using (frmSelectComputer frmSelectComputer1 = new frmSelectComputer())
			{
				using (new SleepCursor(FindForm()))
				{
					frmSelectComputer1.FillDCList();
				}

				if (frmSelectComputer1.ShowDialog(FindForm()) == DialogResult.OK)
				{
					// The Validated handler is called directly because setting Text in code moves
					// no focus, so the event would not fire for this change.
					txtDC.Text = frmSelectComputer1.ComputerName;

					// Fill the notes user list
					txtDC_Validated(sender, new EventArgs());
				}
			}
		}
		#endregion

		#region radioAllUsers_CheckedChanged - Called when the setting is changed
		/// <summary>
		/// Called when the setting is changed.
		/// </summary>
		private void radioAllUsers_CheckedChanged(object sender, EventArgs e)
		{
			// Only the newly checked button does anything, since CheckedChanged fires on both
			// radio buttons when the choice flips.
			if (radioAllUsers.Checked)
			{
				// The grids and buttons are disabled and painted in the control colour to show
				// they are inactive, and the query panel is enabled in their place.
				panelAvailUsers.Enabled = false;
				gridAvailUsers.BackColor = Color.FromKnownColor(KnownColor.Control);

				panelButtons.Enabled = false;

				panelSelUsers.Enabled = false;
				gridSelUsers.BackColor = Color.FromKnownColor(KnownColor.Control);

				panelQuery99.Enabled = true;
			}
		}
		#endregion

		#region radioOnlyUsers_CheckedChanged - Called when the setting is changed
		/// <summary>
		/// Called when the setting is changed.
		/// </summary>
		private void radioOnlyUsers_CheckedChanged(object sender, EventArgs e)
		{
			if (radioOnlyUsers.Checked)
			{
				panelAvailUsers.Enabled = true;
				gridAvailUsers.BackColor = Color.FromKnownColor(KnownColor.Window);

				panelButtons.Enabled = true;

				panelSelUsers.Enabled = true;
				gridSelUsers.BackColor = Color.FromKnownColor(KnownColor.Window);

				// The query filter only feeds the all-users search, so its panel is disabled in
				// this mode.
				panelQuery99.Enabled = false;

				// Switching to selected users reloads the available list whenever a server is
				// entered.
				if (!string.IsNullOrEmpty(txtDC.Text))
				{
					FillNotesUserList(new LdapObject("LDAP://" + txtDC.Text, linkCustomCredentials.Tag as ILdapCredentials));
				}
			}
		}
		#endregion

		#region chkQuery_CheckedChanged Ticked when the setting is changed
		/// <summary>
		/// Ticked when the setting is changed.
		/// </summary>
		private void chkQuery_CheckedChanged(object sender, EventArgs e)
		{
			// Unticking disables the filter box but keeps its text, which ValidateData still
			// reads.
			panelQueryFilter.Enabled = chkQuery.Checked;
		}
		#endregion

		#region linkCustomCredentials_LinkClicked - Called when the credentials link is clicked
		/// <summary>
		/// Called when the credentials link is clicked.
		/// </summary>
		private void linkCustomCredentials_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// The dialog opens with the current credentials, and any result other than OK leaves
			// the Tag unchanged.
			using (frmLdapCredentials frmLdapCredentials1 = new frmLdapCredentials(Installation))
			{
				frmLdapCredentials1.Credentials = linkCustomCredentials.Tag as ILdapCredentials;

				if (frmLdapCredentials1.ShowDialog(FindForm()) == DialogResult.OK)
				{
					linkCustomCredentials.Tag = frmLdapCredentials1.Credentials;

					// Fill the notes user list
					if (radioOnlyUsers.Checked && !string.IsNullOrEmpty(txtDC.Text))
					{
						FillNotesUserList(new LdapObject("LDAP://" + txtDC.Text, linkCustomCredentials.Tag as ILdapCredentials));
					}
				}
			}
		}
		#endregion

		#region Methods

		/// <summary>
		/// Clears the available grid and refills it from a subtree search under the given LDAP
		/// object, leaving out users already in the selected grid. A failing search shows a message
		/// box and leaves the grid empty or partly filled. The inner finally block always unfreezes
		/// the grid and refreshes both button states.
		/// </summary>
		private void FillNotesUserList(ILdapObject ldapObject)
		{
			try
			{
				try
				{
					// Reset available users list
					gridAvailUsers.DataRows.Clear();
					// Rows are cleared before the freeze, so the old list is gone even if the
					// search then fails.
					gridAvailUsers.BeginInit();

					using (DirectorySearcher searcher = new DirectorySearcher())
					{
						if (Installation.GetSystemParameter("SYS_USERS_DOMINO8_COMP", true))
						{
							// This is the same anonymous-binding switch as in ValidateData. A new
							// LdapObject is built that keeps the path and changes only the
							// authentication type.
							if (ldapObject.Credentials == null)
								ldapObject = new LdapObject(ldapObject.Path, new LdapCredentials("", "", AuthenticationTypes.Anonymous));
							else
								ldapObject = new LdapObject(ldapObject.Path, new LdapCredentials(ldapObject.Credentials.UserName, ldapObject.Credentials.Password, AuthenticationTypes.Anonymous));
						}

						searcher.SearchRoot = ldapObject.GetDirectoryEntry();
						// This listing filter is fixed and wider than the all-users default. It
						// also takes user, contact and group classes, and ignores the query box.
						searcher.Filter = "(&(|(objectClass=user)(objectClass=contact)(objectClass=group)(objectClass=dominoPerson)(objectClass=dominoGroup))(mail=*))";

						if (Installation.GetSystemParameter("SYS_USERS_DOMINO8_SET_PAGESIZE", false))
						{
							searcher.PageSize = 100000;
						}

						// The scope is fixed to Subtree here, while ValidateData takes it from the
						// selection.
						searcher.SearchScope = SearchScope.Subtree;
						searcher.PropertiesToLoad.Add("objectClass");
						searcher.PropertiesToLoad.Add("cn");
						searcher.PropertiesToLoad.Add("mail");

						using (SearchResultCollection searchResults = searcher.FindAll())
						{
							using (new SleepCursor(FindForm()))
							{
								foreach (SearchResult searchResult in searchResults)
								{
									// Here cn and mail are tested on the search result itself, so
									// no extra bind is made for each entry, unlike the all-users
									// search.
									if (searchResult.Properties.Contains("cn") && searchResult.Properties.Contains("mail"))
									{
										// The row cells take Name and EmailAddress from this
										// licensed user, not from the raw attributes.
										ILicensedUser licensedUser = new TableLicensedUser.LicensedUser(Installation.User, Installation, Folder, (ItemDataList.Object as IUserSelection).PathType, new LdapObject(searchResult.Path, ldapObject.Credentials));

										// Find out if we already have this user
										bool imported = false;
										// Users already in the selected list are matched by Guid
										// and left out, so one user never appears in both lists.
										foreach (ILicensedUser importedUser in XceedUtils.GetAllRowsColumn(gridSelUsers.DataRows, null, false)) if (importedUser.Guid.Equals(licensedUser.Guid)) imported = true;

										if (imported == false)
										{
											DataRow availUsersObjectRow = gridAvailUsers.DataRows.AddNew();
											availUsersObjectRow.Cells["IMAGE"].Value = (int)licensedUser.Type;
											availUsersObjectRow.Cells["NAME"].Value = licensedUser.Name;
											availUsersObjectRow.Cells["EMAIL"].Value = licensedUser.EmailAddress;
											availUsersObjectRow.Tag = licensedUser;
											availUsersObjectRow.EndEdit();
										}
									}
								}
							}
						}
					}

					// Deselect all items
					gridAvailUsers.SelectedRows.Clear();
					// The list is shown from the top with nothing selected, so the add button
					// starts disabled.
					gridAvailUsers.Scroll(ScrollDirection.Top);
				}
				catch (Exception ex)
				{
					MessageBox.Show(
						FindForm(),
						ResourceUtils.GetString("PP4_USERS_IMPORT_WIZARD_STEP2_AD_ERROR_FAILEDTOREADUSERS", ex.Message),
						ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
						MessageBoxButtons.OK,
						MessageBoxIcon.Error);
					// Returning here still runs the finally block below.
					return;
				}
				finally
				{
					// The grid leaves its frozen state on the error path too.
					gridAvailUsers.EndInit();

					// Force repaint
					gridAvailUsers.Width += 1;

					// The button states are refreshed because clearing and refilling the rows may
					// not raise the selection events.
					btnAddOne.Enabled = gridAvailUsers.SelectedRows.Count > 0;
					// The remove button is refreshed as well, because the selected grid's
					// selection may have changed since its last event.
					btnDelOne.Enabled = gridSelUsers.SelectedRows.Count > 0;
				}
			}
			catch (Exception ex)
			{
				frmException fExc = new frmException(ex);
				fExc.ShowDialog();
			}
		}

		/// <summary>
		/// Adds an empty child carrying the marker Tag to a tree node, so that RemoveDummyNode and
		/// HasDummyNode can find it by that Tag alone.
		/// </summary>
		private void CreateDummyNode(Xceed.SmartUI.Controls.TreeView.Node parentnode)
		{
			try
			{
				var dummynode = new Xceed.SmartUI.Controls.TreeView.Node();
				dummynode.Text = "";
				// A node is recognised as the placeholder only by this marker Tag, and its empty
				// text is not checked.
				dummynode.Tag = "~~REMOVE~~";

				parentnode.Items.Add(dummynode);
			}
			catch (Exception ex)
			{
				frmException fExc = new frmException(ex);
				fExc.ShowDialog();
			}
		}

		/// <summary>
		/// Removes the first child whose Tag text equals the marker. A node without such a child is
		/// left unchanged.
		/// </summary>
		private void RemoveDummyNode(Xceed.SmartUI.Controls.TreeView.Node parentnode)
		{
			try
			{
				foreach (Xceed.SmartUI.Controls.TreeView.Node childNode in parentnode.Items)
				{
					// This assumes every child node has a non-null Tag.
					if (childNode.Tag.ToString().Equals("~~REMOVE~~"))
					{
						parentnode.Items.Remove(childNode);
						// The loop stops right after the removal, because going on would enumerate
						// a collection that has just changed. Only the first placeholder is
						// removed.
						break;
					}
				}
			}
			catch (Exception ex)
			{
				frmException fExc = new frmException(ex);
				fExc.ShowDialog();
			}
		}

		/// <summary>
		/// Returns true as soon as a child carries the marker Tag. It returns false when none does,
		/// or when the scan throws, in which case the exception dialog is shown first.
		/// </summary>
		private bool HasDummyNode(Xceed.SmartUI.Controls.TreeView.Node parentnode)
		{
			try
			{
				foreach (Xceed.SmartUI.Controls.TreeView.Node childNode in parentnode.Items)
				{
					if (childNode.Tag.ToString().Equals("~~REMOVE~~"))
					{
						return true;
					}
				}
			}
			catch (Exception ex)
			{
				frmException fExc = new frmException(ex);
				fExc.ShowDialog();
			}
			return false;
		}

		#endregion

		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Docks the server box, the mode options and the two grids from top to bottom, and sorts
		/// the available grid by name ascending. Both grids get 15 columns with the same field
		/// names, IMAGE through PRI_GROUP_ID, so rows can be copied between them. The first three
		/// data cells of each grid send double-clicks to btnAdd_Click or btnDel_Click.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucImportStep2_Notes));
			imagelistTreeview = new System.Windows.Forms.ImageList(components);
			splitter1 = new System.Windows.Forms.Splitter();
			panelUsers = new System.Windows.Forms.Panel();
			panelSelUsers = new System.Windows.Forms.Panel();
			winPanel2 = new Xceed.Editors.WinPanel();
			gridSelUsers = new Xceed.Grid.GridControl();
			colSelImage = new Xceed.Grid.Column();
			colSelName = new Xceed.Grid.Column();
			colSelEmail = new Xceed.Grid.Column();
			colSelType = new Xceed.Grid.Column();
			colSelPath = new Xceed.Grid.Column();
			colSelDomainName = new Xceed.Grid.Column();
			colSelManName = new Xceed.Grid.Column();
			colSelManEmail = new Xceed.Grid.Column();
			colSelComputer = new Xceed.Grid.Column();
			colSelJunkEnable = new Xceed.Grid.Column();
			colSelMbxPath = new Xceed.Grid.Column();
			colSelAccName = new Xceed.Grid.Column();
			colSelMbxServer = new Xceed.Grid.Column();
			colSelOtherMailbox = new Xceed.Grid.Column();
			colSelPriGroupId = new Xceed.Grid.Column();
			dataRow1 = new Xceed.Grid.DataRow();
			dataCell1 = new Xceed.Grid.DataCell();
			dataCell2 = new Xceed.Grid.DataCell();
			dataCell3 = new Xceed.Grid.DataCell();
			celldataRow1column1 = new Xceed.Grid.DataCell();
			celldataRow1column11 = new Xceed.Grid.DataCell();
			celldataRow1column12 = new Xceed.Grid.DataCell();
			celldataRow1column13 = new Xceed.Grid.DataCell();
			celldataRow1column14 = new Xceed.Grid.DataCell();
			celldataRow1column15 = new Xceed.Grid.DataCell();
			celldataRow1column16 = new Xceed.Grid.DataCell();
			celldataRow1column17 = new Xceed.Grid.DataCell();
			celldataRow1column18 = new Xceed.Grid.DataCell();
			celldataRow1column19 = new Xceed.Grid.DataCell();
			celldataRow1column110 = new Xceed.Grid.DataCell();
			celldataRow1column111 = new Xceed.Grid.DataCell();
			columnManagerRow2 = new Xceed.Grid.ColumnManagerRow();
			columnManagerCell1 = new Xceed.Grid.ColumnManagerCell();
			columnManagerCell2 = new Xceed.Grid.ColumnManagerCell();
			columnManagerCell3 = new Xceed.Grid.ColumnManagerCell();
			cellcolumnManagerRow2column1 = new Xceed.Grid.ColumnManagerCell();
			cellcolumnManagerRow2column11 = new Xceed.Grid.ColumnManagerCell();
			cellcolumnManagerRow2column12 = new Xceed.Grid.ColumnManagerCell();
			cellcolumnManagerRow2column13 = new Xceed.Grid.ColumnManagerCell();
			cellcolumnManagerRow2column14 = new Xceed.Grid.ColumnManagerCell();
			cellcolumnManagerRow2column15 = new Xceed.Grid.ColumnManagerCell();
			cellcolumnManagerRow2column16 = new Xceed.Grid.ColumnManagerCell();
			cellcolumnManagerRow2column17 = new Xceed.Grid.ColumnManagerCell();
			cellcolumnManagerRow2column18 = new Xceed.Grid.ColumnManagerCell();
			cellcolumnManagerRow2column19 = new Xceed.Grid.ColumnManagerCell();
			cellcolumnManagerRow2column110 = new Xceed.Grid.ColumnManagerCell();
			cellcolumnManagerRow2column111 = new Xceed.Grid.ColumnManagerCell();
			lblSelUsers = new System.Windows.Forms.Label();
			panelButtons = new System.Windows.Forms.Panel();
			btnDelOne = new Xceed.Editors.WinButton();
			panelButtonsSep1 = new System.Windows.Forms.Panel();
			btnAddOne = new Xceed.Editors.WinButton();
			panelButtonsTop = new System.Windows.Forms.Panel();
			panelAvailUsers = new System.Windows.Forms.Panel();
			winPanel1 = new Xceed.Editors.WinPanel();
			gridAvailUsers = new Xceed.Grid.GridControl();
			colAvailImage = new Xceed.Grid.Column();
			colAvailName = new Xceed.Grid.Column();
			colAvailEmail = new Xceed.Grid.Column();
			colAvailType = new Xceed.Grid.Column();
			colAvailPath = new Xceed.Grid.Column();
			colAvailDomainName = new Xceed.Grid.Column();
			colAvailManagerName = new Xceed.Grid.Column();
			colAvailManEmail = new Xceed.Grid.Column();
			colAvailComputer = new Xceed.Grid.Column();
			colAvailJunkEnable = new Xceed.Grid.Column();
			colAvailMbxPath = new Xceed.Grid.Column();
			colAvailAccName = new Xceed.Grid.Column();
			colAvailMbxServer = new Xceed.Grid.Column();
			colAvailOtherMailbox = new Xceed.Grid.Column();
			colPriGroupId = new Xceed.Grid.Column();
			dataRowTemplate1 = new Xceed.Grid.DataRow();
			celldataRowTemplate1column1 = new Xceed.Grid.DataCell();
			celldataRowTemplate1column11 = new Xceed.Grid.DataCell();
			celldataRowTemplate1column12 = new Xceed.Grid.DataCell();
			celldataRowTemplate1column13 = new Xceed.Grid.DataCell();
			celldataRowTemplate1column14 = new Xceed.Grid.DataCell();
			celldataRowTemplate1column15 = new Xceed.Grid.DataCell();
			celldataRowTemplate1column16 = new Xceed.Grid.DataCell();
			celldataRowTemplate1column17 = new Xceed.Grid.DataCell();
			celldataRowTemplate1column18 = new Xceed.Grid.DataCell();
			celldataRowTemplate1column19 = new Xceed.Grid.DataCell();
			celldataRowTemplate1column110 = new Xceed.Grid.DataCell();
			celldataRowTemplate1column111 = new Xceed.Grid.DataCell();
			celldataRowTemplate1column112 = new Xceed.Grid.DataCell();
			celldataRowTemplate1column113 = new Xceed.Grid.DataCell();
			celldataRowTemplate1column114 = new Xceed.Grid.DataCell();
			columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
			cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
			cellcolumnManagerRow1column11 = new Xceed.Grid.ColumnManagerCell();
			cellcolumnManagerRow1column12 = new Xceed.Grid.ColumnManagerCell();
			cellcolumnManagerRow1column13 = new Xceed.Grid.ColumnManagerCell();
			cellcolumnManagerRow1column14 = new Xceed.Grid.ColumnManagerCell();
			cellcolumnManagerRow1column15 = new Xceed.Grid.ColumnManagerCell();
			cellcolumnManagerRow1column16 = new Xceed.Grid.ColumnManagerCell();
			cellcolumnManagerRow1column17 = new Xceed.Grid.ColumnManagerCell();
			cellcolumnManagerRow1column18 = new Xceed.Grid.ColumnManagerCell();
			cellcolumnManagerRow1column19 = new Xceed.Grid.ColumnManagerCell();
			cellcolumnManagerRow1column110 = new Xceed.Grid.ColumnManagerCell();
			cellcolumnManagerRow1column111 = new Xceed.Grid.ColumnManagerCell();
			cellcolumnManagerRow1column112 = new Xceed.Grid.ColumnManagerCell();
			cellcolumnManagerRow1column113 = new Xceed.Grid.ColumnManagerCell();
			cellcolumnManagerRow1column114 = new Xceed.Grid.ColumnManagerCell();
			lblAvailUsers = new System.Windows.Forms.Label();
			panelComputerEx = new System.Windows.Forms.Panel();
			panel6 = new System.Windows.Forms.Panel();
			linkCustomCredentials = new System.Windows.Forms.LinkLabel();
			panel9 = new System.Windows.Forms.Panel();
			panelDC = new System.Windows.Forms.Panel();
			txtDC = new Xceed.Editors.WinTextBox();
			btnDC = new Xceed.Editors.WinButton();
			lblServer = new System.Windows.Forms.Label();
			panel3 = new System.Windows.Forms.Panel();
			picConfig = new System.Windows.Forms.PictureBox();
			picCaption = new System.Windows.Forms.PictureBox();
			panelUserOptions99 = new System.Windows.Forms.Panel();
			radioOnlyUsers = new System.Windows.Forms.RadioButton();
			panelQuery99 = new System.Windows.Forms.Panel();
			panelQueryFilter = new System.Windows.Forms.Panel();
			txtQueryFilter = new Xceed.Editors.WinTextBox();
			panel2 = new System.Windows.Forms.Panel();
			chkQuery = new Xceed.Editors.WinCheckBox();
			panelQueryLeft = new System.Windows.Forms.Panel();
			radioAllUsers = new System.Windows.Forms.RadioButton();
			numericViewer1 = new Xceed.Grid.Viewers.NumericViewer();
			numericEditor1 = new Xceed.Grid.Editors.NumericEditor();
			textEditor1 = new Xceed.Grid.Editors.TextEditor();
			textEditor2 = new Xceed.Grid.Editors.TextEditor();
			textEditor3 = new Xceed.Grid.Editors.TextEditor();
			textEditor4 = new Xceed.Grid.Editors.TextEditor();
			textEditor5 = new Xceed.Grid.Editors.TextEditor();
			textEditor6 = new Xceed.Grid.Editors.TextEditor();
			textEditor7 = new Xceed.Grid.Editors.TextEditor();
			textEditor8 = new Xceed.Grid.Editors.TextEditor();
			checkBoxViewer1 = new Xceed.Grid.Viewers.CheckBoxViewer();
			checkBoxEditor1 = new Xceed.Grid.Editors.CheckBoxEditor();
			textEditor9 = new Xceed.Grid.Editors.TextEditor();
			textEditor10 = new Xceed.Grid.Editors.TextEditor();
			textEditor11 = new Xceed.Grid.Editors.TextEditor();
			textEditor12 = new Xceed.Grid.Editors.TextEditor();
			numericViewer2 = new Xceed.Grid.Viewers.NumericViewer();
			numericEditor2 = new Xceed.Grid.Editors.NumericEditor();
			textEditor13 = new Xceed.Grid.Editors.TextEditor();
			textEditor14 = new Xceed.Grid.Editors.TextEditor();
			textEditor15 = new Xceed.Grid.Editors.TextEditor();
			textEditor16 = new Xceed.Grid.Editors.TextEditor();
			textEditor17 = new Xceed.Grid.Editors.TextEditor();
			textEditor18 = new Xceed.Grid.Editors.TextEditor();
			textEditor19 = new Xceed.Grid.Editors.TextEditor();
			textEditor20 = new Xceed.Grid.Editors.TextEditor();
			checkBoxViewer2 = new Xceed.Grid.Viewers.CheckBoxViewer();
			checkBoxEditor2 = new Xceed.Grid.Editors.CheckBoxEditor();
			textEditor21 = new Xceed.Grid.Editors.TextEditor();
			textEditor22 = new Xceed.Grid.Editors.TextEditor();
			textEditor23 = new Xceed.Grid.Editors.TextEditor();
			textEditor24 = new Xceed.Grid.Editors.TextEditor();
			imagelistItems = new System.Windows.Forms.ImageList(components);
			panelUsers.SuspendLayout();
			panelSelUsers.SuspendLayout();
			winPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)gridSelUsers).BeginInit();
			((System.ComponentModel.ISupportInitialize)dataRow1).BeginInit();
			((System.ComponentModel.ISupportInitialize)columnManagerRow2).BeginInit();
			panelButtons.SuspendLayout();
			panelAvailUsers.SuspendLayout();
			winPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)gridAvailUsers).BeginInit();
			((System.ComponentModel.ISupportInitialize)dataRowTemplate1).BeginInit();
			((System.ComponentModel.ISupportInitialize)columnManagerRow1).BeginInit();
			panelComputerEx.SuspendLayout();
			panel6.SuspendLayout();
			panelDC.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)txtDC).BeginInit();
			txtDC.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)picConfig).BeginInit();
			((System.ComponentModel.ISupportInitialize)picCaption).BeginInit();
			panelUserOptions99.SuspendLayout();
			panelQuery99.SuspendLayout();
			panelQueryFilter.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)txtQueryFilter).BeginInit();
			((System.ComponentModel.ISupportInitialize)numericEditor1.TemplateControl).BeginInit();
			((System.ComponentModel.ISupportInitialize)textEditor1.TemplateControl).BeginInit();
			((System.ComponentModel.ISupportInitialize)textEditor2.TemplateControl).BeginInit();
			((System.ComponentModel.ISupportInitialize)textEditor3.TemplateControl).BeginInit();
			((System.ComponentModel.ISupportInitialize)textEditor4.TemplateControl).BeginInit();
			((System.ComponentModel.ISupportInitialize)textEditor5.TemplateControl).BeginInit();
			((System.ComponentModel.ISupportInitialize)textEditor6.TemplateControl).BeginInit();
			((System.ComponentModel.ISupportInitialize)textEditor7.TemplateControl).BeginInit();
			((System.ComponentModel.ISupportInitialize)textEditor8.TemplateControl).BeginInit();
			((System.ComponentModel.ISupportInitialize)textEditor9.TemplateControl).BeginInit();
			((System.ComponentModel.ISupportInitialize)textEditor10.TemplateControl).BeginInit();
			((System.ComponentModel.ISupportInitialize)textEditor11.TemplateControl).BeginInit();
			((System.ComponentModel.ISupportInitialize)textEditor12.TemplateControl).BeginInit();
			((System.ComponentModel.ISupportInitialize)numericEditor2.TemplateControl).BeginInit();
			((System.ComponentModel.ISupportInitialize)textEditor13.TemplateControl).BeginInit();
			((System.ComponentModel.ISupportInitialize)textEditor14.TemplateControl).BeginInit();
			((System.ComponentModel.ISupportInitialize)textEditor15.TemplateControl).BeginInit();
			((System.ComponentModel.ISupportInitialize)textEditor16.TemplateControl).BeginInit();
			((System.ComponentModel.ISupportInitialize)textEditor17.TemplateControl).BeginInit();
			((System.ComponentModel.ISupportInitialize)textEditor18.TemplateControl).BeginInit();
			((System.ComponentModel.ISupportInitialize)textEditor19.TemplateControl).BeginInit();
			((System.ComponentModel.ISupportInitialize)textEditor20.TemplateControl).BeginInit();
			((System.ComponentModel.ISupportInitialize)textEditor21.TemplateControl).BeginInit();
			((System.ComponentModel.ISupportInitialize)textEditor22.TemplateControl).BeginInit();
			((System.ComponentModel.ISupportInitialize)textEditor23.TemplateControl).BeginInit();
			((System.ComponentModel.ISupportInitialize)textEditor24.TemplateControl).BeginInit();
			SuspendLayout();
			// 
			// imagelistTreeview
			// 
			imagelistTreeview.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("imagelistTreeview.ImageStream");
			imagelistTreeview.TransparentColor = System.Drawing.Color.Magenta;
			imagelistTreeview.Images.SetKeyName(0, "");
			imagelistTreeview.Images.SetKeyName(1, "");
			// 
			// splitter1
			// 
			splitter1.Location = new System.Drawing.Point(0, 145);
			splitter1.Name = "splitter1";
			splitter1.Size = new System.Drawing.Size(16, 403);
			splitter1.TabIndex = 10;
			splitter1.TabStop = false;
			splitter1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(splitter1_SplitterMoved);
			// 
			// panelUsers
			// 
			panelUsers.Controls.Add(panelSelUsers);
			panelUsers.Controls.Add(panelButtons);
			panelUsers.Controls.Add(panelAvailUsers);
			panelUsers.Dock = System.Windows.Forms.DockStyle.Fill;
			panelUsers.Location = new System.Drawing.Point(16, 145);
			panelUsers.Name = "panelUsers";
			panelUsers.Size = new System.Drawing.Size(680, 403);
			panelUsers.TabIndex = 1;
			// 
			// panelSelUsers
			// 
			panelSelUsers.Controls.Add(winPanel2);
			panelSelUsers.Controls.Add(lblSelUsers);
			panelSelUsers.Dock = System.Windows.Forms.DockStyle.Fill;
			panelSelUsers.Location = new System.Drawing.Point(332, 0);
			panelSelUsers.Name = "panelSelUsers";
			panelSelUsers.Size = new System.Drawing.Size(348, 403);
			panelSelUsers.TabIndex = 3;
			// 
			// winPanel2
			// 
			winPanel2.BorderStyle = Xceed.Editors.EnhancedBorderStyle.Sunken;
			winPanel2.Controls.Add(gridSelUsers);
			winPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			winPanel2.Location = new System.Drawing.Point(0, 16);
			winPanel2.Name = "winPanel2";
			winPanel2.Size = new System.Drawing.Size(348, 387);
			winPanel2.TabIndex = 4;
			winPanel2.UIStyle = Xceed.UI.UIStyle.System;
			// 
			// gridSelUsers
			// 
			gridSelUsers.AllowCellNavigation = false;
			gridSelUsers.BorderStyle = System.Windows.Forms.BorderStyle.None;
			gridSelUsers.Columns.Add(colSelImage);
			gridSelUsers.Columns.Add(colSelName);
			gridSelUsers.Columns.Add(colSelEmail);
			gridSelUsers.Columns.Add(colSelType);
			gridSelUsers.Columns.Add(colSelPath);
			gridSelUsers.Columns.Add(colSelDomainName);
			gridSelUsers.Columns.Add(colSelManName);
			gridSelUsers.Columns.Add(colSelManEmail);
			gridSelUsers.Columns.Add(colSelComputer);
			gridSelUsers.Columns.Add(colSelJunkEnable);
			gridSelUsers.Columns.Add(colSelMbxPath);
			gridSelUsers.Columns.Add(colSelAccName);
			gridSelUsers.Columns.Add(colSelMbxServer);
			gridSelUsers.Columns.Add(colSelOtherMailbox);
			gridSelUsers.Columns.Add(colSelPriGroupId);
			gridSelUsers.DataRowTemplate = dataRow1;
			gridSelUsers.Dock = System.Windows.Forms.DockStyle.Fill;
			gridSelUsers.FixedColumnSplitter.Visible = false;
			gridSelUsers.FixedHeaderRows.Add(columnManagerRow2);
			gridSelUsers.GridLineBackColor = System.Drawing.Color.Transparent;
			gridSelUsers.GridLineColor = System.Drawing.Color.Transparent;
			gridSelUsers.Location = new System.Drawing.Point(0, 0);
			gridSelUsers.Name = "gridSelUsers";
			gridSelUsers.ReadOnly = true;
			gridSelUsers.RowSelectorPane.Visible = false;
			gridSelUsers.ShowFocusRectangle = false;
			gridSelUsers.Size = new System.Drawing.Size(346, 385);
			gridSelUsers.SynchronizeDetailGrids = false;
			gridSelUsers.TabIndex = 2;
			gridSelUsers.Trimming = System.Drawing.StringTrimming.None;
			gridSelUsers.UIStyle = Xceed.UI.UIStyle.System;
			gridSelUsers.WordWrap = false;
			gridSelUsers.SelectedRowsChanged += new System.EventHandler(gridSelUsers_SelectedRowsChanged);
			// 
			// colSelImage
			// 
			colSelImage.CanBeSorted = false;
			colSelImage.Title = "";
			colSelImage.VisibleIndex = 0;
			colSelImage.Width = 18;
			colSelImage.Initialize("IMAGE", typeof(int));
			// 
			// colSelName
			// 
			colSelName.VisibleIndex = 1;
			colSelName.Width = 150;
			colSelName.Initialize("NAME", typeof(string));
			// 
			// colSelEmail
			// 
			colSelEmail.VisibleIndex = 2;
			colSelEmail.Width = 150;
			colSelEmail.Initialize("EMAIL", typeof(string));
			// 
			// colSelType
			// 
			colSelType.Visible = false;
			colSelType.VisibleIndex = 3;
			colSelType.Initialize("TYPE", typeof(string));
			// 
			// colSelPath
			// 
			colSelPath.Visible = false;
			colSelPath.VisibleIndex = 4;
			colSelPath.Initialize("PATH", typeof(string));
			// 
			// colSelDomainName
			// 
			colSelDomainName.Visible = false;
			colSelDomainName.VisibleIndex = 5;
			colSelDomainName.Initialize("DOMAINNAME", typeof(string));
			// 
			// colSelManName
			// 
			colSelManName.Visible = false;
			colSelManName.VisibleIndex = 6;
			colSelManName.Initialize("MAN_NAME", typeof(string));
			// 
			// colSelManEmail
			// 
			colSelManEmail.Visible = false;
			colSelManEmail.VisibleIndex = 7;
			colSelManEmail.Initialize("MAN_EMAIL", typeof(string));
			// 
			// colSelComputer
			// 
			colSelComputer.Visible = false;
			colSelComputer.VisibleIndex = 8;
			colSelComputer.Initialize("COMPUTER", typeof(string));
			// 
			// colSelJunkEnable
			// 
			colSelJunkEnable.Visible = false;
			colSelJunkEnable.VisibleIndex = 12;
			colSelJunkEnable.Initialize("JUNKENABLE", typeof(bool));
			// 
			// colSelMbxPath
			// 
			colSelMbxPath.Visible = false;
			colSelMbxPath.VisibleIndex = 10;
			colSelMbxPath.Initialize("MBX_PATH", typeof(string));
			// 
			// colSelAccName
			// 
			colSelAccName.Visible = false;
			colSelAccName.VisibleIndex = 11;
			colSelAccName.Initialize("ACC_NAME", typeof(string));
			// 
			// colSelMbxServer
			// 
			colSelMbxServer.Visible = false;
			colSelMbxServer.VisibleIndex = 9;
			colSelMbxServer.Initialize("MBX_SERVER", typeof(string));
			// 
			// colSelOtherMailbox
			// 
			colSelOtherMailbox.Visible = false;
			colSelOtherMailbox.VisibleIndex = 13;
			colSelOtherMailbox.Initialize("OTHER_MAILBOX", typeof(string));
			// 
			// colSelPriGroupId
			// 
			colSelPriGroupId.Visible = false;
			colSelPriGroupId.VisibleIndex = 14;
			colSelPriGroupId.Initialize("PRI_GROUP_ID", typeof(int));
			// 
			// dataRow1
			// 
			dataRow1.Cells.Add(dataCell1);
			dataRow1.Cells.Add(dataCell2);
			dataRow1.Cells.Add(dataCell3);
			dataRow1.Cells.Add(celldataRow1column1);
			dataRow1.Cells.Add(celldataRow1column11);
			dataRow1.Cells.Add(celldataRow1column12);
			dataRow1.Cells.Add(celldataRow1column13);
			dataRow1.Cells.Add(celldataRow1column14);
			dataRow1.Cells.Add(celldataRow1column15);
			dataRow1.Cells.Add(celldataRow1column16);
			dataRow1.Cells.Add(celldataRow1column17);
			dataRow1.Cells.Add(celldataRow1column18);
			dataRow1.Cells.Add(celldataRow1column19);
			dataRow1.Cells.Add(celldataRow1column110);
			dataRow1.Cells.Add(celldataRow1column111);
			dataRow1.Height = 17;
			dataCell1.DoubleClick += new System.EventHandler(btnDel_Click);
			dataCell1.Initialize("IMAGE");
			dataCell2.DoubleClick += new System.EventHandler(btnDel_Click);
			dataCell2.Initialize("NAME");
			dataCell3.DoubleClick += new System.EventHandler(btnDel_Click);
			dataCell3.Initialize("EMAIL");
			celldataRow1column1.Initialize("TYPE");
			celldataRow1column11.Initialize("PATH");
			celldataRow1column12.Initialize("DOMAINNAME");
			celldataRow1column13.Initialize("MAN_NAME");
			celldataRow1column14.Initialize("MAN_EMAIL");
			celldataRow1column15.Initialize("COMPUTER");
			celldataRow1column16.Initialize("JUNKENABLE");
			celldataRow1column17.Initialize("MBX_PATH");
			celldataRow1column18.Initialize("ACC_NAME");
			celldataRow1column19.Initialize("MBX_SERVER");
			celldataRow1column110.Initialize("OTHER_MAILBOX");
			celldataRow1column111.Initialize("PRI_GROUP_ID");
			// 
			// columnManagerRow2
			// 
			columnManagerRow2.AllowColumnReorder = false;
			columnManagerRow2.Cells.Add(columnManagerCell1);
			columnManagerRow2.Cells.Add(columnManagerCell2);
			columnManagerRow2.Cells.Add(columnManagerCell3);
			columnManagerRow2.Cells.Add(cellcolumnManagerRow2column1);
			columnManagerRow2.Cells.Add(cellcolumnManagerRow2column11);
			columnManagerRow2.Cells.Add(cellcolumnManagerRow2column12);
			columnManagerRow2.Cells.Add(cellcolumnManagerRow2column13);
			columnManagerRow2.Cells.Add(cellcolumnManagerRow2column14);
			columnManagerRow2.Cells.Add(cellcolumnManagerRow2column15);
			columnManagerRow2.Cells.Add(cellcolumnManagerRow2column16);
			columnManagerRow2.Cells.Add(cellcolumnManagerRow2column17);
			columnManagerRow2.Cells.Add(cellcolumnManagerRow2column18);
			columnManagerRow2.Cells.Add(cellcolumnManagerRow2column19);
			columnManagerRow2.Cells.Add(cellcolumnManagerRow2column110);
			columnManagerRow2.Cells.Add(cellcolumnManagerRow2column111);
			columnManagerRow2.Height = 16;
			columnManagerCell1.Initialize("IMAGE");
			columnManagerCell2.Initialize("NAME");
			columnManagerCell3.Initialize("EMAIL");
			cellcolumnManagerRow2column1.Initialize("TYPE");
			cellcolumnManagerRow2column11.Initialize("PATH");
			cellcolumnManagerRow2column12.Initialize("DOMAINNAME");
			cellcolumnManagerRow2column13.Initialize("MAN_NAME");
			cellcolumnManagerRow2column14.Initialize("MAN_EMAIL");
			cellcolumnManagerRow2column15.Initialize("COMPUTER");
			cellcolumnManagerRow2column16.Initialize("JUNKENABLE");
			cellcolumnManagerRow2column17.Initialize("MBX_PATH");
			cellcolumnManagerRow2column18.Initialize("ACC_NAME");
			cellcolumnManagerRow2column19.Initialize("MBX_SERVER");
			cellcolumnManagerRow2column110.Initialize("OTHER_MAILBOX");
			cellcolumnManagerRow2column111.Initialize("PRI_GROUP_ID");
			// 
			// lblSelUsers
			// 
			lblSelUsers.Dock = System.Windows.Forms.DockStyle.Top;
			lblSelUsers.Location = new System.Drawing.Point(0, 0);
			lblSelUsers.Name = "lblSelUsers";
			lblSelUsers.Size = new System.Drawing.Size(348, 16);
			lblSelUsers.TabIndex = 3;
			lblSelUsers.Text = "Sel users:";
			// 
			// panelButtons
			// 
			panelButtons.Controls.Add(btnDelOne);
			panelButtons.Controls.Add(panelButtonsSep1);
			panelButtons.Controls.Add(btnAddOne);
			panelButtons.Controls.Add(panelButtonsTop);
			panelButtons.Dock = System.Windows.Forms.DockStyle.Left;
			panelButtons.Location = new System.Drawing.Point(276, 0);
			panelButtons.Name = "panelButtons";
			panelButtons.Size = new System.Drawing.Size(56, 403);
			panelButtons.TabIndex = 1;
			// 
			// btnDelOne
			// 
			btnDelOne.Dock = System.Windows.Forms.DockStyle.Top;
			btnDelOne.Image = (System.Drawing.Image)resources.GetObject("btnDelOne.Image");
			btnDelOne.Location = new System.Drawing.Point(0, 102);
			btnDelOne.Margins = new Xceed.Editors.Margins(0, 0, 1, 0);
			btnDelOne.Name = "btnDelOne";
			btnDelOne.Size = new System.Drawing.Size(56, 30);
			btnDelOne.TabIndex = 22;
			btnDelOne.UIStyle = Xceed.UI.UIStyle.System;
			btnDelOne.Click += new System.EventHandler(btnDel_Click);
			// 
			// panelButtonsSep1
			// 
			panelButtonsSep1.Dock = System.Windows.Forms.DockStyle.Top;
			panelButtonsSep1.Location = new System.Drawing.Point(0, 98);
			panelButtonsSep1.Name = "panelButtonsSep1";
			panelButtonsSep1.Size = new System.Drawing.Size(56, 4);
			panelButtonsSep1.TabIndex = 2;
			// 
			// btnAddOne
			// 
			btnAddOne.Dock = System.Windows.Forms.DockStyle.Top;
			btnAddOne.Image = (System.Drawing.Image)resources.GetObject("btnAddOne.Image");
			btnAddOne.Location = new System.Drawing.Point(0, 68);
			btnAddOne.Margins = new Xceed.Editors.Margins(0, 0, 1, 0);
			btnAddOne.Name = "btnAddOne";
			btnAddOne.Size = new System.Drawing.Size(56, 30);
			btnAddOne.TabIndex = 21;
			btnAddOne.UIStyle = Xceed.UI.UIStyle.System;
			btnAddOne.Click += new System.EventHandler(btnAdd_Click);
			// 
			// panelButtonsTop
			// 
			panelButtonsTop.Dock = System.Windows.Forms.DockStyle.Top;
			panelButtonsTop.Location = new System.Drawing.Point(0, 0);
			panelButtonsTop.Name = "panelButtonsTop";
			panelButtonsTop.Size = new System.Drawing.Size(56, 68);
			panelButtonsTop.TabIndex = 0;
			// 
			// panelAvailUsers
			// 
			panelAvailUsers.Controls.Add(winPanel1);
			panelAvailUsers.Controls.Add(lblAvailUsers);
			panelAvailUsers.Dock = System.Windows.Forms.DockStyle.Left;
			panelAvailUsers.Location = new System.Drawing.Point(0, 0);
			panelAvailUsers.Name = "panelAvailUsers";
			panelAvailUsers.Size = new System.Drawing.Size(276, 403);
			panelAvailUsers.TabIndex = 0;
			// 
			// winPanel1
			// 
			winPanel1.BorderStyle = Xceed.Editors.EnhancedBorderStyle.Sunken;
			winPanel1.Controls.Add(gridAvailUsers);
			winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			winPanel1.Location = new System.Drawing.Point(0, 16);
			winPanel1.Name = "winPanel1";
			winPanel1.Size = new System.Drawing.Size(276, 387);
			winPanel1.TabIndex = 5;
			winPanel1.UIStyle = Xceed.UI.UIStyle.System;
			// 
			// gridAvailUsers
			// 
			gridAvailUsers.AllowCellNavigation = false;
			gridAvailUsers.BorderStyle = System.Windows.Forms.BorderStyle.None;
			gridAvailUsers.Columns.Add(colAvailImage);
			gridAvailUsers.Columns.Add(colAvailName);
			gridAvailUsers.Columns.Add(colAvailEmail);
			gridAvailUsers.Columns.Add(colAvailType);
			gridAvailUsers.Columns.Add(colAvailPath);
			gridAvailUsers.Columns.Add(colAvailDomainName);
			gridAvailUsers.Columns.Add(colAvailManagerName);
			gridAvailUsers.Columns.Add(colAvailManEmail);
			gridAvailUsers.Columns.Add(colAvailComputer);
			gridAvailUsers.Columns.Add(colAvailJunkEnable);
			gridAvailUsers.Columns.Add(colAvailMbxPath);
			gridAvailUsers.Columns.Add(colAvailAccName);
			gridAvailUsers.Columns.Add(colAvailMbxServer);
			gridAvailUsers.Columns.Add(colAvailOtherMailbox);
			gridAvailUsers.Columns.Add(colPriGroupId);
			gridAvailUsers.DataRowTemplate = dataRowTemplate1;
			gridAvailUsers.Dock = System.Windows.Forms.DockStyle.Fill;
			gridAvailUsers.FixedColumnSplitter.Visible = false;
			gridAvailUsers.FixedHeaderRows.Add(columnManagerRow1);
			gridAvailUsers.GridLineBackColor = System.Drawing.Color.Transparent;
			gridAvailUsers.GridLineColor = System.Drawing.Color.Transparent;
			gridAvailUsers.Location = new System.Drawing.Point(0, 0);
			gridAvailUsers.Name = "gridAvailUsers";
			gridAvailUsers.ReadOnly = true;
			gridAvailUsers.RowSelectorPane.Visible = false;
			gridAvailUsers.ShowFocusRectangle = false;
			gridAvailUsers.Size = new System.Drawing.Size(274, 385);
			gridAvailUsers.SortedColumns.AddRange(new Xceed.Grid.Column[] { colAvailName });
			gridAvailUsers.SynchronizeDetailGrids = false;
			gridAvailUsers.TabIndex = 0;
			gridAvailUsers.Trimming = System.Drawing.StringTrimming.None;
			gridAvailUsers.UIStyle = Xceed.UI.UIStyle.System;
			gridAvailUsers.WordWrap = false;
			gridAvailUsers.SelectedRowsChanged += new System.EventHandler(gridAvailUsers_SelectedRowsChanged);
			// 
			// colAvailImage
			// 
			colAvailImage.CanBeSorted = false;
			colAvailImage.SortDirection = Xceed.Grid.SortDirection.None;
			colAvailImage.Title = "";
			colAvailImage.VisibleIndex = 0;
			colAvailImage.Width = 18;
			colAvailImage.Initialize("IMAGE", typeof(int));
			// 
			// colAvailName
			// 
			colAvailName.SortDirection = Xceed.Grid.SortDirection.Ascending;
			colAvailName.VisibleIndex = 1;
			colAvailName.Width = 150;
			colAvailName.Initialize("NAME", typeof(string));
			// 
			// colAvailEmail
			// 
			colAvailEmail.SortDirection = Xceed.Grid.SortDirection.None;
			colAvailEmail.VisibleIndex = 2;
			colAvailEmail.Width = 150;
			colAvailEmail.Initialize("EMAIL", typeof(string));
			// 
			// colAvailType
			// 
			colAvailType.SortDirection = Xceed.Grid.SortDirection.None;
			colAvailType.Visible = false;
			colAvailType.VisibleIndex = 3;
			colAvailType.Initialize("TYPE", typeof(string));
			// 
			// colAvailPath
			// 
			colAvailPath.SortDirection = Xceed.Grid.SortDirection.None;
			colAvailPath.Visible = false;
			colAvailPath.VisibleIndex = 4;
			colAvailPath.Initialize("PATH", typeof(string));
			// 
			// colAvailDomainName
			// 
			colAvailDomainName.SortDirection = Xceed.Grid.SortDirection.None;
			colAvailDomainName.Visible = false;
			colAvailDomainName.VisibleIndex = 5;
			colAvailDomainName.Initialize("DOMAINNAME", typeof(string));
			// 
			// colAvailManagerName
			// 
			colAvailManagerName.Visible = false;
			colAvailManagerName.VisibleIndex = 6;
			colAvailManagerName.Initialize("MAN_NAME", typeof(string));
			// 
			// colAvailManEmail
			// 
			colAvailManEmail.Visible = false;
			colAvailManEmail.VisibleIndex = 7;
			colAvailManEmail.Initialize("MAN_EMAIL", typeof(string));
			// 
			// colAvailComputer
			// 
			colAvailComputer.Visible = false;
			colAvailComputer.VisibleIndex = 8;
			colAvailComputer.Initialize("COMPUTER", typeof(string));
			// 
			// colAvailJunkEnable
			// 
			colAvailJunkEnable.Visible = false;
			colAvailJunkEnable.VisibleIndex = 12;
			colAvailJunkEnable.Initialize("JUNKENABLE", typeof(bool));
			// 
			// colAvailMbxPath
			// 
			colAvailMbxPath.Visible = false;
			colAvailMbxPath.VisibleIndex = 10;
			colAvailMbxPath.Initialize("MBX_PATH", typeof(string));
			// 
			// colAvailAccName
			// 
			colAvailAccName.Visible = false;
			colAvailAccName.VisibleIndex = 11;
			colAvailAccName.Initialize("ACC_NAME", typeof(string));
			// 
			// colAvailMbxServer
			// 
			colAvailMbxServer.Visible = false;
			colAvailMbxServer.VisibleIndex = 9;
			colAvailMbxServer.Initialize("MBX_SERVER", typeof(string));
			// 
			// colAvailOtherMailbox
			// 
			colAvailOtherMailbox.Visible = false;
			colAvailOtherMailbox.VisibleIndex = 13;
			colAvailOtherMailbox.Initialize("OTHER_MAILBOX", typeof(string));
			// 
			// colPriGroupId
			// 
			colPriGroupId.Visible = false;
			colPriGroupId.VisibleIndex = 14;
			colPriGroupId.Initialize("PRI_GROUP_ID", typeof(int));
			// 
			// dataRowTemplate1
			// 
			dataRowTemplate1.Cells.Add(celldataRowTemplate1column1);
			dataRowTemplate1.Cells.Add(celldataRowTemplate1column11);
			dataRowTemplate1.Cells.Add(celldataRowTemplate1column12);
			dataRowTemplate1.Cells.Add(celldataRowTemplate1column13);
			dataRowTemplate1.Cells.Add(celldataRowTemplate1column14);
			dataRowTemplate1.Cells.Add(celldataRowTemplate1column15);
			dataRowTemplate1.Cells.Add(celldataRowTemplate1column16);
			dataRowTemplate1.Cells.Add(celldataRowTemplate1column17);
			dataRowTemplate1.Cells.Add(celldataRowTemplate1column18);
			dataRowTemplate1.Cells.Add(celldataRowTemplate1column19);
			dataRowTemplate1.Cells.Add(celldataRowTemplate1column110);
			dataRowTemplate1.Cells.Add(celldataRowTemplate1column111);
			dataRowTemplate1.Cells.Add(celldataRowTemplate1column112);
			dataRowTemplate1.Cells.Add(celldataRowTemplate1column113);
			dataRowTemplate1.Cells.Add(celldataRowTemplate1column114);
			dataRowTemplate1.Height = 17;
			celldataRowTemplate1column1.DoubleClick += new System.EventHandler(btnAdd_Click);
			celldataRowTemplate1column1.Initialize("IMAGE");
			celldataRowTemplate1column11.DoubleClick += new System.EventHandler(btnAdd_Click);
			celldataRowTemplate1column11.Initialize("NAME");
			celldataRowTemplate1column12.DoubleClick += new System.EventHandler(btnAdd_Click);
			celldataRowTemplate1column12.Initialize("EMAIL");
			celldataRowTemplate1column13.Initialize("TYPE");
			celldataRowTemplate1column14.Initialize("PATH");
			celldataRowTemplate1column15.Initialize("DOMAINNAME");
			celldataRowTemplate1column16.Initialize("MAN_NAME");
			celldataRowTemplate1column17.Initialize("MAN_EMAIL");
			celldataRowTemplate1column18.Initialize("COMPUTER");
			celldataRowTemplate1column19.Initialize("JUNKENABLE");
			celldataRowTemplate1column110.Initialize("MBX_PATH");
			celldataRowTemplate1column111.Initialize("ACC_NAME");
			celldataRowTemplate1column112.Initialize("MBX_SERVER");
			celldataRowTemplate1column113.Initialize("OTHER_MAILBOX");
			celldataRowTemplate1column114.Initialize("PRI_GROUP_ID");
			// 
			// columnManagerRow1
			// 
			columnManagerRow1.AllowColumnReorder = false;
			columnManagerRow1.Cells.Add(cellcolumnManagerRow1column1);
			columnManagerRow1.Cells.Add(cellcolumnManagerRow1column11);
			columnManagerRow1.Cells.Add(cellcolumnManagerRow1column12);
			columnManagerRow1.Cells.Add(cellcolumnManagerRow1column13);
			columnManagerRow1.Cells.Add(cellcolumnManagerRow1column14);
			columnManagerRow1.Cells.Add(cellcolumnManagerRow1column15);
			columnManagerRow1.Cells.Add(cellcolumnManagerRow1column16);
			columnManagerRow1.Cells.Add(cellcolumnManagerRow1column17);
			columnManagerRow1.Cells.Add(cellcolumnManagerRow1column18);
			columnManagerRow1.Cells.Add(cellcolumnManagerRow1column19);
			columnManagerRow1.Cells.Add(cellcolumnManagerRow1column110);
			columnManagerRow1.Cells.Add(cellcolumnManagerRow1column111);
			columnManagerRow1.Cells.Add(cellcolumnManagerRow1column112);
			columnManagerRow1.Cells.Add(cellcolumnManagerRow1column113);
			columnManagerRow1.Cells.Add(cellcolumnManagerRow1column114);
			columnManagerRow1.Height = 16;
			cellcolumnManagerRow1column1.Initialize("IMAGE");
			cellcolumnManagerRow1column11.Initialize("NAME");
			cellcolumnManagerRow1column12.Initialize("EMAIL");
			cellcolumnManagerRow1column13.Initialize("TYPE");
			cellcolumnManagerRow1column14.Initialize("PATH");
			cellcolumnManagerRow1column15.Initialize("DOMAINNAME");
			cellcolumnManagerRow1column16.Initialize("MAN_NAME");
			cellcolumnManagerRow1column17.Initialize("MAN_EMAIL");
			cellcolumnManagerRow1column18.Initialize("COMPUTER");
			cellcolumnManagerRow1column19.Initialize("JUNKENABLE");
			cellcolumnManagerRow1column110.Initialize("MBX_PATH");
			cellcolumnManagerRow1column111.Initialize("ACC_NAME");
			cellcolumnManagerRow1column112.Initialize("MBX_SERVER");
			cellcolumnManagerRow1column113.Initialize("OTHER_MAILBOX");
			cellcolumnManagerRow1column114.Initialize("PRI_GROUP_ID");
			// 
			// lblAvailUsers
			// 
			lblAvailUsers.Dock = System.Windows.Forms.DockStyle.Top;
			lblAvailUsers.Location = new System.Drawing.Point(0, 0);
			lblAvailUsers.Name = "lblAvailUsers";
			lblAvailUsers.Size = new System.Drawing.Size(276, 16);
			lblAvailUsers.TabIndex = 4;
			lblAvailUsers.Text = "Avail users:";
			// 
			// panelComputerEx
			// 
			panelComputerEx.Controls.Add(panel6);
			panelComputerEx.Controls.Add(panel3);
			panelComputerEx.Dock = System.Windows.Forms.DockStyle.Top;
			panelComputerEx.Location = new System.Drawing.Point(0, 0);
			panelComputerEx.Name = "panelComputerEx";
			panelComputerEx.Size = new System.Drawing.Size(696, 63);
			panelComputerEx.TabIndex = 11;
			// 
			// panel6
			// 
			panel6.Controls.Add(linkCustomCredentials);
			panel6.Controls.Add(panel9);
			panel6.Controls.Add(panelDC);
			panel6.Controls.Add(lblServer);
			panel6.Dock = System.Windows.Forms.DockStyle.Left;
			panel6.Location = new System.Drawing.Point(0, 0);
			panel6.Name = "panel6";
			panel6.Size = new System.Drawing.Size(328, 59);
			panel6.TabIndex = 107;
			// 
			// linkCustomCredentials
			// 
			linkCustomCredentials.AutoSize = true;
			linkCustomCredentials.Dock = System.Windows.Forms.DockStyle.Top;
			linkCustomCredentials.Location = new System.Drawing.Point(0, 40);
			linkCustomCredentials.Name = "linkCustomCredentials";
			linkCustomCredentials.Size = new System.Drawing.Size(151, 13);
			linkCustomCredentials.TabIndex = 3;
			linkCustomCredentials.TabStop = true;
			linkCustomCredentials.Text = "Use custom credentials...";
			linkCustomCredentials.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(linkCustomCredentials_LinkClicked);
			// 
			// panel9
			// 
			panel9.Dock = System.Windows.Forms.DockStyle.Top;
			panel9.Location = new System.Drawing.Point(0, 36);
			panel9.Name = "panel9";
			panel9.Size = new System.Drawing.Size(328, 4);
			panel9.TabIndex = 9;
			// 
			// panelDC
			// 
			panelDC.Controls.Add(txtDC);
			panelDC.Dock = System.Windows.Forms.DockStyle.Top;
			panelDC.Location = new System.Drawing.Point(0, 16);
			panelDC.Name = "panelDC";
			panelDC.Size = new System.Drawing.Size(328, 20);
			panelDC.TabIndex = 2;
			// 
			// txtDC
			// 
			txtDC.Controls.Add(btnDC);
			txtDC.Dock = System.Windows.Forms.DockStyle.Fill;
			txtDC.DropDownButton = null;
			txtDC.Location = new System.Drawing.Point(0, 0);
			txtDC.Name = "txtDC";
			txtDC.Size = new System.Drawing.Size(328, 20);
			txtDC.TabIndex = 3;
			txtDC.TextBoxArea.Name = "";
			txtDC.TextBoxArea.SelectOnFocus = true;
			txtDC.TextBoxArea.TabIndex = 0;
			txtDC.TextBoxArea.Validated += new System.EventHandler(txtDC_Validated);
			txtDC.UIStyle = Xceed.UI.UIStyle.System;
			// 
			// btnDC
			// 
			btnDC.Dock = System.Windows.Forms.DockStyle.Right;
			btnDC.Location = new System.Drawing.Point(302, 0);
			btnDC.Name = "btnDC";
			btnDC.Size = new System.Drawing.Size(24, 18);
			btnDC.TabIndex = 1;
			btnDC.Text = "...";
			btnDC.Click += new System.EventHandler(btnDC_Click);
			// 
			// lblServer
			// 
			lblServer.Dock = System.Windows.Forms.DockStyle.Top;
			lblServer.Location = new System.Drawing.Point(0, 0);
			lblServer.Name = "lblServer";
			lblServer.Size = new System.Drawing.Size(328, 16);
			lblServer.TabIndex = 109;
			lblServer.Text = "server:";
			// 
			// panel3
			// 
			panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
			panel3.Location = new System.Drawing.Point(0, 59);
			panel3.Name = "panel3";
			panel3.Size = new System.Drawing.Size(696, 4);
			panel3.TabIndex = 3;
			// 
			// picConfig
			// 
			picConfig.Image = (System.Drawing.Image)resources.GetObject("picConfig.Image");
			picConfig.Location = new System.Drawing.Point(224, -14);
			picConfig.Name = "picConfig";
			picConfig.Size = new System.Drawing.Size(28, 32);
			picConfig.TabIndex = 15;
			picConfig.TabStop = false;
			picConfig.Visible = false;
			// 
			// picCaption
			// 
			picCaption.Image = (System.Drawing.Image)resources.GetObject("picCaption.Image");
			picCaption.Location = new System.Drawing.Point(179, 6);
			picCaption.Name = "picCaption";
			picCaption.Size = new System.Drawing.Size(28, 32);
			picCaption.TabIndex = 8;
			picCaption.TabStop = false;
			picCaption.Visible = false;
			// 
			// panelUserOptions99
			// 
			panelUserOptions99.Controls.Add(radioOnlyUsers);
			panelUserOptions99.Controls.Add(picCaption);
			panelUserOptions99.Controls.Add(panelQuery99);
			panelUserOptions99.Controls.Add(radioAllUsers);
			panelUserOptions99.Dock = System.Windows.Forms.DockStyle.Top;
			panelUserOptions99.Location = new System.Drawing.Point(0, 63);
			panelUserOptions99.Name = "panelUserOptions99";
			panelUserOptions99.Size = new System.Drawing.Size(696, 82);
			panelUserOptions99.TabIndex = 12;
			// 
			// radioOnlyUsers
			// 
			radioOnlyUsers.Dock = System.Windows.Forms.DockStyle.Bottom;
			radioOnlyUsers.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			radioOnlyUsers.Location = new System.Drawing.Point(0, 62);
			radioOnlyUsers.Name = "radioOnlyUsers";
			radioOnlyUsers.Size = new System.Drawing.Size(696, 20);
			radioOnlyUsers.TabIndex = 2;
			radioOnlyUsers.Text = "import selected users:";
			radioOnlyUsers.CheckedChanged += new System.EventHandler(radioOnlyUsers_CheckedChanged);
			// 
			// panelQuery99
			// 
			panelQuery99.Controls.Add(picConfig);
			panelQuery99.Controls.Add(panelQueryFilter);
			panelQuery99.Controls.Add(chkQuery);
			panelQuery99.Controls.Add(panelQueryLeft);
			panelQuery99.Dock = System.Windows.Forms.DockStyle.Fill;
			panelQuery99.Enabled = false;
			panelQuery99.Location = new System.Drawing.Point(0, 20);
			panelQuery99.Name = "panelQuery99";
			panelQuery99.Size = new System.Drawing.Size(696, 62);
			panelQuery99.TabIndex = 3;
			// 
			// panelQueryFilter
			// 
			panelQueryFilter.Controls.Add(txtQueryFilter);
			panelQueryFilter.Controls.Add(panel2);
			panelQueryFilter.Dock = System.Windows.Forms.DockStyle.Top;
			panelQueryFilter.Enabled = false;
			panelQueryFilter.Location = new System.Drawing.Point(16, 20);
			panelQueryFilter.Name = "panelQueryFilter";
			panelQueryFilter.Size = new System.Drawing.Size(680, 20);
			panelQueryFilter.TabIndex = 8;
			// 
			// txtQueryFilter
			// 
			txtQueryFilter.Dock = System.Windows.Forms.DockStyle.Fill;
			txtQueryFilter.DropDownButton = null;
			txtQueryFilter.Location = new System.Drawing.Point(16, 0);
			txtQueryFilter.Name = "txtQueryFilter";
			txtQueryFilter.Size = new System.Drawing.Size(664, 20);
			txtQueryFilter.TabIndex = 4;
			txtQueryFilter.TextBoxArea.Name = "";
			txtQueryFilter.TextBoxArea.SelectOnFocus = true;
			txtQueryFilter.TextBoxArea.TabIndex = 0;
			txtQueryFilter.UIStyle = Xceed.UI.UIStyle.System;
			// 
			// panel2
			// 
			panel2.Dock = System.Windows.Forms.DockStyle.Left;
			panel2.Location = new System.Drawing.Point(0, 0);
			panel2.Name = "panel2";
			panel2.Size = new System.Drawing.Size(16, 20);
			panel2.TabIndex = 3;
			// 
			// chkQuery
			// 
			chkQuery.Checked = false;
			chkQuery.CheckState = System.Windows.Forms.CheckState.Unchecked;
			chkQuery.Dock = System.Windows.Forms.DockStyle.Top;
			chkQuery.Location = new System.Drawing.Point(16, 0);
			chkQuery.Name = "chkQuery";
			chkQuery.Size = new System.Drawing.Size(680, 20);
			chkQuery.TabIndex = 10;
			chkQuery.Text = "query";
			chkQuery.UIStyle = Xceed.UI.UIStyle.System;
			chkQuery.CheckedChanged += new System.EventHandler(chkQuery_CheckedChanged);
			// 
			// panelQueryLeft
			// 
			panelQueryLeft.Dock = System.Windows.Forms.DockStyle.Left;
			panelQueryLeft.Location = new System.Drawing.Point(0, 0);
			panelQueryLeft.Name = "panelQueryLeft";
			panelQueryLeft.Size = new System.Drawing.Size(16, 62);
			panelQueryLeft.TabIndex = 3;
			// 
			// radioAllUsers
			// 
			radioAllUsers.Dock = System.Windows.Forms.DockStyle.Top;
			radioAllUsers.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			radioAllUsers.Location = new System.Drawing.Point(0, 0);
			radioAllUsers.Name = "radioAllUsers";
			radioAllUsers.Size = new System.Drawing.Size(696, 20);
			radioAllUsers.TabIndex = 1;
			radioAllUsers.Text = "import all users in ad";
			radioAllUsers.CheckedChanged += new System.EventHandler(radioAllUsers_CheckedChanged);
			// 
			// numericEditor1
			// 
			numericEditor1.TemplateControl.AllowDropDown = false;
			numericEditor1.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			numericEditor1.TemplateControl.Controls.Add(numericEditor1.TemplateControl.TextBoxArea);
			numericEditor1.TemplateControl.DropDownControl.CausesValidation = false;
			numericEditor1.TemplateControl.DropDownControl.Size = new System.Drawing.Size(135, 110);
			numericEditor1.TemplateControl.DropDownControl.TabIndex = 0;
			numericEditor1.TemplateControl.Location = new System.Drawing.Point(0, 0);
			numericEditor1.TemplateControl.Name = "";
			numericEditor1.TemplateControl.TabIndex = 0;
			numericEditor1.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			// 
			// textEditor1
			// 
			textEditor1.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			textEditor1.TemplateControl.Controls.Add(textEditor1.TemplateControl.TextBoxArea);
			textEditor1.TemplateControl.DropDownButton = null;
			textEditor1.TemplateControl.Location = new System.Drawing.Point(0, 0);
			textEditor1.TemplateControl.Name = "";
			textEditor1.TemplateControl.TabIndex = 0;
			textEditor1.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			// 
			// textEditor2
			// 
			textEditor2.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			textEditor2.TemplateControl.Controls.Add(textEditor2.TemplateControl.TextBoxArea);
			textEditor2.TemplateControl.DropDownButton = null;
			textEditor2.TemplateControl.Location = new System.Drawing.Point(0, 0);
			textEditor2.TemplateControl.Name = "";
			textEditor2.TemplateControl.TabIndex = 0;
			textEditor2.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			// 
			// textEditor3
			// 
			textEditor3.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			textEditor3.TemplateControl.Controls.Add(textEditor3.TemplateControl.TextBoxArea);
			textEditor3.TemplateControl.DropDownButton = null;
			textEditor3.TemplateControl.Location = new System.Drawing.Point(0, 0);
			textEditor3.TemplateControl.Name = "";
			textEditor3.TemplateControl.TabIndex = 0;
			textEditor3.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			// 
			// textEditor4
			// 
			textEditor4.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			textEditor4.TemplateControl.Controls.Add(textEditor4.TemplateControl.TextBoxArea);
			textEditor4.TemplateControl.DropDownButton = null;
			textEditor4.TemplateControl.Location = new System.Drawing.Point(0, 0);
			textEditor4.TemplateControl.Name = "";
			textEditor4.TemplateControl.TabIndex = 0;
			textEditor4.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			// 
			// textEditor5
			// 
			textEditor5.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			textEditor5.TemplateControl.Controls.Add(textEditor5.TemplateControl.TextBoxArea);
			textEditor5.TemplateControl.DropDownButton = null;
			textEditor5.TemplateControl.Location = new System.Drawing.Point(0, 0);
			textEditor5.TemplateControl.Name = "";
			textEditor5.TemplateControl.TabIndex = 0;
			textEditor5.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			// 
			// textEditor6
			// 
			textEditor6.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			textEditor6.TemplateControl.Controls.Add(textEditor6.TemplateControl.TextBoxArea);
			textEditor6.TemplateControl.DropDownButton = null;
			textEditor6.TemplateControl.Location = new System.Drawing.Point(0, 0);
			textEditor6.TemplateControl.Name = "";
			textEditor6.TemplateControl.TabIndex = 0;
			textEditor6.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			// 
			// textEditor7
			// 
			textEditor7.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			textEditor7.TemplateControl.Controls.Add(textEditor7.TemplateControl.TextBoxArea);
			textEditor7.TemplateControl.DropDownButton = null;
			textEditor7.TemplateControl.Location = new System.Drawing.Point(0, 0);
			textEditor7.TemplateControl.Name = "";
			textEditor7.TemplateControl.TabIndex = 0;
			textEditor7.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			// 
			// textEditor8
			// 
			textEditor8.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			textEditor8.TemplateControl.Controls.Add(textEditor8.TemplateControl.TextBoxArea);
			textEditor8.TemplateControl.DropDownButton = null;
			textEditor8.TemplateControl.Location = new System.Drawing.Point(0, 0);
			textEditor8.TemplateControl.Name = "";
			textEditor8.TemplateControl.TabIndex = 0;
			textEditor8.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			// 
			// checkBoxEditor1
			// 
			checkBoxEditor1.TemplateControl.Checked = false;
			checkBoxEditor1.TemplateControl.CheckState = System.Windows.Forms.CheckState.Unchecked;
			checkBoxEditor1.TemplateControl.Location = new System.Drawing.Point(0, 0);
			checkBoxEditor1.TemplateControl.Name = "";
			checkBoxEditor1.TemplateControl.TabIndex = 0;
			// 
			// textEditor9
			// 
			textEditor9.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			textEditor9.TemplateControl.Controls.Add(textEditor9.TemplateControl.TextBoxArea);
			textEditor9.TemplateControl.DropDownButton = null;
			textEditor9.TemplateControl.Location = new System.Drawing.Point(0, 0);
			textEditor9.TemplateControl.Name = "";
			textEditor9.TemplateControl.TabIndex = 0;
			textEditor9.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			// 
			// textEditor10
			// 
			textEditor10.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			textEditor10.TemplateControl.Controls.Add(textEditor10.TemplateControl.TextBoxArea);
			textEditor10.TemplateControl.DropDownButton = null;
			textEditor10.TemplateControl.Location = new System.Drawing.Point(0, 0);
			textEditor10.TemplateControl.Name = "";
			textEditor10.TemplateControl.TabIndex = 0;
			textEditor10.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			// 
			// textEditor11
			// 
			textEditor11.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			textEditor11.TemplateControl.Controls.Add(textEditor11.TemplateControl.TextBoxArea);
			textEditor11.TemplateControl.DropDownButton = null;
			textEditor11.TemplateControl.Location = new System.Drawing.Point(0, 0);
			textEditor11.TemplateControl.Name = "";
			textEditor11.TemplateControl.TabIndex = 0;
			textEditor11.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			// 
			// textEditor12
			// 
			textEditor12.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			textEditor12.TemplateControl.Controls.Add(textEditor12.TemplateControl.TextBoxArea);
			textEditor12.TemplateControl.DropDownButton = null;
			textEditor12.TemplateControl.Location = new System.Drawing.Point(0, 0);
			textEditor12.TemplateControl.Name = "";
			textEditor12.TemplateControl.TabIndex = 0;
			textEditor12.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			// 
			// numericEditor2
			// 
			numericEditor2.TemplateControl.AllowDropDown = false;
			numericEditor2.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			numericEditor2.TemplateControl.Controls.Add(numericEditor2.TemplateControl.TextBoxArea);
			numericEditor2.TemplateControl.DropDownControl.CausesValidation = false;
			numericEditor2.TemplateControl.DropDownControl.Size = new System.Drawing.Size(135, 110);
			numericEditor2.TemplateControl.DropDownControl.TabIndex = 0;
			numericEditor2.TemplateControl.Location = new System.Drawing.Point(0, 0);
			numericEditor2.TemplateControl.Name = "";
			numericEditor2.TemplateControl.TabIndex = 0;
			numericEditor2.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			// 
			// textEditor13
			// 
			textEditor13.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			textEditor13.TemplateControl.Controls.Add(textEditor13.TemplateControl.TextBoxArea);
			textEditor13.TemplateControl.DropDownButton = null;
			textEditor13.TemplateControl.Location = new System.Drawing.Point(0, 0);
			textEditor13.TemplateControl.Name = "";
			textEditor13.TemplateControl.TabIndex = 0;
			textEditor13.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			// 
			// textEditor14
			// 
			textEditor14.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			textEditor14.TemplateControl.Controls.Add(textEditor14.TemplateControl.TextBoxArea);
			textEditor14.TemplateControl.DropDownButton = null;
			textEditor14.TemplateControl.Location = new System.Drawing.Point(0, 0);
			textEditor14.TemplateControl.Name = "";
			textEditor14.TemplateControl.TabIndex = 0;
			textEditor14.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			// 
			// textEditor15
			// 
			textEditor15.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			textEditor15.TemplateControl.Controls.Add(textEditor15.TemplateControl.TextBoxArea);
			textEditor15.TemplateControl.DropDownButton = null;
			textEditor15.TemplateControl.Location = new System.Drawing.Point(0, 0);
			textEditor15.TemplateControl.Name = "";
			textEditor15.TemplateControl.TabIndex = 0;
			textEditor15.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			// 
			// textEditor16
			// 
			textEditor16.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			textEditor16.TemplateControl.Controls.Add(textEditor16.TemplateControl.TextBoxArea);
			textEditor16.TemplateControl.DropDownButton = null;
			textEditor16.TemplateControl.Location = new System.Drawing.Point(0, 0);
			textEditor16.TemplateControl.Name = "";
			textEditor16.TemplateControl.TabIndex = 0;
			textEditor16.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			// 
			// textEditor17
			// 
			textEditor17.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			textEditor17.TemplateControl.Controls.Add(textEditor17.TemplateControl.TextBoxArea);
			textEditor17.TemplateControl.DropDownButton = null;
			textEditor17.TemplateControl.Location = new System.Drawing.Point(0, 0);
			textEditor17.TemplateControl.Name = "";
			textEditor17.TemplateControl.TabIndex = 0;
			textEditor17.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			// 
			// textEditor18
			// 
			textEditor18.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			textEditor18.TemplateControl.Controls.Add(textEditor18.TemplateControl.TextBoxArea);
			textEditor18.TemplateControl.DropDownButton = null;
			textEditor18.TemplateControl.Location = new System.Drawing.Point(0, 0);
			textEditor18.TemplateControl.Name = "";
			textEditor18.TemplateControl.TabIndex = 0;
			textEditor18.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			// 
			// textEditor19
			// 
			textEditor19.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			textEditor19.TemplateControl.Controls.Add(textEditor19.TemplateControl.TextBoxArea);
			textEditor19.TemplateControl.DropDownButton = null;
			textEditor19.TemplateControl.Location = new System.Drawing.Point(0, 0);
			textEditor19.TemplateControl.Name = "";
			textEditor19.TemplateControl.TabIndex = 0;
			textEditor19.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			// 
			// textEditor20
			// 
			textEditor20.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			textEditor20.TemplateControl.Controls.Add(textEditor20.TemplateControl.TextBoxArea);
			textEditor20.TemplateControl.DropDownButton = null;
			textEditor20.TemplateControl.Location = new System.Drawing.Point(0, 0);
			textEditor20.TemplateControl.Name = "";
			textEditor20.TemplateControl.TabIndex = 0;
			textEditor20.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			// 
			// checkBoxEditor2
			// 
			checkBoxEditor2.TemplateControl.Checked = false;
			checkBoxEditor2.TemplateControl.CheckState = System.Windows.Forms.CheckState.Unchecked;
			checkBoxEditor2.TemplateControl.Location = new System.Drawing.Point(0, 0);
			checkBoxEditor2.TemplateControl.Name = "";
			checkBoxEditor2.TemplateControl.TabIndex = 0;
			// 
			// textEditor21
			// 
			textEditor21.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			textEditor21.TemplateControl.Controls.Add(textEditor21.TemplateControl.TextBoxArea);
			textEditor21.TemplateControl.DropDownButton = null;
			textEditor21.TemplateControl.Location = new System.Drawing.Point(0, 0);
			textEditor21.TemplateControl.Name = "";
			textEditor21.TemplateControl.TabIndex = 0;
			textEditor21.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			// 
			// textEditor22
			// 
			textEditor22.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			textEditor22.TemplateControl.Controls.Add(textEditor22.TemplateControl.TextBoxArea);
			textEditor22.TemplateControl.DropDownButton = null;
			textEditor22.TemplateControl.Location = new System.Drawing.Point(0, 0);
			textEditor22.TemplateControl.Name = "";
			textEditor22.TemplateControl.TabIndex = 0;
			textEditor22.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			// 
			// textEditor23
			// 
			textEditor23.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			textEditor23.TemplateControl.Controls.Add(textEditor23.TemplateControl.TextBoxArea);
			textEditor23.TemplateControl.DropDownButton = null;
			textEditor23.TemplateControl.Location = new System.Drawing.Point(0, 0);
			textEditor23.TemplateControl.Name = "";
			textEditor23.TemplateControl.TabIndex = 0;
			textEditor23.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			// 
			// textEditor24
			// 
			textEditor24.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			textEditor24.TemplateControl.Controls.Add(textEditor24.TemplateControl.TextBoxArea);
			textEditor24.TemplateControl.DropDownButton = null;
			textEditor24.TemplateControl.Location = new System.Drawing.Point(0, 0);
			textEditor24.TemplateControl.Name = "";
			textEditor24.TemplateControl.TabIndex = 0;
			textEditor24.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			// 
			// imagelistItems
			// 
			imagelistItems.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("imagelistItems.ImageStream");
			imagelistItems.TransparentColor = System.Drawing.Color.Magenta;
			imagelistItems.Images.SetKeyName(0, "");
			imagelistItems.Images.SetKeyName(1, "");
			imagelistItems.Images.SetKeyName(2, "");
			imagelistItems.Images.SetKeyName(3, "");
			imagelistItems.Images.SetKeyName(4, "");
			imagelistItems.Images.SetKeyName(5, "");
			imagelistItems.Images.SetKeyName(6, "");
			imagelistItems.Images.SetKeyName(7, "");
			imagelistItems.Images.SetKeyName(8, "");
			imagelistItems.Images.SetKeyName(9, "");
			imagelistItems.Images.SetKeyName(10, "");
			// 
			// ucImportStep2_Notes
			// 
			BackColor = System.Drawing.SystemColors.Window;
			Controls.Add(panelUsers);
			Controls.Add(splitter1);
			Controls.Add(panelUserOptions99);
			Controls.Add(panelComputerEx);
			Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			Name = "ucImportStep2_Notes";
			Size = new System.Drawing.Size(696, 548);
			Resize += new System.EventHandler(ucImportStep2_Notes_Resize);
			panelUsers.ResumeLayout(false);
			panelSelUsers.ResumeLayout(false);
			winPanel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)gridSelUsers).EndInit();
			((System.ComponentModel.ISupportInitialize)dataRow1).EndInit();
			((System.ComponentModel.ISupportInitialize)columnManagerRow2).EndInit();
			panelButtons.ResumeLayout(false);
			panelAvailUsers.ResumeLayout(false);
			winPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)gridAvailUsers).EndInit();
			((System.ComponentModel.ISupportInitialize)dataRowTemplate1).EndInit();
			((System.ComponentModel.ISupportInitialize)columnManagerRow1).EndInit();
			panelComputerEx.ResumeLayout(false);
			panel6.ResumeLayout(false);
			panel6.PerformLayout();
			panelDC.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)txtDC).EndInit();
			txtDC.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)picConfig).EndInit();
			((System.ComponentModel.ISupportInitialize)picCaption).EndInit();
			panelUserOptions99.ResumeLayout(false);
			panelQuery99.ResumeLayout(false);
			panelQueryFilter.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)txtQueryFilter).EndInit();
			((System.ComponentModel.ISupportInitialize)numericEditor1.TemplateControl).EndInit();
			((System.ComponentModel.ISupportInitialize)textEditor1.TemplateControl).EndInit();
			((System.ComponentModel.ISupportInitialize)textEditor2.TemplateControl).EndInit();
			((System.ComponentModel.ISupportInitialize)textEditor3.TemplateControl).EndInit();
			((System.ComponentModel.ISupportInitialize)textEditor4.TemplateControl).EndInit();
			((System.ComponentModel.ISupportInitialize)textEditor5.TemplateControl).EndInit();
			((System.ComponentModel.ISupportInitialize)textEditor6.TemplateControl).EndInit();
			((System.ComponentModel.ISupportInitialize)textEditor7.TemplateControl).EndInit();
			((System.ComponentModel.ISupportInitialize)textEditor8.TemplateControl).EndInit();
			((System.ComponentModel.ISupportInitialize)textEditor9.TemplateControl).EndInit();
			((System.ComponentModel.ISupportInitialize)textEditor10.TemplateControl).EndInit();
			((System.ComponentModel.ISupportInitialize)textEditor11.TemplateControl).EndInit();
			((System.ComponentModel.ISupportInitialize)textEditor12.TemplateControl).EndInit();
			((System.ComponentModel.ISupportInitialize)numericEditor2.TemplateControl).EndInit();
			((System.ComponentModel.ISupportInitialize)textEditor13.TemplateControl).EndInit();
			((System.ComponentModel.ISupportInitialize)textEditor14.TemplateControl).EndInit();
			((System.ComponentModel.ISupportInitialize)textEditor15.TemplateControl).EndInit();
			((System.ComponentModel.ISupportInitialize)textEditor16.TemplateControl).EndInit();
			((System.ComponentModel.ISupportInitialize)textEditor17.TemplateControl).EndInit();
			((System.ComponentModel.ISupportInitialize)textEditor18.TemplateControl).EndInit();
			((System.ComponentModel.ISupportInitialize)textEditor19.TemplateControl).EndInit();
			((System.ComponentModel.ISupportInitialize)textEditor20.TemplateControl).EndInit();
			((System.ComponentModel.ISupportInitialize)textEditor21.TemplateControl).EndInit();
			((System.ComponentModel.ISupportInitialize)textEditor22.TemplateControl).EndInit();
			((System.ComponentModel.ISupportInitialize)textEditor23.TemplateControl).EndInit();
			((System.ComponentModel.ISupportInitialize)textEditor24.TemplateControl).EndInit();
			ResumeLayout(false);
		}

		#endregion
	}
}
