using System;
using QuariTo.AlbeNix.Email.Common.Settings;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Monitoring.Folders;
using QuariTo.Common;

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
	/// Confirmation page. It shows the held message's headers and a captcha, and a correct answer
	/// releases the message. Both the first load and the submit read the "instance" folder number
	/// and the "id" Guid from the query string.
	/// </summary>
	public class WebForm1 : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblPageTitle;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblMessage;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblDateTitle;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblDate;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblFromTitle;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblFrom;   
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblToTitle;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblTo;   
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblCcTitle;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblCc;   
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblSubjectTitle;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblSubject;   
        protected System.Web.UI.WebControls.TextBox txtCaptcha;
        protected System.Web.UI.WebControls.Button btnOK;
        protected System.Web.UI.WebControls.Label lblInvalidCaptcha;
        protected System.Web.UI.WebControls.LinkButton linkRefresh;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblFooter;   

        protected void Page_Load(object sender, System.EventArgs e)
        {
            LogUtils.LogToFile("(confirm.aspx) Incomming request from {0}", Request.ServerVariables["REMOTE_HOST"]);
            
            try
            {
                // Only the first GET fills the page. Any postback, including one from linkRefresh,
                // goes straight to the captcha check.
                if(!IsPostBack)
                {
                    // Create the resource manager with the current context. It will be used to retrieve resource strings
                    ResourceUtils rm = new ResourceUtils(Application, this);

                    lblMessage.InnerText = rm.GetString("lblConfirm_Message");
                    lblPageTitle.InnerText = rm.GetString("lblPageTitle_Confirm");
                    linkRefresh.Text = rm.GetString("lblCaptchaRefresh");
                    btnOK.Text = rm.GetString("btnOK");
                    lblFooter.InnerText = rm.GetString("lblFooter");
                    lblInvalidCaptcha.Text = rm.GetString("lblInvalidCaptcha");
                    
                    //grab the quarantine
                    IComputer cQuarantineComputer = new Computer((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Settings.Default.ProductTypeName), Settings.Default.LocalComputerName, Settings.Default.RemotePort);
                    IMonitoringFolderItems mfiItems = null;
                    
                    try
                    {
                        mfiItems = (IMonitoringFolderItems)QuariTo.Common.RemoteUtils.Connect(cQuarantineComputer, typeof(MonitoringFolderItems), Settings.Default.UseNetSecurity);
                    }
                    catch
                    {                        
                        // service not running
                        Response.Redirect("error.aspx?msg=" + HttpUtility.UrlEncode("Service currently not running"));
                        return;
                    }

	                // A new four-character code is drawn on every first load. JpegImage reads the
	                // same "CaptchaText" key to draw the picture.
	                string captchastring = CaptchaImage.RandomCaptchaString(4);
                    
                    // add captcha string into session parameter
                    SessionUtils.SetSessionValue(Session, "CaptchaText", captchastring);                  

                    // retrieve parameters from querystring
                    int folder = SessionUtils.GetRequestQueryIntValue(Request.QueryString, "instance", 0);
                    string strid = SessionUtils.GetRequestQueryStringValue(Request.QueryString, "id", "");

                    // A missing or zero "instance", or an empty "id", means no message can be
                    // looked up.
                    if((folder == 0) || string.IsNullOrEmpty(strid))
                    {
                        // unable to find correct parameters
                        Response.Redirect("notfound.aspx", true);
                    }

                    // try to parse strid into a Guid
                    Guid id = new Guid(strid); // could throw exception
                    
                    // retrieve message from quarantine
                    IMonitoringFolderItem mfi = mfiItems.GetItem(folder, id);
                   
                    if(mfi == null)
                    {
                        Response.Redirect("notfound.aspx", true);
                    }
                    
                    // ShowMessageDetails returns false if reading any header field throws, and the
                    // sender is then sent to notfound.aspx.
                    if(!ShowMessageDetails(mfi))
                    {
                        Response.Redirect("notfound.aspx", true);
                        return;
                    }
                }
                else
                {
                    btnOK_Click(this, new EventArgs());
                }
            }
            catch
            {
            }
		}

        /// <summary>
        /// Fills the header labels from the held item. InnerText HTML-encodes each value on output.
        /// </summary>
        private bool ShowMessageDetails(IMonitoringFolderItem mfi)
        {
            
            try
            {
               // Create the resource manager with the current context. It will be used to retrieve resource strings
                ResourceUtils rm = new ResourceUtils(Application, this);

                lblDateTitle.InnerText = rm.GetString("col_Date");
                lblDate.InnerText = mfi.DateSent.ToString();
                lblFromTitle.InnerText = rm.GetString("col_From");
                lblFrom.InnerText = mfi.FromWebSafe;
                lblToTitle.InnerText = rm.GetString("col_To");
                lblTo.InnerText = mfi.ToWebSafe;
                lblCcTitle.InnerText = rm.GetString("col_Cc");
                lblCc.InnerText = mfi.CcWebSafe;
                lblSubjectTitle.InnerText = rm.GetString("col_Subject");
                lblSubject.InnerText = mfi.SubjectWebSafe;
                return true;
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Rebuilds the URL from the current instance and id so that a fresh GET runs. UrlEncode
        /// keeps the id intact in the query string.
        /// </summary>
        protected void linkRefresh_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("confirm.aspx?instance=" + SessionUtils.GetRequestQueryIntValue(Request.QueryString, "instance", 0).ToString() 
                              + "&id=" + HttpUtility.UrlEncode(SessionUtils.GetRequestQueryStringValue(Request.QueryString, "id", "")));
        }

        /// <summary>
        /// Checks the typed code and, if it matches, releases the message. Page_Load calls this on
        /// every postback.
        /// </summary>
        protected void btnOK_Click(object sender, System.EventArgs e)
        {
            // if user input equals the captcha value in session
            string sessionCaptcha = SessionUtils.GetSessionStringValue(Session, "CaptchaText", "");
			if(!string.IsNullOrEmpty(sessionCaptcha) && txtCaptcha.Text.ToLower().Trim().Equals(sessionCaptcha.ToLower()))
            {
                //grab the quarantine
                IComputer cQuarantineComputer = new Computer((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Settings.Default.ProductTypeName), Settings.Default.LocalComputerName, Settings.Default.RemotePort);
                IMonitoringFolderItems mfiItems = null;
                
                try
                {
                    mfiItems = (IMonitoringFolderItems) QuariTo.Common.RemoteUtils.Connect(cQuarantineComputer, typeof(MonitoringFolderItems), Settings.Default.UseNetSecurity);
                }
                catch
                {                        
                    // service not running
                    Response.Redirect("error.aspx?msg=" + HttpUtility.UrlEncode("Service currently not running"));
                    return;
                }

                // retrieve parameters from querystring
                int folder = SessionUtils.GetRequestQueryIntValue(Request.QueryString, "instance", 0);
                string strid = SessionUtils.GetRequestQueryStringValue(Request.QueryString, "id", "");

                // The parameters are read and checked again because the item is looked up again on
                // submit. Nothing from the first load carries over except the session code.
                if((folder == 0) || string.IsNullOrEmpty(strid))
                {
                    // unable to find correct parameters
                    Response.Redirect("notfound.aspx", true);
                    return;
                }

                // try to parse strid into a Guid
                Guid id = new Guid(strid); // could throw exception
                    
                // retrieve message from quarantine
                IMonitoringFolderItem mfi = mfiItems.GetItem(folder, id);
                   
                if(mfi == null)
                {
                    Response.Redirect("notfound.aspx", true);
                    return;
                }

                // push the message to the qfolder to have ProcessMessage deliver the message correctly. This is done so that the
                // contents of the message can be checked by a third party solution AFTER the C/R Response is sent 
                mfiItems.Deliver(new User("AlbeNix C/R"), Request.ServerVariables["REMOTE_HOST"], mfi, true, true);
				// The code is removed from the session once the message has been handed on, so it
				// is not left for a later submit.
				SessionUtils.SetSessionValue(Session, "CaptchaText", null);
                Response.Redirect("delivered.aspx");
                return;
            }
            else // captcha string is invalid
            {
                // The message stays held. The page renders again with the error label, and a
                // new session code is drawn.
                SessionUtils.SetSessionValue(Session, "CaptchaText", CaptchaImage.RandomCaptchaString(4));
                lblInvalidCaptcha.Visible = true;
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
		}
		#endregion

		protected void txtCaptcha_TextChanged(object sender, System.EventArgs e)
		{
		
		}
	}
}
