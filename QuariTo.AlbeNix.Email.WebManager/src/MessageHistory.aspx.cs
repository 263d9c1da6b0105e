/*
 * Shows the message history of the current installation as a paged, sortable grid, either straight
 * from BaseHistoryList or from a cached search result. Page_Load localizes every label on each
 * request; only on the first, non-postback load does it restore the search and sort state from
 * posted hidden fields, reset to page 1 and render. Free-text and advanced searches store their
 * full result list in Session["CacheHistoryMessages"], and while that list is non-null
 * DisplayMessageHistory pages it in memory instead of querying. The current page lives in session
 * and the sort in ViewState and session, so navigator reloads, searches and "More Actions"
 * postbacks all render from the same shared state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Resources;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.WebManager.UserControls;
using QuariTo.Common;
using QuariTo.Registry;

namespace QuariTo.AlbeNix.Email.WebManager
{
	public class MessageHistory : PPE_CommonClass
	{
		protected UserCntlLinkTable UserCntlLinkTable1;
		protected UserCntlSearch UserCntlSearch1;
		protected System.Web.UI.HtmlControls.HtmlGenericControl lblPageTitle;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidCurrentSortColumn;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidCurrentSortOrder;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidSearchFreeTextSearch;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidSearchAdvShow;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidSearchAdvCancel;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidSearchAdvSender;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidSearchAdvRecipient;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidSearchAdvSubject;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidSearchAdvDateFrom;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidSearchAdvDateTo;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidSearchAdvAction;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidMessageNoMessagesSelected;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidMessageAlert;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidPageSize;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidCurrentLanguage;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.TextBox hidSelectedMessages;
		protected System.Web.UI.WebControls.TextBox hidAction;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidDateFormat;
		protected UserCntlLinkTable userMenu;
		protected System.Web.UI.WebControls.ValidationSummary ValSummary;
		
		protected System.Web.UI.HtmlControls.HtmlGenericControl advancedsearch;
		protected System.Web.UI.HtmlControls.HtmlGenericControl lblGeneralData;
		protected System.Web.UI.WebControls.Label lblSender;
		protected System.Web.UI.WebControls.TextBox txtSearchSender;
		protected System.Web.UI.WebControls.Label lblRecipient;
		protected System.Web.UI.WebControls.TextBox txtSearchRecipient;
		protected System.Web.UI.WebControls.Label lblSubject;
		protected System.Web.UI.WebControls.TextBox txtSearchSubject;
		protected System.Web.UI.HtmlControls.HtmlGenericControl lblFilterByDate;
		protected System.Web.UI.WebControls.Label lblDateFrom;
		protected System.Web.UI.WebControls.TextBox txtSearchDateFrom;
		protected System.Web.UI.WebControls.Label lblDateTo;
		protected System.Web.UI.WebControls.TextBox txtSearchDateTo;
		protected System.Web.UI.HtmlControls.HtmlGenericControl lblFilterByAction;
		protected System.Web.UI.WebControls.Label lblAction;
		protected System.Web.UI.HtmlControls.HtmlSelect cmbsearchAction;
		protected System.Web.UI.WebControls.CompareValidator valFromDate;
		protected System.Web.UI.WebControls.CompareValidator valToDate;
		protected System.Web.UI.HtmlControls.HtmlInputButton btnAdvFindClear;
		protected System.Web.UI.HtmlControls.HtmlInputButton btnAdvFindClose;
		protected System.Web.UI.WebControls.Button btnAdvFind;
		protected System.Web.UI.HtmlControls.HtmlGenericControl gridTopPagination;
		protected QuariTo.AlbeNix.Email.WebManager.UserControls.CustomActionUserControl customActionTop;
		protected Label lblMessages;
		protected Label lblStartIndex;
		protected Label lblNoMessagesSeparator;
		protected Label lblEndIndex;
		protected Label lblOf;
		protected Label lblTotalMsg;
		protected QuariTo.AlbeNix.Email.WebManager.UserControls.NavigatorUserControl navigatorTop;
		protected System.Web.UI.WebControls.Repeater rpt;
		protected System.Web.UI.HtmlControls.HtmlGenericControl gridBottomPagination;
		protected QuariTo.AlbeNix.Email.WebManager.UserControls.CustomActionUserControl customActionBottom;
		protected Label lblMessages2;
		protected Label lblStartIndex2;
		protected Label lblNoMessagesSeparator2;
		protected Label lblEndIndex2;
		protected Label lblOf2;
		protected Label lblTotalMsg2;
		protected QuariTo.AlbeNix.Email.WebManager.UserControls.NavigatorUserControl navigatorBottom;
		protected System.Web.UI.HtmlControls.HtmlGenericControl lblNoMessagesFound;
		protected QuariTo.AlbeNix.Email.WebManager.UserControls.StatusBarUserControl statusBar;

		/// <summary>
		/// Signature expected by UserCntlSearch1.SearchMethod; Page_Load hands DoFreeTextSearch to
		/// the search control through it on every request.
		/// </summary>
		private delegate void delegateDoSearch(string s);

		#region Property
		/// <summary>
		/// Page number is kept in session so it survives navigator postbacks. A missing value, an
		/// unconvertible value (the exception is swallowed) or 0 all read back as page 1; any other
		/// number is returned unchanged.
		/// </summary>
		private int CurrentPage
		{
			get
			{
				int cp = 0;
				try
				{
					cp = Convert.ToInt32(Session["CurrentPageNo"]);
				}
				catch
				{}
				return (cp == 0) ? 1 : cp;
			}
			set
			{
				Session["CurrentPageNo"] = value;
			}
		}

		/// <summary>
		/// Sort column for the grid and for searches, kept in ViewState; it is Date until the first
		/// load of Page_Load sets it from the sort column name.
		/// </summary>
		private HistorySortColumnEnum SortType
		{
			get
			{
				if (ViewState["SortType"] == null)
					return HistorySortColumnEnum.Date;
				return (HistorySortColumnEnum)ViewState["SortType"];
			}
			set
			{
				ViewState["SortType"] = value;
			}
		}

		/// <summary>
		/// Sort direction, kept in ViewState; it is Descending until Page_Load sets it from
		/// MessageHistorySortOrder.
		/// </summary>
		private GenericSortDirectionEnum SortDirection
		{
			get
			{
				if (ViewState["SortDirection"] == null)
					return GenericSortDirectionEnum.Descending;
				return (GenericSortDirectionEnum)ViewState["SortDirection"];
			}
			set
			{
				ViewState["SortDirection"] = value;
			}
		}

		/// <summary>
		/// Full result list of the last free-text or advanced search. Non-null means a search is
		/// active, and DisplayMessageHistory pages over this list; null means the unfiltered
		/// history is shown.
		/// </summary>
		private IList<IHistoryEx> SessionSearchResults
		{
			get
			{
				if (Session["CacheHistoryMessages"] != null)
					return (IList<IHistoryEx>)Session["CacheHistoryMessages"];
				return null;
			}
			set
			{
				Session["CacheHistoryMessages"] = value;

			}
		}

		/// <summary>
		/// Builds a new ResourceUtils over the ResourceManager held in Application["RM"] on each
		/// access.
		/// </summary>
		public ResourceUtils CustomResource
		{
			get
			{
				return new ResourceUtils((ResourceManager)Application["RM"]);
			}
		}

		/// <summary>
		/// Sort column name kept in session, default "Date". PreRender copies it into
		/// hidCurrentSortColumn, and the next first load reads it back from the posted form.
		/// </summary>
		protected string MessageHistorySortColumn
		{
			get
			{
				if (Session["MHSortColumn"] != null) return Session["MHSortColumn"].ToString();
				return "Date";
			}
			set
			{
				Session["MHSortColumn"] = value;
			}
		}

		/// <summary>
		/// Sort order name kept in session; the value "default" is mapped to Descending in
		/// Page_Load and any other value to Ascending.
		/// </summary>
		protected string MessageHistorySortOrder
		{
			get
			{
				if (Session["MHSortOrder"] != null) return Session["MHSortOrder"].ToString();
				return "default";
			}
			set
			{
				Session["MHSortOrder"] = value;
			}
		}

		#endregion

		#region WebForm code
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// clear cache for messages and events
			Session["CacheMessages"] = null;
			Session["CacheEvents"] = null;

			// Admin-page mode is on only for full administrators who are not in simple user mode.
			IsForAdminPage = CurrentUserPermissions.Type == AdminUserPermissionsTypeEnum.AdministratorFull && !SimpleUserMode;

			// Update links for the last visited page
			LastVisitedPage = "MessageHistory.aspx";
			ActiveLink = "MessageHistory";

            // Display Name of the User (Domain\User)
            IDomainUser currentUser = (IDomainUser)Session["CurrentUser"];
            // Relies on Session["CurrentUser"] having been set earlier and holding an IDomainUser;
            // the label shows it as Domain\User.
            statusBar.LoggedUser.Text = String.Format("{0}\\{1}", currentUser.Domain, currentUser.User);

            // search if freetext changed
			UserCntlSearch1.SearchMethod = new delegateDoSearch(DoFreeTextSearch);

			// Language
			SetCulture();
			// SetCulture runs first, so the language written to the hidden field is the one just
			// applied.
			hidCurrentLanguage.Value = this.CurrentLanguage;

			ResourceUtils resx = new ResourceUtils((ResourceManager)Application["RM"]);
			
			lblPageTitle.InnerText		= resx.GetString("PageTitle_MessageHistory");
			lblNoMessagesFound.InnerText = resx.GetString("lbl_NoMessages");
			// Hidden by default; DisplayMessageHistory shows it only when page 1 comes back empty.
			lblNoMessagesFound.Visible	= false;

			// Top pagination header
			lblMessages.Text	= resx.GetString("lbl_Messages");
			lblOf.Text			= resx.GetString("lbl_Of");
			// Top "More Actions"
			customActionTop.MultiView.ActiveViewIndex	= 1;
			// The list is rebuilt on every request; LoadMsgHistoryActionsList keeps the selected
			// position so a postback from it still sees the user's choice.
			LoadMsgHistoryActionsList(customActionTop.MoreActions);

			// Bottom pagination header
			lblMessages2.Text	= resx.GetString("lbl_Messages");
			lblOf2.Text			= resx.GetString("lbl_Of");
			
			// Bottom "More Actions"
			customActionBottom.MultiView.ActiveViewIndex = 1;
			LoadMsgHistoryActionsList(customActionBottom.MoreActions);

			// Search area
			lblSender.Text		= resx.GetString("lbl_Sender");
			lblRecipient.Text	= resx.GetString("lbl_Recipient");
			lblSubject.Text		= resx.GetString("lbl_Subject");

			lblFilterByDate.InnerHtml = resx.GetString("grp_FilterByDate");
			lblDateFrom.Text	= resx.GetString("lbl_DateFrom");
			lblDateTo.Text		= resx.GetString("lbl_DateTo");

			lblFilterByAction.InnerHtml = resx.GetString("grp_FilterByAction");
			lblAction.Text		= resx.GetString("lbl_FilterByAction");

			// Controls from Advanced Search Dialog Box
			btnAdvFind.Text			= resx.GetString("Btn_Find");
			btnAdvFindClear.Value	= resx.GetString("Btn_FindClear");
			btnAdvFindClose.Value	= resx.GetString("Btn_FindClose");
			valFromDate.ErrorMessage = resx.GetString("Error_Invalid_From");
			valToDate.ErrorMessage	= resx.GetString("Error_Invalid_To");
			// The date format and the page size below are written to hidden fields on each
			// request, so the rendered page always carries the current values.
			hidDateFormat.Value		= this.CurrentDateFormat;

			// Message alert							   
			hidMessageNoMessagesSelected.Value = resx.GetString("NoSelectedMessage");
			hidPageSize.Value = PageSize.ToString();

			// State is restored and rendered only on the first load. On postbacks the event
			// handlers (advanced find, free-text search, navigator reload, custom action) do their
			// own rendering.
			if (!IsPostBack)
			{
				ConnectToMonitorObject();

				// Check if user has permissions
				if (CurrentUserPermissions.Type != AdminUserPermissionsTypeEnum.AdministratorFull)
				{
					// Any user who is not a full administrator is redirected, and passing true
					// ends the current response, so nothing below runs for them.
					Response.Redirect("WebManager.aspx", true);
				}

				// load action combo with values
				LoadActionDescList(cmbsearchAction);
				
				// Search boxes

                if (Request.Form["hidSearchFreeTextSearch"] != null)
                    UserCntlSearch1.SearchText = hidSearchFreeTextSearch.Value = Request.Form["hidSearchFreeTextSearch"];
                    
                // A posted cancel flag of "true" (in any case) drops the cached search, so
                // DisplayMessageHistory falls back to the unfiltered list.
                if (Request.Form["hidSearchAdvCancel"] != null && (Request.Form["hidSearchAdvCancel"]).ToLower() == "true")
					 SessionSearchResults = null; //clear the cache

				// A posted "true" reopens the advanced search panel that was visible before.
				if (Request.Form["hidSearchAdvShow"] != null)
				{
					hidSearchAdvShow.Value = Request.Form["hidSearchAdvShow"];
					if ((hidSearchAdvShow.Value).ToLower() == "true")					
						advancedsearch.Style["display"] = "block";					
				}

				// Each posted advanced-search value is copied into both its textbox and its hidden
				// field, so the form shows the criteria and posts them again on the next request.
				if (Request.Form["hidSearchAdvSender"] != null)
					txtSearchSender.Text = hidSearchAdvSender.Value = Request.Form["hidSearchAdvSender"];

				if (Request.Form["hidSearchAdvRecipient"] != null)
					txtSearchRecipient.Text = hidSearchAdvRecipient.Value = Request.Form["hidSearchAdvRecipient"];

				if (Request.Form["hidSearchAdvSubject"] != null)
					txtSearchSubject.Text = hidSearchAdvSubject.Value = Request.Form["hidSearchAdvSubject"];

				if (Request.Form["hidSearchAdvDateFrom"] != null)
					txtSearchDateFrom.Text = hidSearchAdvDateFrom.Value = Request.Form["hidSearchAdvDateFrom"];

				if (Request.Form["hidSearchAdvDateTo"] != null)
					txtSearchDateTo.Text = hidSearchAdvDateTo.Value = Request.Form["hidSearchAdvDateTo"];

				if (Request.Form["hidSearchAdvAction"] != null)
					cmbsearchAction.Value = hidSearchAdvAction.Value	= Request.Form["hidSearchAdvAction"];
				// end

				MessageHistorySortColumn = Request.Form["hidCurrentSortColumn"] ?? MessageHistorySortColumn;
				// A posted sort column or order takes precedence over the session value; when the
				// field is absent, the session value (or its default) is kept.
				MessageHistorySortOrder = Request.Form["hidCurrentSortOrder"] ?? MessageHistorySortOrder;
				if (MessageHistorySortOrder.Equals("default"))
					SortDirection = GenericSortDirectionEnum.Descending;
				else
					SortDirection = GenericSortDirectionEnum.Ascending;

				// Maps the column name to the sort enum; "Recipient" and "Recipients" both sort by
				// To. An unknown name forces Date Descending whatever the order said, e.g. "Foo"
				// with order "asc" gives Date Descending while MessageHistorySortOrder stays
				// "asc".
				switch (MessageHistorySortColumn)
				{
					case "IPAddress":
						SortType = HistorySortColumnEnum.FromIP;
						break;
					case "Date":
						SortType = HistorySortColumnEnum.Date;
						break;
					case "Sender":
						SortType = HistorySortColumnEnum.From;
						break;
					case "Recipient":
					case "Recipients":
						SortType = HistorySortColumnEnum.To;
						break;
					case "Subject":
						SortType = HistorySortColumnEnum.Subject;
						break;
					case "Action":
						SortType = HistorySortColumnEnum.Action;
						break;
					default:
						SortType = HistorySortColumnEnum.Date; // by default sorts descending date
						SortDirection = GenericSortDirectionEnum.Descending;
						break;
				}

				// A fresh load always starts at page 1 before rendering, unless hidRequestedPage
				// is posted, in which case DisplayMessageHistory overrides it.
				CurrentPage = 1;
				DisplayMessageHistory();
			}
		}

		/// <summary>
		/// Writes the session sort state into the hidden fields just before rendering, so the next
		/// post carries the current sort back to Page_Load.
		/// </summary>
		protected void Page_PreRender(object sender, System.EventArgs e)
		{
			hidCurrentSortColumn.Value = MessageHistorySortColumn;
			hidCurrentSortOrder.Value = MessageHistorySortOrder;
		}

		/// <summary>
		/// The header template is expected to have a LiteralControl as its first child containing
		/// %GRIDHEADER_...% tokens; each token is replaced with its localized column title.
		/// SetCulture runs first so the right language is used.
		/// </summary>
		private void rpt_ItemCreated(object sender, RepeaterItemEventArgs e)
		{
			// Execute the following logic for Headers
			if (e.Item.ItemType == ListItemType.Header)
			{
				// Replace Headers in the grid
				SetCulture();
				ResourceUtils resx = new ResourceUtils((ResourceManager)Application["RM"]);
				LiteralControl literal = (LiteralControl)e.Item.Controls[0];
				literal.Text = literal.Text.Replace("%GRIDHEADER_IPADDRESS%", resx.GetString("ColumnHeader_IPAddress"));
				literal.Text = literal.Text.Replace("%GRIDHEADER_DATE%", resx.GetString("ColumnHeader_Date"));
				literal.Text = literal.Text.Replace("%GRIDHEADER_SENDER%",  resx.GetString("ColumnHeader_Sender"));
				literal.Text = literal.Text.Replace("%GRIDHEADER_RECIPIENT%", resx.GetString("ColumnHeader_Recipient"));
				literal.Text = literal.Text.Replace("%GRIDHEADER_SUBJECT%", resx.GetString("ColumnHeader_Subject"));
				literal.Text = literal.Text.Replace("%GRIDHEADER_ACTION%",  resx.GetString("ColumnHeader_Action"));
			}
		}

		/// <summary>
		/// Runs only when the date CompareValidators pass, so the Convert.ToDateTime calls below
		/// receive dates the validators accepted.
		/// </summary>
		protected void btnAdvFind_Click(object sender, System.EventArgs e)
		{
			if (Page.IsValid)
			{
				HistorySearchOptions Options = new HistorySearchOptions();

				Options.Type = HistorySearchTypeEnum.Advanced;

				// The criteria are mirrored into hidden fields so a later first load can restore
				// them; the free-text box is emptied because the two search kinds do not combine.
				hidSearchAdvCancel.Value	= "false";
				hidSearchAdvShow.Value	    = "true";
				hidSearchAdvSender.Value	= txtSearchSender.Text;
				hidSearchAdvRecipient.Value = txtSearchRecipient.Text;
				hidSearchAdvSubject.Value	= txtSearchSubject.Text;
				hidSearchAdvDateFrom.Value  = txtSearchDateFrom.Text;
				hidSearchAdvDateTo.Value	= txtSearchDateTo.Text;
				hidSearchAdvAction.Value	= cmbsearchAction.Value;
                // update the search control's free text search box and values
                hidSearchFreeTextSearch.Value = "";
                UserCntlSearch1.SearchText = ""; 
				advancedsearch.Style["display"] = "block";

				if (txtSearchDateFrom.Text.Trim() != string.Empty)
					Options.DateFrom = Convert.ToDateTime(txtSearchDateFrom.Text.Trim());
				
				if (txtSearchDateTo.Text.Trim() != string.Empty)
				{
					DateTime dtTo = Convert.ToDateTime(txtSearchDateTo.Text.Trim());
					
					// Dates entered in reverse order are swapped, e.g. from 10 Mar and to 5 Mar
					// become from 5 Mar and to 10 Mar.
					if (Options.DateFrom > dtTo)
					{
						DateTime dtTemp = Options.DateFrom;
						Options.DateFrom = dtTo;
						dtTo = dtTemp;
					}

					// The end bound is moved to the following day so the whole "to" day is
					// covered: a "to" of 5 Mar becomes 6 Mar.
					Options.DateTo = dtTo.AddDays(1);
				}

				Options.Sender		= txtSearchSender.Text;
				Options.Recipient	= txtSearchRecipient.Text;
				Options.Subject		= txtSearchSubject.Text;
				Options.Action		= cmbsearchAction.Value;

				// The result list is cached in session; DisplayCachedMessageHistoryEx later sorts
				// and slices it in memory for each page, and the view restarts at page 1.
				SessionSearchResults = BaseHistoryList.Search(InstallationId, Options, 0, -1, SortType, SortDirection);
				CurrentPage = 1;

				DisplayMessageHistory();
			}
		}

		/// <summary>
		/// An empty text clears the cached search and shows the unfiltered history at page 1.
		/// Otherwise it runs a free-text search with the current sort, hides the advanced panel and
		/// caches the results.
		/// </summary>
		private void DoFreeTextSearch(string freeText)
		{
			CurrentPage = 1;
			if (freeText.Length == 0)
			{
				SessionSearchResults = null;  //clear the search cache
				DisplayMessageHistory();
				return;
			}

			HistorySearchOptions Options = new HistorySearchOptions();
			Options.Type = HistorySearchTypeEnum.FreeText;
			Options.FreeText = freeText;

			advancedsearch.Style["display"] = "none";

			SessionSearchResults = BaseHistoryList.Search(InstallationId, Options, 0, -1, SortType, SortDirection);
			
			DisplayMessageHistory();
		}

		# region Custom action logic
		//------------------------------------------------------------------------------
		protected override void OnPreInit(EventArgs e)
		{
			// Both "More Actions" controls share one handler, which reads the chosen action and
			// the selected messages from the posted form.
			customActionTop.ChangeAction += new EventHandler(CustomActionDeliver);
			customActionBottom.ChangeAction += new EventHandler(CustomActionDeliver);
		
			// First we set the current page to the Navigator due that this will be taken on page load
			navigatorTop.CurrentPage = CurrentPage;
			// Each navigator receives the session page before its own load runs; its Reload event
			// simply re-renders through DisplayMessageHistory.
			navigatorTop.Reload += new EventHandler(NavigatorReload);
			
			// First we set the current page to the Navigator due that this will be taken on page load
			navigatorBottom.CurrentPage = CurrentPage;
			navigatorBottom.Reload += new EventHandler(NavigatorReload);

			base.OnPreInit(e);
		}

		//------------------------------------------------------------------------------
		// according to User selection in the action drop list,
		// show the confirmation for the specific code action
		private void CustomActionDeliver( object sender, EventArgs e )
		{
			// Acts only when both the action code and the comma-separated selected IDs are
			// non-empty; the IDs are passed on as strings, e.g. "12,15" gives two entries. An
			// empty code (the default or separator rows) or an unknown code matches no case, so
			// nothing happens.
			if ((Request.Form["hidAction"] != null && Request.Form["hidAction"].Length > 0) &&
				(Request.Form["hidSelectedMessages"] != null && Request.Form["hidSelectedMessages"].Length > 0))
			{
				List<object> msgList = new List<object>();
				foreach (string iH in Request.Form["hidSelectedMessages"].Split(",".ToCharArray()))
				{
					msgList.Add(iH);
				}

				// Execute Action
				if (msgList.Count > 0)
				{
					switch (Request.Form["hidAction"])
					{
						case "WLIP":
							ShowConfirmation(new PPE_MoreActions.ActionEventArgs(msgList, PPE_MoreActions.Actions.AddIPToWhite, true));
							break;
						case "WLEM":
							ShowConfirmation(new PPE_MoreActions.ActionEventArgs(msgList, PPE_MoreActions.Actions.AddEmailToWhite, true));
							break;
						case "WLDN":
							ShowConfirmation(new PPE_MoreActions.ActionEventArgs(msgList, PPE_MoreActions.Actions.AddDomainToWhite, true));
							break;
						case "BLIP":
							ShowConfirmation(new PPE_MoreActions.ActionEventArgs(msgList, PPE_MoreActions.Actions.AddIPToBlack, true));
							break;
						case "BLEM":
							ShowConfirmation(new PPE_MoreActions.ActionEventArgs(msgList, PPE_MoreActions.Actions.AddEmailToBlack, true));
							break;
						case "BLDN":
							ShowConfirmation(new PPE_MoreActions.ActionEventArgs(msgList, PPE_MoreActions.Actions.AddDomainToBlack, true));
							break;
					}
				}
			}
		}

		/// <summary>
		/// Fills the action filter combo with the installation's action descriptions, each used as
		/// both key and text. The default item with an empty value is inserted after DataBind so
		/// binding does not replace it.
		/// </summary>
		private void LoadActionDescList(HtmlSelect comboActionList)
		{
			// Load action descriptions
			SetCulture();
			ResourceUtils resx = new ResourceUtils((ResourceManager)Application["RM"]);
			ArrayList aList = new ArrayList();

			foreach( string description in BaseHistoryList.ActionDataDescriptions(InstallationId) )
				aList.Add( new DictionaryEntry(description, description));  // key = value = description
				
			comboActionList.DataSource			= aList; 
			comboActionList.DataTextField		= "Value";
			comboActionList.DataValueField		= "Key";
			comboActionList.DataBind();

			comboActionList.Items.Insert(0,new ListItem(resx.GetString("MoreActions_Item_Default"), ""));
		}


		/// <summary>
		/// Rebuilds the fixed "More Actions" list; the codes here must match the cases in
		/// CustomActionDeliver. The previous selection is restored by position, so reordering items
		/// changes which action a postback selects; an index of -1 or 0 becomes 0. The separator
		/// row has an empty value, so choosing it does nothing.
		/// </summary>
		protected void LoadMsgHistoryActionsList( DropDownList comboActionList )
		{
			// Load "More Actions" with values
			SetCulture();
			ResourceUtils resx = new ResourceUtils((ResourceManager)Application["RM"]);
			int selIndex = comboActionList.SelectedIndex;
			comboActionList.Items.Clear();

			comboActionList.Items.Add( new ListItem(resx.GetString("MoreActions_Item_Default"), "") );
			comboActionList.Items.Add( new ListItem(resx.GetString("MoreActions_Item_AddIP2WList"), "WLIP") );
			comboActionList.Items.Add( new ListItem(resx.GetString("MoreActions_Item_AddEmail2WList"), "WLEM"));
			comboActionList.Items.Add( new ListItem(resx.GetString("MoreActions_Item_AddDomain2WList"), "WLDN") );
		
			comboActionList.Items.Add( new ListItem(resx.GetString("MoreActions_Item_EmptyLine"), ""));

			comboActionList.Items.Add( new ListItem(resx.GetString("MoreActions_Item_AddIP2BList"), "BLIP") );
			comboActionList.Items.Add( new ListItem(resx.GetString("MoreActions_Item_AddEmail2BList"), "BLEM"));
			comboActionList.Items.Add( new ListItem(resx.GetString("MoreActions_Item_AddDomain2BList"), "BLDN") );
			
			comboActionList.SelectedIndex = (selIndex > 0) ? selIndex : 0;
		}
		#endregion

		/// <summary>
		/// With no cached search, it pages the unfiltered history directly from BaseHistoryList. A
		/// posted hidRequestedPage overrides the page and is clamped to at least 1. With PageSize
		/// 20, 45 items and page 3, the labels read 41 to 45 of 45; with no items they read 0 to 0
		/// of 0.
		/// </summary>
		private void DisplayMessageHistory()
		{
			if (SessionSearchResults != null)
			{
				DisplayCachedMessageHistoryEx();
				return;
			}
			advancedsearch.Style["display"] = "none";

			if (IsInt(Request.Form["hidRequestedPage"]))
				CurrentPage = Math.Max(1, System.Convert.ToInt32(Request.Form["hidRequestedPage"]));

			int totalCount = BaseHistoryList.ItemCount(InstallationId);
			int lastItemIndex = Math.Min(CurrentPage * PageSize, totalCount);
			
			int firstItemIndex;
			if (totalCount > 0)
				firstItemIndex = (CurrentPage - 1) * PageSize + 1;
			else
				firstItemIndex = 0;

			// page header
			lblStartIndex.Text	= firstItemIndex.ToString();
			lblStartIndex2.Text	= firstItemIndex.ToString();
			lblEndIndex.Text	= lastItemIndex.ToString();
			lblEndIndex2.Text	= lastItemIndex.ToString();
			lblTotalMsg.Text	= totalCount.ToString();
			lblTotalMsg2.Text	= totalCount.ToString();

			// Check if the records are not retreived, if there are no retreived then show "No Messages" message
			IList<IHistoryEx> items;
			// Fetches only the current page, starting at offset (page-1)*PageSize.
			items = BaseHistoryList.Items(InstallationId, (CurrentPage - 1) * PageSize, PageSize, SortType, SortDirection);
			// The "no messages" view is chosen only on page 1; an empty later page still shows the
			// grid and pagination.
			if (CurrentPage == 1 && items.Count == 0)
			{
				// Hide "Pagination header" and "List Items" 
				gridTopPagination.Visible	= false;
				rpt.Visible					= false;
				gridBottomPagination.Visible= false;
				lblNoMessagesFound.Visible	= true;
			}
			else
			{   // Show "Pagination header" and "List Items"
				gridTopPagination.Visible	= true;
				rpt.Visible					= true;
				gridBottomPagination.Visible= true;
				lblNoMessagesFound.Visible	= false;
			}

			SetNavigatorControl(totalCount);

			rpt.DataSource = items;
			rpt.DataBind();
		}

		/// <summary>
		/// First/Prev are enabled on every page except page 1. Next/Last are enabled only while
		/// items remain beyond this page, and only then is Session["LastPage"] set, rounded up: 45
		/// items with page size 20 give 3.
		/// </summary>
		private void SetNavigatorControl( int totalCount )
		{
			navigatorTop.MultiView.ActiveViewIndex		= 0;

			navigatorBottom.MultiView.ActiveViewIndex	= 0;

			navigatorTop.PrevButton.Enabled	= navigatorTop.FirstButton.Enabled = navigatorBottom.PrevButton.Enabled = navigatorBottom.FirstButton.Enabled = (CurrentPage != 1);
			if (CurrentPage * PageSize < totalCount)
			{
				navigatorTop.NextButton.Enabled = navigatorTop.LastButton.Enabled = true;
				navigatorBottom.NextButton.Enabled = navigatorBottom.LastButton.Enabled = true;
				
				Session["LastPage"] = (totalCount % PageSize == 0 ? totalCount / PageSize : totalCount / PageSize + 1);
			}
			else
			{
				navigatorTop.NextButton.Enabled		= navigatorTop.LastButton.Enabled	= false;
				navigatorBottom.NextButton.Enabled	= navigatorBottom.LastButton.Enabled= false;
			}
		}

		private void NavigatorReload(object sender, EventArgs e)
		{
			DisplayMessageHistory();
		}

		/// <summary>
		/// Like DisplayMessageHistory, but it reads from the cached search list. The whole list is
		/// sorted by the current SortType and SortDirection on each render and then cut to the
		/// requested page, so a sort change applies without searching again.
		/// </summary>
		private void DisplayCachedMessageHistoryEx()
		{
			if (Request.Form["hidSearchAdvShow"] != null)
				advancedsearch.Style["display"] = "none";

			if (IsInt(Request.Form["hidRequestedPage"]))
				CurrentPage = Math.Max(1, System.Convert.ToInt32(Request.Form["hidRequestedPage"]));
			
			int totalCount = SessionSearchResults.Count;
			int lastItemIndex = Math.Min(CurrentPage * PageSize, totalCount);
			int firstItemIndex;
			if (totalCount > 0)
				firstItemIndex = (CurrentPage - 1) * PageSize + 1;
			else
				firstItemIndex = 0;

			// page header
			lblStartIndex.Text	= firstItemIndex.ToString();
			lblStartIndex2.Text	= firstItemIndex.ToString();
			lblEndIndex.Text	= lastItemIndex.ToString();
			lblEndIndex2.Text	= lastItemIndex.ToString();
			lblTotalMsg.Text	= totalCount.ToString();
			lblTotalMsg2.Text	= totalCount.ToString();

			// Check if the records are not retreived, if there are no retreived then show "No Messages" message
			// - order by 'SortType' and 'SortDiretion'
			IList<IHistoryEx> browse = BaseHistoryList.CutList(BaseHistoryList.SortList(SessionSearchResults, SortType, SortDirection), (CurrentPage -1)* PageSize, PageSize);
			if (CurrentPage == 1 && browse.Count == 0)
			{
				// Hide "Pagination header" and "List Items" 
				gridTopPagination.Visible	= false;
				rpt.Visible					= false;
				gridBottomPagination.Visible= false;
				lblNoMessagesFound.Visible = true;
			}
			else
			{   // Show "Pagination header" and "List Items"
				gridTopPagination.Visible	= true;
				rpt.Visible					= true;
				gridBottomPagination.Visible= true;
				lblNoMessagesFound.Visible = false;
			}
			// set navigator control
			SetNavigatorControl(totalCount);
		
			// Bind controls
			rpt.DataSource = browse;
			rpt.DataBind();
		}
		#endregion

		# region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent wires the repeater header handler and PreRender before base.OnInit
		/// runs.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			
			base.OnInit(e);
		}
		
		private void InitializeComponent()
		{
			rpt.ItemCreated		+= new RepeaterItemEventHandler(rpt_ItemCreated);	
			this.PreRender += new System.EventHandler(this.Page_PreRender);
		}
		#endregion
	}

}
