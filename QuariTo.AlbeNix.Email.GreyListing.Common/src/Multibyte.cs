using System;

namespace QuariTo.AlbeNix.Email.GreyListing.Common
{
	internal delegate byte OneByteOperator(byte arg1);
	internal delegate byte TwoBytesOperator(byte arg1, byte arg2);

	/// <summary>
	/// Represents bitwise logical operators for multi-byte arguments.
	/// </summary>
	public static class Multibyte
	{
		/// <summary>
		/// Performs bitwise logical AND operation on each pair of bytes in the passed arrays.
		/// </summary>
		/// <param name="arg1">First bytes array. Length must be the same as arg2.</param>
		/// <param name="arg2">The second bytes array. Length must be the same as arg1.</param>
		/// <returns>Bitwise products og the passed arrays</returns>
		/// <exception cref="Exception">Thrown when bytes arrays have different sizes.</exception>
		public static byte[] And(byte[] arg1, byte[] arg2)
		{
			return IterateThru2(arg1, arg2, ByteAnd);
		}

		/// <summary>
		/// Performs bitwise logical OR operation on each pair of bytes in the passed arrays.
		/// </summary>
		/// <param name="arg1">First bytes array. Length must be the same as arg2.</param>
		/// <param name="arg2">The second bytes array. Length must be the same as arg1.</param>
		/// <returns>Bitwise Sums og the passed arrays</returns>
		/// <exception cref="Exception">Thrown when bytes arrays have different sizes.</exception>
		public static byte[] Or(byte[] arg1, byte[] arg2)
		{
			return IterateThru2(arg1, arg2, ByteOr);
		}

		/// <summary>
		/// Performs bitwise logical NOT operation on each byte in the passed array.
		/// </summary>
		/// <param name="arg">The bytes array.</param>
		/// <returns>Bitwise reverses of the passed array.</returns>
		public static byte[] Not(byte[] arg)
		{
			return IterateThru(arg, ByteNot);
		}

		/// <summary>
		/// Compares the specified arguments - 1-st to 2-nd.
		/// </summary>
		/// <param name="arg1">The first arg.</param>
		/// <param name="arg2">The second arg.</param>
		/// <returns>True if the arguments are the same, false if not.</returns>
		public static bool Compare(byte[] arg1, byte[] arg2)
		{
			// Lengths are checked first, so differing lengths throw instead of returning false.
			if (arg1.Length != arg2.Length)
				throw new Exception("Arguments have diffrent lengths");

			bool result = true;
			
			for (int i = 0; i < arg1.Length; i++)
			{
				// Every byte is always compared rather than stopping early. For example,
				// {10,0,0,1} against {10,0,0,2} gives false.
				result &= arg1[i] == arg2[i];
			}

			return result;
		}

		private static byte ByteAnd(byte arg1, byte arg2)
		{
			return (byte)(arg1 & arg2);
		}

		private static byte ByteOr(byte arg1, byte arg2)
		{
			return (byte)(arg1 | arg2);
		}

		private static byte ByteNot(byte arg1)
		{
			return (byte)~arg1;
		}

		private static byte[] IterateThru(byte[] arg1, OneByteOperator byteOperator)
		{
			byte[] result = new byte[arg1.Length];

			for (int i = 0; i < arg1.Length; i++)
			{
				result[i] = byteOperator(arg1[i]);
			}

			return result;
		}

		private static byte[] IterateThru2(byte[] arg1, byte[] arg2, TwoBytesOperator bytesOperator)
		{
			// Throws when lengths differ. An IPv4 mask used with an IPv6 address reaches this
			// point.
			if (arg1.Length != arg2.Length)
				throw new Exception("Arguments have diffrent lengths");

			byte[] result = new byte[arg1.Length];
			
			for (int i = 0; i < arg1.Length; i++)
			{
				result[i] = bytesOperator(arg1[i], arg2[i]);
			}

			return result;
		}
	}
}
