/*
 * Shows administrators a paged list of monitoring-folder messages, with a folder filter, free-text
 * and advanced search, sorting, and bulk actions on selected messages. Page_Load localizes the
 * labels on every request. On a first request it also checks that the user is an independent
 * admin, fills the folder lists, handles query-string shortcuts, restores search and sort state
 * posted through hidden inputs, and shows page 1. DisplayQuarantinedItems is the one render path.
 * It pages live items from the data layer, or hands off to DisplayCachedQuarantinedItems when
 * search results are cached in Session. Page number, cached results, sort column and order, and
 * selected folder live in Session; sort type, direction and search options live in ViewState; the
 * maximum result count lives in a cookie.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.WebManager.UserControls;

namespace QuariTo.AlbeNix.Email.WebManager
{
    /// <summary>
    /// PageSize, InstallationId, IsInt, SetCulture, ShowConfirmation, CurrentUserPermissions and
    /// the other undeclared members used below are inherited from PPE_CommonClass.
    /// </summary>
    public class Admin : PPE_CommonClass
    {
        //All of the controls on the page
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblPageTitle;
        /// <summary>
        /// Page_PreRender copies the session sort column into this field on every render, so the
        /// browser posts it back and a later first-time load can restore the sort from
        /// Request.Form.
        /// </summary>
        protected HtmlInputHidden hidCurrentSortColumn;
        /// <summary>
        /// Holds the sort order the same way: "default" means descending, and any other value means
        /// ascending.
        /// </summary>
        protected HtmlInputHidden hidCurrentSortOrder;
        /// <summary>
        /// Holds the chosen folder id. On a first load, Page_Load reads the posted value before
        /// falling back to Session["SelectedFolder"].
        /// </summary>
        protected HtmlInputHidden hidSelectedFolderFilter;
        /// <summary>
        /// Holds the last free-text query. A first load copies the posted value back into both this
        /// field and the search user control.
        /// </summary>
        protected HtmlInputHidden hidSearchFreeTextSearch;
        protected HtmlInputHidden hidSearchAdvShow;
        protected HtmlInputHidden hidSearchAdvCancel;
        /// <summary>
        /// These hidden inputs mirror the advanced-search inputs. btnAdvFind_Click fills them, and
        /// Page_Load refills the visible inputs from them when a request that is not a postback
        /// still carries these form fields.
        /// </summary>
        protected HtmlInputHidden hidSearchAdvSender;
        protected HtmlInputHidden hidSearchAdvRecipient;
        protected HtmlInputHidden hidSearchAdvCc;
        protected HtmlInputHidden hidSearchAdvSubject;
        protected HtmlInputHidden hidSearchAdvAttachment;
        protected HtmlInputHidden hidSearchAdvDateFrom;
        protected HtmlInputHidden hidSearchAdvDateTo;
        protected HtmlInputHidden hidSearchAdvFolder;
        protected HtmlInputHidden hidSearchAdvFldRecursive;
        /// <summary>
        /// The text "true" here makes SearchMaxResult return -1 even when the radio buttons say
        /// otherwise.
        /// </summary>
        protected HtmlInputHidden hidSearchAdvReturnAll;
        protected HtmlInputHidden hidSearchAdvReturnCount;
        /// <summary>
        /// Client script reads this localized text, because script cannot fetch resource strings
        /// itself.
        /// </summary>
        protected HtmlInputHidden hidMessageNoMessagesSelected;
        protected HtmlInputHidden hidPageSize;
        protected HtmlInputHidden hidCurrentLanguage;
        protected HtmlForm Form1;
        /// <summary>
        /// CustomActionDeliver reads this by name from Request.Form as a comma-separated list of
        /// message GUIDs, not through the control's Text property.
        /// </summary>
        protected TextBox hidSelectedMessages;
        /// <summary>
        /// Carries an action code such as "Deliver" or "BLIP". CustomActionDeliver dispatches on
        /// this value, not on which event fired.
        /// </summary>
        protected TextBox hidAction;
        protected HtmlInputHidden hidDateFormat;
        protected Label lblConfirmationMsg;
        protected UserCntlLinkTable userMenu;
        protected System.Web.UI.WebControls.ValidationSummary ValSummary;
        protected Label lblFolderID;
        protected Label lblSelectFolder;
        protected DropDownList cmbFolderList;

        /// <summary>
        /// The advanced-search panel is shown or hidden only by setting its "display" style to
        /// "block" or "none".
        /// </summary>
        protected HtmlGenericControl advancedsearch;
        protected HtmlGenericControl lblGeneralData;
        protected Label lblSender;
        protected TextBox txtSearchSender;
        protected Label lblRecipient;
        protected TextBox txtSearchRecipient;
        protected Label lblCC;
        protected TextBox txtSearchCC;
        protected Label lblSubject;
        protected TextBox txtSearchSubject;
        protected Label lblAttachment;
        protected TextBox txtSearchAttachment;
        protected HtmlGenericControl lblFilterByDate;
        protected Label lblDateFrom;
        protected TextBox txtSearchDateFrom;
        protected Label lblDateTo;
        protected TextBox txtSearchDateTo;
        protected HtmlGenericControl lblFilterByLocation;
        protected Label lblSearchFolder;
        /// <summary>
        /// Its values are folder ids. btnAdvFind_Click treats "0" as "no folder filter" and leaves
        /// MonitoringFolderId unset.
        /// </summary>
        protected HtmlSelect cmbsearchFolder;
        protected CheckBox chkSearchRecursive;
        protected Label lblSearchRecursive;
        protected HtmlGenericControl lblFilterByQuantity;
        /// <summary>
        /// When checked, SearchMaxResult returns -1 regardless of the text box.
        /// </summary>
        protected RadioButton rdFindAllResult;
        protected Label lblFindAllResults;
        protected RadioButton rdFindMaxEntry;
        protected Label lblFindMaxEntry;
        /// <summary>
        /// A positive integer here takes precedence over the posted count and the cookie in
        /// SearchMaxResult.
        /// </summary>
        protected TextBox txtFindMaxEntry;
        protected Label lblResults;
        protected CompareValidator valFromDate;
        protected CompareValidator valToDate;
        protected CompareValidator valMaxEntries;
        protected HtmlInputButton btnAdvFindClear;
        protected HtmlInputButton btnAdvFindClose;
        protected Button btnAdvFind;

        protected HtmlGenericControl gridTopPagination;
        protected CustomActionUserControl customActionTop;
        protected Label lblMessages;
        protected Label lblStartIndex;
        protected Label lblNoMessagesSeparator;
        protected Label lblEndIndex;
        protected Label lblOf;
        protected Label lblTotalMsg;
        /// <summary>
        /// Both navigators get the same CurrentPage and Reload handler in OnPreInit, and
        /// SetNavigatorControl enables or disables their buttons identically.
        /// </summary>
        protected NavigatorUserControl navigatorTop;
        protected Repeater rpt;
        protected HtmlGenericControl gridBottomPagination;
        protected CustomActionUserControl customActionBottom;
        protected Label lblMessages2;
        protected Label lblStartIndex2;
        protected Label lblNoMessagesSeparator2;
        protected Label lblEndIndex2;
        protected Label lblOf2;
        protected Label lblTotalMsg2;
        protected NavigatorUserControl navigatorBottom;
        /// <summary>
        /// Shown instead of the grid only when page 1 has no items.
        /// </summary>
        protected HtmlGenericControl lblNoMessagesFound;

        protected StatusBarUserControl statusBar;
        protected UserCntlLinkTable UserCntlLinkTable1;
        protected UserCntlSearch UserCntlSearch1;


        /// <summary>
        /// The selected folder that is displayed in the dropdown list
        /// </summary>
        protected int SelectedFolder
        {
            // Parses the dropdown's selected value and clamps negative values to 0. For example,
            // "-1" gives 0. The rest of the page treats 0 as "all folders" and queries by
            // installation instead of by folder.
            get
            {
                int res = Convert.ToInt32(cmbFolderList.SelectedValue);
                if (res >= 0) return res;
                return 0;
            }
            set
            {
                // The hidden field is always updated, even when the value is not among the
                // dropdown items. The dropdown selection changes only when a matching item is
                // found.
                hidSelectedFolderFilter.Value = value.ToString();
                ListItem li = cmbFolderList.Items.FindByValue(value.ToString());
                if (li != null)
                {
                    // The current selection is cleared first, because a DropDownList with more
                    // than one selected item fails when it is rendered.
                    cmbFolderList.SelectedItem.Selected = false;
                    li.Selected = true;
                }
            }
        }

        /// <summary>
        /// Get or set the current page of the message list
        /// </summary>
        public int CurrentPage
        {
            // A missing Session value converts to 0, and a conversion failure is swallowed and
            // leaves 0. Either way the result is page 1, so callers never see page 0 from this
            // getter.
            get
            {
                int res = 0;
                try
                {
                    res = Convert.ToInt32(Session["CurrentPageNo"]);
                }
                catch
                {
                }
                if (res != 0) return res;
                return 1;
            }
            set
            {
                // The page number is kept in Session, not ViewState, so it survives a redirect
                // back to this page. OnPreInit reads it before ViewState is available.
                Session["CurrentPageNo"] = value;
            }
        }

        /// <summary>
        /// The type of sort currently applied in the list
        /// </summary>
        private MonitoringFolderItemSortColumnEnum SortType
        {
            // Defaults to sorting by date when nothing has been stored in ViewState.
            get
            {
                return
                    ViewState["SortType"] == null
                        ? MonitoringFolderItemSortColumnEnum.Date
                        : (MonitoringFolderItemSortColumnEnum) ViewState["SortType"];
            }
            set { ViewState["SortType"] = value; }
        }

        /// <summary>
        /// The direction that the list sorting
        /// </summary>
        private GenericSortDirectionEnum SortDirection
        {
            // Defaults to descending, which together with the Date default shows the newest
            // messages first.
            get
            {
                return
                    ViewState["SortDirection"] == null
                        ? GenericSortDirectionEnum.Descendant
                        : (GenericSortDirectionEnum) ViewState["SortDirection"];
            }
            set { ViewState["SortDirection"] = value; }
        }

        /// <summary>
        /// The search options for the messages
        /// </summary>
        private MonitoringFolderSearchOptions SearchOptions
        {
            // The setter stores the instance itself, so property assignments made later through
            // the getter change the stored object. When nothing is stored, the getter returns a
            // new object each time, and changes to it are not kept.
            get
            {
                return
                    ViewState["SearchOptions"] == null
                        ? new MonitoringFolderSearchOptions()
                        : (MonitoringFolderSearchOptions) ViewState["SearchOptions"];
            }
            set { ViewState["SearchOptions"] = value; }
        }

        /// <summary>
        /// The maximum entries to show by the search
        /// </summary>
        private int SearchMaxResult
        {
            // Resolves the result limit in priority order: the all-results radio, then a posted
            // hidSearchAdvReturnAll of "true" (both give -1), then a positive text box value, then
            // a positive posted count, then a positive cookie value, and finally 1000. For
            // example, text "abc", posted count "50" and cookie "200" give 50.
            get
            {
                if (rdFindAllResult.Checked) return -1;
                if (Request.Form["hidSearchAdvReturnAll"] != null &&
                    Request.Form["hidSearchAdvReturnAll"].ToLower().Equals("true"))
                    return -1;
                if (IsInt(txtFindMaxEntry.Text) && Convert.ToInt32(txtFindMaxEntry.Text) > 0)
                    return Convert.ToInt32(txtFindMaxEntry.Text);
                if (IsInt(Request.Form["hidSearchAdvReturnCount"]) &&
                    Convert.ToInt32(Request.Form["hidSearchAdvReturnCount"]) > 0)
                    return Convert.ToInt32(Request.Form["hidSearchAdvReturnCount"]);
                if (Request.Cookies["MaxEntry"] != null && IsInt(Request.Cookies["MaxEntry"].Value) &&
                    Convert.ToInt32(Request.Cookies["MaxEntry"].Value) > 0)
                    return Convert.ToInt32(Request.Cookies["MaxEntry"].Value);
                return 1000;
            }
            // Only positive values are stored. The cookie is set to expire at DateTime.MaxValue so
            // it lasts across sessions, and 0 or negative values leave the existing cookie
            // unchanged.
            set
            {
                if (value > 0)
                {
                    Response.Cookies["MaxEntry"].Expires = DateTime.MaxValue;
                    Response.Cookies["MaxEntry"].Value = value.ToString();
                }
            }
        }

        /// <summary>
        /// The messages queried by the search
        /// </summary>
        private IList<IMonitoringFolderItem> SessionSearchResults
        {
            // A null value means no search is active. DisplayQuarantinedItems uses that to choose
            // between live folder paging and the cached search results.
            get
            {
                if (Session["CacheMessages"] != null) return (IList<IMonitoringFolderItem>) Session["CacheMessages"];
                return null;
            }
            set { Session["CacheMessages"] = value; }
        }

        /// <summary>
        /// Column name as a string, kept in Session. Page_Load maps it onto SortType, and
        /// Page_PreRender echoes it to the hidden field.
        /// </summary>
        protected string AdminQSortColumn
        {
            get
            {
                if (Session["AQSortColumn"] != null) return Session["AQSortColumn"].ToString();
                else return "Date";
            }
            set { Session["AQSortColumn"] = value; }
        }

        /// <summary>
        /// "default" maps to descending in Page_Load, and any other string maps to ascending.
        /// </summary>
        protected string AdminQSortOrder
        {
            get
            {
                if (Session["AQSortOrder"] != null) return Session["AQSortOrder"].ToString();
                else return "default";
            }
            set { Session["AQSortOrder"] = value; }
        }

        #region Event Handlers

        /// <summary>
        /// Runs on every request. Localization and user-control wiring happen each time, while data
        /// loading and state restoration are limited to first loads. On postbacks the event
        /// handlers rebind the grid.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Clear caches
            Session["CacheHistoryMessages"] = null;
            Session["CacheEvents"] = null;
            // Sets base-class flags for this request. IsForAdminPage is true only for independent
            // admins.
            SimpleUserMode = false;
            IsForAdminPage = CurrentUserPermissions.Type == AdminUserPermissionsTypeEnum.IndependentAdmins;
            LastVisitedPage = "Admin.aspx";
            ActiveLink = "Admin";
            QuariTo.Common.IDomainUser currentUser = (QuariTo.Common.IDomainUser) Session["CurrentUser"];
            // The status bar is filled before the null check, so it is simply left unset when no
            // user is in Session.
            if (currentUser != null) statusBar.LoggedUser.Text = string.Format("{0}\\{1}", currentUser.Domain, currentUser.User);
            // The search user control calls DoFreeTextSearch through this delegate. It is assigned
            // on every request so the callback is in place during postback events.
            UserCntlSearch1.SearchMethod = new delegateDoSearch(DoFreeTextSearch);
            //Select the culture
            SetCulture();
            hidCurrentLanguage.Value = CurrentLanguage;
            ResourceUtils ru = new ResourceUtils((System.Resources.ResourceManager) Application["RM"]);
            // Without a session user, the request is logged and redirected to the error page.
            // Response.Redirect with true ends the response at that point.
            if (currentUser == null)
            {
                LogUtils.LogToFile("ERROR: No user name found in session");
                ErrorMessage = ru.GetString("NoRightsView");

                Response.Redirect("Error.aspx", true);
                return;
            }
            //set the localization
            lblPageTitle.InnerText = ru.GetString("PageTitle_Admin");
            lblSelectFolder.Text = ru.GetString("lbl_SelectFolder");
            lblNoMessagesFound.InnerText = ru.GetString("lbl_NoMessages");
            lblNoMessagesFound.Visible = false;

            #region Grid
            //Top paging
            customActionTop.MultiView.ActiveViewIndex = 0;
            navigatorTop.MultiView.ActiveViewIndex = 0;
            // Fills the control's extra-actions list. The bottom toolbar is filled the same way
            // below.
            LoadActionsListEx(customActionTop.MoreActions);
            lblMessages.Text = ru.GetString("lbl_Messages");
            lblOf.Text = ru.GetString("lbl_Of");

            //Bottom paging
            customActionBottom.MultiView.ActiveViewIndex = 0;
            navigatorBottom.MultiView.ActiveViewIndex = 0;
            LoadActionsListEx(customActionBottom.MoreActions);
            lblMessages2.Text = ru.GetString("lbl_Messages");
            lblOf2.Text = ru.GetString("lbl_Of");
            #endregion

            #region AdvanceSearch
            lblSender.Text = ru.GetString("lbl_Sender");
            lblRecipient.Text = ru.GetString("lbl_Recipient");
            lblCC.Text = ru.GetString("lbl_CC");
            lblSubject.Text = ru.GetString("lbl_Subject");
            lblAttachment.Text = ru.GetString("lbl_Attachment");
            lblFilterByDate.InnerHtml = ru.GetString("grp_FilterByDate");
            lblDateFrom.Text = ru.GetString("lbl_DateFrom");
            lblDateTo.Text = ru.GetString("lbl_DateTo");
            lblSearchRecursive.Text = ru.GetString("lbl_IncludeSubFolders");

            lblFilterByLocation.InnerHtml = ru.GetString("grp_FilterByLocation");
            lblSearchFolder.Text = ru.GetString("lbl_Folder");

            lblFilterByQuantity.InnerHtml = ru.GetString("grp_FilterByQuantity");
            lblFindMaxEntry.Text = ru.GetString("lbl_FindOnlyTheFirst");
            lblFindAllResults.Text = ru.GetString("lbl_FindAllResults");
            lblResults.Text = ru.GetString("lbl_Results");
            valFromDate.ErrorMessage = ru.GetString("Error_Invalid_From");
            valToDate.ErrorMessage = ru.GetString("Error_Invalid_To");
            valMaxEntries.ErrorMessage = ru.GetString("Error_InvalidMaxEntry");
            btnAdvFind.Text = ru.GetString("Btn_Find");
            btnAdvFindClear.Value = ru.GetString("Btn_FindClear");
            btnAdvFindClose.Value = ru.GetString("Btn_FindClose");
            #endregion

            //Put in a hidden field the culture, so that we can use all the date stuff in javascript
            //Put in a hidden field the message to show when trying to take action on no messages (in javascript, so can't ask for the value)
            hidDateFormat.Value = CurrentDateFormat;
            hidMessageNoMessagesSelected.Value = ru.GetString("NoSelectedMessage");
            // Client script receives the page size so that it can page or number rows consistently
            // with the server.
            hidPageSize.Value = PageSize.ToString();
            // The permission check, folder loading and state restoration run only on a first
            // request. Postbacks keep the control state from ViewState instead.
            if (!IsPostBack)
            {
                ConnectToMonitorObject();
                //Only Admins are allowed to view in the page
                if (CurrentUserPermissions.Type != AdminUserPermissionsTypeEnum.IndependentAdmins)
                {
                    // Non-admins are sent to the regular manager page. The true argument ends the
                    // response, so nothing below runs for them.
                    Response.Redirect("WebManager.aspx", true);
                }
                //Load the list of folders
                LoadFolderListEx(cmbFolderList);
                LoadFolderListEx(cmbsearchFolder);
                // A handled query string wins. Otherwise the folder comes from the posted hidden
                // field, then from Session, and if neither holds an integer the dropdown keeps the
                // selection LoadFolderListEx gave it.
                if (!ProcessQueryString())
                {
                    if (IsInt(Request.Form["hidSelectedFolderFilter"]))
                        SelectedFolder = Convert.ToInt32(Request.Form["hidSelectedFolderFilter"]);
                    else if (IsInt(Session["SelectedFolder"]))
                        SelectedFolder = Convert.ToInt32(Session["SelectedFolder"]);
                }
                // Adds a client-side click handler that calls the page script's SetCookieValue
                // with these two arguments.
                rdFindMaxEntry.Attributes.Add("onclick", "SetCookieValue('txtMAxEntry','MaxEntry')");
                // This runs before the posted search fields below are applied, so it reflects the
                // radio default, any posted values or the cookie, and otherwise 1000.
                txtFindMaxEntry.Text = SearchMaxResult.ToString();
                //Restores the search conditions
                if (Request.Form["hidSearchFreeTextSearch"] != null)
                    UserCntlSearch1.SearchText =
                        hidSearchFreeTextSearch.Value = Request.Form["hidSearchFreeTextSearch"];
                // A posted cancel flag discards cached search results, so the list goes back to
                // plain folder contents.
                if (Request.Form["hidSearchAdvCancel"] != null && Request.Form["hidSearchAdvCancel"].ToLower() == "true")
                {
                    SessionSearchResults = null;
                }
                if (Request.Form["hidSearchAdvShow"] != null)
                {
                    hidSearchAdvShow.Value = Request.Form["hidSearchAdvShow"];
                    // Reopens the advanced panel only when the posted flag is "true"; other values
                    // leave its markup default.
                    if (hidSearchAdvShow.Value.ToLower() == "true") advancedsearch.Style["display"] = "block";
                }
                if (Request.Form["hidSearchAdvSender"] != null)
                    txtSearchSender.Text = hidSearchAdvSender.Value = Request.Form["hidSearchAdvSender"];
                if (Request.Form["hidSearchAdvRecipient"] != null)
                    txtSearchRecipient.Text = hidSearchAdvRecipient.Value = Request.Form["hidSearchAdvRecipient"];
                if (Request.Form["hidSearchAdvCc"] != null)
                    txtSearchCC.Text = hidSearchAdvCc.Value = Request.Form["hidSearchAdvCc"];
                if (Request.Form["hidSearchAdvSubject"] != null)
                    txtSearchSubject.Text = hidSearchAdvSubject.Value = Request.Form["hidSearchAdvSubject"];
                if (Request.Form["hidSearchAdvAttachment"] != null)
                    txtSearchAttachment.Text = hidSearchAdvAttachment.Value = Request.Form["hidSearchAdvAttachment"];
                if (Request.Form["hidSearchAdvDateFrom"] != null)
                    txtSearchDateFrom.Text = hidSearchAdvDateFrom.Value = Request.Form["hidSearchAdvDateFrom"];
                if (Request.Form["hidSearchAdvDateTo"] != null)
                    txtSearchDateTo.Text = hidSearchAdvDateTo.Value = Request.Form["hidSearchAdvDateTo"];
                // Restores the advanced-search folder selection, using the same folder ids that
                // LoadFolderListEx put into the select.
                if (Request.Form["hidSearchAdvFolder"] != null)
                                       cmbsearchFolder.Value = hidSearchAdvFolder.Value = Request.Form["hidSearchAdvFolder"];
                if (Request.Form["hidSearchAdvFldRecursive"] != null)
                {
                    hidSearchAdvFldRecursive.Value = Request.Form["hidSearchAdvFldRecursive"];
                    // Any value other than "true", compared case-insensitively, leaves the
                    // checkbox unchecked.
                    chkSearchRecursive.Checked = hidSearchAdvFldRecursive.Value.ToLower().Equals("true");
                }
                // Only one radio ends up checked: "true" selects all results, and anything else
                // selects the max-entry option.
                if (Request.Form["hidSearchAdvReturnAll"] != null)
                {
                    hidSearchAdvReturnAll.Value = Request.Form["hidSearchAdvReturnAll"];
                    if (hidSearchAdvReturnAll.Value.ToLower().Equals("true"))
                        rdFindAllResult.Checked = true;
                    else rdFindMaxEntry.Checked = true;
                }
                // A posted integer count replaces the text box value and is also written to the
                // cookie through the setter, which keeps only positive counts.
                if (IsInt(Request.Form["hidSearchAdvReturnCount"]))
                {
                    txtFindMaxEntry.Text =
                        hidSearchAdvReturnCount.Value = Request.Form["hidSearchAdvReturnCount"];
                    SearchMaxResult = Convert.ToInt32(txtFindMaxEntry.Text);
                }
                // The null-coalescing operator keeps the Session value when the field is not
                // posted, so the sort survives plain navigations.
                AdminQSortColumn = Request.Form["hidCurrentSortColumn"] ?? AdminQSortColumn;
                AdminQSortOrder = Request.Form["hidCurrentSortOrder"] ?? AdminQSortOrder;

                //Define the sort order
                if (AdminQSortOrder.Equals("default")) SortDirection = GenericSortDirectionEnum.Descendant;
                else SortDirection = GenericSortDirectionEnum.Ascendant;
                // "Recipient" and "Recipients" both map to the same column. Any unrecognised name
                // resets to newest first: for example, column "Size" with order "asc" gives Date
                // and Descendant. The Session string itself is left as posted.
                switch (AdminQSortColumn)
                {
                    case "Date":
                        SortType = MonitoringFolderItemSortColumnEnum.Date;
                        break;
                    case "Sender":
                        SortType = MonitoringFolderItemSortColumnEnum.Sender;
                        break;
                    case "Recipient":
                    case "Recipients":
                        SortType = MonitoringFolderItemSortColumnEnum.Recipients;
                        break;
                    case "Subject":
                        SortType = MonitoringFolderItemSortColumnEnum.Subject;
                        break;
                    case "Folder":
                        SortType = MonitoringFolderItemSortColumnEnum.MonitoringFolderName;
                        break;
                    default:
                        SortType = MonitoringFolderItemSortColumnEnum.Date;
                        SortDirection = GenericSortDirectionEnum.Descendant;
                        break;
                }
                // A first load always starts at page 1, whatever page Session remembered.
                CurrentPage = 1;
                DisplayQuarantinedItems();
            }
        }

        #region Custom actions

        /// <summary>
        /// Runs last before render so that the hidden sort fields hold the final Session values,
        /// including any changed during postback events.
        /// </summary>
        protected void Page_PreRender(object sender, EventArgs e)
        {
            hidCurrentSortColumn.Value = AdminQSortColumn;
            hidCurrentSortOrder.Value = AdminQSortOrder;
        }

        /// <summary>
        /// Only the header row is handled. Its first control must be a LiteralControl whose text
        /// contains the %GRIDHEADER_...% tokens; otherwise the cast fails.
        /// </summary>
        private void rpt_ItemCreated(object sender, RepeaterItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Header)
            {
                SetCulture();
                ResourceUtils ru = new ResourceUtils((System.Resources.ResourceManager) Application["RM"]);
                // Each Replace returns a new string that is written back, so all five tokens are
                // substituted in turn.
                LiteralControl ctrl = (LiteralControl) e.Item.Controls[0];
                ctrl.Text = ctrl.Text.Replace("%GRIDHEADER_DATE%", ru.GetString("ColumnHeader_Date"));
                ctrl.Text = ctrl.Text.Replace("%GRIDHEADER_SENDER%", ru.GetString("ColumnHeader_Sender"));
                ctrl.Text = ctrl.Text.Replace("%GRIDHEADER_RECIPIENT%", ru.GetString("ColumnHeader_Recipient"));
                ctrl.Text = ctrl.Text.Replace("%GRIDHEADER_SUBJECT%", ru.GetString("ColumnHeader_Subject"));
                ctrl.Text = ctrl.Text.Replace("%GRIDHEADER_FOLDER%", ru.GetString("ColumnHeader_Folder"));
            }
        }

        /// <summary>
        /// Changing folders discards any search, clears the search box and goes back to page 1.
        /// Storing the folder in Session lets a later first-time load restore it.
        /// </summary>
        protected void cmbFolderList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            SessionSearchResults = null;
            CurrentPage = 1;
            UserCntlSearch1.SearchText = "";
            hidSelectedFolderFilter.Value = cmbFolderList.SelectedValue;
            Session["SelectedFolder"] = cmbFolderList.SelectedValue;
            DisplayQuarantinedItems();
        }

        #endregion

        #region Advanced search

        /// <summary>
        /// Runs only when all validators pass, so the date and max-entry fields have already been
        /// checked by valFromDate, valToDate and valMaxEntries.
        /// </summary>
        protected void btnAdvFind_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                // Assigning through the setter stores this new object in ViewState, and the
                // property assignments below modify that stored instance.
                SearchOptions = new MonitoringFolderSearchOptions();
                SearchOptions.Type = MonitoringFolderSearchTypeEnum.Advanced;
                // Every input is mirrored into hidden fields so that the search can be restored by
                // a later first-time load that posts them.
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
                // Blank dates are skipped, leaving those SearchOptions dates at the values the new
                // options object starts with.
                if (txtSearchDateFrom.Text.Trim() != string.Empty)
                    SearchOptions.DateFrom = Convert.ToDateTime(txtSearchDateFrom.Text.Trim());
                if (txtSearchDateTo.Text.Trim() != string.Empty)
                {
                    // If From is later than To, the two are swapped. To is then moved one day
                    // forward, which makes the end date include the whole day. For example, From
                    // day 10 and To day 5 become From day 5 and To day 11.
                    DateTime swap = Convert.ToDateTime(txtSearchDateTo.Text.Trim());
                    if (SearchOptions.DateFrom > swap)
                    {
                        DateTime aux = SearchOptions.DateFrom;
                        SearchOptions.DateFrom = swap;
                        swap = aux;
                    }
                    SearchOptions.DateTo = swap.AddDays(1);
                }
                // Folder "0" leaves MonitoringFolderId unset, so the search covers the whole
                // installation.
                int folderId = Convert.ToInt32(cmbsearchFolder.Value);
                if (folderId != 0) SearchOptions.MonitoringFolderId = folderId;
                SearchOptions.From = txtSearchSender.Text;
                SearchOptions.To = txtSearchRecipient.Text;
                SearchOptions.Cc = txtSearchCC.Text;
                SearchOptions.Subject = txtSearchSubject.Text;
                SearchOptions.Attachments = txtSearchAttachment.Text;
                // The search runs once from offset 0, up to SearchMaxResult items, and the result
                // is cached in Session. Paging and re-sorting then work on that cached list
                // without another search.
                SessionSearchResults = BaseMonitorFolderItems.Search(
                    InstallationId, SearchOptions, null, null, 0, SearchMaxResult, SortType,
                                                                        SortDirection);
                CurrentPage = 1;
                DisplayQuarantinedItems();
            }
        }

        /// <summary>
        /// Its signature matches DoFreeTextSearch so that UserCntlSearch1 can call it back.
        /// </summary>
        private delegate void delegateDoSearch(string freetext);
        /// <summary>
        /// Free Text Search Function
        /// </summary>
        /// <param name="freeText"></param>
        private void DoFreeTextSearch(string freeText)
        {
            // An empty query ends any active search and redisplays the folder contents.
            if (freeText.Length == 0)
            {
                SessionSearchResults = null;        //If search is empty, go back to messages.
                DisplayQuarantinedItems();
                return;
            }
            hidSearchFreeTextSearch.Value = freeText;
            // A free-text search hides the advanced panel and replaces any advanced SearchOptions
            // with a Freetext one.
            advancedsearch.Style["display"] = "none";
            SearchOptions = new MonitoringFolderSearchOptions();
            SearchOptions.Type = MonitoringFolderSearchTypeEnum.Freetext;
            SearchOptions.FreeText = freeText;
            // Uses the same caching and result limit as the advanced search. Only the search type
            // and the free text differ.
            SessionSearchResults = BaseMonitorFolderItems.Search(
                InstallationId, SearchOptions, null, null, 0, SearchMaxResult, SortType,
                                                                    SortDirection);
            CurrentPage = 1;
            DisplayQuarantinedItems();
        }

        #endregion

        #endregion

        /// <summary>
        /// Process the querystring. If action or id are invalid, then it redirects to error page.
        /// </summary>
        /// <returns>True if there is a querystring to process, false otherwise.</returns>
        private bool ProcessQueryString()
        {
            // Returns true whenever it has acted on a folder or message parameter, including when
            // it redirects. Page_Load then skips restoring the folder from the form or Session.
            SetCulture();
            ResourceUtils ru = new ResourceUtils((System.Resources.ResourceManager) Application["RM"]);
            int folderId = 0;
            Guid messageId = Guid.Empty;
            string action = "";

            if (IsInt(Request.QueryString["folderid"])) folderId = Convert.ToInt32(Request.QueryString["folderid"]);
            // When both parameters are present, "folder" overrides "folderid", because it is read
            // second.
            if (IsInt(Request.QueryString["folder"])) folderId = Convert.ToInt32(Request.QueryString["folder"]);
            if (Request.QueryString["ppid"] != null) messageId = new Guid(Request.QueryString["ppid"]);
            if (Request.QueryString["action"] != null) action = Request.QueryString["action"];

            // A positive folder id that is missing from the dropdown sends the user to the error
            // page. Ids of 0 or less count as absent.
            if (folderId > 0 && cmbFolderList.Items.FindByValue(folderId.ToString()) == null)
            {
                ErrorMessage = ru.GetString("InvalidFolderID");
                Response.Redirect("Error.aspx", true);
                return true;
            }
            // With a folder and no message, the folder is simply selected. With both a folder and
            // a ppid, this branch is skipped and the folder id is ignored after validation.
            if (folderId > 0 && messageId.Equals(Guid.Empty))
            {
                SelectedFolder = folderId;
                return true;
            }
            if (!messageId.Equals(Guid.Empty))
            {
                IMonitoringFolderItem msg = GetMessageFromID(messageId);

                // A message that cannot be found, or that already has Deliver status, cannot be
                // acted on, so both cases show the same error.
                if (msg == null || msg.Status == MonitoringFolderStatusEnum.Deliver)
                {
                    ErrorMessage = ru.GetString("NoMessageToDisplay");
                    Response.Redirect("Error.aspx", true);
                    return true;
                }

                ISimpleMonitoringFolder folder = AllMonitoringFolderList.Get(msg.MonitoringFolderId);
                if (folder == null)
                {
                    ErrorMessage = ru.GetString("NoMessageToDisplay");
                    Response.Redirect("Error.aspx", true);
                    return true;
                }

                // Maps the query-string action onto a confirmation action. An empty action opens
                // the message detail page instead, and an unknown one goes to the error page.
                PPE_MoreActions.Actions a = PPE_MoreActions.Actions.None;
                switch (action)
                {
                    case "deliver":
                        {
                            a = PPE_MoreActions.Actions.Deliver;
                            break;
                        }
                    case "delete":
                        {
                            a = PPE_MoreActions.Actions.Delete;
                            break;
                        }
                    case "deliverandwhite":
                        {
                            a = PPE_MoreActions.Actions.DeliverandWhite;
                            break;
                        }
                    case "deleteandblack":
                        {
                            a = PPE_MoreActions.Actions.DeleteandBlack;
                            break;
                        }
                    case "":
                        {
                            Response.Redirect("MessageDetail.aspx?PPID=" + messageId, true);
                            return true;
                        }
                    default:
                        {
                            ErrorMessage = ru.GetString("InvalidAction");

                            Response.Redirect("Error.aspx", true);
                            return true;
                        }
                }
                //Ask for confirmation
                List<object> msgList = new List<object> {msg};
                PPE_MoreActions.ActionEventArgs e2 = new PPE_MoreActions.ActionEventArgs(msgList, a);
                ShowConfirmation(e2);

                return true;
            }
            // Reached only when neither a positive folder id nor a ppid was supplied.
            return false;
        }

        #region Action handlers in the grid
        /// <summary>
        /// Runs before OnInit and Page_Load. All five events of both action toolbars go to one
        /// handler, which decides what to do from the posted hidAction value.
        /// </summary>
        protected override void OnPreInit(EventArgs e)
        {
            //Init the actions in the header.
            customActionTop.Deliver += CustomActionDeliver;
            customActionTop.DeliverWhiteList += CustomActionDeliver;
            customActionTop.Delete += CustomActionDeliver;
            customActionTop.DeleteBlackList += CustomActionDeliver;
            customActionTop.ChangeAction += CustomActionDeliver;

            customActionBottom.Deliver += CustomActionDeliver;
            customActionBottom.DeliverWhiteList += CustomActionDeliver;
            customActionBottom.Delete += CustomActionDeliver;
            customActionBottom.DeleteBlackList += CustomActionDeliver;
            customActionBottom.ChangeAction += CustomActionDeliver;

            // First and Previous are disabled on page 1. SetNavigatorControl later sets them
            // again, together with Next and Last, once the item count is known.
            navigatorTop.PrevButton.Enabled = navigatorTop.FirstButton.Enabled =
            navigatorBottom.PrevButton.Enabled = navigatorBottom.FirstButton.Enabled = (CurrentPage != 1);

            // Each navigator receives the Session page before any postback event handler changes
            // it.
            navigatorTop.CurrentPage = CurrentPage;
            navigatorTop.Reload += NavigatorReload;

            navigatorBottom.CurrentPage = CurrentPage;
            navigatorBottom.Reload += NavigatorReload;
            base.OnPreInit(e);
        }

        /// <summary>
        /// Handles the prepare of the actions that the grid requires
        /// </summary>
        private void CustomActionDeliver(object sender, EventArgs e)
        {
            // Does nothing unless both the action code and the selected-message list were posted
            // with content.
            if (Request.Form["hidAction"] != null && Request.Form["hidAction"].Length > 0 &&
                Request.Form["hidSelectedMessages"] != null && Request.Form["hidSelectedMessages"].Length > 0)
            {
                // Each comma-separated entry must be a GUID string, because it is passed directly
                // to the Guid constructor.
                string[] messages = Request.Form["hidSelectedMessages"].Split(",".ToCharArray());
                List<object> itemList = new List<object>();
                foreach (string msgId in messages)
                {
                    // With "all folders" selected (0), the item is looked up across the
                    // installation. Otherwise the lookup is limited to the selected folder.
                    IMonitoringFolderItem item = SelectedFolder == 0
                                                     ? BaseMonitorFolderItems.GetItem(InstallationId, new Guid(msgId))
                                                     : BaseMonitorFolderItems.GetItem(SelectedFolder, new Guid(msgId));
                    // A missing or already-delivered item is skipped. If a search is active, it is
                    // re-run first so the cached list drops such items. The grid is then redrawn,
                    // once for each skipped item.
                    if (item == null || item.Status == MonitoringFolderStatusEnum.Deliver)
                    {
                        if (SessionSearchResults != null)
                        SessionSearchResults = BaseMonitorFolderItems.Search(
                            InstallationId, SearchOptions, null, null, 0, SearchMaxResult, SortType,
                                                                                SortDirection);
                        DisplayQuarantinedItems();  //Refresh the content if the message doesn't exist.
                    }
                    else
                    {
                        itemList.Add(item);
                    }
                }

                if (itemList.Count > 0) //Don't take any action if no messages were selected.
                {
                    // Maps the posted code onto the action passed to ShowConfirmation. For
                    // example, "Deliver+WLEM" becomes DeliverandWhite. An unrecognised code leaves
                    // the selection untouched.
                    switch (Request.Form["hidAction"])
                    {
                        case "Deliver":
                            {
                                PPE_MoreActions.ActionEventArgs e2 = new PPE_MoreActions.ActionEventArgs(itemList,
                                             PPE_MoreActions.Actions.Deliver);
                                ShowConfirmation(e2);
                                break;
                            }
                        case "Deliver+WLEM":
                            {
                                PPE_MoreActions.ActionEventArgs e2 = new PPE_MoreActions.ActionEventArgs(itemList,
                                         PPE_MoreActions.Actions.DeliverandWhite);
                                ShowConfirmation(e2);
                                break;
                            }
                        case "Delete":
                            {
                                PPE_MoreActions.ActionEventArgs e2 = new PPE_MoreActions.ActionEventArgs(itemList, 
                                PPE_MoreActions.Actions.Delete);
                                ShowConfirmation(e2);
                                break;
                            }
                        case "Delete+BLEM":
                            {
                                PPE_MoreActions.ActionEventArgs e2 = new PPE_MoreActions.ActionEventArgs(itemList,
                                         PPE_MoreActions.Actions.DeleteandBlack);
                                ShowConfirmation(e2);
                                break;
                            }
                        case "WLEM":
                            {
                                PPE_MoreActions.ActionEventArgs e2 = new PPE_MoreActions.ActionEventArgs(itemList,
                                         PPE_MoreActions.Actions.AddEmailToWhite);
                                ShowConfirmation(e2);
                                break;
                            }
                        case "WLDN":
                            {
                                PPE_MoreActions.ActionEventArgs e2 = new PPE_MoreActions.ActionEventArgs(itemList,
                                         PPE_MoreActions.Actions.AddDomainToWhite);
                                ShowConfirmation(e2);
                                break;
                            }
                        case "WLIP":
                            {
                                PPE_MoreActions.ActionEventArgs e2 = new PPE_MoreActions.ActionEventArgs(itemList,
                                         PPE_MoreActions.Actions.AddIPToWhite);
                                ShowConfirmation(e2);
                                break;
                            }
                        case "BLEM":
                            {
                                PPE_MoreActions.ActionEventArgs e2 = new PPE_MoreActions.ActionEventArgs(itemList,
                                         PPE_MoreActions.Actions.AddEmailToBlack);
                                ShowConfirmation(e2);
                                break;
                            }
                        case "BLDN":
                            {
                                PPE_MoreActions.ActionEventArgs e2 = new PPE_MoreActions.ActionEventArgs(itemList,
                                         PPE_MoreActions.Actions.AddDomainToBlack);
                                ShowConfirmation(e2);
                                break;
                            }
                        case "BLIP":
                            {
                                PPE_MoreActions.ActionEventArgs e2 = new PPE_MoreActions.ActionEventArgs(itemList,
                                         PPE_MoreActions.Actions.AddIPToBlack);
                                ShowConfirmation(e2);
                                break;
                            }
                        case "D2O":
                            {
                                PPE_MoreActions.ActionEventArgs e2 = new PPE_MoreActions.ActionEventArgs(itemList,
                                         PPE_MoreActions.Actions.DeliverToOther);
                                ShowConfirmation(e2);
                                break;
                            }
                        case "M2O":
                            {
                                PPE_MoreActions.ActionEventArgs e2 = new PPE_MoreActions.ActionEventArgs(itemList,
                                         PPE_MoreActions.Actions.MoveToFolder);
                                ShowConfirmation(e2);
                                break;
                            }
                    }
                }
            }
        }
        #endregion

        #region Load folders information

        /// <summary>
        /// Uses cached search results when a search is active. Otherwise it counts and pages items
        /// from the selected folder, or from the whole installation when the folder is 0, and
        /// updates both pagination bars.
        /// </summary>
        protected void DisplayQuarantinedItems()
        {
            if (SessionSearchResults != null) //If there are search results use them.
            {
                DisplayCachedQuarantinedItems();
                return;
            }
            advancedsearch.Style["display"] = "none";
            // The total count comes from the same folder scope as the items fetched below, so the
            // shown range and the page count agree.
            int totalCount = SelectedFolder > 0
                                 ? BaseMonitorFolderItems.ItemCount(InstallationId, SelectedFolder, null, null)
                                 : BaseMonitorFolderItems.ItemCount(InstallationId, null, null);
            // A posted page request overrides the Session page, with anything below 1 raised to 1.
            if (IsInt(Request.Form["hidRequestedPage"])) CurrentPage =
                Math.Max(1, Convert.ToInt32(Request.Form["hidRequestedPage"]));
            // With PageSize 20, page 3 and 45 items, start is 41 and end is 45. With 0 items, both
            // are 0.
            int endIndex = Math.Min(CurrentPage*PageSize, totalCount);
            int startIndex = totalCount > 0 ? (CurrentPage - 1)*PageSize + 1 : 0;
            lblStartIndex.Text = startIndex.ToString();
            lblStartIndex2.Text = startIndex.ToString();
            lblEndIndex.Text = endIndex.ToString();
            lblEndIndex2.Text = endIndex.ToString();
            lblTotalMsg.Text = totalCount.ToString();
            lblTotalMsg2.Text = totalCount.ToString();

            // Passing the value through the setter copies the dropdown's current value into
            // hidSelectedFolderFilter.
            SelectedFolder = SelectedFolder;
            IList<IMonitoringFolderItem> folderItems = null;

            // The offset is (CurrentPage - 1) * PageSize, so page 3 at size 20 skips 40 items.
            if (SelectedFolder == 0)
                folderItems = BaseMonitorFolderItems.Items(InstallationId, null, null, (CurrentPage - 1)*PageSize,
                                                           PageSize, SortType, SortDirection);
            else
                folderItems = BaseMonitorFolderItems.Items(InstallationId, SelectedFolder, null, null,
                                                           (CurrentPage - 1)*PageSize, PageSize, SortType,
                                                           SortDirection);

            // Stores a separate copy of just the items on the displayed page.
            SessionMessagesKey = new List<IMonitoringFolderItem>(folderItems);

            // The grid is hidden only when page 1 is empty. An empty later page, such as one
            // requested past the end, still shows the grid and its navigators.
            if (CurrentPage == 1 && folderItems.Count == 0)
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
            rpt.DataSource = folderItems;
            rpt.DataBind();
        }

        /// <summary>
        /// Set the values of the top and bottom navigators
        /// </summary>
        private void SetNavigatorControl(int totalCount)
        {
            // Next and Last stay enabled while items remain past this page. With PageSize 20, page
            // 2 and 45 items, 40 < 45, and LastPage becomes 45 / 20 + 1 = 3. With exactly 40 items
            // they are disabled, and Session["LastPage"] is not updated.
            navigatorTop.PrevButton.Enabled = navigatorTop.FirstButton.Enabled = navigatorBottom.PrevButton.Enabled = navigatorBottom.FirstButton.Enabled = (CurrentPage != 1);
            if (CurrentPage*PageSize < totalCount)
            {
                navigatorTop.NextButton.Enabled = navigatorTop.LastButton.Enabled = true;
                navigatorBottom.NextButton.Enabled = navigatorBottom.LastButton.Enabled = true;
                Session["LastPage"] = totalCount%PageSize == 0 ? totalCount/PageSize : (totalCount/PageSize + 1);
            }
            else
            {
                navigatorTop.NextButton.Enabled = navigatorTop.LastButton.Enabled = false;
                navigatorBottom.NextButton.Enabled = navigatorBottom.LastButton.Enabled = false;
            }
        }

        /// <summary>
        /// Both navigators raise Reload after changing the page. The page to show is taken from the
        /// posted hidRequestedPage inside the display methods.
        /// </summary>
        private void NavigatorReload(object sender, EventArgs e)
        {
            DisplayQuarantinedItems();
        }

        /// <summary>
        /// Display the cached items of the search.
        /// </summary>
        private void DisplayCachedQuarantinedItems()
        {
            {
                // DisplayQuarantinedItems hides the advanced panel only on its live path, so the
                // panel's visibility is restored here from the posted flag.
                if (Request.Form["hidSearchAdvShow"] != null)
                {
                    hidSearchAdvShow.Value = Request.Form["hidSearchAdvShow"];
                    if (hidSearchAdvShow.Value.ToLower() == "true") advancedsearch.Style["display"] = "block";
                }
                if (IsInt(Request.Form["hidRequestedPage"])) CurrentPage =
                    Math.Max(1, Convert.ToInt32(Request.Form["hidRequestedPage"]));
                // The total is the size of the whole cached result, not a database count, so it is
                // capped by the SearchMaxResult used when the search ran.
                int totalCount = SessionSearchResults.Count;
                int endIndex = Math.Min(CurrentPage*PageSize, totalCount);
                int startIndex = totalCount > 0 ? (CurrentPage - 1)*PageSize + 1 : 0;
                lblStartIndex.Text = startIndex.ToString();
                lblStartIndex2.Text = startIndex.ToString();
                lblEndIndex.Text = endIndex.ToString();
                lblEndIndex2.Text = endIndex.ToString();
                lblTotalMsg.Text = totalCount.ToString();
                lblTotalMsg2.Text = totalCount.ToString();

                SelectedFolder = SelectedFolder;
                // The full cached list is re-sorted with the current SortType and SortDirection on
                // every render, then cut to one page. A change of sort therefore takes effect
                // without searching again.
                IList<IMonitoringFolderItem> folderItems = BaseMonitorFolderItems.CutList(
                    BaseMonitorFolderItems.SortList(InstallationId, SessionSearchResults, SortType, SortDirection),
                    (CurrentPage - 1)*PageSize, PageSize);

                SessionMessagesKey = new List<IMonitoringFolderItem>(folderItems);

                if (CurrentPage == 1 && folderItems.Count == 0)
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
                rpt.DataSource = folderItems;
                rpt.DataBind();
            }
        }
        #endregion

        #region Web Form Designer generated code

        /// <summary>
        /// Event wiring must be in place before the page's later lifecycle events, so it is done in
        /// OnInit.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// rpt_ItemCreated and Page_PreRender are attached explicitly here; they run through these
        /// subscriptions.
        /// </summary>
        private void InitializeComponent()
        {
            rpt.ItemCreated += new RepeaterItemEventHandler(rpt_ItemCreated);
            this.PreRender += new EventHandler(Page_PreRender);
        }

        #endregion
    }
}
