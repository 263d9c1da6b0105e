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
		Base64Zip,
		/// <summary>Value is written as hexadecimal digits.</summary>
		Hex,
		asciihex = Hex, HEX = Hex,
		BASE64 = Base64, EncodeBase64 = Base64, BASE64ZLIB = Base64Zip, GZIP_BASE64 = Base64Zip,
		NONE = Text, None = Text, none = Text, ENC_NONE = Text, UNDEFINED = Text, Default = Text, Normal = Text, PLAIN = Text, plain = Text, PlainText = Text, CDATA = Text, ascii = Text, USascii = Text, UTF8 = Text, Unicode = Text,
	}
}
