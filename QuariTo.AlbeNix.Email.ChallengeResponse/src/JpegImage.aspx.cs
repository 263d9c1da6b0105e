namespace QuariTo.AlbeNix.Email.ChallengeResponse
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using System.Drawing.Imaging;

	/// <summary>
	/// Streams the captcha picture as JPEG. The code drawn is the one WebForm1 stores under
	/// "CaptchaText", or "CAPTCHA" when the session holds none.
	/// </summary>
	public class JpegImage : System.Web.UI.Page
    {
        protected void Page_Load(object sender, System.EventArgs e)
        {
			CaptchaImage ci = new CaptchaImage(SessionUtils.GetSessionStringValue(Session, "CaptchaText", "CAPTCHA"), 250, 125, "Verdana", Color.Black, Color.White, Color.Black);
			// Clear drops anything already buffered, so the response body holds only the image
			// bytes.
			Response.Clear();
			Response.ContentType = "image/jpg";
			ci.Image.Save(Response.OutputStream, ImageFormat.Jpeg);
			ci.Dispose();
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
