/*
 * Shows the event history to administrators, with paging, sorting, free-text search, advanced
 * search, and an action that sends the IPs of selected events to blacklist confirmation. The page
 * number, cached search results and sort column/order strings live in the session, while the sort
 * enums live in ViewState. On a first request, Page_Load reads hidden form fields to restore the
 * search state, maps the sort strings to enums, resets to page 1 and calls DisplayEventHistory.
 * That method pages straight from BaseEventList when no search is cached. Otherwise
 * DisplayCachedEventHistoryEx sorts and slices the cached list. Both paths finish in
 * SetNavigatorControl.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Runtime.Remoting;
using QuariTo.Common;
using QuariTo.Logging;
using QuariTo.AlbeNix.Email.Data.Common;
using System.Collections.Generic;

namespace QuariTo.AlbeNix.Email.WebManager
{
	/// <summary>
    /// Event History page
	/// </summary>
	public class EventHistory : PPE_CommonClass
	{
		protected UserCntlLinkTable UserCntlLinkTable1;
		protected UserCntlSearch UserCntlSearch1;
		protected HtmlGenericControl lblPageTitle;
		protected HtmlInputHidden hidCurrentSortColumn, hidCurrentSortOrder, hidSearchFreeTextSearch, hidSearchAdvShow, hidSearchAdvCancel;
		protected HtmlInputHidden hidSearchAdvEvent, hidSearchAdvType, hidSearchAdvDateFrom, hidSearchAdvDateTo, hidMessageNoMessagesSelected;
		protected HtmlInputHidden hidPageSize, hidCurrentLanguage, hidDateFormat;
		protected HtmlForm Form1;
		protected UserCntlLinkTable userMenu;
		protected ValidationSummary ValSummary;
		protected HtmlGenericControl advancedsearch, lblFilterByDate;
		protected Label lblDateFrom;
		protected TextBox txtSearchDateFrom;
		protected Label lblDateTo;
		protected TextBox txtSearchDateTo;
		protected HtmlGenericControl lblFilterByEvent;
		protected Label lblEvent;
		protected TextBox txtSearchEvent;
		protected Label lblEventType;
		protected HtmlSelect cmbSearchEventType;
		
		protected CompareValidator valFromDate;
		protected CompareValidator valToDate;
		protected HtmlInputButton btnAdvFindClear;
		protected HtmlInputButton btnAdvFindClose;
		protected Button btnAdvFind;
		
		protected
		HtmlGenericControl gridTopPagination, gridBottomPagination;
		protected
		UserControls.CustomActionUserControl customActionTop, customActionBottom;
		protected
		Label lblMessages, lblStartIndex, lblNoMessagesSeparator, lblEndIndex, lblOf, lblTotalMsg;
		protected  
		Label lblMessages2, lblStartIndex2, lblNoMessagesSeparator2, lblEndIndex2, lblOf2, lblTotalMsg2;
		protected
		UserControls.NavigatorUserControl navigatorTop, navigatorBottom;
		protected
		Repeater rpt;
		protected 
		HtmlGenericControl lblNoMessagesFound;
		
		protected
		UserControls.StatusBarUserControl statusBar;
		
		private int CurrentPage
		{
			// Number of the current history page. Default = 1.
			get
			{
				int currentPage = 0;
				try
				{
					// Convert.ToInt32 turns a missing entry into 0, and any conversion error is
					// swallowed. Both cases fall through to page 1.
					currentPage = Convert.ToInt32(Session["CurrentPageNo"]);
				}
				catch
				{
				}
				if (currentPage != 0) 
				{
					return currentPage;
				}
				else 
				{
					return 1;
				}
			}
			set
			{
				Session["CurrentPageNo"] = value;
			}
		}
		
		private EventSortColumnEnum SortType
		{
			// Sort column of the current event history
			get
			{
				// Without a stored value the list sorts by date, and the matching SortDirection
				// default is descending, so newest events come first.
				return this.ViewState["SortType"] != null
				? (EventSortColumnEnum)this.ViewState["SortType"]
				: EventSortColumnEnum.Date;
			}
			set
			{
				this.ViewState["SortType"] = value;
			}
		}
		
		
		private GenericSortDirectionEnum SortDirection
		{
			// Sort direction of the current event history
			get
			{
				return this.ViewState["SortDirection"] != null
				? (GenericSortDirectionEnum)this.ViewState["SortDirection"]
				: GenericSortDirectionEnum.Descending;
			}
			set
			{
				this.ViewState["SortDirection"] = value;
			}
		}
		
		
		private IList<IEventEx> SessionSearchResults
		{
			// Event history search results
			get
			{
				// A null value means no search is active. DisplayEventHistory then reads straight
				// from BaseEventList instead of this cached list.
				return (Session["CacheEvents"] != null)
				? (IList<IEventEx>)Session["CacheEvents"]
				: null;
			}
			set
			{
				Session["CacheEvents"] = value;
			}
		}
		
		
		protected string EventHistorySortColumn
		{
			get
			{
				// The column name is kept as a string in the session so it survives across pages.
				// Page_Load maps it to SortType, and PreRender writes it to a hidden field.
				return (this.Session["EHSortColumn"] != null)
				? Session["EHSortColumn"].ToString()
				: "Date";
			}
			set
			{
				Session["EHSortColumn"] = value;
			}
		}
		
		protected string EventHistorySortOrder
		{
			get
			{
				// "default" stands for descending; Page_Load reads any other value as ascending.
				return (this.Session["EHSortOrder"] != null)
				? Session["EHSortOrder"].ToString()
				: "default";
			}
			set
			{
				Session["EHSortOrder"] = value;
			}
		}
		
		/// <summary>
		/// Has the signature the free-text search control expects for its SearchMethod callback.
		/// </summary>
		delegate void delegateDoSearch(string s);
		
		// Events Handlers
		protected void Page_Load(object sender, System.EventArgs e)
		{
            // Drops the session entries under these keys on every request to this page.
            Session["CacheMessages"] = null;
            Session["CacheHistoryMessages"] = null;
            
            // Check if user is allowed to see this page
			IsForAdminPage = (CurrentUserPermissions.Type == AdminUserPermissionsTypeEnum.Administrator);
			LastVisitedPage = "EventHistory.aspx";
            
            // Set the active hyperlink
            ActiveLink = "EventHistory";

			// Set the visible items on the page
			IDomainUser user = (IDomainUser)(Session["CurrentUser"]);
			statusBar.LoggedUser.Text = String.Format("{0}\\{1}", user.Domain, user.User);
			// Gives the search control DoFreeTextSearch as its search method.
			UserCntlSearch1.SearchMethod = new delegateDoSearch(DoFreeTextSearch);
			
			// Set all texts with culture settings
			SetCulture();
			hidCurrentLanguage.Value = CurrentLanguage;
			ResourceUtils ru = new ResourceUtils((System.Resources.ResourceManager)this.Application["RM"]);
			lblPageTitle.InnerText = ru.GetString("PageTitle_EventHistory");
			lblNoMessagesFound.InnerText = ru.GetString("lbl_NoEvents");
			lblNoMessagesFound.Visible = false;
			// Both action bars are switched to the same view index, so the top and bottom bars
			// match.
			customActionTop.MultiView.ActiveViewIndex = 2;
			lblMessages.Text = ru.GetString("lbl_Events");
			lblOf.Text = ru.GetString("lbl_Of");
			customActionBottom.MultiView.ActiveViewIndex = 2;
			lblMessages2.Text = ru.GetString("lbl_Events");
			lblOf2.Text = ru.GetString("lbl_Of");
			lblFilterByEvent.InnerHtml = ru.GetString("grp_FilterByEvent");
			lblEvent.Text = ru.GetString("lbl_Event");
			lblEventType.Text = ru.GetString("lbl_EventType");
			lblDateFrom.Text = ru.GetString("lbl_DateFrom");
			lblFilterByDate.InnerHtml = ru.GetString("grp_FilterByDate");
			lblDateTo.Text = ru.GetString("lbl_DateTo");
			btnAdvFind.Text = ru.GetString("Btn_Find");
			btnAdvFindClear.Value  = ru.GetString("Btn_FindClear");
			btnAdvFindClose.Value = ru.GetString("Btn_FindClose");
			valFromDate.ErrorMessage = ru.GetString("Error_Invalid_From");
			valToDate.ErrorMessage = ru.GetString("Error_Invalid_To");			
			// The date format, page size and the "nothing selected" message are copied into hidden
			// fields so they reach the browser with the page.
			hidDateFormat.Value = CurrentDateFormat;
			hidMessageNoMessagesSelected.Value = ru.GetString("NoIPsToAddInEvents");
			hidPageSize.Value = PageSize.ToString();

			if (!IsPostBack)
			{
				ConnectToMonitorObject();
				
				// Only administrators may stay; everyone else goes to the main page.
				if (CurrentUserPermissions.Type != AdminUserPermissionsTypeEnum.Administrator)
				{
					// Redirect with endResponse true stops the request, so nothing below runs for
					// non-administrators.
					Response.Redirect("WebManager.aspx", true);
				}
				
				LoadEventTypes();
				
				// The search state arrives in hidden fields. Each posted value is copied into both
				// the visible field and its hidden twin, so the next request posts it back again.
				if (Request.Form["hidSearchFreeTextSearch"] != null) 
				{
					UserCntlSearch1.SearchText 
						= hidSearchFreeTextSearch.Value 
						= Request.Form["hidSearchFreeTextSearch"];
				}
				// A posted cancel flag of "true" (in any letter case) throws away the cached
				// results, and the full unfiltered history is shown.
				if (Request.Form["hidSearchAdvCancel"] != null
					&& Request.Form["hidSearchAdvCancel"].ToLower() == "true")
				{
					SessionSearchResults = null;
				}
				if (Request.Form["hidSearchAdvShow"] != null) 
				{
					hidSearchAdvShow.Value = Request.Form["hidSearchAdvShow"];
					if (hidSearchAdvShow.Value.ToLower() == "true")
					{
						advancedsearch.Style["display"] = "block";
					}
				}
				if (Request.Form["hidSearchAdvEvent"] != null) 
				{
					txtSearchEvent.Text 
						= hidSearchAdvEvent.Value
						= Request.Form["hidSearchAdvEvent"];
				}
				if (Request.Form["hidSearchAdvType"] != null) 
				{
					cmbSearchEventType.Value 
						= hidSearchAdvType.Value 
						= Request.Form["hidSearchAdvType"];
				}
				if (Request.Form["hidSearchAdvDateFrom"] != null) 
				{
					txtSearchDateFrom.Text 
						= hidSearchAdvDateFrom.Value 
						= Request.Form["hidSearchAdvDateFrom"];
				}
				if (Request.Form["hidSearchAdvDateTo"] != null) 
				{
					txtSearchDateTo.Text 
						= hidSearchAdvDateTo.Value 
						= Request.Form["hidSearchAdvDateTo"];
				}
				
				// An action runs only when both an action name and a selection are posted. The
				// selection is a comma-separated list of event ids; "12,40", for example, looks up
				// two events. Ids that match no event are skipped.
				if (Request.Form["hidAction"] != null && Request.Form["hidAction"].Length > 0
					&& Request.Form["hidSelectedMessages"] != null && Request.Form["hidSelectedMessages"].Length > 0)
				{
					List<object> events = new List<object>();
					foreach (string eventId in Request.Form["hidSelectedMessages"].Split(",".ToCharArray()))
					{
						IEventEx ev = BaseEventList.GetItem(this.InstallationId, Convert.ToInt32(eventId));
						if (ev != null)
						{
							events.Add(ev);
						}
					}
					if (events.Count > 0) 
					{
						// "BLIP" is the only action handled; it opens confirmation for adding the
						// selected events' IPs to the blacklist. Any other action name is ignored.
						switch(Request.Form["hidAction"])
						{
							case "BLIP":
								this.ShowConfirmation(new PPE_MoreActions.ActionEventArgs(events, PPE_MoreActions.Actions.AddIPToBlack, true));
								break;
						}
					}
					
				}
				
				// A sort field missing from the post keeps the value already in the session.
				this.EventHistorySortColumn = Request.Form["hidCurrentSortColumn"] ?? this.EventHistorySortColumn;
				this.EventHistorySortOrder = Request.Form["hidCurrentSortOrder"] ?? this.EventHistorySortOrder;

				if (this.EventHistorySortOrder.Equals("default"))
				{
					this.SortDirection = GenericSortDirectionEnum.Descending;
				}
				else
				{
					this.SortDirection = GenericSortDirectionEnum.Ascending;
				}
                
				// An unknown column name falls back to date, descending, even when an ascending
				// order was requested.
				switch (this.EventHistorySortColumn)
				{
					case "Date":
						this.SortType = EventSortColumnEnum.Date;
						break;
					case "Message":
						this.SortType = EventSortColumnEnum.Message;
						break;
					case "Type":
						this.SortType = EventSortColumnEnum.Type;
						break;
					case "Component":
						this.SortType = EventSortColumnEnum.Component;
						break;
					default :
						this.SortType = EventSortColumnEnum.Date;
						this.SortDirection = GenericSortDirectionEnum.Descending;
						break;
				}
				// Each first request starts on page 1, whether it shows a cached search or the
				// full list.
				this.CurrentPage = 1;
				this.DisplayEventHistory();
			}
		}
		
		protected void Page_PreRender(object sender, System.EventArgs e)
		{
			// Writes the session sort state into the hidden fields so the browser sends it back in
			// its next post.
			this.hidCurrentSortColumn.Value = this.EventHistorySortColumn;
			this.hidCurrentSortOrder.Value = this.EventHistorySortOrder;
		}
		
		private void rpt_ItemCreated(object sender, RepeaterItemEventArgs e)
		{
			if (e.Item.ItemType == ListItemType.Header)
			{
				SetCulture();
				ResourceUtils ru = new ResourceUtils((System.Resources.ResourceManager)this.Application["RM"]);
				// The header template must begin with a LiteralControl. Its placeholder tokens are
				// swapped for the localized column titles.
				LiteralControl lc = (LiteralControl)(e.Item.Controls[0]);
				lc.Text = lc.Text.Replace("%GRIDHEADER_MESSAGE%", ru.GetString("ColumnHeader_Event"));
				lc.Text = lc.Text.Replace("%GRIDHEADER_TYPE%", ru.GetString("ColumnHeader_Type"));
				lc.Text = lc.Text.Replace("%GRIDHEADER_DATE%", ru.GetString("ColumnHeader_Date"));
			}
		}
		
		protected void btnAdvFind_Click(object sender, System.EventArgs e)
		{
			if (Page.IsValid)
			{		            
				EventSearchOptions searchOptions = new EventSearchOptions();
				searchOptions.Type = EventSearchTypeEnum.Advanced;
				
				// The advanced criteria go into the hidden fields, and any free-text search is
				// cleared, so the two kinds of search never mix.
				hidSearchAdvCancel.Value = "false";
				hidSearchAdvShow.Value = "true";
				hidSearchAdvEvent.Value = txtSearchEvent.Text;
				hidSearchAdvType.Value = cmbSearchEventType.Value;
				hidSearchAdvDateFrom.Value = txtSearchDateFrom.Text;
				hidSearchAdvDateTo.Value = txtSearchDateTo.Text;
				hidSearchFreeTextSearch.Value = "";
				UserCntlSearch1.SearchText = "";
				advancedsearch.Style["display"] = "block";

				if(txtSearchDateFrom.Text.Trim() != string.Empty)
				{
					searchOptions.DateFrom = Convert.ToDateTime(txtSearchDateFrom.Text.Trim());
				}
				
				if(txtSearchDateTo.Text.Trim() != string.Empty)
				{
					DateTime DateTo = Convert.ToDateTime(txtSearchDateTo.Text.Trim());
					// Dates entered in reverse order are swapped. A From date later than the To
					// date still gives a valid range.
					if(searchOptions.DateFrom > DateTo)
					{
						DateTime tmp = searchOptions.DateFrom;
						searchOptions.DateFrom = DateTo;
						DateTo = tmp;
					}
					// The upper bound moves one day forward. A To date read as midnight therefore
					// becomes midnight of the following day, which takes in that whole day.
					searchOptions.DateTo = DateTo.AddDays(1);
				}	
						
				searchOptions.EventType = cmbSearchEventType.Value;
				searchOptions.Message = txtSearchEvent.Text;
				
				// The whole result is stored in the session. DisplayCachedEventHistoryEx then
				// sorts and pages it in memory on later requests.
				this.SessionSearchResults = BaseEventList.Search(this.InstallationId, searchOptions, 0, -1, this.SortType, this.SortDirection);
				this.CurrentPage = 1;
				this.DisplayEventHistory();
			}
		}
		
		private void DoFreeTextSearch(string freeText)
		{
			this.CurrentPage = 1;
			
			// Searching for empty text clears the cached results, so the full history comes back
			// on page 1.
			if (freeText.Length == 0)
			{
				this.SessionSearchResults = null;
				this.DisplayEventHistory();
				return;
			}
			
			EventSearchOptions searchOptions = new EventSearchOptions();
			searchOptions.Type = EventSearchTypeEnum.FreeText;
			searchOptions.FreeText = freeText;
			
			advancedsearch.Style["display"] = "none";
			
			// The result is cached the same way as an advanced search, and the advanced panel is
			// hidden because only one kind of search is active at a time.
			this.SessionSearchResults = BaseEventList.Search(this.InstallationId, searchOptions, 0, -1, this.SortType, this.SortDirection);
			this.DisplayEventHistory();
		}
		
		protected override void OnPreInit(EventArgs e)
		{
			// Both navigators get the stored page number and the same Reload handler, so either
			// one redraws the grid through DisplayEventHistory.
			this.navigatorTop.CurrentPage = this.CurrentPage;
			this.navigatorTop.Reload += new EventHandler(this.NavigatorReload);
			this.navigatorBottom.CurrentPage = this.CurrentPage;
			this.navigatorBottom.Reload += new EventHandler(this.NavigatorReload);
			base.OnPreInit(e);
		}
		
		private void DisplayEventHistory() 
		{
			if (this.SessionSearchResults != null) 
			{
				this.DisplayCachedEventHistoryEx();
				return;
			}
			
			advancedsearch.Style["display"] = "none";
			
			// A posted page number replaces the stored one, and values below 1 are raised to 1.
			if (IsInt(Request.Form["hidRequestedPage"]))
			{
				this.CurrentPage = Math.Max(1, Convert.ToInt32(Request.Form["hidRequestedPage"]));
			}
			int resultsCount = BaseEventList.ItemCount(this.InstallationId);
			int shownRecordCount = Math.Min(this.CurrentPage * PageSize, resultsCount);
			// With PageSize 20, page 3 and 45 events, the labels read 41 to 45 of 45. With no
			// events, both start and end show 0.
			int startRecord = (resultsCount > 0) ? ((this.CurrentPage - 1) * PageSize) + 1 : 0;
			this.lblStartIndex.Text = startRecord.ToString();
			this.lblStartIndex2.Text = startRecord.ToString();
			this.lblEndIndex.Text = shownRecordCount.ToString();
			this.lblEndIndex2.Text = shownRecordCount.ToString();
			this.lblTotalMsg.Text = resultsCount.ToString();
			this.lblTotalMsg2.Text = resultsCount.ToString();
			
			// Only the rows for the current page are fetched. For page 3 with PageSize 20, the
			// offset is 40 and the count is 20.
			IList<IEventEx> events = BaseEventList.Items(this.InstallationId,
			                                             (this.CurrentPage - 1)  * PageSize,
			                                             this.PageSize,
			                                             this.SortType,
			                                             this.SortDirection);
			// The "no events" label appears only when page 1 is empty. An empty later page still
			// shows the grid and its pagers.
			if ((this.CurrentPage == 1) && (events.Count == 0))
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
			this.SetNavigatorControl(resultsCount);
			rpt.DataSource = events;
			rpt.DataBind();
		}
		
		private void SetNavigatorControl(int totalCount)
		{
			this.navigatorTop.MultiView.ActiveViewIndex = 0;
			this.navigatorBottom.MultiView.ActiveViewIndex = 0;

			// First and Prev are turned off only on page 1, and both navigators are kept in step.
			this.navigatorTop.PrevButton.Enabled = 
				this.navigatorTop.FirstButton.Enabled = 
				this.navigatorBottom.PrevButton.Enabled =
				this.navigatorBottom.FirstButton.Enabled = 
				(this.CurrentPage != 1);

			// Next and Last stay on while records exist beyond this page. The last page number is
			// stored in the session by rounding up, so 45 events at PageSize 20 gives page 3.
			// Nothing is stored when this is already the last page.
			if (this.CurrentPage * PageSize < totalCount) 
			{
				this.navigatorTop.NextButton.Enabled =
					this.navigatorTop.LastButton.Enabled =
					this.navigatorBottom.NextButton.Enabled = 
					this.navigatorBottom.LastButton.Enabled = true;

				this.Session["LastPage"] = (totalCount % PageSize == 0) 
					? totalCount / PageSize 
					: totalCount / PageSize + 1;
			}
			else
			{
				this.navigatorTop.NextButton.Enabled =
					this.navigatorTop.LastButton.Enabled =
					this.navigatorBottom.NextButton.Enabled =
					this.navigatorBottom.LastButton.Enabled = false;
			}
		}
		
		private void NavigatorReload(object sender, System.EventArgs e)
		{
			this.DisplayEventHistory();
		}
		
		private void DisplayCachedEventHistoryEx()
		{
			if (Request.Form["hidSearchAdvShow"] != null) 
			{
				// A posted advanced-panel flag hides the panel here, whatever its value.
				advancedsearch.Style["display"] = "none";
			}
			if (IsInt(Request.Form["hidRequestedPage"]))
			{
				this.CurrentPage = Math.Max(1, Convert.ToInt32(Request.Form["hidRequestedPage"]));
			}
			
			// The totals come from the cached list instead of BaseEventList.ItemCount. The numbers
			// work out as in DisplayEventHistory.
			int resultsCount = this.SessionSearchResults.Count;
			int shownRecordCount =  Math.Min(this.CurrentPage * PageSize, resultsCount);
			int startRecord = (resultsCount > 0) ? ((this.CurrentPage - 1) * PageSize) + 1 : 0;
			this.lblStartIndex.Text = startRecord.ToString();
			this.lblStartIndex2.Text = startRecord.ToString();
			this.lblEndIndex.Text = shownRecordCount.ToString();
			this.lblEndIndex2.Text = shownRecordCount.ToString();
			this.lblTotalMsg.Text = resultsCount.ToString();
			this.lblTotalMsg2.Text = resultsCount.ToString();

			// The full cached list is sorted with the current sort settings on every display, and
			// then cut to the current page's slice.
			IList<IEventEx> events = BaseEventList.CutList(BaseEventList.SortList(this.SessionSearchResults, this.SortType, this.SortDirection), (this.CurrentPage - 1) * PageSize, PageSize);

			if ((this.CurrentPage == 1) && (events.Count == 0))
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
			this.SetNavigatorControl(resultsCount);
			rpt.DataSource = events;
			rpt.DataBind();
		}
		
		private void LoadEventTypes()
		{
			SetCulture();
			ResourceUtils ru = new ResourceUtils((System.Resources.ResourceManager)this.Application["RM"]);
			
			ArrayList eventTypeList = new ArrayList();
			// Each component description is used as both the shown text and the value. The search
			// therefore filters by that exact text.
			foreach(string eventType in BaseEventList.ComponentDescriptions(this.InstallationId))
			{
				eventTypeList.Add(new DictionaryEntry(eventType, eventType));
			}
			
			cmbSearchEventType.DataSource = eventTypeList;
			cmbSearchEventType.DataTextField = "Value";
			cmbSearchEventType.DataValueField = "Key";
			cmbSearchEventType.DataBind();
			// The "all types" entry goes first with an empty value, which stands for no type
			// filter.
			cmbSearchEventType.Items.Insert(0, new ListItem(ru.GetString("comboEventType_AllType"), ""));
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			rpt.ItemCreated += new RepeaterItemEventHandler(this.rpt_ItemCreated);
			this.PreRender += new EventHandler(this.Page_PreRender);
		}
		#endregion
	}
}
