/*
 * Confirms a pending action chosen elsewhere in the application, carries it out and reports the
 * outcome. The actions are deliver, delete, move to a folder, deliver to another recipient, and
 * adding entries (email, domain, email-or-domain, IP) to a white or black list, alone or combined
 * with delivery or deletion. On the first request, Page_Load hands off to ShowConfirmation, which
 * builds either a simple OK/Cancel prompt or a detailed view. The detailed view lists entries that
 * conflict with licensed users or with the opposite list and asks Yes/No about forcing them.
 * btnSubmit_Click branches on the action type, calls PerformActions, and passes the result to
 * ShowResult, which switches to the result panel; OK and Cancel then leave through RedirectPage.
 * The two PendingAddToFilter flags are kept in ViewState, and they link the steps of a combined
 * action across postbacks of this page.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using QuariTo.AlbeNix.Email.WebManager.UserControls;
using QuariTo.Logging;
using QuariTo.Common;
using System.Resources;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using QuariTo.AlbeNix.Email.Data;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.WebManager
{
    /// <summary>
    /// Summary description for Confirmation.
    /// </summary>
    public class Confirmation : PPE_CommonClass 
    {     
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblPageTitle;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected UserCntlLinkTable userMenu;
        /// <summary>
        /// Simple OK/Cancel prompt panel. ShowConfirmation shows it for actions that need no
        /// further input, and every path that asks for a folder, a recipient or a conflict answer
        /// hides it in favour of confirmationView.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlGenericControl confirmationDialogView;
        protected System.Web.UI.WebControls.Label lblConfirmationHeader;
        protected System.Web.UI.WebControls.Label lblConfirmationMsg;
        protected System.Web.UI.WebControls.Button btnOKConfirmation;
        protected System.Web.UI.WebControls.Button btnCancelConfirmation;
        /// <summary>
        /// Detailed confirmation panel. EnableConfirmationPage hides each of its inner tables
        /// (opposite list, licensed users, folder, recipient), and each code path then turns on
        /// only the tables it needs.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlGenericControl confirmationView;
        /// <summary>
        /// Holds the entries that already exist in the opposite filter list.
        /// ShowConfirmationforOppositeList fills txtOppositeList, and tblPromptOppositeList carries
        /// the matching Yes/No question.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlGenericControl tblOppositeList;
        protected System.Web.UI.WebControls.Label lblOppositeList;
        protected System.Web.UI.WebControls.TextBox txtOppositeList;
        /// <summary>
        /// Holds the entries that match licensed users. ShowConfirmationForLicensedUser fills
        /// txtLicensedUserList, and tblPromptLicensedUser carries the matching Yes/No question.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlGenericControl tblLicensedUseList;
        protected System.Web.UI.WebControls.Label lblLicensedUserList;
        protected System.Web.UI.WebControls.TextBox txtLicensedUserList;
        protected System.Web.UI.HtmlControls.HtmlGenericControl tblPromptOppositeList;
        protected System.Web.UI.WebControls.Label lblPromptOppositeList;
        /// <summary>
        /// Item 0 is the Yes answer, and Page_Load relabels it on every request. btnSubmit_Click
        /// reads Items[0].Selected to decide whether the opposite-list entries are forced into the
        /// filter.
        /// </summary>
        protected System.Web.UI.WebControls.RadioButtonList rdForceOppositeList;
        protected System.Web.UI.HtmlControls.HtmlGenericControl tblPromptLicensedUser;
        protected System.Web.UI.WebControls.Label lblPromptLicensedUser;
        /// <summary>
        /// Same Yes/No layout as rdForceOppositeList. Items[0].Selected decides whether the
        /// licensed-user entries are forced into the filter.
        /// </summary>
        protected System.Web.UI.WebControls.RadioButtonList rdForceLicensedUser;
        protected System.Web.UI.HtmlControls.HtmlGenericControl tblMoveToFolder;
        protected System.Web.UI.WebControls.Label lblConfirmMoveToFolder;
        protected System.Web.UI.WebControls.DropDownList cmbMoveToFolderList;
        /// <summary>
        /// Its error text is set from resources on each load. Page.IsValid in btnSubmit_Click gates
        /// every action, so no action runs while a validator reports an error.
        /// </summary>
        protected System.Web.UI.WebControls.CompareValidator valSelectFolder;
        protected System.Web.UI.HtmlControls.HtmlGenericControl tblDeliverToOther;
        protected System.Web.UI.WebControls.Label lblConfirmDeliverToOther;
        protected System.Web.UI.WebControls.TextBox txtRecipient;
        /// <summary>
        /// Together with valRecipientRequired, this covers txtRecipient. The DeliverToOther branch
        /// copies the text as entered once Page.IsValid passes.
        /// </summary>
        protected System.Web.UI.WebControls.RegularExpressionValidator valInvalidEmail;
        protected System.Web.UI.WebControls.RequiredFieldValidator valRecipientRequired;
        protected System.Web.UI.WebControls.Button btnSubmit;
        protected System.Web.UI.WebControls.Button btnCancel;
        /// <summary>
        /// Result panel. EnableResultPage shows it and hides both confirmation panels, and
        /// ShowResult and the failed-first-step paths of btnSubmit_Click fill it.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlGenericControl tblResult;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.Label lblMessage;
        /// <summary>
        /// Lists the entries the main action failed on. It stays hidden unless a failure path makes
        /// it visible after EnableResultPage.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlGenericControl tblFailedSummary;
        protected System.Web.UI.WebControls.Label lblMessage_2;
        protected System.Web.UI.WebControls.TextBox txtFailedEntries;
        /// <summary>
        /// Lists the entries that could not be added to the filter. Only the DeliverandWhite and
        /// DeleteandBlack result cases show it.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlGenericControl tblFailedSummary2;
        protected System.Web.UI.WebControls.Label lblMessageFilterFailed;
        protected System.Web.UI.WebControls.TextBox txtFilterFailedList;
        protected System.Web.UI.WebControls.Button btnOk;
        /// <summary>
        /// Status bar whose LoggedUser label shows the session user as Domain\User when one is
        /// present.
        /// </summary>
        protected QuariTo.AlbeNix.Email.WebManager.UserControls.StatusBarUserControl statusBar;
        protected System.Web.UI.WebControls.Image Image1;
        protected System.Web.UI.WebControls.Label lblConfirmTitle;
      
        #region Web Form Designer generated code
        /// <summary>
        /// Raises OnInit event
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            // InitializeComponent attaches nothing, so no event handlers are wired in this class;
            // the call only forwards Init to the base page.
            base.OnInit(e);
        }

        /// <summary>
        /// Method for intializing Event Components
        /// </summary>
        private void InitializeComponent()
        {    
           
        }
        #endregion

        #region Events

        /// <summary>
        /// Raises Page Load
        /// </summary>
        /// <param name="sender">Object sender</param>
        /// <param name="e">EventArgs</param>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Page_Load runs on the first request and on every postback before any Click handler.
            // Culture, button texts, validator messages and radio labels are therefore reapplied
            // on each request, ahead of the action logic.
            SetCulture();
            // The shared ResourceManager is read from Application["RM"]. Each method that needs
            // localized text builds its own ResourceUtils in this same way.
            ResourceUtils ru = new ResourceUtils( (System.Resources.ResourceManager)Application["RM"]);
            lblPageTitle.InnerText = ru.GetString("PageTitle_Confirmation");
            // True only for a Super permission type outside SimpleUserMode. RedirectPage uses it
            // to choose Admin.aspx or Webmanager.aspx as its fallback page.
            IsForAdminPage = CurrentUserPermissions.Type == AdminUserPermissionsTypeEnum.Super && !SimpleUserMode;
            // The client handler disables both buttons and then posts back explicitly through
            // GetPostBackEventReference. A disabled submit button does not post its own name, so
            // the explicit reference is what still raises the server Click. Disabling both buttons
            // stops a second submission while the action runs.
            btnOKConfirmation.Attributes.Add("onclick", "javascript:" + btnOKConfirmation.ClientID + ".disabled=true;" + btnCancelConfirmation.ClientID + ".disabled=true;" + Page.ClientScript.GetPostBackEventReference(btnOKConfirmation, "")) ;
            // Same double-submit guard for the OK button on the result panel, which posts back
            // through the same explicit reference.
            btnOk.Attributes.Add("onclick", "javascript:" + btnOk.ClientID + ".disabled=true;" + Page.ClientScript.GetPostBackEventReference(btnOk, ""));
            btnCancel.Text = ru.GetString("btn_Cancel");
            btnCancelConfirmation.Text = ru.GetString("btn_Cancel");
            btnOk.Text = ru.GetString("btn_Ok"); 
            btnSubmit.Text = ru.GetString("btn_Ok");
            btnOKConfirmation.Text = ru.GetString("btn_Ok");
            // The session user is cast to IDomainUser. When none is stored, the status bar label
            // keeps whatever text it already has.
            IDomainUser usr = (IDomainUser)Session["CurrentUser"];
            if (usr != null)
                statusBar.LoggedUser.Text = string.Format("{0}\\{1}", usr.Domain, usr.User);
            this.valInvalidEmail.ErrorMessage = ru.GetString("Val_InvalidEmailId");
            this.valRecipientRequired.ErrorMessage = ru.GetString("Val_EmailIdRequired");
            this.valSelectFolder.ErrorMessage = ru.GetString("Val_SelectFolder");
            // The radio lists are indexed directly, so each must have at least two items, with Yes
            // first. Submit logic reads Items[0] as the Yes answer.
            this.rdForceLicensedUser.Items[0].Text = ru.GetString("Rd_Yes");
            this.rdForceLicensedUser.Items[1].Text = ru.GetString("Rd_No");
            this.rdForceOppositeList.Items[0].Text = ru.GetString("Rd_Yes");
            this.rdForceOppositeList.Items[1].Text = ru.GetString("Rd_No");
            // An expiry of zero marks the response as already expired, so the browser does not
            // reuse a stale copy of the confirmation.
            Response.Expires = 0;
            // Only the first request decides which view appears. On postbacks, panel visibility
            // comes back from view state and the Click handlers change it.
            if (!IsPostBack)
            {
                ConnectToMonitorObject();
                // ActionType None means nothing is queued. ShowErrorPage then sends the user to
                // Error.aspx with the NoAction message.
                if (SessionConfimationInfo.ActionType != PPE_MoreActions.Actions.None)
                    ShowConfirmation();
                else
                    ShowErrorPage();
            }
        }

        /// <summary>
        /// Raises OnClick Event of btnOk
        /// </summary>
        /// <param name="sender">Object sender</param>
        /// <param name="e">EventArgs</param>
        protected void btnOk_Click(object sender, System.EventArgs e)
        {
            // OK on the result panel passes false, so RedirectPage may leave a MessageDetail page
            // when the message is gone or the action acted on it.
            RedirectPage(false);
        }

        /// <summary>
        /// Raises OnClick Event of btnCancel
        /// </summary>
        /// <param name="sender">Object sender</param>
        /// <param name="e">EventArgs</param>
        protected void btnCancel_Click(object sender, System.EventArgs e)
        {  
            // Cancel passes true, which skips the message lookup in RedirectPage; only the rule
            // for query-string URLs still applies.
            RedirectPage(true);
        }

        /// <summary>
        /// Raises OnClick Event of btnSubmit
        /// </summary>
        /// <param name="sender">Object sender</param>
        /// <param name="e">EventArgs</param>
        protected void btnSubmitConfirmation_Click(object sender, System.EventArgs e)
        {
            // The simple dialog is hidden first. Whatever view the submit logic shows next
            // (detailed prompt or result) then appears without the dialog alongside it.
            this.confirmationDialogView.Visible = false;
            // Both the dialog's OK button and the detailed view's submit button end up in the same
            // action logic.
            this.btnSubmit_Click(sender,e);
        }
        /// <summary>
        /// Raises OnClick Event of btnSubmit
        /// </summary>
        /// <param name="sender">Object sender</param>
        /// <param name="e">EventArgs</param>
        protected void btnSubmit_Click(object sender, System.EventArgs e)
        {
            // Culture and resources are set again because this handler is also called directly
            // from btnSubmitConfirmation_Click.
            SetCulture();
            ResourceUtils ru = new ResourceUtils( (System.Resources.ResourceManager)Application["RM"]);
            // Collects the conflicting entries the user chose to force into the filter; stays null
            // in branches that do not need it.
            List<object> entries= null;
            // Used only by the list-add branches, where true means the user declined every pending
            // conflict, so the action is abandoned and the user is sent back.
            bool _redirect=false;
            // When a validator fails, no branch runs and the page simply re-renders with the
            // validator messages.
            if(this.Page.IsValid)
                switch (this.SessionActionEventArgs.ActionType)
                {
                    // Plain delivery and deletion finish in one step, and the result is shown
                    // straight away.
                    case PPE_MoreActions.Actions.Deliver:
                    case PPE_MoreActions.Actions.Delete:
                        this.ShowResult(this.PerformActions(this.SessionActionEventArgs));
                        break;

                    // DeliverandWhite can take two postbacks. The first delivers and, if there are
                    // conflicts, asks about them. The second adds the entries the user accepted,
                    // as a forced AddEmailToWhite.
                    case PPE_MoreActions.Actions.DeliverandWhite:
                        // Neither flag is set, so no conflict prompt has been shown yet and this
                        // is the first submission for the action.
                        if ((this.PendingAddToFilter_LicUser == false) && (this.PendingAddToFilter_OppList == false))
                        {
                            // With no conflicts the combined action runs in one call (the else
                            // branch below). Otherwise delivery runs first and the list add waits
                            // for the user's answers.
                            if ((SessionConfimationInfo.AlreadyExistsinOppList.Count != 0) || (SessionConfimationInfo.LicensedUsersList.Count != 0))
                            {

                                // Delivery runs here under the plain Deliver type. The list part
                                // is left for the second postback, which sends only the entries
                                // the user accepted.
                                this.SessionActionEventArgs.ActionType = PPE_MoreActions.Actions.Deliver;
                                PPE_MoreActions.ActionResult resDel = this.PerformActions(this.SessionActionEventArgs);

                                // reset the action type to Deliver and White so that later results
                                // are reported for the combined action, not as a plain delivery
                                this.SessionActionEventArgs.ActionType = PPE_MoreActions.Actions.DeliverandWhite;
                                
                                // When delivery fails for any message, the conflict prompts are
                                // skipped entirely and the result panel lists the failures. No
                                // list add is attempted.
                                if (resDel.FailedCount > 0)
                                {
                                    EnableResultPage();
                                    this.tblFailedSummary.Visible = true;
                                    this.lblMessage.Text = SetCountValue(ru.GetString("Deliver_errors_noTryAddToList"), resDel.FailedCount);
                                    this.lblMessage_2.Text = ru.GetString("Deliver_errors_noTryAddToListsub1");
                                    foreach (string ss in resDel.FailedList)
                                    {
                                        // Each failed entry is appended on a new line unless its
                                        // text already appears somewhere in the box.
                                        if (this.txtFailedEntries.Text.IndexOf(ss) < 0)
                                        {
                                            this.txtFailedEntries.Text += System.Environment.NewLine + ss;
                                        }
                                    }

                                }
                                else
                                {
                                    // Delivery succeeded, so the detailed view shows the conflict
                                    // tables that apply. Both tables set lblConfirmationMsg, so
                                    // when both apply the licensed-user message, set last here, is
                                    // the one shown. Setting the flags sends the next submit to
                                    // the else branch.
                                    this.EnableConfirmationPage();
                                    if (SessionConfimationInfo.AlreadyExistsinOppList.Count != 0)
                                    {
                                        this.PendingAddToFilter_OppList = true;
                                        this.ShowConfirmationforOppositeList(this.SessionActionEventArgs.ActionType, SessionConfimationInfo.AlreadyExistsinOppList);
                                    }
                                    if (SessionConfimationInfo.LicensedUsersList.Count != 0)
                                    {
                                        this.PendingAddToFilter_LicUser = true;
                                        this.ShowConfirmationForLicensedUser(this.SessionActionEventArgs.ActionType, SessionConfimationInfo.LicensedUsersList);
                                    }
                                }
                            }
                            else
                                this.ShowResult(this.PerformActions(this.SessionActionEventArgs));
                        }
                        else
                        {
                            // Second submission. Only lists whose prompt was shown and answered
                            // Yes contribute. Example: 2 licensed-user entries and 1 opposite-list
                            // entry, with Yes only for licensed users, gives 2 entries.
                            entries = new List<object>();
                            if (this.PendingAddToFilter_LicUser && this.rdForceLicensedUser.Items[0].Selected)
                            {
                                entries.AddRange(SessionConfimationInfo.LicensedUsersList.ToArray());
                            }
                            if (this.PendingAddToFilter_OppList && this.rdForceOppositeList.Items[0].Selected)
                            {
                                entries.AddRange(SessionConfimationInfo.AlreadyExistsinOppList.ToArray());
                            }
                            // With no Yes answers nothing is added, and the user returns to the
                            // last page as after a completed action.
                            if (entries.Count > 0)
                            {
                                PPE_MoreActions.ActionEventArgs eventArgs = new PPE_MoreActions.ActionEventArgs(entries,
                                    PPE_MoreActions.Actions.AddEmailToWhite, true);
                                // The new arguments carry only the accepted entries and are marked
                                // to force the add past the conflicts just confirmed.
                                eventArgs.ForceAddToFilter = true;
                                this.ShowResult(this.PerformActions(eventArgs));
                            }
                            else
                                this.RedirectPage(false);
                        }
                        break;

                    // DeleteandBlack mirrors DeliverandWhite. The first step is a plain Delete,
                    // and the accepted conflicts are then forced in as AddEmailToBlack.
                    case PPE_MoreActions.Actions.DeleteandBlack:
                        // Both flags false marks the first submission, before any conflict prompt.
                        if ((this.PendingAddToFilter_LicUser == false) && (this.PendingAddToFilter_OppList == false))
                        {
                            if ((SessionConfimationInfo.AlreadyExistsinOppList.Count != 0) || (SessionConfimationInfo.LicensedUsersList.Count != 0))
                            {

                                // Deletion runs first under the plain Delete type; the black-list
                                // add waits for the user's answers on the next postback.
                                this.SessionActionEventArgs.ActionType = PPE_MoreActions.Actions.Delete;
                                PPE_MoreActions.ActionResult resDel = this.PerformActions(this.SessionActionEventArgs);

                                // reset the action type to Delete and Black so that later results
                                // are reported for the combined action, not as a plain deletion
                                this.SessionActionEventArgs.ActionType = PPE_MoreActions.Actions.DeleteandBlack;

                                // A failed deletion reports the failures and skips the conflict
                                // prompts and the list add.
                                if (resDel.FailedCount > 0)
                                {
                                    EnableResultPage();
                                    this.tblFailedSummary.Visible = true;
                                    this.lblMessage.Text = SetCountValue(ru.GetString("Delete_errors_noTryAddToList"), resDel.FailedCount);
                                    this.lblMessage_2.Text = ru.GetString("Delete_errors_noTryAddToListsub1");
                                    foreach (string ss in resDel.FailedList)
                                    {
                                        // Appends each failed entry on its own line unless its
                                        // text is already in the box.
                                        if (this.txtFailedEntries.Text.IndexOf(ss) < 0)
                                        {
                                            this.txtFailedEntries.Text += System.Environment.NewLine + ss;
                                        }
                                    }

                                }
                                else
                                {
                                    // Deletion succeeded, so the conflict tables are shown.
                                    // Setting the flags routes the next submit to the forced-add
                                    // branch.
                                    this.EnableConfirmationPage();
                                    if (SessionConfimationInfo.AlreadyExistsinOppList.Count != 0)
                                    {
                                        this.PendingAddToFilter_OppList = true;
                                        this.ShowConfirmationforOppositeList(this.SessionActionEventArgs.ActionType, SessionConfimationInfo.AlreadyExistsinOppList);
                                    }
                                    if (SessionConfimationInfo.LicensedUsersList.Count != 0)
                                    {
                                        this.PendingAddToFilter_LicUser = true;
                                        this.ShowConfirmationForLicensedUser(this.SessionActionEventArgs.ActionType, SessionConfimationInfo.LicensedUsersList);
                                    }
                                }
                            }
                            else
                                this.ShowResult(this.PerformActions(this.SessionActionEventArgs));

                        }
                        else
                        {
                            // Collects the conflicting entries whose prompts were shown and
                            // answered Yes.
                            entries = new List<object>();
                            if (this.PendingAddToFilter_LicUser && this.rdForceLicensedUser.Items[0].Selected)
                            {
                                entries.AddRange(SessionConfimationInfo.LicensedUsersList.ToArray());
                            }
                            if (this.PendingAddToFilter_OppList && this.rdForceOppositeList.Items[0].Selected)
                            {
                                entries.AddRange(SessionConfimationInfo.AlreadyExistsinOppList.ToArray());
                            }
                            // No accepted entries means nothing is added and the user is
                            // redirected as after a completed action.
                            if (entries.Count > 0)
                            {
                                PPE_MoreActions.ActionEventArgs eventArgs = new PPE_MoreActions.ActionEventArgs(entries, PPE_MoreActions.Actions.AddEmailToBlack,
                                    true);
                                eventArgs.ForceAddToFilter = true;
                                this.ShowResult(this.PerformActions(eventArgs));
                            }
                            else
                                this.RedirectPage(false);
                        }
                        break;

                    case PPE_MoreActions.Actions.MoveToFolder:
                        // Convert.ToInt32 throws FormatException for a non-numeric value such as
                        // an empty string. Page.IsValid above is the only check made before the
                        // conversion.
                        this.SessionActionEventArgs.FolderID = Convert.ToInt32(this.cmbMoveToFolderList.SelectedValue);
                        this.ShowResult(this.PerformActions(this.SessionActionEventArgs));
                        break;

                    case PPE_MoreActions.Actions.DeliverToOther:
                        // The recipient is copied unchanged onto the shared action arguments
                        // before the action runs.
                        this.SessionActionEventArgs.Recipient = this.txtRecipient.Text;
                        this.ShowResult(this.PerformActions(this.SessionActionEventArgs));
                        break;


                    // List-add actions reach this handler only after ShowConfirmation. When no
                    // conflict was found, both flags are false and the action runs unforced.
                    case PPE_MoreActions.Actions.AddEmailToWhite:
                    case PPE_MoreActions.Actions.AddDomainToWhite:
                    case PPE_MoreActions.Actions.AddEmailToBlack:
                    case PPE_MoreActions.Actions.AddDomainToBlack:
                    case PPE_MoreActions.Actions.AddEmailDomainToWhite:
                    case PPE_MoreActions.Actions.AddEmailDomainToBlack:

                        // Trace of the flags. Licensed users pending and answered No sets
                        // _redirect to true, but opposite list pending and answered Yes resets it
                        // to false and forces that list. If both are pending and both answered No,
                        // it stays true.
                        _redirect = false;
                        entries = new List<object>();
                        if (this.PendingAddToFilter_LicUser && this.rdForceLicensedUser.Items[0].Selected)
                        {
                            entries.AddRange(SessionConfimationInfo.LicensedUsersList.ToArray());
                            _redirect = false;
                        }
                        else if (this.PendingAddToFilter_LicUser)
                        {
                            _redirect = true;
                        }
                        if (this.PendingAddToFilter_OppList && this.rdForceOppositeList.Items[0].Selected)
                        {
                            entries.AddRange(SessionConfimationInfo.AlreadyExistsinOppList.ToArray());
                            _redirect = false;
                        }
                        else if (this.PendingAddToFilter_OppList && !this.PendingAddToFilter_LicUser)
                        {
                            _redirect = true;
                        }
                        // entries is not passed on. Its count only decides whether the original
                        // action arguments are forced, and those are then run as they stand.
                        if (entries.Count > 0)
                            this.SessionActionEventArgs.ForceAddToFilter = true;
                        // Redirecting with true behaves like Cancel, so the action is not
                        // performed.
                        if (_redirect)
                            this.RedirectPage(true);
                        else
                            this.ShowResult(this.PerformActions(this.SessionActionEventArgs));
                        break;
                    // IP actions are checked only against the opposite list, so only that prompt
                    // affects whether the action is forced or abandoned.
                    case PPE_MoreActions.Actions.AddIPToWhite:
                    case PPE_MoreActions.Actions.AddIPToBlack:
                        _redirect = false;
                        entries = new List<object>();
                        // A Yes answer forces the opposite-list entries; a No, when the prompt was
                        // shown, abandons the action.
                        if (this.PendingAddToFilter_OppList && this.rdForceOppositeList.Items[0].Selected)
                        {
                            entries.AddRange(SessionConfimationInfo.AlreadyExistsinOppList.ToArray());
                        }
                        else if (this.PendingAddToFilter_OppList)
                        {
                            _redirect = true;
                        }
                        // Forcing applies to the stored action arguments; entries only signals
                        // that the user accepted.
                        if (entries.Count > 0)
                            this.SessionActionEventArgs.ForceAddToFilter = true;
                        if (_redirect)
                            this.RedirectPage(true);
                        else
                            this.ShowResult(this.PerformActions(this.SessionActionEventArgs));
                        break;
                }

            
        }
        #endregion 
        #region Method
        /// <summary>
        /// Method to Enable confirmation view
        /// </summary>
        private void EnableConfirmationPage()
        {
            // Shows the detailed panel with every inner table hidden. Callers then turn on only
            // what they need; confirmationDialogView is left as it was.
            confirmationView.Visible=true;
            tblResult.Visible=false;
            tblOppositeList.Visible=false;
            tblPromptOppositeList.Visible=false;
            tblLicensedUseList.Visible=false;
            tblPromptLicensedUser.Visible=false;
            tblMoveToFolder.Visible=false;
            tblDeliverToOther.Visible=false;
        }

        /// <summary>
        /// Method to enable result view
        /// </summary>
        private void EnableResultPage()
        {
            // Shows only the result panel and resets both failure tables to hidden. Callers make a
            // failure table visible afterwards when there is something to list.
            tblResult.Visible=true;
            confirmationView.Visible=false;
            confirmationDialogView.Visible=false;
            tblFailedSummary.Visible=false;
            tblFailedSummary2.Visible=false;
        }

        /// <summary>
        /// Method to Show Confirmation view
        /// </summary>
        private void ShowConfirmation()
        {
            // Runs only on the first request, from Page_Load.
            SetCulture();
            ResourceUtils ru = new ResourceUtils((System.Resources.ResourceManager)Application["RM"]);
            // Starts from a clean detailed view, then switches to the simple dialog. Cases that
            // need a folder, a recipient or conflict answers switch back below.
            EnableConfirmationPage();
            this.confirmationDialogView.Visible = true;
            this.confirmationView.Visible = false;
            // A non-zero NoRightsCount redirects to Error.aspx with ending the response set to
            // true, so no case below runs.
            if (SessionConfimationInfo.NoRightsCount > 0)
            {
                this.ErrorMessage = ru.GetString("NoSufficientPermission");
                Response.Redirect("Error.aspx", true);
            }
            switch (SessionConfimationInfo.ActionType)
            {
                case PPE_MoreActions.Actions.Deliver:
                    lblConfirmationMsg.Text = ru.GetString("Deliver_confirm_noWarn");
                    break;
                case PPE_MoreActions.Actions.Delete:
                    lblConfirmationMsg.Text = ru.GetString("Delete_confirm_noWarn");
                    break;
                case PPE_MoreActions.Actions.DeleteandBlack:
                    if (SessionConfimationInfo.AlreadyExistsinOppList.Count == 0 && SessionConfimationInfo.LicensedUsersList.Count == 0)
                        lblConfirmationMsg.Text = ru.GetString("Deleteblacklist_confirm_noWarn");
                    else
                        lblConfirmationMsg.Text = ru.GetString("Deleteblacklist_confirm_noWarn");
                    break;
                case PPE_MoreActions.Actions.DeliverandWhite:
                    if (SessionConfimationInfo.AlreadyExistsinOppList.Count == 0 && SessionConfimationInfo.LicensedUsersList.Count == 0)
                        lblConfirmationMsg.Text = ru.GetString("Deliverwhitelist_confirm_noWarn");
                    else
                        lblConfirmationMsg.Text = ru.GetString("Deliverwhitelist_confirm_noWarn");
                    break;
                case PPE_MoreActions.Actions.AddEmailToWhite:
                case PPE_MoreActions.Actions.AddDomainToWhite:
                case PPE_MoreActions.Actions.AddEmailToBlack:
                case PPE_MoreActions.Actions.AddDomainToBlack:
                case PPE_MoreActions.Actions.AddEmailDomainToWhite:
                case PPE_MoreActions.Actions.AddEmailDomainToBlack:
                    // With no conflicts, the simple dialog shows a plain message chosen by the
                    // exact action, and Cancel is made visible.
                    if (SessionConfimationInfo.AlreadyExistsinOppList.Count == 0 && SessionConfimationInfo.LicensedUsersList.Count == 0)
                    {
                        this.btnCancel.Visible = true;
                        if (SessionConfimationInfo.ActionType == PPE_MoreActions.Actions.AddEmailToWhite)
                            lblConfirmationMsg.Text = ru.GetString("Emailaddresswhitelist_confirm_noWarn");
                        else if (SessionConfimationInfo.ActionType == PPE_MoreActions.Actions.AddEmailToBlack)
                            lblConfirmationMsg.Text = ru.GetString("Emailaddressblacklist_confirm_noWarn");
                        else if (SessionConfimationInfo.ActionType == PPE_MoreActions.Actions.AddDomainToWhite)
                            lblConfirmationMsg.Text = ru.GetString("Domainnamewhitelist_confirm_noWarn");

                        else if (SessionConfimationInfo.ActionType == PPE_MoreActions.Actions.AddDomainToBlack)
                            lblConfirmationMsg.Text = ru.GetString("Domainnameblacklist_confirm_noWarn");
                        else if (SessionConfimationInfo.ActionType == PPE_MoreActions.Actions.AddEmailDomainToWhite)
                            lblConfirmationMsg.Text = ru.GetString("Emailaddressordomainwhitelist_confirm_noWarn");
                        else if (SessionConfimationInfo.ActionType == PPE_MoreActions.Actions.AddEmailDomainToBlack)
                            lblConfirmationMsg.Text = ru.GetString("Emailaddressordomainblacklist_confirm_noWarn");
                    }
                    else
                    {
                        // The licensed-user table is filled before the opposite-list table. When
                        // both apply, the opposite-list message, set last, is the one left in
                        // lblConfirmationMsg.
                        if (SessionConfimationInfo.LicensedUsersList.Count > 0)
                        {
                            this.PendingAddToFilter_LicUser = true;
                            this.ShowConfirmationForLicensedUser(SessionConfimationInfo.ActionType, SessionConfimationInfo.LicensedUsersList);
                        }
                        if (SessionConfimationInfo.AlreadyExistsinOppList.Count > 0)
                        {
                            this.PendingAddToFilter_OppList = true;
                            this.ShowConfirmationforOppositeList(SessionConfimationInfo.ActionType, SessionConfimationInfo.AlreadyExistsinOppList);
                        }
                    }
                    break;

                // IP actions check only the opposite list and never prompt about licensed users.
                case PPE_MoreActions.Actions.AddIPToWhite:
                case PPE_MoreActions.Actions.AddIPToBlack:
                    // With no opposite-list conflict, the simple dialog shows a plain message for
                    // the white or black IP action.
                    if (SessionConfimationInfo.AlreadyExistsinOppList.Count == 0)
                    {
                        if (SessionConfimationInfo.ActionType == PPE_MoreActions.Actions.AddIPToWhite)
                            lblConfirmationMsg.Text = ru.GetString("IPaddresswhitelist_confirm_noWarn");
                        else
                            lblConfirmationMsg.Text = ru.GetString("IPaddressblacklist_confirm_noWarn");
                    }
                    else
                    {
                        // Setting the flag means the later submit treats the radio answer as
                        // deciding whether the IP action is forced or abandoned.
                        this.PendingAddToFilter_OppList = true;
                        this.ShowConfirmationforOppositeList(SessionConfimationInfo.ActionType, SessionConfimationInfo.AlreadyExistsinOppList);
                    }
                    break;

                case PPE_MoreActions.Actions.MoveToFolder:
                    // A move needs a target folder, so the detailed view replaces the simple
                    // dialog.
                    confirmationDialogView.Visible = false;
                    confirmationView.Visible = true;
                    // LoadFolderListEx fills the drop-down and is given the localized default item
                    // text.
                    this.LoadFolderListEx(this.cmbMoveToFolderList, ru.GetString("SelectFolder_Item_Default") );
                    tblMoveToFolder.Visible = true;
                    lblConfirmationMsg.Text = ru.GetString("Movetofolder_confirm");
                    lblConfirmMoveToFolder.Text = ru.GetString("Movetofolder_confirmsub1");
                    break;

                case PPE_MoreActions.Actions.DeliverToOther:
                    // Delivery to another recipient needs an address, so the detailed view with
                    // the recipient table is shown instead of the simple dialog.
                    confirmationView.Visible = true;
                    confirmationDialogView.Visible = false;
                    tblDeliverToOther.Visible = true;
                    lblConfirmationMsg.Text = ru.GetString("Delivertoother_confirm");
                    lblConfirmDeliverToOther.Text = ru.GetString("Delivertoother_confirmsub1");
                    break;
            }
        }

        /// <summary>
        /// Method to show result
        /// </summary>
        /// <param name="result">Action result</param>
        private void ShowResult(PPE_MoreActions.ActionResult result)
        {
            // Called from btnSubmit_Click once an action has run, to switch the page to the result
            // panel.
            SetCulture();
            ResourceUtils ru = new ResourceUtils((System.Resources.ResourceManager)Application["RM"]);
            EnableResultPage();
            // Clearing both flags ends any two-step sequence, so a later submit on this page
            // starts from the first-step branch again.
            this.PendingAddToFilter_LicUser = false;
            this.PendingAddToFilter_OppList = false;
            // Branches on the action type reported in the result, not on the stored action
            // arguments.
            switch (result.ActionType)
            {
                case PPE_MoreActions.Actions.Deliver:
                    if (result.Success)
                        lblMessage.Text = ru.GetString("Deliver_success");
                    else
                    {
                        this.tblFailedSummary.Visible = true;
                        lblMessage.Text =  SetCountValue(ru.GetString("Deliver_errors"), result.FailedCount);
                        lblMessage_2.Text = ru.GetString("Deliver_errorssub1");
                        // Each entry is appended after a line break, so a box that starts empty
                        // begins with a blank line, for example "" then "a" then "b" for entries a
                        // and b.
                        foreach (string ss in this.StripStringDuplicates(result.FailedList, true))
                            this.txtFailedEntries.Text += System.Environment.NewLine + ss;
                    }
                    break;
                case PPE_MoreActions.Actions.Delete:
                    {
                        if (result.Success)
                        {
                            lblMessage.Text = ru.GetString("Delete_success");
                        }
                        else
                        {
                            this.tblFailedSummary.Visible = true;
                            // SetCountValue puts the failure count into the localized message in
                            // place of its XX placeholder.
                            lblMessage.Text =  SetCountValue( ru.GetString("Delete_errors"), result.FailedCount );
                            lblMessage_2.Text = ru.GetString("Delete_errorssub1");
                            foreach (string ss in this.StripStringDuplicates(result.FailedList, true))
                                this.txtFailedEntries.Text += System.Environment.NewLine + ss;
                        }
                        break;
                    }
                case PPE_MoreActions.Actions.DeliverandWhite:
                    // Two failure sources exist here: messages that were not delivered
                    // (FailedList) and entries that could not be added to the white list
                    // (FailedFilterList).
                    if (result.FailedCount > 0 || result.FailedFilterList.Count > 0)
                    {
                        //add to whitelist failed
                        if (result.FailedCount == 0)
                            lblMessage.Text = ru.GetString("Deliver_success");
                        else
                        {
                            this.tblFailedSummary.Visible = true;
                            lblMessage.Text = SetCountValue(ru.GetString("Deliverwhitelist_errors"),result.FailedCount);
                            lblMessage_2.Text = ru.GetString("Deliverwhitelist_errorssub2");
                            foreach (string ss in this.StripStringDuplicates(result.FailedList, true))
                                this.txtFailedEntries.Text += System.Environment.NewLine + ss;

                        }
                        //show filter failed infomation/list
                        if (result.FailedFilterList.Count > 0)
                        {
                            // The label is rendered as HTML, so "<BR>" starts the filter message
                            // on a new line. Example: FailedCount 0 and 3 filter failures give the
                            // Deliver_success text, a break, then the sub-message with XX replaced
                            // by 3.
                            lblMessage.Text += "<BR>" + SetCountValue(ru.GetString("Deliverwhitelist_errorssub1"),result.FailedFilterList.Count );
                            this.tblFailedSummary2.Visible = true;
                            lblMessageFilterFailed.Text = ru.GetString("Deliverwhitelist_errorssub3");
                            foreach (string ss in this.StripStringDuplicates(result.FailedFilterList, true))
                                this.txtFilterFailedList.Text += System.Environment.NewLine + ss;
                        }
                    }
                    else
                        lblMessage.Text = ru.GetString("Deliverwhitelist_success");
                    break;
                case PPE_MoreActions.Actions.DeleteandBlack:
                    // Same two failure sources as DeliverandWhite, for deletion and the black
                    // list.
                    if (result.FailedCount > 0 || result.FailedFilterList.Count > 0)
                    {
                        //add to blacklist failed
                        if (result.FailedCount == 0)
                            lblMessage.Text = ru.GetString("Delete_success");
                        else
                        {
                            this.tblFailedSummary.Visible = true;
                            lblMessage.Text = SetCountValue(ru.GetString("Deleteblacklist_errors"),result.FailedCount);
                            lblMessage_2.Text = ru.GetString("Deleteblacklist_errorssub2");
                            foreach (string ss in this.StripStringDuplicates(result.FailedList, true))
                                this.txtFailedEntries.Text += System.Environment.NewLine + ss;

                        }
                        //show filter failed infomation/list
                        if (result.FailedFilterList.Count > 0)
                        {
                            // Adds the filter-failure count on a new line below the deletion
                            // outcome and fills the second failure list.
                            lblMessage.Text += "<BR>" + SetCountValue(ru.GetString("Deleteblacklist_errorssub1"), result.FailedFilterList.Count) ;
                            this.tblFailedSummary2.Visible = true;
                            lblMessageFilterFailed.Text = ru.GetString("Deleteblacklist_errorssub3");
                            foreach (string ss in this.StripStringDuplicates(result.FailedFilterList, true))
                                this.txtFilterFailedList.Text += System.Environment.NewLine + ss;
                        }
                    }
                    else
                        lblMessage.Text = ru.GetString("Deleteblacklist_success");
                    break;
                case PPE_MoreActions.Actions.AddEmailToWhite:
                    // Single-list actions report only FailedCount. Any failure shows the count and
                    // the stripped list of entries; otherwise a success message is shown.
                    if (result.FailedCount > 0)
                    {
                        this.tblFailedSummary.Visible = true;
                        lblMessage.Text = SetCountValue(ru.GetString("Emailaddresswhitelist_errors"),result.FailedCount );
                        lblMessage_2.Text = ru.GetString("Emailaddresswhitelist_errorssub1");
                        foreach (string ss in this.StripStringDuplicates(result.FailedList, true))
                            this.txtFailedEntries.Text += System.Environment.NewLine +ss;
                    }
                    else
                        lblMessage.Text = ru.GetString("Emailaddresswhitelist_success");
                    break;
                case PPE_MoreActions.Actions.AddEmailToBlack:
                    if (result.FailedCount > 0)
                    {
                        this.tblFailedSummary.Visible = true;
                        lblMessage.Text = SetCountValue(ru.GetString("Emailaddressblacklist_errors"),result.FailedCount );
                        lblMessage_2.Text = ru.GetString("Emailaddressblacklist_errorssub1");
                        foreach (string ss in this.StripStringDuplicates(result.FailedList, true))
                            this.txtFailedEntries.Text += System.Environment.NewLine + ss;
                    }
                    else
                        lblMessage.Text = ru.GetString("Emailaddressblacklist_success");
                    break;
                case PPE_MoreActions.Actions.AddDomainToWhite:
                    if (result.FailedCount > 0)
                    {
                        this.tblFailedSummary.Visible = true;
                        lblMessage.Text = SetCountValue(ru.GetString("Domainnamewhitelist_errors"),result.FailedCount );
                        lblMessage_2.Text = ru.GetString("Domainnamewhitelist_errorssub1");
                        foreach (string ss in this.StripStringDuplicates(result.FailedList, true))
                            this.txtFailedEntries.Text += System.Environment.NewLine + ss;
                    }
                    else
                        lblMessage.Text = ru.GetString("Domainnamewhitelist_success");
                    break;
                case PPE_MoreActions.Actions.AddDomainToBlack:
                    if (result.FailedCount > 0)
                    {
                        this.tblFailedSummary.Visible = true;
                        lblMessage.Text = SetCountValue(ru.GetString("Domainnameblacklist_errors"),result.FailedCount );
                        lblMessage_2.Text = ru.GetString("Domainnameblacklist_errorssub1");
                        foreach (string ss in this.StripStringDuplicates(result.FailedList, true))
                            this.txtFailedEntries.Text += System.Environment.NewLine + ss;
                    }
                    else
                        lblMessage.Text = ru.GetString("Domainnameblacklist_success");
                    break;
                case PPE_MoreActions.Actions.AddIPToWhite:
                    // IP list results follow the same pattern, using the IP-specific resource
                    // keys.
                    if (result.FailedCount > 0)
                    {
                        this.tblFailedSummary.Visible = true;
                        lblMessage.Text = SetCountValue(ru.GetString("IPaddresswhitelist_errors"),result.FailedCount);
                        lblMessage_2.Text = ru.GetString("IPaddresswhitelist_errorssub1");
                        foreach (string ss in this.StripStringDuplicates(result.FailedList, true))
                            this.txtFailedEntries.Text += System.Environment.NewLine + ss;
                    }
                    else
                        lblMessage.Text = ru.GetString("IPaddresswhitelist_success");
                    break;
                case PPE_MoreActions.Actions.AddIPToBlack:
                    if (result.FailedCount > 0)
                    {
                        this.tblFailedSummary.Visible = true;
                        lblMessage.Text = SetCountValue(ru.GetString("IPaddressblacklist_errors"),result.FailedCount );
                        lblMessage_2.Text = ru.GetString("IPaddressblacklist_errorssub1");
                        foreach (string ss in this.StripStringDuplicates(result.FailedList, true))
                            this.txtFailedEntries.Text += System.Environment.NewLine + ss;
                    }
                    else
                        lblMessage.Text = ru.GetString("IPaddressblacklist_success");
                    break;
                case PPE_MoreActions.Actions.DeliverToOther:
                    if (result.FailedCount > 0)
                    {
                        this.tblFailedSummary.Visible = true;
                        lblMessage.Text = SetCountValue(ru.GetString("Delivertoother_errors"),result.FailedCount );
                        lblMessage_2.Text = ru.GetString("Delivertoother_errorssub1");
                        foreach (string ss in this.StripStringDuplicates(result.FailedList, true))
                            this.txtFailedEntries.Text += System.Environment.NewLine + ss;
                    }
                    else
                        lblMessage.Text = ru.GetString("Delivertoother_success");
                    break;
                case PPE_MoreActions.Actions.MoveToFolder:
                    // A move reports failed entries just like the other single-step actions.
                    if (result.FailedCount > 0)
                    {
                        this.tblFailedSummary.Visible = true;
                        lblMessage.Text = SetCountValue(ru.GetString("Movetofolder_errors"),result.FailedCount );
                        lblMessage_2.Text = ru.GetString("Movetofolder_errorssub1");
                        foreach (string ss in this.StripStringDuplicates(result.FailedList, true))
                            this.txtFailedEntries.Text += System.Environment.NewLine + ss;
                    }
                    else
                        lblMessage.Text = ru.GetString("Movetofolder_success");
                    break;
                case PPE_MoreActions.Actions.AddEmailDomainToWhite:
                    if (result.FailedCount > 0)
                    {
                        this.tblFailedSummary.Visible = true;
                        lblMessage.Text = SetCountValue (ru.GetString("Emailaddressordomainwhitelist_errors"), result.FailedCount);
                        lblMessage_2.Text = ru.GetString("Emailaddressordomainwhitelist_errorssub1");
                        foreach (string ss in this.StripStringDuplicates(result.FailedList, true))
                            this.txtFailedEntries.Text += System.Environment.NewLine + ss;
                    }
                    else
                        lblMessage.Text = ru.GetString("Emailaddressordomainwhitelist_success");
                    break;
                case PPE_MoreActions.Actions.AddEmailDomainToBlack:
                    if (result.FailedCount > 0)
                    {
                        this.tblFailedSummary.Visible = true;
                        lblMessage.Text=SetCountValue(ru.GetString("Emailaddressordomainblacklist_errors"),result.FailedCount);
                        lblMessage_2.Text = ru.GetString("Emailaddressordomainblacklist_errorssub1");
                        foreach (string ss in this.StripStringDuplicates(result.FailedList, true))
                            this.txtFailedEntries.Text += System.Environment.NewLine + ss;
                    }
                    else
                        lblMessage.Text = ru.GetString("Emailaddressordomainblacklist_success");
                    break;
                case PPE_MoreActions.Actions.None:
                    // A result with no action type is treated like a missing action and sends the
                    // user to the error page.
                    this.ShowErrorPage();
                    break;
            }
        }

        /// <summary>
        /// Method to Show Error Page
        /// </summary>
        private void ShowErrorPage()
        {
            SetCulture();
            ResourceUtils ru = new ResourceUtils((System.Resources.ResourceManager)Application["RM"]);
            // ErrorMessage is set before the redirect so Error.aspx has text to show. Ending the
            // response stops any further processing of this request.
            this.ErrorMessage = ru.GetString("NoAction");
            Response.Redirect("Error.aspx", true);
        }

        /// <summary>
        /// Method to redirect to last visited page
        /// </summary>
        /// <param name="actionCancelled">bool</param>
        private void RedirectPage(bool actionCancelled)
        {
            // Only a completed action returning to a MessageDetail.aspx URL that has a query value
            // is checked against the message's current state.
            if (!actionCancelled && LastVisitedPage.IndexOf("MessageDetail.aspx") >= 0 && LastVisitedPage.IndexOf("=") >= 0)
            {
                try
                {
                    // The text after the first '=' is parsed as a Guid. Extra query parameters
                    // after it make the Guid constructor throw, and the catch below falls back to
                    // the list page.
                    IMonitoringFolderItem iMonitoringfolderMsg  = this.GetMessageFromID(new Guid(LastVisitedPage.Substring(LastVisitedPage.IndexOf("=") + 1)));
                    // The detail page is abandoned when the message is missing or marked deleted,
                    // or when the action was one that acts on the message itself. After a pure
                    // list-add, the user goes back to the detail page.
                    if (iMonitoringfolderMsg == null || (iMonitoringfolderMsg.Status == MonitoringFolderStatusEnum.Deleted)
                             || this.SessionActionEventArgs.ActionType == PPE_MoreActions.Actions.Delete ||
                                                this.SessionActionEventArgs.ActionType == PPE_MoreActions.Actions.Deliver ||
                             this.SessionActionEventArgs.ActionType == PPE_MoreActions.Actions.DeleteandBlack ||
                             this.SessionActionEventArgs.ActionType == PPE_MoreActions.Actions.DeliverandWhite ||
                             this.SessionActionEventArgs.ActionType == PPE_MoreActions.Actions.DeliverToOther ||
                             this.SessionActionEventArgs.ActionType == PPE_MoreActions.Actions.MoveToFolder
                        )
                        LastVisitedPage = IsForAdminPage ? "Admin.aspx" : "Webmanager.aspx";
                }
                catch { LastVisitedPage = IsForAdminPage ? "Admin.aspx" : "Webmanager.aspx"; }
            }

            // Any other page whose URL carries a query value is replaced by the list page, on
            // Cancel as well. For example, "Webmanager.aspx?x=1" becomes "Webmanager.aspx" (or
            // "Admin.aspx" for admins).
            if (LastVisitedPage.IndexOf("MessageDetail.aspx") < 0 && LastVisitedPage.IndexOf("=") >= 0)
                LastVisitedPage = IsForAdminPage ? "Admin.aspx" : "Webmanager.aspx";

            // An empty LastVisitedPage causes no redirect, and this page renders again as it is.
            if (!string.IsNullOrEmpty(LastVisitedPage))
                Response.Redirect(LastVisitedPage, true);
        }


        /// <summary>
        /// Method to show Confirmation dialog for opposite list
        /// </summary>
        /// <param name="action">Actions</param>
        /// <param name="FailedList">Arraylist</param>
        private void ShowConfirmationforOppositeList(PPE_MoreActions.Actions action, ArrayList FailedList)
        {
            // Switches to the detailed view with the opposite-list table and prompt, and hides
            // Cancel so the user answers through the radio list and submit.
            this.confirmationDialogView.Visible = false;
            this.confirmationView.Visible = true;
            this.tblOppositeList.Visible = true;
            this.tblPromptOppositeList.Visible = true;
            this.btnCancel.Visible = false;
            string message, messagesub1, messagesub2;
            // The texts depend on the action, and an action without opposite-list texts yields
            // three empty strings.
            this.GetConfirmMessageForOppList(action, out message, out messagesub1, out messagesub2);
            this.lblConfirmationMsg.Text = message;
            this.lblOppositeList.Text = messagesub1;
            this.lblPromptOppositeList.Text = messagesub2;
            // Each stripped entry is added after a line break, so the box starts with a blank
            // line.
            foreach (string ss in this.StripStringDuplicates(FailedList, true))
                this.txtOppositeList.Text += System.Environment.NewLine + ss;
        }


        /// <summary>
        /// Method to show Confirmation dialog for licensed user
        /// </summary>
        /// <param name="action">Actions</param>
        /// <param name="FailedList">Arraylist</param>
        private void ShowConfirmationForLicensedUser(PPE_MoreActions.Actions action, ArrayList FailedList)
        {
            // Switches to the detailed view with the licensed-user table and prompt, and hides
            // Cancel while the question is open.
            this.confirmationDialogView.Visible = false;
            this.confirmationView.Visible = true;
            this.tblLicensedUseList.Visible = true;
            this.tblPromptLicensedUser.Visible = true;
            this.btnCancel.Visible = false;
            string message, messagesub1, messagesub2;
            // Actions without licensed-user texts, such as the IP actions, yield empty strings.
            this.GetConfirmMessageForLicUser(action, out message, out messagesub1, out messagesub2);
            this.lblConfirmationMsg.Text = message;
            this.lblLicensedUserList.Text = messagesub1;
            this.lblPromptLicensedUser.Text = messagesub2;
            // Appends each stripped licensed-user entry after a line break.
            foreach (string ss in this.StripStringDuplicates(FailedList, true))
                this.txtLicensedUserList.Text += System.Environment.NewLine + ss;
        }

        /// <summary>
        /// Method to set count value in message
        /// </summary>
        /// <param name="strMessage">string</param>
        /// <param name="Count">int</param>
        /// <returns>String</returns>
        private string SetCountValue( string strMessage, int Count )
        {
            // Replaces every "XX" in the message with the count; for example, "XX failed" with 3
            // gives "3 failed". A null resource string becomes empty rather than failing later.
            if (strMessage != null)
                strMessage = strMessage.Replace("XX", Count.ToString());
            else
                strMessage = string.Empty;
            return strMessage;        
        }

        /// <summary>
        /// Method to set Licenseduser values in message
        /// </summary>
        /// <param name="action">Action</param>
        /// <param name="message">out string</param>
        /// <param name="messagesub1">out string</param>
        /// <param name="messagesub2">out string</param>
        private void GetConfirmMessageForLicUser(PPE_MoreActions.Actions action, out string message, out string messagesub1, out string messagesub2)
        {
            // Returns the main message plus two sub-texts (the list caption and the Yes/No
            // question) for licensed-user conflicts. The IP actions fall to the default, where all
            // three are empty.
            SetCulture();
            ResourceUtils ru = new ResourceUtils((System.Resources.ResourceManager)Application["RM"]);
            switch (action)
            {
                case PPE_MoreActions.Actions.DeliverandWhite:
                    message = ru.GetString("Deliverwhitelist_confirm_WarnLicensed");
                    messagesub1 = ru.GetString("Deliverwhitelist_confirm_WarnLicensedsub1");
                    messagesub2 = ru.GetString("Deliverwhitelist_confirm_WarnLicensedsub2");
                    break;
                case PPE_MoreActions.Actions.DeleteandBlack:
                    message = ru.GetString("Deleteblacklist_confirm_WarnLicensed");
                    messagesub1 = ru.GetString("Deleteblacklist_confirm_WarnLicensedsub1");
                    messagesub2 = ru.GetString("Deleteblacklist_confirm_WarnLicensedsub2");
                    break;
                case PPE_MoreActions.Actions.AddEmailToWhite:
                    message = ru.GetString("Emailaddresswhitelist_confirm_WarnLicensed");
                    messagesub1 = ru.GetString("Emailaddresswhitelist_confirm_WarnLicensedsub1");
                    messagesub2 = ru.GetString("Emailaddresswhitelist_confirm_WarnLicensedsub2");
                    break;
                case PPE_MoreActions.Actions.AddEmailToBlack:
                    message = ru.GetString("Emailaddressblacklist_confirm_WarnLicensed");
                    messagesub1 = ru.GetString("Emailaddressblacklist_confirm_WarnLicensedsub1");
                    messagesub2 = ru.GetString("Emailaddressblacklist_confirm_WarnLicensedsub2");
                    break;
                case PPE_MoreActions.Actions.AddDomainToWhite:
                    message = ru.GetString("Domainnamewhitelist_confirm_WarnLicensed");
                    messagesub1 = ru.GetString("Domainnamewhitelist_confirm_WarnLicensedsub1");
                    messagesub2 = ru.GetString("Domainnamewhitelist_confirm_WarnLicensedsub2");
                    break;
                case PPE_MoreActions.Actions.AddDomainToBlack:
                    message = ru.GetString("Domainnameblacklist_confirm_WarnLicensed");
                    messagesub1 = ru.GetString("Domainnameblacklist_confirm_WarnLicensedsub1");
                    messagesub2 = ru.GetString("Domainnameblacklist_confirm_WarnLicensedsub2");
                    break;
                case PPE_MoreActions.Actions.AddEmailDomainToWhite:
                    message = ru.GetString("Emailaddressordomainwhitelist_confirm_WarnLicensed");
                    messagesub1 = ru.GetString("Emailaddressordomainwhitelist_confirm_WarnLicensedsub1");
                    messagesub2 = ru.GetString("Emailaddressordomainwhitelist_confirm_WarnLicensedsub2");
                    break;
                case PPE_MoreActions.Actions.AddEmailDomainToBlack:
                    message = ru.GetString("Emailaddressordomainblacklist_confirm_WarnLicensed");
                    messagesub1 = ru.GetString("Emailaddressordomainblacklist_confirm_WarnLicensedsub1");
                    messagesub2 = ru.GetString("Emailaddressordomainblacklist_confirm_WarnLicensedsub2");
                    break;
                default:
                    message = "";
                    messagesub1 = "";
                    messagesub2 = "";
                    break;
            }
        }

       /// <summary>
        /// Method to set OppList values in message
        /// </summary>
        /// <param name="action">Action</param>
        /// <param name="message">out string</param>
        /// <param name="messagesub1">out string</param>
        /// <param name="messagesub2">out string</param>
        private void GetConfirmMessageForOppList(PPE_MoreActions.Actions action, out string message, out string messagesub1, out string messagesub2)
        {
            // White-list actions use keys ending in WarnBlack and black-list actions use keys
            // ending in WarnWhite, since the conflict is with the opposite list. Unknown actions
            // get empty strings.
            SetCulture();
            ResourceUtils ru = new ResourceUtils((System.Resources.ResourceManager)Application["RM"]);
            switch (action)
            {
                case PPE_MoreActions.Actions.DeliverandWhite:
                    message = ru.GetString("Deliverwhitelist_confirm_WarnBlack");
                    messagesub1 = ru.GetString("Deliverwhitelist_confirm_WarnBlacksub1");
                    messagesub2 = ru.GetString("Deliverwhitelist_confirm_WarnBlacksub2");
                    break;
                case PPE_MoreActions.Actions.DeleteandBlack:
                    message = ru.GetString("Deleteblacklist_confirm_WarnWhite");
                    messagesub1 = ru.GetString("Deleteblacklist_confirm_WarnWhitesub1");
                    messagesub2 = ru.GetString("Deleteblacklist_confirm_WarnWhitesub2");
                    break;
                case PPE_MoreActions.Actions.AddEmailToWhite:
                    message = ru.GetString("Emailaddresswhitelist_confirm_WarnBlack");
                    messagesub1 = ru.GetString("Emailaddresswhitelist_confirm_WarnBlacksub1");
                    messagesub2 = ru.GetString("Emailaddresswhitelist_confirm_WarnBlacksub2");
                    break;
                case PPE_MoreActions.Actions.AddEmailToBlack:
                    message = ru.GetString("Emailaddressblacklist_confirm_WarnWhite");
                    messagesub1 = ru.GetString("Emailaddressblacklist_confirm_WarnWhitesub1");
                    messagesub2 = ru.GetString("Emailaddressblacklist_confirm_WarnWhitesub2");
                    break;
                case PPE_MoreActions.Actions.AddDomainToWhite:
                    message = ru.GetString("Domainnamewhitelist_confirm_WarnBlack");
                    messagesub1 = ru.GetString("Domainnamewhitelist_confirm_WarnBlacksub1");
                    messagesub2 = ru.GetString("Domainnamewhitelist_confirm_WarnBlacksub2");
                    break;
                case PPE_MoreActions.Actions.AddDomainToBlack:
                    message = ru.GetString("Domainnameblacklist_confirm_WarnWhite");
                    messagesub1 = ru.GetString("Domainnameblacklist_confirm_WarnWhitesub1");
                    messagesub2 = ru.GetString("Domainnameblacklist_confirm_WarnWhitesub2");
                    break;
                case PPE_MoreActions.Actions.AddIPToWhite:
                    message = ru.GetString("IPaddresswhitelist_confirm_WarnBlack");
                    messagesub1 = ru.GetString("IPaddresswhitelist_confirm_WarnBlacksub1");
                    messagesub2 = ru.GetString("IPaddresswhitelist_confirm_WarnBlacksub2");
                    break;
                case PPE_MoreActions.Actions.AddIPToBlack:
                    message = ru.GetString("IPaddressblacklist_confirm_WarnWhite");
                    messagesub1 = ru.GetString("IPaddressblacklist_confirm_WarnWhitesub1");
                    messagesub2 = ru.GetString("IPaddressblacklist_confirm_WarnWhitesub2");
                    break;
                case PPE_MoreActions.Actions.AddEmailDomainToWhite:
                    message = ru.GetString("Emailaddressordomainwhitelist_confirm_WarnBlack");
                    messagesub1 = ru.GetString("Emailaddressordomainwhitelist_confirm_WarnBlacksub1");
                    messagesub2 = ru.GetString("Emailaddressordomainwhitelist_confirm_WarnBlacksub2");
                    break;
                case PPE_MoreActions.Actions.AddEmailDomainToBlack:
                    message = ru.GetString("Emailaddressordomainblacklist_confirm_WarnWhite");
                    messagesub1 = ru.GetString("Emailaddressordomainblacklist_confirm_WarnWhitesub1");
                    messagesub2 = ru.GetString("Emailaddressordomainblacklist_confirm_WarnWhitesub2");
                    break;
                default:
                    message = "";
                    messagesub1 = "";
                    messagesub2 = "";
                    break;
            }
        }

        
        #endregion 
        #region property
        /// <summary>
        /// Gets/sets PendingAddToFilter_OppList
        /// </summary>
        private bool PendingAddToFilter_OppList
        {
            // Backed by ViewState, so the flag survives postbacks of this page but starts false on
            // a fresh request. A missing key reads as false.
            get { return ((this.ViewState["PendingAddToFilter_OppList"] != null) && ((bool)this.ViewState["PendingAddToFilter_OppList"])) ; }
            set { this.ViewState["PendingAddToFilter_OppList"] = value; }

        }

        /// <summary>
        /// Gets/sets PendingAddToFilter_LicUser
        /// </summary>
        private bool PendingAddToFilter_LicUser
        {
            // Same ViewState pattern. A missing key reads as false, so only an explicit true marks
            // the licensed-user prompt as pending.
            get { return ((this.ViewState["PendingAddToFilter_LicUser"] != null) && ((bool)this.ViewState["PendingAddToFilter_LicUser"])); }
            set { this.ViewState["PendingAddToFilter_LicUser"] = value; }
        }
        #endregion
     }
}
