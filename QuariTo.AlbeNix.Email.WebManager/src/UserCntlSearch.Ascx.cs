/*
 * A search box for a hosting page. The host assigns a delegate to SearchMethod, and clicking the
 * search button calls it with the box's current text. On the first load the control sets the UI
 * culture from the browser language, then fills the advanced-search link text from the resource
 * manager stored in application state. SearchText lets the host read or prefill the box.
 */
#region using

using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

#endregion

namespace QuariTo.AlbeNix.Email.WebManager
{

	public class UserCntlSearch : System.Web.UI.UserControl
	{	
		protected System.Web.UI.WebControls.TextBox txtSearch;
		protected System.Web.UI.WebControls.ImageButton btnSearch;
		protected System.Web.UI.HtmlControls.HtmlAnchor lnkAdvancedSearch;

		#region Properties

		public string SearchText
		{
			get
			{
				return txtSearch.Text;
			}
			set
			{
				txtSearch.Text = value;
			}
		}

		/// <summary>
		/// Called through DynamicInvoke, so the delegate must take exactly one string parameter. A
		/// mismatch throws only when the button is clicked.
		/// </summary>
		public System.Delegate SearchMethod = null;
		public System.Delegate ToggleSearch = null;

		#endregion

		#region Page Events

		protected void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
				SetLocalizedValues();
		}

		protected void btnSearch_Click(object sender, System.EventArgs e)
		{
			// With no delegate assigned, clicking does nothing.
			if (SearchMethod != null)
			{
				object[] args = new object[1]{txtSearch.Text};
				SearchMethod.DynamicInvoke(args);
			}
		}
                		
		#endregion

		#region Helper methods

		private void SetCulture()
		{
			string UserLanguage = "en-US";
            if (Request.UserLanguages != null)
            {
                // For a first language "de;q=0.8" this keeps "de". Tags the CultureInfo
                // constructor rejects fall back to en-US below.
                UserLanguage = Request.UserLanguages[0].ToString().Split(';')[0].Trim();
            }
			System.Globalization.CultureInfo ci;
			try
			{
				ci = new System.Globalization.CultureInfo(UserLanguage);
			}
			catch (ArgumentException)
			{
				ci = new System.Globalization.CultureInfo("en-US");
			}
			System.Threading.Thread.CurrentThread.CurrentUICulture = ci;
		}

		private void SetLocalizedValues()
		{
			// The culture is set before the lookup so the link text comes from the request's
			// language.
			SetCulture();
			ResourceUtils resUtils = new ResourceUtils((System.Resources.ResourceManager)Application["RM"]);
			lnkAdvancedSearch.InnerText = resUtils.GetString("HLink_AdvancedSearch");
		}
    
		#endregion
        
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
