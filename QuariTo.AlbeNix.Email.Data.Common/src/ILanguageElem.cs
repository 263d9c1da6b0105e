/*
 * One element of a language rule, holding a charset Encoding, an element type and a dynamic update
 * guid.
 */
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
	{
	public interface ILanguageElem : ITableRecord
		{
		ILanguage Language { get; }
		LanguageElemTypeEnum Type { get; set; }
		System.Text.Encoding Charset { get; set; }
		System.Guid DynamicUpdateGuid { get; set; }
		}
	}
