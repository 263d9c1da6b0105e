namespace QuariTo.AlbeNix.Archiver
{
	using System;
	
	/// <summary>
	/// Names used in meta data
	/// </summary>
	public enum MasterDataKeys
	{
		/// <summary>
		/// Same members as Enums.MasterDataKeys in another namespace, so the two lists must change
		/// together.
		/// </summary>
		ID,
		MetadataID,
		InternalName,
		Extension,
		DocumentTypeID,
		Action,
		Status,
		RowIndex,
		Location,
		DateCreated,
	}
}
