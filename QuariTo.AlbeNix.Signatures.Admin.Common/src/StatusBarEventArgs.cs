/*
 * Gives the handler signature that taskpads and tasklists receive for status bar updates.
 */
namespace QuariTo.AlbeNix.Signatures.Admin.Common 
{
	public delegate void StatusBarUpdateEventHandler(object sender, StatusBarUpdateEventArgs e);
}
