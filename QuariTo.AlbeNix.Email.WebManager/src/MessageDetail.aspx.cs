/*
 * Shows one monitored email on a detail page. On the first request it reads the PPID query value,
 * fetches the item and keeps it in ViewState. It then fills labels and hidden fields with the
 * HTML-encoded sender, recipients, date, subject, attachment names, bodies and headers. Labels are
 * localized on every request, but the data load runs only on the first one. Previous and next
 * links find the item in the session message list and redirect to its neighbour, and each action
 * wraps the current item in a one-item list for ShowConfirmation.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using QuariTo.AlbeNix.Email.Data.Common;
using System.Text;
using QuariTo.AlbeNix.Email.WebManager;

namespace QuariTo.AlbeNix.Email.WebManager
{
	public partial class MessageDetail : PPE_CommonClass
	{
		/// <summary>
		/// Copy of LastVisitedPage taken on the first request, so error paths can restore it before
		/// redirecting to Error.aspx; it is not persisted, so on postbacks it is empty.
		/// </summary>
		string PrevVisistedPage = string.Empty;

		/// <summary>
		/// Kept in ViewState so the item loaded on the first request is still known on postbacks,
		/// where the navigation and action handlers use it; it is null until set.
		/// </summary>
		private IMonitoringFolderItem CurrentItem
		{
			get
			{
				if (ViewState["CurrentItem"] != null)
					return (IMonitoringFolderItem)ViewState["CurrentItem"];
				else
					return null;
			}
			set
			{
				ViewState["CurrentItem"] = value;
			}
		}

		/// <summary>
		/// Also kept in ViewState and set in DisplayMessage; while it is null, every action handler
		/// does nothing.
		/// </summary>
		private ISimpleMonitoringFolder CurrentFolder
		{
			get
			{
				if (ViewState["CurrentFolder"] != null)
					return (ISimpleMonitoringFolder)ViewState["CurrentFolder"];
				else
					return null;
			}
			set
			{
				ViewState["CurrentFolder"] = value;
			}
		}


		/// <summary>
		/// Set only during DisplayMessage and not persisted, so it is null on postbacks.
		/// </summary>
		private IMonitoringEmailMessage CurrentMsg;

		/// <summary>
		/// The setter swaps null or empty text for the localized NoPlainTextContentMessage, so the
		/// hidden field is never left blank after assignment.
		/// </summary>
		private string PlainTextMessage
		{
			get
			{
				return hidPlainText.Value;
			}
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					ResourceUtils resourceUtils = new ResourceUtils((System.Resources.ResourceManager)Application["RM"]);
					hidPlainText.Value = resourceUtils.GetString("NoPlainTextContentMessage");
				}
				else
				{
					hidPlainText.Value = value;
				}

			}
		}

		/// <summary>
		/// Follows the same placeholder rule as PlainTextMessage, using NoHtmlContentMessage.
		/// </summary>
		private string HtmlMessage
		{
			get
			{
				return hidHtml.Value;
			}
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					ResourceUtils resourceUtils = new ResourceUtils((System.Resources.ResourceManager)Application["RM"]);
					hidHtml.Value = resourceUtils.GetString("NoHtmlContentMessage");
				}
				else
				{
					hidHtml.Value = value;
				}
			}
		}

		/// <summary>
		/// Unlike the body properties, this has no placeholder: empty headers leave the hidden
		/// field empty.
		/// </summary>
		private string HeaderContent
		{
			get
			{
				return hidHeader.Value;
			}
			set
			{
				hidHeader.Value = value;
			}
		}

		#region Control Events
		/// <summary>
		/// Localizes titles and labels and sets control visibility on every request, because
		/// postbacks need them too; only the first request loads the message or redirects to
		/// Error.aspx.
		/// </summary>
		protected void Page_Load(object sender, EventArgs e)
		{
			SetCulture();
			ResourceUtils resourceUtils = new ResourceUtils((System.Resources.ResourceManager)Application["RM"]);
			if (resourceUtils == null)
			{
				throw new Exception("Resource = NULL");
			}
			lblPageTitle.InnerText = resourceUtils.GetString("PageTitle_MessageDetails");

			// The admin view needs strAdmin permissions outside SimpleUserMode, and it decides
			// whether the More Actions list and its label are shown.
			IsForAdminPage = (CurrentUserPermissions.Type == AdminUserPermissionsTypeEnum.strAdmin) && !SimpleUserMode;

			QuariTo.Common.IDomainUser user = CurrentUserPermissions.User;
			statusBar.LoggedUser.Text = string.Format("{0}\\{1}", user.Domain, user.User);
			lbl_Sender.Text = resourceUtils.GetString("lbl_Sender");
			lbl_Recipient.Text = resourceUtils.GetString("lbl_Recipient");
			lbl_Date.Text = resourceUtils.GetString("lbl_Date");
			lbl_CC.Text = resourceUtils.GetString("lbl_CC");
			lbl_Subject.Text = resourceUtils.GetString("lbl_Subject");
			lbl_Attachment.Text = resourceUtils.GetString("lbl_Attachment");
			hidPlainTextLabel.Value = resourceUtils.GetString("tabPlainText_Header");
			hidHTMLLabel.Value = resourceUtils.GetString("tabHTML_Header");
			hidSourceLabel.Value = resourceUtils.GetString("tabSource_Header");
			hidHeaderLabel.Value = resourceUtils.GetString("tabHeader_Header");
			hidHTMLLoadWarningLabel.Value = resourceUtils.GetString("msgHHTMLLOadWarning");

			customActionTop.MultiView.ActiveViewIndex = 0;
			customActionTop.MoreActionsLabelVisibility = customActionTop.MoreActions.Visible = IsForAdminPage;
			// Non-admin users see the whitelist and blacklist buttons only when the matching
			// Options flag is set.
			customActionTop.DeliverWhiteListButtonVisibility = CurrentUserPermissions.Type == AdminUserPermissionsTypeEnum.strAdmin || Options.WhitelistEmail;
			customActionTop.DeleteBlackListButtonVisibility = CurrentUserPermissions.Type == AdminUserPermissionsTypeEnum.strAdmin || Options.BlacklistEmail;
			LoadActionsListEx(customActionTop.MoreActions);

			navigatorTop.MultiView.ActiveViewIndex = 1;
			hidDateFormat.Value = CurrentDateFormat;

			if (!IsPostBack)
			{
				PrevVisistedPage = LastVisitedPage;
				ConnectToMonitorObject();
				// An absent PPID yields the empty default and takes the error branch below.
				string strPPID = SessionUtils.GetRequestQueryStringValue(Request.QueryString, "PPID", string.Empty);
				if (strPPID != string.Empty)
				{
					try
					{
						// A malformed PPID makes the Guid constructor throw, and the catch turns
						// that into an error page, with the exception text appended to
						// ErrorMessage.
						CurrentItem = BaseMonitorFolderItems.GetItem(InstallationId, new Guid(strPPID));
						DisplayMessage(CurrentItem);
					}
					catch (Exception ex)
					{
						LastVisitedPage = PrevVisistedPage;
						ErrorMessage = ErrorMessage + resourceUtils.GetString("ErrorWhileDisplayMessage") + "<br/>";
						ErrorMessage = ErrorMessage + ex.Message;
						Response.Redirect("Error.aspx", true);
					}
				}
				else
				{
					LastVisitedPage = PrevVisistedPage;
					ErrorMessage = resourceUtils.GetString("NoMessagewithId");
					Response.Redirect("Error.aspx", true);
				}
			}
		}
		/// <summary>
		/// Finds the current item in SessionMessagesKey and redirects to the one before it. At
		/// index 0, or when the item is not found (-1), nothing happens. For example, index 3 opens
		/// item 2.
		/// </summary>
		protected void lnkPrevMsg_Click(object sender, System.EventArgs e)
		{
			FindMonitoringFolderItem finder = new FindMonitoringFolderItem(CurrentItem);
			int index = SessionMessagesKey.FindIndex(finder.FindItemPredicate);
			if (index > 0)
			{
				CurrentItem = SessionMessagesKey[index - 1];
				Response.Redirect(Request.ApplicationPath + "/MessageDetail.aspx?PPID=" + CurrentItem.Guid);
			}
		}

		protected void lnkNextMsg_Click(object sender, System.EventArgs e)
		{
			FindMonitoringFolderItem finder = new FindMonitoringFolderItem(CurrentItem);
			int index = SessionMessagesKey.FindIndex(finder.FindItemPredicate);

			// Moves only when a later item exists: with 5 items, index 3 opens item 4 and index 4
			// stays put.
			if (index < SessionMessagesKey.Count - 1)
			{
				CurrentItem = SessionMessagesKey[index + 1];
				Response.Redirect(Request.ApplicationPath + "/MessageDetail.aspx?PPID=" + CurrentItem.Guid);
			}
		}

		/// <summary>
		/// Passes the current item to ShowConfirmation as a one-element list with the Deliver
		/// action; nothing happens unless both the folder and the item are known.
		/// </summary>
		protected void btnDeliver_Click(object sender, System.EventArgs e)
		{
			if (CurrentFolder != null && CurrentItem != null)
			{
				List<object> listPPID = new List<object>();
				listPPID.Add(CurrentItem);
				ShowConfirmation(new PPE_MoreActions.ActionEventArgs(listPPID, PPE_MoreActions.Actions.Deliver));
			}
		}

		protected void btnDeliverandWhite_Click(object sender, System.EventArgs e)
		{
			if (CurrentFolder != null && CurrentItem != null)
			{
				List<object> listPPID = new List<object>();
				listPPID.Add(CurrentItem);
				ShowConfirmation(new PPE_MoreActions.ActionEventArgs(listPPID, PPE_MoreActions.Actions.DeliverandWhite));
			}
		}

		protected void btnDelete_Click(object sender, System.EventArgs e)
		{
			if (CurrentFolder != null && CurrentItem != null)
			{
				List<object> listPPID = new List<object>();
				listPPID.Add(CurrentItem);
				ShowConfirmation(new PPE_MoreActions.ActionEventArgs(listPPID, PPE_MoreActions.Actions.Delete));
			}
		}

		protected void btnDeleteandBlack_Click(object sender, System.EventArgs e)
		{
			if (CurrentFolder != null && CurrentItem != null)
			{
				List<object> listPPID = new List<object>();
				listPPID.Add(CurrentItem);
				ShowConfirmation(new PPE_MoreActions.ActionEventArgs(listPPID, PPE_MoreActions.Actions.DeleteandBlack));
			}
		}

		protected void cmbMoreAction_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (CurrentFolder != null && CurrentItem != null)
			{
				PPE_MoreActions.Actions actionType = PPE_MoreActions.Actions.None;
				// Maps the selected position in the More Actions list to an action. Positions 0, 4
				// and 7, and any other unlisted index, return without confirming. For example,
				// position 5 gives DeliverToOther.
				switch (customActionTop.MoreActions.SelectedIndex)
				{
					case 1:
						actionType = PPE_MoreActions.Actions.AddIPToWhite; break;
					case 2:
						actionType = PPE_MoreActions.Actions.AddEmailToWhite; break;
					case 3:
						actionType = PPE_MoreActions.Actions.AddDomainToWhite; break;
					case 5:
						actionType = PPE_MoreActions.Actions.DeliverToOther; break;
					case 6:
						actionType = PPE_MoreActions.Actions.MoveToFolder; break;
					case 8:
						actionType = PPE_MoreActions.Actions.AddIPToBlack; break;
					case 9:
						actionType = PPE_MoreActions.Actions.AddEmailToBlack; break;
					case 10:
						actionType = PPE_MoreActions.Actions.AddDomainToBlack; break;
					default:
						return;

				}
				List<object> listPPID = new List<object>();
				listPPID.Add(CurrentItem);
				ShowConfirmation(new PPE_MoreActions.ActionEventArgs(listPPID, actionType));
			}
		}
		#endregion

		#region Methods
		/// <summary>
		/// Works from CurrentItem. A missing or Deleted item sends the user to Error.aspx;
		/// otherwise it sets the navigation state, loads the folder and message, and fills every
		/// display field.
		/// </summary>
		private void DisplayMessage(IMonitoringFolderItem item)
		{
			SetCulture();
			ResourceUtils resourceUtils = new ResourceUtils((System.Resources.ResourceManager)Application["RM"]);

			if (CurrentItem == null || CurrentItem.Status == MonitoringFolderStatusEnum.Deleted)
			{
				LastVisitedPage = PrevVisistedPage;
				ErrorMessage = resourceUtils.GetString("NoMessageToDisplay");
				Response.Redirect("Error.aspx", true);
				return;
			}

			FindMonitoringFolderItem finder = new FindMonitoringFolderItem(CurrentItem);
			int index = SessionMessagesKey.FindIndex(finder.FindItemPredicate);

			// For example, at index 0 of 3 messages, Previous is disabled and Next is enabled.
			navigatorTop.PrevMsgLinkButton.Enabled = (index > 0);
			navigatorTop.NextMsgLinkButton.Enabled = (index < SessionMessagesKey.Count - 1);

			CurrentFolder = MonitoringFolderList.Get(CurrentItem.MonitoringFolderId, true);

			// Double quotes are stripped before encoding, so addresses show without quotes around
			// display names.
			lblFrom.Text = HttpUtility.HtmlEncode(CurrentItem.From.ToString().Replace("\"", ""));
			lblTo.Text = HttpUtility.HtmlEncode(CurrentItem.To.ToString().Replace("\"", ""));
			lblCC.Text = HttpUtility.HtmlEncode(CurrentItem.Cc.ToString().Replace("\"", ""));
			lblDate.Text = HttpUtility.HtmlEncode(CurrentItem.DateSent.ToShortDateString());
			lblSubject.Text = HttpUtility.HtmlEncode(CurrentItem.Subject);

			CurrentMsg = BaseMonitorFolderItems.GetMonitoringEmailMessage(CurrentItem);
			// NUL characters are removed and each line-break style becomes <br />. The \r\n pair
			// is replaced first, so a CRLF gives one break, not two. The whole result is then
			// HTML-encoded for the hidden field.
			HtmlMessage = HttpUtility.HtmlEncode(CurrentMsg.HtmlBodyContent.Replace("\0", "").Replace("\r\n", "<br />").Replace("\n", "<br />").Replace("\r", "<br />"));

			// Plain text is encoded twice: the inner pass neutralizes markup in the text before
			// <br /> is inserted, and the outer pass encodes the result as the HTML body is
			// encoded.
			PlainTextMessage = HttpUtility.HtmlEncode(HttpUtility.HtmlEncode(CurrentMsg.PlainTextBodyContent).Replace("\r\n", "<br />").Replace("\0", "").Replace("\n", "<br />").Replace("\r", "<br />"));

			// Headers come from the root part when it is present, and are otherwise empty.
			HeaderContent = HttpUtility.HtmlEncode((CurrentMsg.Root != null ? CurrentMsg.Root.Headers : ""));

			// The label is cleared first, then names are joined with ';' only between entries,
			// e.g. a.pdf;b.txt.
			lblAttachments.Text = "";
			foreach (IMonitoringEmailBodyPart _item in CurrentMsg.Attachments)
			{
				if (!string.IsNullOrEmpty(lblAttachments.Text))
				{
					lblAttachments.Text += ";";
				}
				lblAttachments.Text += HttpUtility.HtmlEncode(_item.Name);
			}
		}
		#endregion

		#region Web Form Designer generated code
		/// <summary>
		/// Subscribes to the user controls' events before base.OnPreInit, so the handlers are
		/// attached before postback events are raised.
		/// </summary>
		protected override void OnPreInit(EventArgs e)
		{
			customActionTop.Deliver += new EventHandler(btnDeliver_Click);
			customActionTop.DeliverWhiteList += new EventHandler(btnDeliverandWhite_Click);
			customActionTop.Delete += new EventHandler(btnDelete_Click);
			customActionTop.DeleteBlackList += new EventHandler(btnDeleteandBlack_Click);
			customActionTop.ChangeAction += new System.EventHandler(this.cmbMoreAction_SelectedIndexChanged);
			navigatorTop.LinkPrev += new EventHandler(lnkPrevMsg_Click);
			navigatorTop.LinkNext += new EventHandler(lnkNextMsg_Click);
			base.OnPreInit(e);
		}
		protected override void OnInit(EventArgs e)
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

		}
		#endregion
	}
}
