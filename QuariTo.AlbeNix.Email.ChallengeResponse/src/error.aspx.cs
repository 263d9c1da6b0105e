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
	/// Shows a localized error page. The detail text comes from the "msg" query string, which
	/// WebForm1 sets when it cannot connect to the quarantine service.
	/// </summary>
	public class error : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblPageTitle;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblMessage;   
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblFooter;   

        protected void Page_Load(object sender, System.EventArgs e)
        {
            LogUtils.LogToFile("(error.aspx) Incomming request from {0}", Request.ServerVariables["REMOTE_HOST"]);
            
            // Create the resource manager with the current context. It will be used to retrieve resource strings
            ResourceUtils rm = new ResourceUtils(Application, this);

            lblPageTitle.InnerText = rm.GetString("lblPageTitle_Error");
            // InnerText HTML-encodes, so whatever arrives in "msg" is shown as plain text after
            // the localized prefix. Without "msg", the lblUnknownError text is used.
            lblMessage.InnerText = rm.GetString("lblError") 
                + ":" 
                + SessionUtils.GetRequestQueryStringValue(Request.QueryString, "msg", rm.GetString("lblUnknownError"));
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
