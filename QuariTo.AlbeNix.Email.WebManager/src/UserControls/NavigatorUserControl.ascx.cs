using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using QuariTo.AlbeNix.Email.WebManager;

namespace QuariTo.AlbeNix.Email.WebManager.UserControls
{
    /// <summary>
    /// S Navigator contains a Pagination which is actually a bunch of Buttons, View, and
    /// multiview. It also contains a Next and Previous action which uses LinkButton,
    /// Label, and Panel Control
    /// </summary>
    public class NavigatorUserControl : System.Web.UI.UserControl
    {
        protected MultiView navigatorMultiView;
        protected View paginationView;
        protected Button btnFirst;
        protected Button btnPrevious;
        protected Button btnNext;
        protected Button btnLast;
        protected View nextPrevView;
        protected LinkButton lnkPrevMsg;
        protected LinkButton lnkNextMsg;

        /// <summary>
        /// Var for the Current Page, Zero is default
        /// </summary>
        public int CurrentPage { get; set; }

		#region Properties for the Pagination buttons, or Links to Access in the aspx
		///// Pagination
		public Button NextButton { get { return (this.btnNext); } }
		public Button PrevButton { get { return (this.btnPrevious); } }
		public Button FirstButton { get { return (this.btnFirst); } }
		public Button LastButton { get { return (this.btnLast); } }
		public MultiView MultiView { get { return (this.navigatorMultiView); } }

		#endregion
		///// Next Previous Message
		public LinkButton PrevMsgLinkButton { get { return (this.lnkPrevMsg); } }
		public LinkButton NextMsgLinkButton { get { return (this.lnkNextMsg); } }
		#region Events and Delegate for the Next and Previous, and Page Reload Events
		/// <summary>
		/// Event for the control
		/// </summary>
        public event EventHandler Reload;
		/// <summary>
		/// When the Load is activated, call OnReload();
		/// </summary>
		/// <param name="e"></param>
        protected void OnReload(System.EventArgs e)
        {
            // The null check avoids a NullReferenceException when no page has subscribed to
            // Reload.
            if (this.Reload != null)
            {
                Reload(this, e);
            }
        }
		/// <summary>
		/// EventLink Previously

		/// </summary>
        public event EventHandler LinkPrev;
		/// <summary>
		/// EventArgs when the Button Prev is called
		/// </summary>
		/// <param name="e"></param>
		protected void OnLinkPrev(System.EventArgs e)
		{
			if (this.LinkPrev != null)
			{
				LinkPrev(this, e);
			}
		}
		/// <summary>
		/// EventLink For Next 
		/// </summary>
        public event EventHandler LinkNext;
		/// <summary>
		/// When the Button is clicked, Fires Off the Next Event
		/// </summary>
		/// <param name="e"></param>
		protected void OnLinkNext(System.EventArgs e)
		{
			if (this.LinkNext != null)
			{
				LinkNext(this, e);
			}
		}
		#endregion
		/// <summary>
		/// Event during Page Load for the Navigation User Control

		/// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
                InitControls();
        }

		/// <summary>
		/// Initialize the Controls in the User Control per a Text Value 

		/// </summary>
		private void InitControls()
		{
			// Button captions are fixed symbols, while both message links are read from the
			// resource manager stored in Application["RM"]; captions are set only on the first
			// request, since later postbacks keep them through view state.
			ResourceUtils rmc = new ResourceUtils((System.Resources.ResourceManager)Application["RM"]);

            this.btnFirst.Text = "<<";
            this.btnPrevious.Text = "<";
            this.btnNext.Text = ">";
            this.btnLast.Text = ">>";
            this.lnkNextMsg.Text = rmc.GetString("HLink_NextMessages");
            this.lnkPrevMsg.Text = rmc.GetString("HLink_PrevMessages");
		}
		/// <summary>
		/// Set the Session So that the Page knows to reload the first Page
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
        protected void OnFirst(object sender, EventArgs e)
        {
            // Page numbers are zero-based, so the first page is 0.
            Session["CurrentPageNo"] = 0;
            OnReload(e);
        }
		/// <summary>
		/// Pagination Previous Page
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
        protected void OnPrevious(object sender, System.EventArgs e)
        {
            // CurrentPage is not bounded here, so from page 0 this writes -1 to the session; the
            // page handling Reload must clamp it or disable the button at the first page.
            Session["CurrentPageNo"] = (CurrentPage -= 1);
            OnReload(e);
        }
		/// <summary>
		/// Pagination Next Previous
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
        protected void OnNext(object sender, EventArgs e)
        {
            // No upper bound is checked here; the value can run past Session["LastPage"] unless
            // the handling page disables the button on the last page.
            Session["CurrentPageNo"] = (CurrentPage += 1);
            OnReload(e);
        }
		/// <summary>
		/// At the Last Page
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
        protected void OnLast(object sender, EventArgs e)
        {            
            // Copies the session object as is, so the page reading CurrentPageNo sees whatever
            // type was stored under LastPage, or null if it was never set.
            Session["CurrentPageNo"] = Session["LastPage"];
            OnReload(e);
        }
		/// <summary>
		/// Next Previous Message
		/// </summary>
        protected void OnLinkPrev(object sender, EventArgs e)
        {
            // Forwards the link click to the overload that raises LinkPrev, so subscribers receive
            // this control as sender rather than the link.
            OnLinkPrev(e);
        }
        protected void OnLinkNext(object sender, EventArgs e)
        {
            OnLinkNext(e);
        }
    }
}
