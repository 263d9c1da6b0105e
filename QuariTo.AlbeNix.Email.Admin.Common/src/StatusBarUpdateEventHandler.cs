/*
 * Callback signature, with sender and StatusBarUpdateEventArgs, for status bar updates.
 */
namespace QuariTo.AlbeNix.Email.Admin.Common
{
    public delegate void StatusBarUpdateEventHandler(object sender, StatusBarUpdateEventArgs e);
}
