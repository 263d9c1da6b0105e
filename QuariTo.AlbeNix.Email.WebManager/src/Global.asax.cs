/*
 * Builds one ResourceManager over the assembly's embedded resource set when the application starts
 * and stores it in application state under "RM". The page and control code below casts it back and
 * wraps it to look up localized strings. The other application and session handlers do nothing.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Resources;

namespace QuariTo.AlbeNix.Email.WebManager
{
	public class Global : System.Web.HttpApplication
	{
		private System.ComponentModel.IContainer components;

		public Global()
		{
			InitializeComponent();
		}	
		
		#region Event Handlers

		protected void Application_Start(Object sender, EventArgs e)
		{
            string resource = "QuariTo.AlbeNix.Email.WebManager.Resource";
            // The manager reads from the assembly holding this code. Creating it does not load any
            // resources, so a missing resource set only shows up when a lookup runs.
            Application["RM"] = new ResourceManager(resource,System.Reflection.Assembly.GetExecutingAssembly());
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

		#endregion		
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
