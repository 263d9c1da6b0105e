namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// MoveToFolder is 0, so an unset action means moving to a folder.
    /// </summary>
    public enum FolderActionTypeEnum
    {
        MoveToFolder = 0,

        Delete = 1,

        Deliver = 2,
		// Names the callers use for the members above.
		DeleteAfter = Delete, Foldering = MoveToFolder, Move = MoveToFolder,
    }
}
