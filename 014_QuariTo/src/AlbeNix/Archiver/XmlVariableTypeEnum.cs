namespace QuariTo.AlbeNix.Archiver
{
	/// <summary>Defines a variables data type.</summary>
	public enum XmlVariableTypeEnum
	{
		/// <summary>Character type.</summary>
		Char,
		/// <summary>Unicode String type.</summary>
		NVarChar,
		/// <summary>integer type.</summary>
		Int,
		/// <summary>Big Integer type.</summary>
		BigInt,
		/// <summary>float type.</summary>
		Float,
		/// <summary>Larger floating point number.</summary>
		Double,
		/// <summary>text type.</summary>
		Text,
		/// <summary>image type.</summary>
		Image,
		/// <summary>date type.</summary>
		DateTime,
		/// <summary>bit type.</summary>
		Bit,
		/// <summary>Binary string type.</summary>
		VarBinary
	}
}
