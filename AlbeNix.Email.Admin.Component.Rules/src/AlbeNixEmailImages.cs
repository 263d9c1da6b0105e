namespace QuariTo.AlbeNix.Email.Admin.Common
{
	// Image indexes of the filter pickers' folder tree and item grid (as ucCondRecipientInFilter uses them).
	public enum AlbeNixEmailFolderImages
	{
		folder = 0,
		folder_open = 1,
		filter = 2
	}

	public enum AlbeNixEmailSubItemsImages
	{
		Filter = 0
	}
}
