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
		VarBinary,
		/// <summary>Non-unicode string type.</summary>
		VarChar,
		/// <summary>Unicode text type.</summary>
		NText,
		/// <summary>Date without time.</summary>
		Date,
		/// <summary>Single precision floating point.</summary>
		Real,
		/// <summary>Decimal type.</summary>
		Decimal,
		/// <summary>Enumeration (MySQL ENUM) type.</summary>
		Enum,
		CHAR = Char, vtCHAR = Char,
		VARCHAR = VarChar, varchar = VarChar, vtVARCHAR = VarChar, VAR_VARCHAR = VarChar, VARSTRING = VarChar, TSTRING = VarChar, StringVariable = VarChar,
		NVARCHAR = NVarChar, vtNVARCHAR = NVarChar, STRING = NVarChar, String = NVarChar, TSTRUNICODE = NVarChar, UnicodeStringVariable = NVarChar, IN = NVarChar,
		INT = Int, INTEGER = Int, Integer = Int, integer = Int, Int32 = Int, IntegerVariable = Int, TINT = Int, vtINT = Int, vtINT_IDENTITY = Int, VAR_INTEGER = Int, VAR_ERRORCODE = Int,
		BIGINT = BigInt, bigint = BigInt, BigIntVariable = BigInt, LONG = BigInt, TLONG = BigInt,
		FLOAT = Float, TFLOAT = Float, DOUBLE = Double, TDOUBLE = Double, REAL = Real,
		TEXT = Text, MEMO = Text, LONGVARCHAR = Text, WTEXT = NText,
		IMAGE = Image, BINARY = VarBinary, TBINARY = VarBinary, BinaryVariable = VarBinary,
		DATETIME = DateTime, TDATETIME = DateTime, DateTimeVariable = DateTime, DATE = Date, TDATE = Date,
		BIT = Bit, bit = Bit, BOOLEAN = Bit, TBIT = Bit,
		TENUM = Enum,
		@long = BigInt, @int = Int, @string = NVarChar,
	}
}
