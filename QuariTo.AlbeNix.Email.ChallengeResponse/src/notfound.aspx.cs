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
	/// Shown when WebForm1 gets no usable instance or id, or when the quarantine holds no message
	/// for them. The texts follow the browser's first preferred language.
	/// </summary>
	public class notfound : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblPageTitle;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblMessage;   
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblFooter;   
        protected System.Web.UI.HtmlControls.HtmlTable tableMain;   

        /// <summary>
        /// Logs the caller's host before building the page. ResourceUtils throws if any of the
        /// three keys is missing.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            LogUtils.LogToFile("(notfound.aspx) Incomming request from {0}", Request.ServerVariables["REMOTE_HOST"]);
            
            // Create the resource manager with the current context. It will be used to retrieve resource strings
            ResourceUtils rm = new ResourceUtils(Application, this);

            lblPageTitle.InnerText = rm.GetString("lblPageTitle_NotFound");
            lblMessage.InnerText = rm.GetString("lblNotFound");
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
