using System;
using System.Resources;
using System.Reflection;
namespace QuariTo.AlbeNix.Email.ChallengeResponse
{
    using System;
    using System.ComponentModel;
    using System.Web;
    using System.Web.Services;

	/// <summary>
	/// Application class. Its only work is to build the shared ResourceManager that every page
	/// reads through ResourceUtils.
	/// </summary>
	public class Global : System.Web.HttpApplication
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public Global()
		{
			InitializeComponent();
		}	

		/// <summary>
		/// Runs once per application domain, before the first request. The "RM" key must match the
		/// one ResourceUtils reads. The base name must match this assembly's embedded Resource
		/// resources, or lookups fail.
		/// </summary>
		protected void Application_Start(Object sender, EventArgs e)
		{
			// Name of the resource manager with the Const names for this solution
			string  strResourceName = "QuariTo.AlbeNix.Email.ChallengeResponse.Resource";

			// Load an instance of the resource manager and save it in the application context
			// This will be accessed within each page and centralizes the resource lookup
			Application["RM"] = new ResourceManager(strResourceName, Assembly.GetExecutingAssembly());
		}
 
		protected void Session_Start(Object sender, EventArgs e)
		{

		}

		protected void Application_BeginRequest(Object sender, EventArgs e)
		{

		}

		protected void Application_EndRequest(Object sender, EventArgs e)
		{

		}

		protected void Application_AuthenticateRequest(Object sender, EventArgs e)
		{

		}

		protected void Application_Error(Object sender, EventArgs e)
		{

		}

		protected void Session_End(Object sender, EventArgs e)
		{

		}

		protected void Application_End(Object sender, EventArgs e)
		{

		}
			
		#region Web Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
