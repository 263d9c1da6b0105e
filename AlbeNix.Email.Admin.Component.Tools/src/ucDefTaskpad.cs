namespace QuariTo.AlbeNix.Email.Admin.Component
{
    using System.Drawing;
    using System.Windows.Forms;
    using QuariTo.AlbeNix.Email.Admin.Common;
    using QuariTo.AlbeNix.Email.Resources;

    // The Tools folder's taskpad: its caption and description (the tools hang under it in the tree).
    public class ucDefTaskpad : ucBaseTaskpad
    {
        public ucDefTaskpad(StatusBarUpdateEventHandler StatusbarEventHandler)
        {
            Label lblDesc = new Label();
            lblDesc.Text = ResourceUtils.GetString("PP4_TOOLS_TASKPAD_LBLDESC");
            lblDesc.Dock = DockStyle.Fill;
            lblDesc.Padding = new Padding(8);
            Label lblCaption = new Label();
            lblCaption.Text = ResourceUtils.GetString("PP4_TOOLS_TASKPAD_LBLCAPTION");
            lblCaption.Dock = DockStyle.Top;
            lblCaption.Height = 32;
            lblCaption.Padding = new Padding(8, 8, 8, 0);
            lblCaption.Font = new Font(Font, FontStyle.Bold);
            Controls.Add(lblDesc);
            Controls.Add(lblCaption);
            FontUtils.UpdateFont(this);
            StatusBarEvent = StatusbarEventHandler;
        }
    }
}
