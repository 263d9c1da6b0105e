/*
 * Maps a single operator character to a date or size comparison operator. Both methods use the
 * same character table: =, >, <, & and !.
 */
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Engine.Common
{
	public static class EnumParsers
	{
		public static DateOperatorEnum GetDateOperator(char op)
		{
			switch (op)
			{
				case '=':
					return DateOperatorEnum.Equal;
				case '>':
					return DateOperatorEnum.Larger; ;
				case '<':
					return DateOperatorEnum.Smaller;
				case '&':
					return DateOperatorEnum.Bigger;
				case '!':
					return DateOperatorEnum.Less;
				default:
					// An unknown character yields -1 cast to the enum, so callers must test for
					// that value.
					return (DateOperatorEnum)(-1);
			}

		}
		public static SizeOperatorEnum GetSizeOperator(char op)
		{
			switch (op)
			{
				case '=':
					return SizeOperatorEnum.Equal;
				case '>':
					return SizeOperatorEnum.Larger;
				case '<':
					return SizeOperatorEnum.Smaller;
				case '&':
					return SizeOperatorEnum.Bigger;
				case '!':
					return SizeOperatorEnum.Less;
				default:
					// The size variant reports unknown characters with the named Invalid member
					// instead of a raw value.
					return SizeOperatorEnum.Invalid;
			}
		}
	}
}
