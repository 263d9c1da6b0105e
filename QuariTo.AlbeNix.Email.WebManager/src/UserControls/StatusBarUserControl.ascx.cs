/*
 * Status bar user control that exposes its logged-in-user label so the hosting page can set its
 * text, as MessageHistory does with Domain\User.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Resources;
using System.Resources;

namespace QuariTo.AlbeNix.Email.WebManager.UserControls
{
	public class StatusBarUserControl : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Label loggedUser;

		public Label LoggedUser 
		{
			get { return loggedUser; }
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
		}
	}
}
