/*
 * Lets a user enter email addresses or domains to add to a blacklist. Every load sets the
 * localized texts and the status bar. The first request turns away non-administrators who may
 * blacklist neither emails nor domains, and fills the box from the "email" query value. On submit,
 * the text is split into entries, blank ones are dropped, and each entry is checked against the
 * user's options. The cleaned list is then handed to ShowConfirmation with the
 * AddEmailDomainToBlack action.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using QuariTo.Common;
using QuariTo.AlbeNix.Email.WebManager;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.WebManager
{
	public class BlackList : PPE_CommonClass
	{
		protected UserCntlLinkTable UserCntlLinkTable1;
		protected HtmlGenericControl lblPageTitle;
		protected HtmlForm Form1;
		protected UserCntlLinkTable userMenu;
		protected HtmlGenericControl lblBListHeader, lblBListFooter;
		protected TextBox txtList;
		protected RequiredFieldValidator valEmailDomain;
		protected Button btnSubmit, btnReset;
		protected UserControls.StatusBarUserControl statusBar;
		
		protected void Page_Load(object sender, System.EventArgs e)
		{
			SetCulture();
			ResourceUtils ru = new ResourceUtils((System.Resources.ResourceManager)this.Application["RM"]);
			
            // Set active button
            ActiveLink = "BlackList";

			// Set status bar details
			IsForAdminPage = (CurrentUserPermissions.Type == AdminUserPermissionsTypeEnum.Administrator) && (!SimpleUserMode);
			IDomainUser user = CurrentUserPermissions.User;
			statusBar.LoggedUser.Text = String.Format("{0}\\{1}", user.Domain, user.User);
			
			// Set text
			lblPageTitle.InnerText = ru.GetString("PageTitle_Blacklist");
			lblBListHeader.InnerText = ru.GetString("lbl_BListHeader");
			lblBListFooter.InnerText = ru.GetString("lbl_BListFooter");
			btnReset.Text = ru.GetString("Btn_Reset");
			btnSubmit.Text = ru.GetString("Btn_Submit");
			valEmailDomain.ErrorMessage = ru.GetString("Error_ReqEmailDomainAddress");
			
			// The permission check and the query prefill run only on the first request, so a
			// postback keeps what the user typed.
			if (!IsPostBack)
			{
				ConnectToMonitorObject();

				// Only non-admin users are checked here, and only when they may add neither emails
				// nor domains; administrators always pass.
				if (CurrentUserPermissions.Type != AdminUserPermissionsTypeEnum.Administrator && !Options.BlacklistEmail && !Options.BlacklistDomain)
				{
					ErrorMessage = ru.GetString("NoAuthorization");
					// Redirect with endResponse true stops the request here, so the query value is
					// never copied into the box.
					Response.Redirect("Error.aspx", true);
					return;
				}
				try
				{
					// A request carrying an email query value opens with that value already in the
					// box, ready to submit.
					if (!(Request.QueryString["email"] == null))
					{
						txtList.Text = Request.QueryString["email"];
					}
				}
				catch (Exception ex)
				{
					// If reading the query fails, the error is logged and the page opens with an
					// empty box.
					LogUtils.LogToFile(ex.ToString());
					txtList.Text = "";
				}
			}
		}
		
		protected void btnReset_Click(object sender, EventArgs e)
		{
			txtList.Text = "";
		}
		
		protected void btnSubmit_Click(object sender, System.EventArgs e)
		{	
			if(Page.IsValid)
			{
				this.SetCulture();
				ResourceUtils ru = new ResourceUtils((System.Resources.ResourceManager)this.Application["RM"]);
			
				char [] split = { '\n' , ';', ',' };
				string[] list = txtList.Text.Split(split);
				
				List<object> filteredList = new System.Collections.Generic.List<object>();
				
				foreach (string address in list)
				{
					if (address.Trim() != string.Empty)
					{
						// Administrators skip these checks. For anyone else, a single disallowed
						// entry redirects to the error page and nothing from the list is added.
						if (CurrentUserPermissions.Type != AdminUserPermissionsTypeEnum.Administrator)
						{
							if(!Options.BlacklistDomain)
							{
								if(addressIsDomain(address) || addressHasWildcard(address))
								{
									ErrorMessage = ru.GetString("NoPermissionAddDomainAddressBlacklist");
									Response.Redirect("Error.aspx", true);
									return;
								}
							}
							
							if(!Options.BlacklistEmail)
							{
								if(addressIsEmail(address))
								{
									ErrorMessage = ru.GetString("NoPermissionAddEmailAddressBlacklist");
									Response.Redirect("Error.aspx", true);
									return;
								}
							}
						}
						// Carriage returns left over from Windows line endings are removed, and
						// the entry is trimmed before it is queued.
						filteredList.Add(address.Replace("\r", "").Trim());
					}
				}

				// Entries are not added here; the list goes to the confirmation step with the
				// AddEmailDomainToBlack action.
				this.ShowConfirmation(new PPE_MoreActions.ActionEventArgs(filteredList, PPE_MoreActions.Actions.AddEmailDomainToBlack, true));
			}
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
