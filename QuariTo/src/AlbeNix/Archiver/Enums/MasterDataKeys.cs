/*
 * Ten metadata key names, numbered 0 to 9 in declaration order.
 */
namespace QuariTo.AlbeNix.Archiver.Enums
{
	using System;
	
	public enum MasterDataKeys
	{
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
