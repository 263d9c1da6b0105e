/*
 * Shows the error text that other pages leave in ErrorMessage before they redirect here. If no
 * text was left, a generic "NoAction" resource string is shown instead. The message is logged and
 * then cleared, so it shows only once. The OK button sends the user back to LastVisitedPage when
 * one is recorded.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web.SessionState;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using QuariTo.Common;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.WebManager
{
	public class Error : PPE_CommonClass
	{	
		protected HtmlGenericControl lblPageTitle;
		protected HtmlForm Form1;
		protected UserCntlLinkTable userMenu;
		protected Label lblErrorCaption;
		protected Button btnOk;
		protected Panel Panel1;
		protected Label lblErrorMessage;
		protected UserControls.StatusBarUserControl statusBar;

		protected void Page_Load(object sender, System.EventArgs e)
		{	
			// An expiry of zero makes the browser fetch the page again each time instead of
			// showing a cached copy with an earlier message.
			Response.Expires = 0;
			
			SetCulture();
			ResourceUtils ru = new ResourceUtils((System.Resources.ResourceManager)Application["RM"]);
			
			IsForAdminPage = CurrentUserPermissions.Type == AdminUserPermissionsTypeEnum.Administrator;
			// The session user can be missing when the error comes before login. In that case the
			// status bar is simply left blank.
			IDomainUser user = (IDomainUser)Session["CurrentUser"];
			if (user != null) {
				statusBar.LoggedUser.Text = String.Format("{0}\\{1}", user.Domain, user.User);
			}
			
			lblPageTitle.InnerText = ru.GetString("PageTitle_Error");
			lblErrorCaption.Text = ru.GetString("lbl_Error");
			btnOk.Text = ru.GetString("btn_OK_Error");
			
			if(!IsPostBack)
			{
				ShowErrorMessage();
			}
		}
		
		protected void btnOk_Click(object sender, System.EventArgs e)
		{
			// With no recorded page, the click does nothing more than post back.
			if (LastVisitedPage != null && LastVisitedPage != String.Empty)
			{
				Response.Redirect(LastVisitedPage, true);
			}
		}
		
		private void ShowErrorMessage()
		{			
			SetCulture();
			ResourceUtils ru = new ResourceUtils((System.Resources.ResourceManager)Application["RM"]);
			
			// Both null and empty count as "no message", so the page always has something to
			// display.
			if(ErrorMessage == null || ErrorMessage == String.Empty)
			{
				ErrorMessage = ru.GetString("NoAction");
			}
			lblErrorMessage.Text = ErrorMessage;
			LogUtils.LogToFile(ErrorMessage);
			// Clearing the text after logging it keeps a later visit from showing the same error
			// again.
			ErrorMessage = "";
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

		}
		#endregion
	}
}
