namespace QuariTo.AlbeNix.Email.ChallengeResponse
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;

	/// <summary>
	/// Final page after a correct captcha. WebForm1 redirects here once the message is handed to
	/// Deliver. The texts follow the browser's first preferred language.
	/// </summary>
	public class delivered : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblPageTitle;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblMessage;   
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblFooter;   
        protected System.Web.UI.HtmlControls.HtmlTable tableMain;   

        /// <summary>
        /// Logs the caller's host, then fills the title, message and footer from resources. A
        /// missing key throws.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            LogUtils.LogToFile("(delivered.aspx) Incomming request from {0}", Request.ServerVariables["REMOTE_HOST"]);
            
            // Create the resource manager with the current context. It will be used to retrieve resource strings
            ResourceUtils rm = new ResourceUtils(Application, this);

            lblPageTitle.InnerText = rm.GetString("lblPageTitle_Delivered");
            lblMessage.InnerText = rm.GetString("lblDelivered");
            lblFooter.InnerText = rm.GetString("lblFooter");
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
		}
		#endregion
	}
}
