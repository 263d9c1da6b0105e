/*
 * Renders the shared navigation menu of the manager pages. On each load it reads session values to
 * choose between the user and the administrator links, marks the current page's list item as
 * active, and fills the link texts from the application resource manager in the browser's culture.
 * Each click handler clears the selected folder in session and redirects to its page. When
 * Session["IsForAdminPage"] or Session["ActiveLink"] is missing, the user links are shown and no
 * item is highlighted.
 */
namespace QuariTo.AlbeNix.Email.WebManager
{
    using QuariTo.AlbeNix.Email.WebManager;

    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Web;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;

    /// <summary>
    ///		Summary description for UserCntlLinkTable.
    /// </summary>
    public class UserCntlLinkTable : System.Web.UI.UserControl
    {
        protected System.Web.UI.HtmlControls.HtmlGenericControl liWebManager;
        protected System.Web.UI.WebControls.LinkButton lnkWebManager;

        protected System.Web.UI.HtmlControls.HtmlGenericControl liAdmin;
        protected System.Web.UI.WebControls.LinkButton lnkAdmin;

        protected System.Web.UI.HtmlControls.HtmlGenericControl liMessageHistory;
        protected System.Web.UI.WebControls.LinkButton lnkMessageHistory;

        protected System.Web.UI.HtmlControls.HtmlGenericControl liEventHistory;
        protected System.Web.UI.WebControls.LinkButton lnkEventHistory;

        protected System.Web.UI.HtmlControls.HtmlGenericControl liWhiteList;
        protected System.Web.UI.WebControls.LinkButton lnkWhiteList;

        protected System.Web.UI.HtmlControls.HtmlGenericControl liBlackList;
        protected System.Web.UI.WebControls.LinkButton lnkBlackList;
        
        protected System.Web.UI.HtmlControls.HtmlGenericControl liHelp;
        protected System.Web.UI.WebControls.LinkButton lnkHelp;


        /// <summary>
        /// Toggles only the links that differ between the two modes: users see the WebManager link,
        /// and administrators see Admin, MessageHistory and EventHistory instead. The WhiteList,
        /// BlackList and Help links keep their markup visibility in both modes.
        /// </summary>
        public void UpdateLinks(bool isForAdmin)
        {
            try
            {
                if( !isForAdmin )
                {
                    lnkWebManager.Visible = true;
                    lnkAdmin.Visible = false;
                    lnkMessageHistory.Visible = false;
                    lnkEventHistory.Visible = false;
                }
                else
                {   
                    lnkWebManager.Visible = false;

                    lnkAdmin.Visible = true;
                    lnkMessageHistory.Visible = true;
                    lnkEventHistory.Visible = true;
                }
            }
            catch{}
        }

        /// <summary>
        /// Sets only CurrentUICulture, not CurrentCulture, so the localized texts follow the
        /// browser language while number and date formatting stay as they were.
        /// </summary>
        private void SetCulture()
        {
            string culture = "en-US";
            if( Request.UserLanguages != null)
            {
                // Only the first, most preferred browser language is used; a quality suffix such
                // as ";q=0.8" is dropped and an unknown tag falls back to "en-US".
                culture = Request.UserLanguages[0].ToString().Split(';')[0].Trim();
            }

            System.Globalization.CultureInfo thisCulture;
            try
            {
                thisCulture = new System.Globalization.CultureInfo(culture);
            }
            catch (ArgumentException)
            {
                thisCulture = new System.Globalization.CultureInfo("en-US");
            }
            System.Threading.Thread.CurrentThread.CurrentUICulture = thisCulture;
        }


        private void SetLocalizedValues()
        {
            // The culture must be set before the lookups below, or the texts come out in whatever
            // UI culture the thread already had.
            SetCulture();
            ResourceUtils rmc = new ResourceUtils((System.Resources.ResourceManager)Application["RM"]);

			// The admin and user links show the same quarantine caption, and UpdateLinks keeps
			// only one of them visible.
			this.lnkAdmin.Text = rmc.GetString("HLink_QuarantinedItems");
            this.lnkWebManager.Text = rmc.GetString("HLink_QuarantinedItems");
			this.lnkMessageHistory.Text = rmc.GetString("HLink_MessageHistory");
			this.lnkEventHistory.Text = rmc.GetString("HLink_EventHistory");
			this.lnkWhiteList.Text = rmc.GetString("HLink_WhiteList");
			this.lnkBlackList.Text = rmc.GetString("HLink_BlackList");
			this.lnkHelp.Text = rmc.GetString("HLink_Help");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // A missing session flag is treated as a non-admin page.
            if( Session["IsForAdminPage"] != null )
            {
                bool isForAdminPage = (bool)Session["IsForAdminPage"];
                UpdateLinks(isForAdminPage);
            }
            else
            {
                UpdateLinks(false);
            }
         
            if( Session["ActiveLink"] != null )
            {
                // The stored name is prefixed to match the list item field names, so "WhiteList"
                // becomes "liWhiteList".
                string activeLink = "li" + (string)Session["ActiveLink"];
                SetActivePage(activeLink);
            }

            SetLocalizedValues();
        }

        private void SetActivePage(string activePage)
        {
            // FindControl searches this control's naming container, so only list items declared in
            // its markup are found. An unknown name leaves every item unhighlighted.
            HtmlGenericControl linkCtrl = (HtmlGenericControl)FindControl(activePage);
            if (linkCtrl!=null)
            {
                // Attributes.Add sets the class attribute and replaces any class given to that
                // item in markup.
                linkCtrl.Attributes.Add("class", "active");
                LinkButton associatedLink = (LinkButton)FindControl("lnk" + activePage.Substring(2));
            }
        }

        protected void lnkMessageHistory_Click(object sender, EventArgs e)
        {
            // Each handler clears SelectedFolder so the target page starts with no folder
            // selection. It then redirects with endResponse true, which ends the request so
            // nothing after the redirect runs.
            Session["SelectedFolder"] = null;
            Response.Redirect("MessageHistory.aspx",true);
        }

        protected void lnkEventHistory_Click(object sender, EventArgs e)
        {
            Session["SelectedFolder"] = null;
            Response.Redirect("EventHistory.aspx",true);
        }

        protected void lnkWhiteList_Click(object sender, EventArgs e)
        {
            Session["SelectedFolder"] = null;
            Response.Redirect("WhiteList.aspx",true);
        }

        protected void lnkBlackList_Click(object sender, EventArgs e)
        {
            Session["SelectedFolder"] = null;
            Response.Redirect("BlackList.aspx",true);
        }

        protected void lnkAdmin_Click(object sender, EventArgs e)
        {
            Session["SelectedFolder"] = null;
            Response.Redirect("Admin.aspx",true);	
        }

        protected void lnkWebManager_Click(object sender, EventArgs e)
        {
            Session["SelectedFolder"] = null;
            Response.Redirect("WebManager.aspx",true);	
        }
		
        protected void lnkHelp_Click(object sender, EventArgs e)
        {
            Session["SelectedFolder"] = null;
            Response.Redirect("Help.aspx",true);	
        }

		#region Web Form Designer generated code
		
        protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		private void InitializeComponent()
		{    

        }
		#endregion
    }
}
