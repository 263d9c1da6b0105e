namespace QuariTo.AlbeNix.Archiver
{
	/// <summary>Defines the type of encoding used on the parameter/variable value.</summary>
	public enum XmlValueEncodingTypeEnum
	{
		/// <summary>Text value.</summary>
		Text,
		/// <summary>Value is base64 encoded.</summary>
		Base64,
		/// <summary>Value is encoded and then zipped.</summary>
		Base64Zip
	}
}
