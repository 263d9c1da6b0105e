using System;
using System.Text.RegularExpressions;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// The text of the search box as a SQL Server full-text (CONTAINS) condition: words and "quoted
	/// phrases" are joined by AND, OR between two terms joins them by OR, a leading '-' excludes a term.
	/// </summary>
	public class SqlFullTextSearch
	{
		private readonly string _normalForm;

		public SqlFullTextSearch(string text)
		{
			string included = "", excluded = "", op = "AND";
			foreach (Match m in Regex.Matches(text ?? "", "(-?)(?:\"([^\"]*)\"?|(\\S+))"))
			{
				string term = (m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Value).Replace("\"", "").Trim();
				if (term.Length == 0) continue;
				if (m.Groups[1].Length > 0)
				{
					excluded += " AND NOT \"" + term + "\"";
				}
				else if (!m.Groups[2].Success && (term.Equals("OR", StringComparison.OrdinalIgnoreCase) || term.Equals("AND", StringComparison.OrdinalIgnoreCase)))
				{
					op = term.ToUpperInvariant();
				}
				else
				{
					included += (included.Length > 0 ? " " + op + " " : "") + "\"" + term + "\"";
					op = "AND";
				}
			}
			_normalForm = included.Length > 0 ? included + excluded : "";
		}

		public string NormalForm
		{
			get { return _normalForm; }
		}
	}
}
