/*
 * Shows the logged-in user a paged, sortable grid of monitoring-folder items and lets them ask for
 * actions on selected items. The items come from one chosen folder, from all folders (folder id
 * 0), or from a cached search result list. On a first request Page_Load rebuilds the view from the
 * query string, posted hidden fields, session values and the MaxEntry cookie, then calls
 * DisplayQuarantinedItems. On postbacks the folder list, advanced search button, free-text search
 * control, navigators and action controls each call back into that same display path. State is
 * split between Session (current page, selected folder, sort strings, cached search results, last
 * page), ViewState (sort enums and search options) and hidden inputs that carry values to the next
 * post. Because DisplayQuarantinedItems switches to DisplayCachedQuarantinedItems whenever Session
 * holds search results, every path must store or clear that entry before it displays.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Collections;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Monitoring.Folders;
using QuariTo.AlbeNix.Email.History;
using QuariTo.AlbeNix.Email.Events;
using QuariTo.Logging;

namespace QuariTo.AlbeNix.Email.WebManager
{
	/// <summary>
	/// Members used here but not declared in this class, such as CurrentUserPermissions, Options,
	/// PageSize, InstallationId, ErrorMessage, SetCulture, IsInt and ShowConfirmation, are
	/// inherited from PPE_CommonClass, so their behaviour is defined there.
	/// </summary>
	public class WebManager : PPE_CommonClass
	{
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblPageTitle;
        /// <summary>
        /// The hidden inputs from here down carry sort, folder and search state between requests.
        /// Page_Load reads them back from Request.Form on a non-postback request, and the handlers
        /// and Page_Prerender write them.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidCurrentSortColumn;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidCurrentSortOrder;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidSelectedFolderFilter;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidSearchFreeTextSearch;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidSearchAdvShow;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidSearchAdvCancel;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidSearchAdvSender;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidSearchAdvRecipient;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidSearchAdvCc;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidSearchAdvSubject;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidSearchAdvAttachment;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidSearchAdvDateFrom;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidSearchAdvDateTo;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidSearchAdvFolder;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidSearchAdvFldRecursive;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidSearchAdvReturnAll;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidSearchAdvReturnCount;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidMessageNoMessagesSelected;
        /// <summary>
        /// Filled from PageSize on every load so the client side knows the page size the server
        /// paged with.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidPageSize;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidCurrentLanguage;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        /// <summary>
        /// Read by CustomActionDeliver from Request.Form as a comma-separated list of item Guids;
        /// each entry must parse as a Guid.
        /// </summary>
        protected System.Web.UI.WebControls.TextBox hidSelectedMessages;
        /// <summary>
        /// Read by CustomActionDeliver from Request.Form as the action code, such as Deliver,
        /// Delete+BLEM or M2O, which picks the confirmation to show.
        /// </summary>
        protected System.Web.UI.WebControls.TextBox hidAction;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidDateFormat;

        protected UserCntlLinkTable userMenu;
        protected System.Web.UI.WebControls.ValidationSummary ValSummary;
        protected System.Web.UI.WebControls.Label lblNoMessages;
        protected System.Web.UI.WebControls.Label lblMoreActionErrorMsg;
        protected System.Web.UI.WebControls.Label lblFolderID;
        protected System.Web.UI.WebControls.Label lblSelectFolder;
        /// <summary>
        /// Its selected value is the source of SelectedFolder. A value of 0 makes the display and
        /// action code use the calls that take no folder id. LoadFolderListEx fills it before any
        /// lookup against its items.
        /// </summary>
        protected System.Web.UI.WebControls.DropDownList cmbFolderList;
        protected System.Web.UI.HtmlControls.HtmlGenericControl advancedsearch;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblGeneralData;
        protected System.Web.UI.WebControls.Label lblSender;
        protected System.Web.UI.WebControls.TextBox txtSearchSender;
        protected System.Web.UI.WebControls.Label lblRecipient;
        protected System.Web.UI.WebControls.TextBox txtSearchRecipient;
        protected System.Web.UI.WebControls.Label lblCC;
        protected System.Web.UI.WebControls.TextBox txtSearchCC;
        protected System.Web.UI.WebControls.Label lblSubject;
        protected System.Web.UI.WebControls.TextBox txtSearchSubject;
        protected System.Web.UI.WebControls.Label lblAttachment;
        protected System.Web.UI.WebControls.TextBox txtSearchAttachment;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblFilterByDate;
        protected System.Web.UI.WebControls.Label lblDateFrom;
        protected System.Web.UI.WebControls.TextBox txtSearchDateFrom;
        protected System.Web.UI.WebControls.Label lblDateTo;
        protected System.Web.UI.WebControls.TextBox txtSearchDateTo;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblFilterByLocation;
        protected System.Web.UI.WebControls.Label lblSearchFolder;
        /// <summary>
        /// Search-scope folder list. Its value is converted to an int in btnAdvFind_Click, where 0
        /// leaves the folder id of the search options as it is.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlSelect cmbsearchFolder;
        protected System.Web.UI.WebControls.CheckBox chkSearchRecursive;
        protected System.Web.UI.WebControls.Label lblSearchRecursive;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblFilterByQuantity;
        /// <summary>
        /// When checked, SearchMaxResult returns -1 before it looks at any other source.
        /// </summary>
        protected System.Web.UI.WebControls.RadioButton rdFindAllResult;
        protected System.Web.UI.WebControls.Label lblFindAllResults;
        protected System.Web.UI.WebControls.RadioButton rdFindMaxEntry;
        protected System.Web.UI.WebControls.Label lblFindMaxEntry;
        protected System.Web.UI.WebControls.TextBox txtFindMaxEntry;
        protected System.Web.UI.WebControls.Label lblResults;
        protected System.Web.UI.WebControls.CompareValidator valFromDate;
        protected System.Web.UI.WebControls.CompareValidator valToDate;
        protected System.Web.UI.WebControls.CompareValidator valMaxEntries;
        protected System.Web.UI.HtmlControls.HtmlInputButton btnAdvFindClear;
        protected System.Web.UI.HtmlControls.HtmlInputButton btnAdvFindClose;
        protected System.Web.UI.WebControls.Button btnAdvFind;
        protected System.Web.UI.HtmlControls.HtmlGenericControl gridTopPagination;
        protected UserControls.CustomActionUserControl customActionTop;
        protected System.Web.UI.WebControls.Label lblMessages;
        protected System.Web.UI.WebControls.Label lblStartIndex;
        protected System.Web.UI.WebControls.Label lblNoMessagesSeparator;
        protected System.Web.UI.WebControls.Label lblEndIndex;
        protected System.Web.UI.WebControls.Label lblOf;
        protected System.Web.UI.WebControls.Label lblTotalMsg;
        /// <summary>
        /// Both navigators receive CurrentPage in OnPreInit and raise Reload, which redisplays the
        /// grid.
        /// </summary>
        protected UserControls.NavigatorUserControl navigatorTop;
        protected System.Web.UI.WebControls.Repeater rpt;
        protected System.Web.UI.HtmlControls.HtmlGenericControl gridBottomPagination;
        protected UserControls.CustomActionUserControl customActionBottom;
        protected System.Web.UI.WebControls.Label lblMessages2;
        protected System.Web.UI.WebControls.Label lblStartIndex2;
        protected System.Web.UI.WebControls.Label lblNoMessagesSeparator2;
        protected System.Web.UI.WebControls.Label lblEndIndex2;
        protected System.Web.UI.WebControls.Label lblOf2;
        protected System.Web.UI.WebControls.Label lblTotalMsg2;
        protected UserControls.NavigatorUserControl navigatorBottom;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblNoMessagesFound;
        protected UserControls.StatusBarUserControl statusBar;
		protected UserCntlLinkTable UserCntlLinkTable1;
        /// <summary>
        /// Receives DoFreeTextSearch as its SearchMethod on every load, which is how free-text
        /// searches reach this page.
        /// </summary>
        protected UserCntlSearch UserCntlSearch1;

        /// <summary>
        /// Gets or sets the selected folder.
        /// </summary>
        /// <value>The folder.</value>
        protected Int32 SelectedFolder
        {
            // Reads the drop-down's selected value, which must be numeric text, and clamps any
            // negative id to 0. For example, a selected value of -1 reads back as 0, the
            // all-folders case.
            get
            {
                Int32 id = Convert.ToInt32(cmbFolderList.SelectedValue);
                return id >= 0 ? id : 0;
            }
            set
            {
                // The hidden field is written before the lookup, so it keeps the requested id even
                // when the list has no matching item and the visible selection stays as it was.
                hidSelectedFolderFilter.Value = value.ToString();
                ListItem item = cmbFolderList.Items.FindByValue(value.ToString());
                if (item != null)
                {
                    // The current item is cleared first because a DropDownList with more than one
                    // item marked Selected fails when it is rendered.
                    cmbFolderList.SelectedItem.Selected = false;
                    item.Selected = true;
                }
            }
        }
        /// <summary>
        /// Kept in Session, so the value OnPreInit hands to the navigators is the one left by the
        /// previous request.
        /// </summary>
        private int CurrentPage
        {
            get
            {
                // A missing entry converts to 0, and an unparsable one is swallowed by the catch;
                // both fall back to page 1. Other values, including negative ones, are returned as
                // stored.
                int page = 0;
                try { page = Convert.ToInt32(Session["CurrentPageNo"]); } catch { }

                return page != 0 ? page : 1;
            }
            set { Session["CurrentPageNo"] = value; }
        }

        private MonitoringFolderItemSortColumnEnum SortType
        {
            // Kept in ViewState, so the sort survives postbacks of this page. With nothing stored
            // it defaults to the time column.
            get { return (ViewState["SortType"] == null) ? MonitoringFolderItemSortColumnEnum.Time : (MonitoringFolderItemSortColumnEnum)ViewState["SortType"]; }
            set { ViewState["SortType"] = value; }
        }
        private GenericSortDirectionEnum SortDirection
        {
            // Defaults to descending; Page_Load sets it from the session sort order on every first
            // request.
            get { return (ViewState["SortDirection"] == null) ? GenericSortDirectionEnum.Descending : (GenericSortDirectionEnum)ViewState["SortDirection"]; }
            set { ViewState["SortDirection"] = value; }
        }

        private MonitoringFolderSearchOptions SearchOptions
        {
            // With nothing stored, each get returns a new instance that is not stored, so changes
            // made to it are lost. Callers therefore assign a new instance first; after that, gets
            // return the stored object and its members can be set in place, as btnAdvFind_Click
            // and DoFreeTextSearch do.
            get { return (ViewState["SearchOptions"] == null) ? new MonitoringFolderSearchOptions() : (MonitoringFolderSearchOptions)ViewState["SearchOptions"]; }
            set { ViewState["SearchOptions"] = value; }
        }
        private Int32 SearchMaxResult
        {
            get
            {
                // Sources are checked in a fixed order and the first usable one wins. The
                // all-results radio, or a posted hidSearchAdvReturnAll of true, gives -1. Next
                // come a positive number in the text box, a positive posted
                // hidSearchAdvReturnCount and a positive MaxEntry cookie, and finally 1000. For
                // example, with the radio unchecked, text 0 and cookie 40, the result is 40.
                if (rdFindAllResult.Checked) return -1;
                if (Request.Form["hidSearchAdvReturnAll"] != null && Request.Form["hidSearchAdvReturnAll"].ToLower().Equals("true")) return -1;
                if (IsInt(txtFindMaxEntry.Text) && Convert.ToInt32(txtFindMaxEntry.Text) > 0) return Convert.ToInt32(txtFindMaxEntry.Text);
                if (IsInt(Request.Form["hidSearchAdvReturnCount"]) && Convert.ToInt32(Request.Form["hidSearchAdvReturnCount"]) > 0) return Convert.ToInt32(Request.Form["hidSearchAdvReturnCount"]);
                if (Request.Cookies["MaxEntry"] != null && IsInt(Request.Cookies["MaxEntry"].Value) && Convert.ToInt32(Request.Cookies["MaxEntry"].Value) > 0) return Convert.ToInt32(Request.Cookies["MaxEntry"].Value);

                return 1000;
            }
            set
            {
                // Only positive values are remembered; zero or negative values leave the existing
                // cookie untouched. The cookie gets the latest possible expiry so it outlives the
                // browser session.
                if (value > 0)
                {
                    Response.Cookies["MaxEntry"].Expires = DateTime.MaxValue;
                    Response.Cookies["MaxEntry"].Value = value.ToString();
                }
            }
        }
        private IList<IMonitoringFolderItem> SessionSearchResults
        {
            // Null means no search is active and the grid shows folder contents; a non-null list
            // makes the display page through this list instead. It is set to null on a folder
            // change, on a posted cancel and on an empty free-text search.
            get { return (Session["CacheMessages"] != null) ? (IList<IMonitoringFolderItem>)Session["CacheMessages"] : null; }
            set { Session["CacheMessages"] = value; }
        }

        protected String WebManagerSortColumn
        {
            // Session string that Page_Prerender echoes into hidCurrentSortColumn and Page_Load
            // reads back and maps onto SortType; Date is the default.
            get { return (Session["WMSortColumn"] != null) ? Session["WMSortColumn"].ToString() : "Date"; }
            set { Session["WMSortColumn"] = value; }
        }
        protected String WebManagerSortOrder
        {
            // Page_Load treats any value other than default as ascending when it maps this onto
            // SortDirection.
            get { return (Session["WMSortOrder"] != null) ? Session["WMSortOrder"].ToString() : "default"; }
            set { Session["WMSortOrder"] = value; }
        }

		protected void Page_Load(object sender, System.EventArgs e)
		{
            // These two session entries are cleared on every request to this page, postback or
            // not.
            Session["CacheHistoryMessages"] = null;
            Session["CacheEvents"] = null;

            // IsForAdminPage requires SimpleUserMode to be false, and SimpleUserMode is set to
            // true on the line above. IsForAdminPage in turn drives the More Actions visibility on
            // both action controls.
            SimpleUserMode = true;
            IsForAdminPage = CurrentUserPermissions.Type == AdminUserPermissionsTypeEnum.Global && !SimpleUserMode;
            LastVisitedPage = "WebManager.aspx";
            ActiveLink = "WebManager";

            QuariTo.Common.IDomainUser tUser = CurrentUserPermissions.User;
            // The status bar shows the domain and the user name separated by a backslash.
            if (tUser != null) statusBar.LoggedUser.Text = string.Format("{0}\\{1}", tUser.Domain, tUser.User);
            // The callback is assigned on every request, including postbacks, so the search
            // control can invoke it while handling its own events.
            UserCntlSearch1.SearchMethod = DoFreeTextSearch;

            SetCulture();
            ResourceUtils utils = new ResourceUtils((System.Resources.ResourceManager)(Application["RM"]));

            // Without a user the request is logged and sent to the error page. Redirect with
            // endResponse true ends the response, so nothing below runs for such a request.
            if (tUser == null)
            {
                LogUtils.LogToFile("ERROR: No user name found in session");

                ErrorMessage = utils.GetString("NoRightsView");
                Response.Redirect("Error.aspx", true);
                return;
            }

            // The texts below are set on every request from the resource manager held in
            // Application["RM"], after SetCulture has run.
            hidCurrentLanguage.Value = CurrentLanguage;
            lblPageTitle.InnerText = utils.GetString("PageTitle_WebManager");
            lblSelectFolder.Text = utils.GetString("lbl_SelectFolder");
            lblNoMessagesFound.InnerText = utils.GetString("lbl_NoMessages");
            lblNoMessagesFound.Visible = false;

            customActionTop.MultiView.ActiveViewIndex = 0;
            navigatorTop.MultiView.ActiveViewIndex = 0;

            // Whitelist and blacklist shortcut buttons show for global administrators, or for
            // anyone when the matching Options flag is on. CustomActionDeliver checks the same
            // conditions again on the server.
            customActionTop.DeliverWhiteListButtonVisibility = CurrentUserPermissions.Type == AdminUserPermissionsTypeEnum.Global || Options.WhitelistEmail;
            customActionTop.DeleteBlackListButtonVisibility = CurrentUserPermissions.Type == AdminUserPermissionsTypeEnum.Global || Options.BlacklistEmail;
            customActionTop.MoreActionsLabelVisibility = customActionTop.MoreActions.Visible = IsForAdminPage;
            lblMessages.Text = utils.GetString("lbl_Messages");
            lblOf.Text = utils.GetString("lbl_Of");

            customActionBottom.MultiView.ActiveViewIndex = 0;
            navigatorBottom.MultiView.ActiveViewIndex = 0;

            customActionBottom.DeliverWhiteListButtonVisibility = CurrentUserPermissions.Type == AdminUserPermissionsTypeEnum.Global || Options.WhitelistEmail;
            customActionBottom.DeleteBlackListButtonVisibility = CurrentUserPermissions.Type == AdminUserPermissionsTypeEnum.Global || Options.BlacklistEmail;
            customActionBottom.MoreActionsLabelVisibility = customActionBottom.MoreActions.Visible = IsForAdminPage;
            lblMessages2.Text = utils.GetString("lbl_Messages");
            lblOf2.Text = utils.GetString("lbl_Of");

            lblSender.Text = utils.GetString("lbl_Sender");
            lblRecipient.Text = utils.GetString("lbl_Recipient");
            lblCC.Text = utils.GetString("lbl_CC");
            lblSubject.Text = utils.GetString("lbl_Subject");
            lblAttachment.Text = utils.GetString("lbl_Attachment");
            lblFilterByDate.InnerHtml = utils.GetString("grp_FilterByDate");
            lblDateFrom.Text = utils.GetString("lbl_DateFrom");
            lblDateTo.Text = utils.GetString("lbl_DateTo");
            lblSearchRecursive.Text = utils.GetString("lbl_IncludeSubFolders");
            lblFilterByLocation.InnerHtml = utils.GetString("grp_FilterByLocation");
            lblSearchFolder.Text = utils.GetString("lbl_Folder");
            lblFilterByQuantity.InnerHtml = utils.GetString("grp_FilterByQuantity");
            lblFindMaxEntry.Text = utils.GetString("lbl_FindOnlyTheFirst");
            lblFindAllResults.Text = utils.GetString("lbl_FindAllResults");            
            lblResults.Text = utils.GetString("lbl_Results");
            valFromDate.ErrorMessage = utils.GetString("Error_Invalid_From");
            valToDate.ErrorMessage = utils.GetString("Error_Invalid_To");
            valMaxEntries.ErrorMessage = utils.GetString("Error_InvalidMaxEntry");
            btnAdvFind.Text = utils.GetString("Btn_Find");
            btnAdvFindClear.Value = utils.GetString("Btn_FindClear");
            btnAdvFindClose.Value = utils.GetString("Btn_FindClose");

            // Date format, the no-selection message and the page size are handed to the client
            // through hidden fields.
            hidDateFormat.Value = CurrentDateFormat;
            hidMessageNoMessagesSelected.Value = utils.GetString("NoSelectedMessage");
            hidPageSize.Value = PageSize.ToString();
            // Everything below runs only on the first request; postbacks rely on control state and
            // the event handlers instead.
            if (!IsPostBack)
            {
                ConnectToMonitorObject();

                // Clicking the limited-results radio calls the client-side SetCookieValue function
                // with the text box and cookie names.
                rdFindMaxEntry.Attributes.Add("onclick", "SetCookieValue('txtMAxEntry','MaxEntry')");
                // Prefills the limit box from SearchMaxResult. If the all-results radio or a
                // posted hidSearchAdvReturnAll of true applies, this writes -1.
                txtFindMaxEntry.Text = SearchMaxResult.ToString();

                // Both folder lists must be filled before ProcessQueryString runs, because it
                // looks the requested folder up in cmbFolderList. They must also be filled before
                // any SelectedFolder assignment, whose setter searches the same items.
                LoadFolderListEx(cmbFolderList);
                LoadFolderListEx(cmbsearchFolder);

                // ProcessQueryString returns true once the query string has chosen a folder or
                // message, or sent the user elsewhere. Only otherwise does the folder come from
                // the posted hidden field, and then from Session; for example, a posted 7 wins
                // over a stored 3.
                if (!ProcessQueryString())
                {
                    if (IsInt(Request.Form["hidSelectedFolderFilter"]))
                        SelectedFolder = Convert.ToInt32(Request.Form["hidSelectedFolderFilter"]);
                    else if (IsInt(Session["SelectedFolder"]))
                        SelectedFolder = Convert.ToInt32(Session["SelectedFolder"]);
                }

                // Each posted hidden value below is copied into its hidden field, so the next post
                // carries it again, and into the visible control, so the free-text and advanced
                // search forms reopen with the same entries.
                if (Request.Form["hidSearchFreeTextSearch"] != null)
                {
                    UserCntlSearch1.SearchText = hidSearchFreeTextSearch.Value = Request.Form["hidSearchFreeTextSearch"];
                }

                // A posted cancel drops the cached results, so the display below shows folder
                // contents rather than the last search.
                if (Request.Form["hidSearchAdvCancel"] != null && Request.Form["hidSearchAdvCancel"].ToLower() == "true")
                    SessionSearchResults = null;

                // The advanced search panel is made visible only when the posted flag is true, in
                // any letter case.
                if (Request.Form["hidSearchAdvShow"] != null)
                {
                    hidSearchAdvShow.Value = Request.Form["hidSearchAdvShow"];
                    if (hidSearchAdvShow.Value.ToLower() == "true")
                        advancedsearch.Style["display"] = "block";
                }
                if (Request.Form["hidSearchAdvSender"] != null)
                {
                    txtSearchSender.Text = hidSearchAdvSender.Value = Request.Form["hidSearchAdvSender"];
                }
                if (Request.Form["hidSearchAdvRecipient"] != null)
                {
                    txtSearchRecipient.Text = hidSearchAdvRecipient.Value = Request.Form["hidSearchAdvRecipient"];
                }
                if (Request.Form["hidSearchAdvCc"] != null)
                {
                    txtSearchCC.Text = hidSearchAdvCc.Value = Request.Form["hidSearchAdvCc"];
                }
                if (Request.Form["hidSearchAdvSubject"] != null)
                {
                    txtSearchSubject.Text = hidSearchAdvSubject.Value = Request.Form["hidSearchAdvSubject"];
                }
                if (Request.Form["hidSearchAdvAttachment"] != null)
                {
                    txtSearchAttachment.Text = hidSearchAdvAttachment.Value = Request.Form["hidSearchAdvAttachment"];
                }
                if (Request.Form["hidSearchAdvDateFrom"] != null)
                {
                    txtSearchDateFrom.Text = hidSearchAdvDateFrom.Value = Request.Form["hidSearchAdvDateFrom"];
                }
                if (Request.Form["hidSearchAdvDateTo"] != null)
                {
                    txtSearchDateTo.Text = hidSearchAdvDateTo.Value = Request.Form["hidSearchAdvDateTo"];
                }
                if (Request.Form["hidSearchAdvFolder"] != null)
                {
                    cmbsearchFolder.Value = hidSearchAdvFolder.Value = Request.Form["hidSearchAdvFolder"];
                }
                if (Request.Form["hidSearchAdvFldRecursive"] != null)
                {
                    hidSearchAdvFldRecursive.Value = Request.Form["hidSearchAdvFldRecursive"];
                    chkSearchRecursive.Checked = hidSearchAdvFldRecursive.Value.ToLower().Equals("true");
                }
                // A posted flag of true checks the all-results radio; any other posted value
                // checks the limited radio.
                if (Request.Form["hidSearchAdvReturnAll"] != null)
                {
                    hidSearchAdvReturnAll.Value = Request.Form["hidSearchAdvReturnAll"];
                    if (hidSearchAdvReturnAll.Value.ToLower().Equals("true"))
                        rdFindAllResult.Checked = true;
                    else
                        rdFindMaxEntry.Checked = true;
                }
                // A posted count that is an integer also goes through the SearchMaxResult setter,
                // so a positive value is stored in the MaxEntry cookie.
                if (IsInt(Request.Form["hidSearchAdvReturnCount"]))
                { 
                    txtFindMaxEntry.Text = hidSearchAdvReturnCount.Value = Request.Form["hidSearchAdvReturnCount"];
                    SearchMaxResult = Convert.ToInt32(txtFindMaxEntry.Text);
                }

                // Posted sort values take precedence over the session ones and are written back to
                // Session. An order of default means descending and any other value means
                // ascending. The column name picks the sort field, and an unknown name such as
                // Size forces time descending whatever the order; for example, Sender with asc
                // gives From ascending.
                WebManagerSortColumn = Request.Form["hidCurrentSortColumn"] ?? WebManagerSortColumn;
                WebManagerSortOrder = Request.Form["hidCurrentSortOrder"] ?? WebManagerSortOrder;
                if (WebManagerSortOrder.Equals("default"))
                    SortDirection = GenericSortDirectionEnum.Descending;
                else
                    SortDirection = GenericSortDirectionEnum.Ascending;
                switch (WebManagerSortColumn)
                {
                    case "Date":
                        SortType = MonitoringFolderItemSortColumnEnum.Time;
                        break;
                    case "Sender":
                        SortType = MonitoringFolderItemSortColumnEnum.From;
                        break;
                    case "Subject":
                        SortType = MonitoringFolderItemSortColumnEnum.Subject;
                        break;
                    case "Folder":
                        SortType = MonitoringFolderItemSortColumnEnum.Folder;
                        break;
                    default:
                        SortType = MonitoringFolderItemSortColumnEnum.Time;
                        SortDirection = GenericSortDirectionEnum.Descending;
                        break;
                }

                // Starts at page 1; DisplayQuarantinedItems can still replace this with a posted
                // hidRequestedPage.
                CurrentPage = 1;
                DisplayQuarantinedItems();
            }
		}
        /// <summary>
        /// Registered in InitializeComponent. It runs after the event handlers, so the hidden
        /// fields receive the final session sort values for the next post.
        /// </summary>
        protected void Page_Prerender(Object sender, System.EventArgs e)
        {
            hidCurrentSortColumn.Value = WebManagerSortColumn;
            hidCurrentSortOrder.Value = WebManagerSortOrder;
        }
        /// <summary>
        /// Registered in InitializeComponent. For the header row only, the first child must be a
        /// LiteralControl, and the GRIDHEADER placeholders in its text are replaced with localized
        /// column titles.
        /// </summary>
        private void rpt_ItemCreated(object sender, RepeaterItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Header)
            {
                // SetCulture is called before ResourceUtils is built, the same order used
                // everywhere resources are read on this page.
                SetCulture();
                ResourceUtils utils = new ResourceUtils(
                    (System.Resources.ResourceManager)Application["RM"]);
                LiteralControl ctl = (LiteralControl)e.Item.Controls[0];
                ctl.Text = ctl.Text.Replace("%GRIDHEADER_DATE%", utils.GetString("ColumnHeader_Date"));
                ctl.Text = ctl.Text.Replace("%GRIDHEADER_SENDER%", utils.GetString("ColumnHeader_Sender"));
                ctl.Text = ctl.Text.Replace("%GRIDHEADER_SUBJECT%", utils.GetString("ColumnHeader_Subject"));
                ctl.Text = ctl.Text.Replace("%GRIDHEADER_FOLDER%", utils.GetString("ColumnHeader_Folder"));

            }
        }
        /// <summary>
        /// Changing folder ends any search: the cached results and search text are cleared and
        /// paging restarts at 1. The folder is stored in the hidden field and in Session, where a
        /// later first-request Page_Load picks it up when nothing is posted.
        /// </summary>
        protected void cmbFolderList_SelectedIndexChanged(object sender, EventArgs e)
        {
            SessionSearchResults = null;
            CurrentPage = 1;
            UserCntlSearch1.SearchText = "";
            hidSelectedFolderFilter.Value = cmbFolderList.SelectedValue;
            Session["SelectedFolder"] = cmbFolderList.SelectedValue;
            DisplayQuarantinedItems();
        }
        /// <summary>
        /// Runs only when the page validators pass, which include the date and max-entry compare
        /// validators.
        /// </summary>
        protected void btnAdvFind_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                // The new options object is assigned before its members are set, so the changes
                // land on the instance kept in ViewState.
                SearchOptions = new MonitoringFolderSearchOptions();
                SearchOptions.Type = MonitoringFolderSearchTypeEnum.Special;
                // Every input is mirrored into its hidden field so the search form can be restored
                // on a later request. The free-text field is cleared so that only the advanced
                // search is carried forward.
                hidSearchAdvCancel.Value = "false";
                hidSearchAdvShow.Value = "true";
                hidSearchAdvSender.Value = txtSearchSender.Text;
                hidSearchAdvRecipient.Value = txtSearchRecipient.Text;
                hidSearchAdvCc.Value = txtSearchCC.Text;
                hidSearchAdvSubject.Value = txtSearchSubject.Text;
                hidSearchAdvAttachment.Value = txtSearchAttachment.Text;
                hidSearchAdvDateFrom.Value = txtSearchDateFrom.Text;
                hidSearchAdvDateTo.Value = txtSearchDateTo.Text;
                hidSearchAdvFolder.Value = cmbsearchFolder.Value;
                hidSearchAdvFldRecursive.Value = chkSearchRecursive.Checked.ToString();
                hidSearchAdvReturnAll.Value = rdFindAllResult.Checked.ToString();
                hidSearchAdvReturnCount.Value = txtFindMaxEntry.Text;
                hidSearchFreeTextSearch.Value = "";

                UserCntlSearch1.SearchText = "";
                advancedsearch.Style["display"] = "block";

                // Dates are parsed with Convert.ToDateTime, which uses the thread's current
                // culture.
                if (txtSearchDateFrom.Text.Trim() != string.Empty)
                    SearchOptions.DateFrom = Convert.ToDateTime(txtSearchDateFrom.Text.Trim());
                if (txtSearchDateTo.Text.Trim() != string.Empty)
                {
                    DateTime dtTo = Convert.ToDateTime(txtSearchDateTo.Text.Trim());
                    // When From is later than To the two are swapped, and one day is then added to
                    // the later date. For example, date-only input of From the 9th and To the 4th
                    // becomes From the 4th and To midnight of the 10th.
                    if (SearchOptions.DateFrom > dtTo)
                    {
                        DateTime dtTemp = SearchOptions.DateFrom;
                        SearchOptions.DateFrom = dtTo;
                        dtTo = dtTemp;
                    }
                    SearchOptions.DateTo = dtTo.AddDays(1);
                }

                // The search folder value must be numeric text; 0 leaves MonitoringFolderId as the
                // new options object has it.
                int FolderID = Convert.ToInt32(cmbsearchFolder.Value);
                if (FolderID != 0) 
                    SearchOptions.MonitoringFolderId = FolderID;

                SearchOptions.From = txtSearchSender.Text;
                SearchOptions.To = txtSearchRecipient.Text;
                SearchOptions.Cc = txtSearchCC.Text;
                SearchOptions.Subject = txtSearchSubject.Text;
                SearchOptions.Attachments = txtSearchAttachment.Text;

                // The search starts at offset 0 and returns up to SearchMaxResult items, or -1
                // when all results were asked for, in the current sort. The whole list is cached
                // in Session and the page shows its first slice.
                SessionSearchResults = BaseMonitorFolderItems.Search(InstallationId, SearchOptions, CurrentUserPermissions, CurrentUserPermissions.EmailAddresses, 0, SearchMaxResult, SortType,SortDirection);
                CurrentPage = 1;
                DisplayQuarantinedItems();
            }
        }
        private delegate void delegateDoSearch(String freetext);
        /// <summary>
        /// Called by UserCntlSearch1 through SearchMethod. An empty text ends search mode and shows
        /// folder contents again. Otherwise a free-text search replaces any advanced one, hides the
        /// advanced panel and caches its results as btnAdvFind_Click does.
        /// </summary>
        private void DoFreeTextSearch(String freeText)
        {
            if (freeText.Length == 0)
            {
                SessionSearchResults = null;
                DisplayQuarantinedItems();
                return;
            }
            
            hidSearchFreeTextSearch.Value = freeText;

            advancedsearch.Style["display"] = "none";
            SearchOptions = new MonitoringFolderSearchOptions();
            SearchOptions.Type = MonitoringFolderSearchTypeEnum.FreeText;
            SearchOptions.FreeText = freeText;
            
            SessionSearchResults = BaseMonitorFolderItems.Search(InstallationId, SearchOptions, CurrentUserPermissions, CurrentUserPermissions.EmailAddresses, 0, SearchMaxResult, SortType, SortDirection);

            CurrentPage = 1;
            DisplayQuarantinedItems();
        }
        /// <summary>
        /// Handlers are attached on every request, since subscriptions are not kept between
        /// requests, and before base.OnPreInit. All eight action events of both controls go to one
        /// handler, which tells the actions apart by the posted hidAction. The navigators get the
        /// session page number here, before any handler on this request changes it.
        /// </summary>
        protected override void OnPreInit(EventArgs e)
        {
            
            customActionTop.Deliver += new EventHandler(CustomActionDeliver);
            customActionTop.DeliverWhiteList += new EventHandler(CustomActionDeliver);
            customActionTop.Delete += new EventHandler(CustomActionDeliver);
            customActionTop.DeleteBlackList += new EventHandler(CustomActionDeliver);

            customActionBottom.Deliver += new EventHandler(CustomActionDeliver);
            customActionBottom.DeliverWhiteList += new EventHandler(CustomActionDeliver);
            customActionBottom.Delete += new EventHandler(CustomActionDeliver);
            customActionBottom.DeleteBlackList += new EventHandler(CustomActionDeliver);

            navigatorTop.CurrentPage = this.CurrentPage;
            navigatorTop.Reload += new EventHandler(NavigatorReload);

            navigatorBottom.CurrentPage = this.CurrentPage;
            navigatorBottom.Reload += new EventHandler(NavigatorReload);

            base.OnPreInit(e);
        }
        /// <summary>
        /// Does nothing unless both hidAction and hidSelectedMessages were posted non-empty, and
        /// does nothing for an action code it does not know.
        /// </summary>
        private void CustomActionDeliver(object sender, EventArgs e)
        {
            if (Request.Form["hidAction"] != null && Request.Form["hidAction"].Length > 0 && Request.Form["hidSelectedMessages"] != null && Request.Form["hidSelectedMessages"].Length > 0)
            {
                SetCulture();
                ResourceUtils utils = new ResourceUtils((System.Resources.ResourceManager)(Application["RM"]));
                List<object> items = new List<object>();

                IMonitoringFolderItem item;
                // Each comma-separated entry must be a Guid string. The item is looked up by
                // installation when no folder is selected, and by folder id otherwise.
                foreach (string ppid in Request.Form["hidSelectedMessages"].Split(",".ToCharArray()))
                {
                    item = SelectedFolder == 0 ? BaseMonitorFolderItems.GetItem(InstallationId, new Guid(ppid)) : BaseMonitorFolderItems.GetItem(SelectedFolder, new Guid(ppid)); 
                    // A missing or deleted item is left out and the grid is redisplayed, after
                    // re-running the cached search when one is active. This happens once for each
                    // such item.
                    if (item == null || item.Status == MonitoringFolderStatusEnum.Deleted)
                    {
                        if (SessionSearchResults != null)
                        SessionSearchResults = BaseMonitorFolderItems.Search(InstallationId, SearchOptions, CurrentUserPermissions, CurrentUserPermissions.EmailAddresses, 0, SearchMaxResult, SortType, SortDirection);
                        DisplayQuarantinedItems();
                    }
                    else
                        items.Add(item);
                }
                // Actions are only considered when at least one selected item still exists.
                if (items.Count > 0)
                {
                    // Deliver and Delete go straight to ShowConfirmation. The list and IP variants
                    // need a global administrator or the matching Options flag, and D2O and M2O
                    // need a global administrator; otherwise the user goes to the error page with
                    // NoRightToPerform. For example, WLDN from a non-global user with
                    // WhitelistDomain off ends on the error page.
                    switch (Request.Form["hidAction"])
                    {
                        case "Deliver":
                            ShowConfirmation(new PPE_MoreActions.ActionEventArgs(items, PPE_MoreActions.Actions.Deliver));
                            break;
                        case "Deliver+WLEM":
                            if (CurrentUserPermissions.Type != AdminUserPermissionsTypeEnum.Global && !Options.WhitelistEmail)
                            {
                                ErrorMessage = utils.GetString("NoRightToPerform");
                                Response.Redirect("Error.aspx", true);
                            }
                            else
                            {
                                ShowConfirmation(new PPE_MoreActions.ActionEventArgs(items, PPE_MoreActions.Actions.DeliverandWhite));
                            }
                            break;
                        case "Delete":
                            ShowConfirmation(new PPE_MoreActions.ActionEventArgs(items, PPE_MoreActions.Actions.Delete));
                            break;
                        case "Delete+BLEM":
                            if (CurrentUserPermissions.Type != AdminUserPermissionsTypeEnum.Global && !Options.BlacklistEmail)
                            {
                                ErrorMessage = utils.GetString("NoRightToPerform");
                                Response.Redirect("Error.aspx", true);
                            }
                            else
                                ShowConfirmation(new PPE_MoreActions.ActionEventArgs(items, PPE_MoreActions.Actions.DeleteandBlack));
                            break;
                        case "WLEM":
                            if (CurrentUserPermissions.Type != AdminUserPermissionsTypeEnum.Global && !Options.WhitelistEmail)
                            {
                                ErrorMessage = utils.GetString("NoRightToPerform");
                                Response.Redirect("Error.aspx", true);
                            }
                            else
                                ShowConfirmation(new PPE_MoreActions.ActionEventArgs(items, PPE_MoreActions.Actions.AddEmailToWhite));
                            break;
                        case "WLDN":
                            if (CurrentUserPermissions.Type != AdminUserPermissionsTypeEnum.Global && !Options.WhitelistDomain)
                            {
                                ErrorMessage = utils.GetString("NoRightToPerform");
                                Response.Redirect("Error.aspx", true);
                            }
                            else
                                ShowConfirmation(new PPE_MoreActions.ActionEventArgs(items, PPE_MoreActions.Actions.AddDomainToWhite));
                            break;
                        case "WLIP":
                            if (CurrentUserPermissions.Type != AdminUserPermissionsTypeEnum.Global && !Options.WhitelistIp)
                            {
                                ErrorMessage = utils.GetString("NoRightToPerform");
                                Response.Redirect("Error.aspx", true);
                            }
                            else
                                ShowConfirmation(new PPE_MoreActions.ActionEventArgs(items, PPE_MoreActions.Actions.AddIPToWhite));
                            break;
                        case "BLEM":
                            if (CurrentUserPermissions.Type != AdminUserPermissionsTypeEnum.Global && !Options.BlacklistEmail)
                            {
                                ErrorMessage = utils.GetString("NoRightToPerform");
                                Response.Redirect("Error.aspx", true);
                            }
                            else
                                ShowConfirmation(new PPE_MoreActions.ActionEventArgs(items, PPE_MoreActions.Actions.AddEmailToBlack));
                            break;
                        case "BLDN":
                            if (CurrentUserPermissions.Type != AdminUserPermissionsTypeEnum.Global && !Options.BlacklistDomain)
                            {
                                ErrorMessage = utils.GetString("NoRightToPerform");
                                Response.Redirect("Error.aspx", true);
                            }
                            else
                                ShowConfirmation(new PPE_MoreActions.ActionEventArgs(items, PPE_MoreActions.Actions.AddDomainToBlack));
                            break;
                        case "BLIP":
                            if (CurrentUserPermissions.Type != AdminUserPermissionsTypeEnum.Global && !Options.BlacklistIp)
                            {
                                ErrorMessage = utils.GetString("NoRightToPerform");
                                Response.Redirect("Error.aspx", true);
                            }
                            else
                                ShowConfirmation(new PPE_MoreActions.ActionEventArgs(items, PPE_MoreActions.Actions.AddIPToBlack));
                            break;
                        case "D2O":
                            if (CurrentUserPermissions.Type != AdminUserPermissionsTypeEnum.Global)
                            {
                                ErrorMessage = utils.GetString("NoRightToPerform");
                                Response.Redirect("Error.aspx", true);
                            }
                            else
                                ShowConfirmation(new PPE_MoreActions.ActionEventArgs(items, PPE_MoreActions.Actions.DeliverToOther));
                            break;
                        case "M2O":
                            if (CurrentUserPermissions.Type != AdminUserPermissionsTypeEnum.Global)
                            {
                                ErrorMessage = utils.GetString("NoRightToPerform");
                                Response.Redirect("Error.aspx", true);
                            }
                            else
                                ShowConfirmation(new PPE_MoreActions.ActionEventArgs(items, PPE_MoreActions.Actions.MoveToFolder));
                            break;
                    }                 
                }
            }
        }
		/// <summary>
		/// Handles links that name a folder or a message. It returns false when the query names
		/// neither, so Page_Load falls back to the posted or session folder.
		/// </summary>
		private bool ProcessQueryString()
		{
            SetCulture();
            var utils = new ResourceUtils((System.Resources.ResourceManager)(Application["RM"]));
            int folderId = 0;
            Guid ppid = Guid.Empty;
            string action = "";

            // folder is read after folderid, so when both are integers folder wins; for example,
            // folderid=3 with folder=5 gives 5.
            if (IsInt(Request.QueryString["folderid"]))
                folderId = Convert.ToInt32(Request.QueryString["folderid"]);
            if (IsInt(Request.QueryString["folder"]))
                folderId = Convert.ToInt32(Request.QueryString["folder"]);
            // A ppid that is present must be in Guid format.
            if (Request.QueryString["ppid"] != null)
                ppid = new Guid(Request.QueryString["ppid"]);
            if (Request.QueryString["action"] != null)
                action = Request.QueryString["action"];

            // A requested folder must be in the user's folder list, exist in
            // AllMonitoringFolderList and allow viewing; each failure redirects to the error page.
            if (folderId > 0)
            {
                LogUtils.LogToFile("Find folder {0}", folderId);
                
                if (cmbFolderList.Items.FindByValue(folderId.ToString()) == null)
                {
                    ErrorMessage = utils.GetString("InvalidFolderID");
                    Response.Redirect("Error.aspx", true);
                    return true;
                }
                ISimpleMonitoringFolder folder = AllMonitoringFolderList.Get(folderId);
                if (folder == null) 
                {
                    ErrorMessage = utils.GetString("InvalidFolderID");
                    Response.Redirect("Error.aspx", true);
                    return true;
                } LogUtils.LogToFile("FOUND 2");
                if (!folder.Permissions.View)
                {
                    ErrorMessage = utils.GetString("NoRightsView");
                    Response.Redirect("Error.aspx", true);
                    return true;
                }
            }

            // A folder without a message just selects that folder for display.
            if (folderId > 0 && ppid.Equals(Guid.Empty))    //Go to a folder
            {
                SelectedFolder = folderId;
                return true;
            }
            else if (!ppid.Equals(Guid.Empty))
            {
   
                // The message must exist, must not be deleted and must belong to a known folder,
                // and that folder must allow viewing.
                IMonitoringFolderItem item = GetMessageFromID(ppid);
                if (item == null || item.Status == MonitoringFolderStatusEnum.Deleted)
                {
                    ErrorMessage = utils.GetString("NoMessageToDisplay");
                    Response.Redirect("Error.aspx", true);
                    return true;
                }
                ISimpleMonitoringFolder folderitem = AllMonitoringFolderList.Get(item.MonitoringFolderId);
                if (folderitem == null)
                {
                    ErrorMessage = utils.GetString("NoMessageToDisplay");
                    Response.Redirect("Error.aspx", true);
                    return true;
                }
                if (!folderitem.Permissions.View)
                {
                    ErrorMessage = utils.GetString("NoRightsView");
                    Response.Redirect("Error.aspx", true);
                    return true;
                }
                
                PPE_MoreActions.Actions action2do = PPE_MoreActions.Actions.None;

                // Action names are compared case-sensitively in lower case. deliver needs Create
                // on the folder and delete needs Delete. The white and black variants also need a
                // global administrator or the matching Options flag. No action opens the message
                // detail page, and an unknown action goes to the error page.
                switch (action)
                {
                    case "deliver":
                        if (folderitem.Permissions.Create)
                        {
                            action2do = PPE_MoreActions.Actions.Deliver;
                        }
                        else
                        {
                            ErrorMessage = utils.GetString("NoSufficientPermission");
                            Response.Redirect("Error.aspx", true);
                        }
                        break;
                    case "delete":
                        if (!folderitem.Permissions.Delete)
                        {
                            ErrorMessage = utils.GetString("NoSufficientPermission");
                            Response.Redirect("Error.aspx", true);
                        }
                        else
                            action2do = PPE_MoreActions.Actions.Delete;
                        break;
                    case "deliverandwhite":
                        if (folderitem.Permissions.Create)
                        {
                            if (CurrentUserPermissions.Type == AdminUserPermissionsTypeEnum.Global || Options.WhitelistEmail)
                                action2do = PPE_MoreActions.Actions.DeliverandWhite;
                            else
                            {
                                ErrorMessage = utils.GetString("NoRightToPerform");
                                Response.Redirect("Error.aspx", true);
                                return false;
                            }
                        }
                        else
                        {
                            ErrorMessage = utils.GetString("NoSufficientPermission");
                            Response.Redirect("Error.aspx", true);
                        }
                        break;
                    case "deleteandblack":
                        if (!folderitem.Permissions.Delete)
                        {
                            ErrorMessage = utils.GetString("NoSufficientPermission");
                            Response.Redirect("Error.aspx", true);
                        }
                        else
                        {
                            if (CurrentUserPermissions.Type == AdminUserPermissionsTypeEnum.Global || Options.BlacklistEmail)
                                action2do = PPE_MoreActions.Actions.DeleteandBlack;
                            else
                            {
                                ErrorMessage = utils.GetString("NoRightToPerform");
                                Response.Redirect("Error.aspx", true);
                                return false;
                            }
                        }
                        break;
                    case "":
                        Response.Redirect("MessageDetail.aspx?PPID=" + ppid, true);
                        return true;
                    default:
                        ErrorMessage = utils.GetString("InvalidAction");
                        Response.Redirect("Error.aspx", true);
                        return true;
                }
                // The single message becomes a one-item list, so it reaches ShowConfirmation in
                // the same form that CustomActionDeliver uses for grid selections.
                List<object> items = new List<object>();
                items.Add(item);
                PPE_MoreActions.ActionEventArgs action3do = new PPE_MoreActions.ActionEventArgs(items, action2do);
                ShowConfirmation(action3do);
                return true;
            }

			return false;
		}
        /// <summary>
        /// Shows one page of the grid. With a cached search it defers to
        /// DisplayCachedQuarantinedItems; otherwise it counts and fetches items from the selected
        /// folder, or from all folders when SelectedFolder is 0, using the current page, page size
        /// and sort.
        /// </summary>
        protected void DisplayQuarantinedItems()
        {
            if (SessionSearchResults != null)
            {
                DisplayCachedQuarantinedItems();
                    return;
            }

            advancedsearch.Style["display"] = "none";
            // A posted integer page number replaces the session page, with anything below 1 raised
            // to 1.
            if (IsInt(Request.Form["hidRequestedPage"]))
                CurrentPage = Math.Max(1, Convert.ToInt32(Request.Form["hidRequestedPage"]));

            int totalCount = SelectedFolder > 0 ? BaseMonitorFolderItems.ItemCount(InstallationId, SelectedFolder, CurrentUserPermissions, CurrentUserPermissions.EmailAddresses) : BaseMonitorFolderItems.ItemCount(InstallationId, CurrentUserPermissions, CurrentUserPermissions.EmailAddresses);
            // The shown range runs from (page-1)*PageSize+1 to the smaller of page*PageSize and
            // the total. For example, with PageSize 20, page 3 and 45 items it is 41 to 45, and
            // with no items both ends are 0.
            int iDisplayStart = Math.Min(CurrentPage * PageSize, totalCount);
            int iDisplayBegin = (totalCount > 0) ? ((CurrentPage - 1) * PageSize) + 1 : 0;
            lblStartIndex.Text = iDisplayBegin.ToString();
            lblStartIndex2.Text = iDisplayBegin.ToString();
            lblEndIndex.Text = iDisplayStart.ToString();
            lblEndIndex2.Text = iDisplayStart.ToString();
            lblTotalMsg.Text = totalCount.ToString();
            lblTotalMsg2.Text = totalCount.ToString();

            // Reading and writing back the same value clamps a negative combo value to 0 and
            // copies it into hidSelectedFolderFilter for the next post.
            SelectedFolder = SelectedFolder;

            IList<IMonitoringFolderItem> list = null;
            // The fetch offset is (page-1)*PageSize, which is 40 for page 3 at 20 per page.
            if (SelectedFolder == 0)
            {
                list = BaseMonitorFolderItems.Items(InstallationId, CurrentUserPermissions, CurrentUserPermissions.EmailAddresses, (CurrentPage - 1) * PageSize, PageSize, SortType, SortDirection);
            }
            else
            {
                list = BaseMonitorFolderItems.Items(InstallationId, SelectedFolder, CurrentUserPermissions, CurrentUserPermissions.EmailAddresses, (CurrentPage - 1) * PageSize, PageSize, SortType, SortDirection);
            }
            // A copy of the shown page is stored in SessionMessagesKey.
            SessionMessagesKey = new List<IMonitoringFolderItem>(list);

            // Only an empty first page hides the grid and both pagers and shows the no-messages
            // text; an empty later page still shows the grid.
            if (CurrentPage == 1 && list.Count == 0)
            {
                gridTopPagination.Visible = false;
                rpt.Visible = false;
                gridBottomPagination.Visible = false;
                lblNoMessagesFound.Visible = true;
            }
            else
            {
                gridTopPagination.Visible = true;
                rpt.Visible = true;
                gridBottomPagination.Visible = true;
                lblNoMessagesFound.Visible = false;
            }

            SetNavigatorControl(totalCount);

            rpt.DataSource = list;
            rpt.DataBind();
        }
        /// <summary>
        /// Enables the navigator buttons for the current page and total. First and Prev are off on
        /// page 1. Next and Last are on while page*PageSize is below the total, and only then is
        /// Session["LastPage"] set to the page count rounded up: 45 items at 20 per page gives 3,
        /// and 40 items gives 2.
        /// </summary>
        private void SetNavigatorControl(int totalCount)
        {
            navigatorTop.MultiView.ActiveViewIndex = 0;
            navigatorBottom.MultiView.ActiveViewIndex = 0;

            if (CurrentPage == 1)
                navigatorTop.PrevButton.Enabled = navigatorTop.FirstButton.Enabled = navigatorBottom.PrevButton.Enabled = navigatorBottom.FirstButton.Enabled = false;
            else
                navigatorTop.PrevButton.Enabled = navigatorTop.FirstButton.Enabled = navigatorBottom.PrevButton.Enabled = navigatorBottom.FirstButton.Enabled = true;

            if ((CurrentPage * PageSize) < totalCount)
            {
                navigatorTop.NextButton.Enabled = navigatorTop.LastButton.Enabled = true;
                navigatorBottom.NextButton.Enabled = navigatorBottom.LastButton.Enabled = true;
                Session["LastPage"] = (totalCount % PageSize == 0) ? totalCount / PageSize : totalCount / PageSize + 1;
            }
            else
            {
                navigatorTop.NextButton.Enabled = navigatorTop.LastButton.Enabled = false;
                navigatorBottom.NextButton.Enabled = navigatorBottom.LastButton.Enabled = false;
            }
        }
        /// <summary>
        /// Raised by either navigator; the display method takes the page to show from the posted
        /// hidRequestedPage.
        /// </summary>
        private void NavigatorReload(object sender, EventArgs e)
        {
            DisplayQuarantinedItems();
        }
        /// <summary>
        /// Applies the same paging and visibility rules as DisplayQuarantinedItems. Here, though,
        /// the total is the size of the cached search list, and the page is cut from that list
        /// after sorting it with the current sort, so a sort change reorders the whole result set
        /// without searching again.
        /// </summary>
        private void DisplayCachedQuarantinedItems()
        {
            // The advanced panel is hidden whenever the hidSearchAdvShow field was posted.
            if (Request.Form["hidSearchAdvShow"] != null)
                advancedsearch.Style["display"] = "none";

            if (IsInt(Request.Form["hidRequestedPage"]))
                CurrentPage = Math.Max(1, Convert.ToInt32(Request.Form["hidRequestedPage"]));

            int totalCount = SessionSearchResults.Count;
            int iDisplayStart = Math.Min(CurrentPage * PageSize, totalCount);
            int iDisplayBegin = (totalCount > 0) ? ((CurrentPage - 1) * PageSize) + 1 : 0;
            lblStartIndex.Text = iDisplayBegin.ToString();
            lblStartIndex2.Text = iDisplayBegin.ToString();
            lblEndIndex.Text = iDisplayStart.ToString();
            lblEndIndex2.Text = iDisplayStart.ToString();
            lblTotalMsg.Text = totalCount.ToString();
            lblTotalMsg2.Text = totalCount.ToString();

            // Keeps hidSelectedFolderFilter in step with the folder list, as in
            // DisplayQuarantinedItems.
            SelectedFolder = SelectedFolder;

            IList<IMonitoringFolderItem> list = BaseMonitorFolderItems.CutList(BaseMonitorFolderItems.SortList(InstallationId, SessionSearchResults, SortType, SortDirection), (CurrentPage - 1) * PageSize, PageSize);
            SessionMessagesKey = new List<IMonitoringFolderItem>(list);

            if (CurrentPage == 1 && list.Count == 0)
            {
                gridTopPagination.Visible = false;
                rpt.Visible = false;
                gridBottomPagination.Visible = false;
                lblNoMessagesFound.Visible = true;
            }
            else
            {
                gridTopPagination.Visible = true;
                rpt.Visible = true;
                gridBottomPagination.Visible = true;
                lblNoMessagesFound.Visible = false;
            }

            SetNavigatorControl(totalCount);

            rpt.DataSource = list;
            rpt.DataBind();
        }
		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent runs before base.OnInit, so the repeater and PreRender handlers are
		/// in place for this request.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
            this.rpt.ItemCreated += new RepeaterItemEventHandler(rpt_ItemCreated);
 
            this.PreRender += new EventHandler(this.Page_Prerender);
		}
		#endregion
    }
}
