using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace QuariTo.Utils.IFilter
{
	/// <summary>
	/// Return codes of the IFilter methods.
	/// </summary>
	public enum IFilterReturnCode : uint
	{
		S_OK = 0,
		FILTER_E_END_OF_CHUNKS = 0x80041700,
		FILTER_E_NO_MORE_TEXT = 0x80041701,
		FILTER_E_NO_TEXT = 0x80041705,
		FILTER_S_LAST_TEXT = 0x00041709,
		FILTER_E_UNKNOWNFORMAT = 0x8004170C
	}

	/// <summary>
	/// Reads the text of a document as the IFilter of its type would give it. The system's
	/// IFilter COM handlers can't be used here, so the text of Office Open XML documents (Word
	/// body, headers and footers, Excel strings, PowerPoint slides) is read from their XML parts;
	/// any other file throws an ArgumentException, as a file type with no filter does.
	/// </summary>
	public class FilterReader : TextReader
	{
		private static readonly Regex TextParts = new Regex(@"^(word/(document|header\d*|footer\d*)|xl/sharedStrings|ppt/slides/slide\d+)\.xml$", RegexOptions.IgnoreCase);
		private readonly StringReader text;

		public FilterReader(string fileName)
		{
			StringBuilder result = new StringBuilder();
			try
			{
				using (ZipArchive zip = ZipFile.OpenRead(fileName))
				{
					foreach (ZipArchiveEntry entry in zip.Entries)
					{
						if (!TextParts.IsMatch(entry.FullName))
							continue;
						using (XmlReader xml = XmlReader.Create(entry.Open()))
						{
							while (!xml.EOF)
							{
								if (xml.NodeType == XmlNodeType.Element && xml.LocalName == "t" && !xml.IsEmptyElement)
								{
									result.Append(xml.ReadElementContentAsString());
									continue;
								}
								if (xml.NodeType == XmlNodeType.EndElement && (xml.LocalName == "p" || xml.LocalName == "si"))
									result.AppendLine();
								xml.Read();
							}
						}
					}
				}
			}
			catch (InvalidDataException e)
			{
				throw new ArgumentException("No filter for the file type of '" + fileName + "'.", e);
			}
			text = new StringReader(result.ToString());
		}

		public override int Read(char[] buffer, int index, int count)
		{
			return text.Read(buffer, index, count);
		}

		public override int Peek()
		{
			return text.Peek();
		}

		public override int Read()
		{
			return text.Read();
		}
	}
}
