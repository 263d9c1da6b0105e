/*
 * An action bar for message lists. A MultiView holds views for quarantined messages, message
 * history and event history. Each button click or drop-down change is passed on as a public event
 * raised with this control as sender, so the hosting page only subscribes to events such as
 * Deliver, Delete and ChangeAction. On the first load the buttons and label get localized text.
 * Hosts switch views through MultiView and show or hide the white-list button, the black-list
 * button and the more-actions label through the visibility properties.
 */
#region Using

using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

#endregion

namespace QuariTo.AlbeNix.Email.WebManager.UserControls
{
    /// <summary>
    /// Summary description for CustomActionControl.
    /// </summary>
    public class CustomActionUserControl : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.MultiView customActionsdMultiView;
        protected System.Web.UI.WebControls.View quarantinedView;
        protected System.Web.UI.WebControls.Button btnDeliver;
        protected System.Web.UI.WebControls.Button btnDeliverWhiteList;
        protected System.Web.UI.WebControls.Button btnDelete;
        protected System.Web.UI.WebControls.Button btnDeleteBlackList;
        protected System.Web.UI.WebControls.Label lblMoreActions;
        protected System.Web.UI.WebControls.DropDownList ddlMoreActions1;
        protected System.Web.UI.WebControls.View messageHistoryView;
        protected System.Web.UI.WebControls.DropDownList ddlMoreActions2;
        protected System.Web.UI.WebControls.View eventHistoryView;
        protected System.Web.UI.WebControls.Button btnAddIpAddressBlackList;

        /// <summary>
        /// Returns the drop-down of the active view: index 0 gives ddlMoreActions1 and index 1
        /// gives ddlMoreActions2. Any other index gives null, including the event history view and
        /// -1 when no view is active, so callers must check for null.
        /// </summary>
        public DropDownList MoreActions
        {
            get
            {
                switch (customActionsdMultiView.ActiveViewIndex)
                {
                    case 0: //quarantined messages
                        return ddlMoreActions1;
                    case 1: //message history
                        return ddlMoreActions2;
                    default:
                        return null;
                }
            }
        }

        public MultiView MultiView
        {
            get { return customActionsdMultiView; }
        }

        public bool MoreActionsLabelVisibility
        {
            get { return lblMoreActions.Visible; }
            set { lblMoreActions.Visible = value; }
        }

        /// <summary>
        /// Setting false stops ASP.NET from rendering the button at all, so it cannot be clicked.
        /// </summary>
        public bool DeliverWhiteListButtonVisibility
        {
            get { return btnDeliverWhiteList.Visible; }
            set { btnDeliverWhiteList.Visible = value; }
        }

        public bool DeleteBlackListButtonVisibility
        {
            get { return btnDeleteBlackList.Visible; }
            set { btnDeleteBlackList.Visible = value; }
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Texts are assigned only on the first request, not on postbacks.
            if (!IsPostBack)
            {
                InitControls();
            }
        }

        private void InitControls()
        {
            // Lookups use the current thread's UI culture. This control does not set that culture,
            // so it depends on what the host page set before this load.
            ResourceUtils resourceUtils = new ResourceUtils((System.Resources.ResourceManager)Application["RM"]);

            // The black-list IP button takes its text from the key of a more-actions item.
            btnAddIpAddressBlackList.Text = resourceUtils.GetString("MoreActions_Item_AddIP2BList");
            btnDeliver.Text = resourceUtils.GetString("Btn_Deliver");
            btnDeliverWhiteList.Text = resourceUtils.GetString("Btn_DeliverAndWList");
            btnDelete.Text = resourceUtils.GetString("Btn_Delete");
            btnDeleteBlackList.Text = resourceUtils.GetString("Btn_DeleteAndBList");
            lblMoreActions.Text = resourceUtils.GetString("lbl_MoreActions");
        }

        /// <summary>
        /// Each public event has a protected raiser that skips the call when no handler is
        /// attached. A host may therefore subscribe to only the events it needs.
        /// </summary>
        public event EventHandler AddIpAddressBlackList;
        protected void OnAddIpAddressBlackListHandler(EventArgs e)
        {
            if (AddIpAddressBlackList != null)
                AddIpAddressBlackList(this, e);
        }

        public event EventHandler Deliver;
        protected void OnDeliverHandler(EventArgs e)
        {
            if (Deliver != null)
                Deliver(this, e);
        }

        public event EventHandler DeliverWhiteList;
        protected void OnDeliverWhiteListHandler(EventArgs e)
        {
            if (DeliverWhiteList != null)
                DeliverWhiteList(this, e);
        }

        public event EventHandler Delete;
        protected void OnDeleteHandler(EventArgs e)
        {
            if (Delete != null)
                Delete(this, e);
        }

        public event EventHandler DeleteBlackList;
        protected void OnDeleteBlackListHandler(EventArgs e)
        {
            if (DeleteBlackList != null)
                DeleteBlackList(this, e);
        }

        public event EventHandler ChangeAction;
        protected void OnChangeActionHandler(EventArgs e)
        {
            if (ChangeAction != null)
                ChangeAction(this, e);
        }

        #region Event Handlers

        /// <summary>
        /// These handlers take a click from an inner control and raise the matching public event.
        /// They replace the inner button as sender with this control, so hosts see a single source.
        /// </summary>
        protected void OnAddIpAddressBlackList(object sender, EventArgs e)
        {
            OnAddIpAddressBlackListHandler(e);
        }

        protected void OnDeliver(object sender, EventArgs e)
        {
            OnDeliverHandler(e);
        }

        protected void OnDeliverWhiteList(object sender, EventArgs e)
        {
            OnDeliverWhiteListHandler(e);
        }

        protected void OnDelete(object sender, EventArgs e)
        {
            OnDeleteHandler(e);
        }

        protected void OnDeleteBlackList(object sender, EventArgs e)
        {
            OnDeleteBlackListHandler(e);
        }

        /// <summary>
        /// A selection change is reported as ChangeAction. The host can then read the chosen item
        /// through MoreActions, which picks the drop-down of the active view.
        /// </summary>
        protected void OnMoreActionsSelectedIndexChanged(object sender, EventArgs e)
        {
            OnChangeActionHandler(e);
        }

        #endregion 

    }
}
