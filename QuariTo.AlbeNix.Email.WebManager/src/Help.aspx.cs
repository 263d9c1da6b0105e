/*
 * Renders the help page. On each load it sets the UI culture from the browser's first preferred
 * language, then sets the localized title. It shows the logged-in domain and user in the status
 * bar, marks the Help link active and decides whether the admin layout applies. Finally it points
 * the XML data source, which feeds the repeater, at a help file path read from resources. The
 * culture step comes first so every later lookup resolves in the request's language.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Globalization;
using QuariTo.Common;
using System.Threading;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.WebManager.UserControls;

namespace QuariTo.AlbeNix.Email.WebManager
{
    /// <summary>
    ///		Summary description for Help.
    /// </summary>
    public class Help : PPE_CommonClass
    {
        protected System.Web.UI.WebControls.Image Image1;
        protected System.Web.UI.WebControls.Label lblHelp;
        protected UserCntlLinkTable UserCntlLinkTable1;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblPageTitle;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.HtmlControls.HtmlInputHidden HdnResourceKey;
        protected UserCntlLinkTable userMenu;
        protected System.Web.UI.WebControls.Repeater Repeater;
        protected System.Web.UI.WebControls.XmlDataSource xmlDataSource;
        protected UserControls.StatusBarUserControl statusBar;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            SetCulture();

            ResourceUtils resourceUtils = new ResourceUtils((System.Resources.ResourceManager)Application["RM"]);
            lblPageTitle.InnerText = resourceUtils.GetString("PageTitle_Help");

            // Requires a user object stored in session under "CurrentUser". Without it the cast
            // yields null and the next line throws.
            IDomainUser DomainUser = (IDomainUser)Session["CurrentUser"];
            statusBar.LoggedUser.Text = String.Format("{0}\\{1}", DomainUser.Domain, DomainUser.User);

            ActiveLink = "Help";
            // The admin layout applies only for the Admin permission type, and never in simple
            // user mode.
            this.IsForAdminPage = this.CurrentUserPermissions.Type == AdminUserPermissionsTypeEnum.Admin && !this.SimpleUserMode;

            // The help file path is itself a resource, so each culture can point at its own help
            // file.
            xmlDataSource.DataFile = resourceUtils.GetString("Help_Resource_Path");
        }

         public void SetCulture()
        {	
            //Exctract Culture info from the request
            String UserLanguage = "en-US";
            if (Request.UserLanguages != null)
            {
                // The first entry can carry a quality suffix: "fr;q=0.9" splits on ';' to "fr",
                // and a plain "en-GB" is kept whole.
                UserLanguage = Request.UserLanguages[0].ToString().Split(';')[0].Trim();
            }
            CultureInfo ci;
            try
            {
                ci = new CultureInfo(UserLanguage);
            }
            catch (ArgumentException)
            {
                // Tags the CultureInfo constructor rejects fall back to en-US instead of failing
                // the page.
                ci = new CultureInfo("en-US");
            }
            // Only the UI culture changes, so resource lookups are localized while number and date
            // formatting keep the thread's CurrentCulture.
            Thread.CurrentThread.CurrentUICulture = ci;	
        }
        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the Web Form Designer.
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
