namespace QuariTo.AlbeNix.Email.Admin.Component
{
	public partial class ucDefTasklist
	{
		// Image indexes of the detail tabs (imageListTabs) and of the attachment tree (imagelistTreeview).
		private enum toolImages { MsgDetails, Spam, Rules, AVReport, Archiving }

		private enum treeImages { Message }
	}
}
