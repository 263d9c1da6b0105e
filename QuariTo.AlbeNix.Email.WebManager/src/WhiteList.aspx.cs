/*
 * Lets a user add email addresses or domains to the whitelist. On every request the page fills its
 * labels from the application resources. On the first request it stops users who have neither
 * whitelist option and prefills the list from the "email" query value. On submit the text is split
 * into entries, and each entry is checked against the user's whitelist options unless the user is
 * a super admin. The cleaned entries then go to ShowConfirmation as one add-to-whitelist action,
 * and a single disallowed entry sends the user to Error.aspx with none passed on.
 */
namespace QuariTo.AlbeNix.Email.WebManager
{
	using QuariTo.Common;
	using QuariTo.AlbeNix.Email.Data.Common;
	using QuariTo.AlbeNix.Email.WebManager;
	using QuariTo.AlbeNix.Email.WebManager.UserControls;

	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Data;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	/// WhiteList Page
	/// 
	/// Called from UserCntlLinkTable user control
	/// 
	/// </summary>
	public class WhiteList : PPE_CommonClass
	{
		protected QuariTo.AlbeNix.Email.WebManager.UserCntlLinkTable UserCntlLinkTable1;
		protected System.Web.UI.HtmlControls.HtmlGenericControl lblPageTitle;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected QuariTo.AlbeNix.Email.WebManager.UserCntlLinkTable userMenu;

		protected System.Web.UI.HtmlControls.HtmlGenericControl lblWListHeader;
		protected System.Web.UI.HtmlControls.HtmlGenericControl lblWListFooter;
		protected System.Web.UI.WebControls.TextBox			txtList;
		protected System.Web.UI.WebControls.RequiredFieldValidator	valEmailDomain;

		protected System.Web.UI.WebControls.Button btnSubmit;
		protected System.Web.UI.WebControls.Button btnReset;
		protected StatusBarUserControl statusBar;

		protected void Page_Load(object sender, System.EventArgs e)
		{
            SetCulture();
			ResourceUtils rmc	=	new ResourceUtils((System.Resources.ResourceManager)Application["RM"]);

			// Marks WhiteList as the current menu item; the name matches the suffix of the link
			// table's liWhiteList and lnkWhiteList fields.
			this.ActiveLink	=	"WhiteList";

			
			// Only a super admin outside simple user mode gets the administrator menu.
			IsForAdminPage = (CurrentUserPermissions.Type == AdminUserPermissionsTypeEnum.SuperAdmin) && !SimpleUserMode;


            IDomainUser user = CurrentUserPermissions.User;
            statusBar.LoggedUser.Text = String.Format("{0}\\{1}", user.Domain, user.User);
			this.lblPageTitle.InnerText				                     = rmc.GetString("PageTitle_Whitelist");
			this.lblWListHeader.InnerText			                     = rmc.GetString("lbl_WListHeader");			
			this.lblWListFooter.InnerText			                     = rmc.GetString("lbl_BListFooter");
			this.btnReset.Text						                     = rmc.GetString("Btn_Reset");
			this.btnSubmit.Text						                     = rmc.GetString("Btn_Submit");
			this.valEmailDomain.ErrorMessage		                     = rmc.GetString("Error_ReqEmailDomainAddress");

			if(!IsPostBack)
			{
				this.ConnectToMonitorObject();
				// Access needs a super admin or at least one of the two whitelist options. This is
				// checked only on the first request, while the per-entry checks in btnSubmit_Click
				// cover postbacks.
				if(CurrentUserPermissions.Type != AdminUserPermissionsTypeEnum.SuperAdmin && !Options.WhitelistEmail && !Options.WhitelistDomain)
				{
					ErrorMessage                                         = rmc.GetString("NoAuthorization");
					Response.Redirect("Error.aspx", true);
					return;
				}
				try
				{
					if(Request.QueryString["email"]!=null)
					{
						// Prefills the box so a link that carries an email query value opens with
						// that address ready to submit.
						this.txtList.Text=Request.QueryString["email"];
					}
				}
				catch(Exception ex)
				{
					LogUtils.LogToFile(ex.ToString());
					txtList.Text="";
				}
			}
		}

		protected void btnReset_Click(object sender, System.EventArgs e)
		{
			this.txtList.Text="";
		}

		protected void btnSubmit_Click(object sender, System.EventArgs e)
		{
			// When the required field validator fails, nothing is processed.
			if (this.Page.IsValid)
			{
                SetCulture();
				ResourceUtils rmc	=	new ResourceUtils((System.Resources.ResourceManager)Application["RM"]);
				char[] delimiters = new char[]{'\n',';',','};

				string [] delimititedAddresses = txtList.Text.Split(delimiters);
				List<object> whiteListAddresses = new List<object>();

				foreach (string emailAddress in delimititedAddresses)
				{
					if(emailAddress.Trim() == string.Empty)
						continue;
					
					// Super admins skip both option checks.
					if(CurrentUserPermissions.Type != AdminUserPermissionsTypeEnum.SuperAdmin)
					{

						// Without the domain option, domain and wildcard entries are refused;
						// without the email option, plain addresses are refused.
						if(!Options.WhitelistDomain)
						{
							if(addressIsDomain(emailAddress) || addressHasWildcard(emailAddress))
							{
								ErrorMessage						= rmc.GetString("NoPermissionAddDomainAddressWhitelist");
								Response.Redirect("Error.aspx", true);
								return;
							}
							
						}
							
						if(!Options.WhitelistEmail)
						{
							if(addressIsEmail(emailAddress))
							{
								ErrorMessage						= rmc.GetString("NoPermissionAddEmailAddressWhitelist");
								Response.Redirect("Error.aspx", true);
								return;
							}
						}
						
					}

                    // The checks above saw the raw entry; only the stored value has "\r" removed
                    // and is trimmed.
                    whiteListAddresses.Add(emailAddress.Replace("\r", "").Trim()); 
				}

				// Nothing is added here; the list is handed to ShowConfirmation together with the
				// AddEmailDomainToWhite action.
				ShowConfirmation(new PPE_MoreActions.ActionEventArgs(whiteListAddresses, PPE_MoreActions.Actions.AddEmailDomainToWhite, true));
			
            }
		}
    
		#region Web Form Designer generated code
		
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    

        }
		#endregion
	}
}
