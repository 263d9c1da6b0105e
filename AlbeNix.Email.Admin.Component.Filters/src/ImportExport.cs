using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.IO;
using System.Windows.Forms;
using QuariTo.Common;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using Xceed.Grid;
using Xceed.Grid.Collections;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// Import, export and pack of the entries of a filter's grid (the email, file and word steps).
	/// A text file holds one entry a line; a word line is "word TAB case TAB regex TAB score TAB
	/// multiple". Imported entries are new rows of new, unsaved filter elements; packing hides and
	/// marks for deletion the rows that repeat an earlier entry.
	/// </summary>
	public static class ImportExport
	{
		public static void ImportEmailsFromFile(Form parent, IAlbeNixEmailInstallation installation, IFilter filter, DataRowList rows)
		{
			string file = AskFile(parent, true, ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_EMAIL_BTNIMPORT"));
			if (file != null) AddEmails(installation, filter, rows, File.ReadAllLines(file));
		}

		public static void ExportEmailsToFile(Form parent, DataRowList rows)
		{
			ExportColumns(parent, rows, ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_EMAIL_BTNEXPORT"), "EMAIL");
		}

		public static void PackEmails(Form parent, DataRowList rows)
		{
			Pack(rows, StringComparer.OrdinalIgnoreCase, "EMAIL");
		}

		public static void ImportContactEmailsFromAD(Form parent, IAlbeNixEmailInstallation installation, IFilter filter, DataRowList rows)
		{
			try
			{
				List<string> addresses = new List<string>();
				using (new SleepCursor(parent))
				using (DirectorySearcher searcher = new DirectorySearcher("(&(objectClass=contact)(mail=*))", new string[] { "mail" }))
				{
					using (SearchResultCollection results = searcher.FindAll())
					foreach (SearchResult result in results)
						addresses.Add((string)result.Properties["mail"][0]);
				}
				AddEmails(installation, filter, rows, addresses);
			}
			catch (Exception ex)
			{
				MessageBox.Show(parent, ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_EMAIL_IMPORT_ERROR_FAILEDTOIMPORTCONTACTS", ex.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		public static void ImportFileNamesFromFile(Form parent, IAlbeNixEmailInstallation installation, IFilter filter, DataRowList rows)
		{
			string file = AskFile(parent, true, ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_FILE_BTNIMPORT"));
			if (file == null) return;
			foreach (string line in File.ReadAllLines(file))
			{
				string name = line.Trim();
				if (name.Length == 0) continue;
				DataRow row = rows.AddNew();
				row.Cells["FILE"].Value = name;
				row.Tag = NewElem(installation, filter, FilterElemScopeEnum.FESERVER, new FilterExpression(name, false, StringUtils.HasWildcard(name), false), false, 0);
				row.EndEdit();
			}
		}

		public static void ExportFileNamesToFile(Form parent, DataRowList rows)
		{
			ExportColumns(parent, rows, ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_FILE_BTNEXPORT"), "FILE");
		}

		public static void PackFileNames(Form parent, DataRowList rows)
		{
			Pack(rows, StringComparer.OrdinalIgnoreCase, "FILE");
		}

		public static void ImportWordsFromFile(Form parent, IAlbeNixEmailInstallation installation, IFilter filter, DataRowList rows)
		{
			string file = AskFile(parent, true, ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_WORD_BTNIMPORT"));
			if (file == null) return;
			foreach (string line in File.ReadAllLines(file))
			{
				string[] f = line.Split('\t');
				if (f[0].Trim().Length == 0) continue;
				bool caseSensitive = f.Length > 1 && bool.TrueString.Equals(f[1], StringComparison.OrdinalIgnoreCase);
				bool regex = f.Length > 2 && bool.TrueString.Equals(f[2], StringComparison.OrdinalIgnoreCase);
				int score = 0;
				if (f.Length > 3) int.TryParse(f[3], out score);
				bool multiple = f.Length > 4 && bool.TrueString.Equals(f[4], StringComparison.OrdinalIgnoreCase);
				DataRow row = rows.AddNew();
				row.Cells["WORD"].Value = f[0];
				row.Cells["CASE"].Value = caseSensitive;
				row.Cells["REGEX"].Value = regex;
				row.Cells["SCORE"].Value = score;
				row.Cells["MULTI"].Value = multiple;
				row.Tag = NewElem(installation, filter, FilterElemScopeEnum.Subject, new FilterExpression(f[0],
					regex ? FilterExpressionTypeEnum.RegExpr : StringUtils.HasWildcard(f[0]) ? FilterExpressionTypeEnum.Wildcard : FilterExpressionTypeEnum.Simple, caseSensitive), multiple, score);
				row.EndEdit();
			}
		}

		public static void ExportWordsToFile(Form parent, DataRowList rows)
		{
			ExportColumns(parent, rows, ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_WORD_BTNEXPORT"), "WORD", "CASE", "REGEX", "SCORE", "MULTI");
		}

		public static void PackWords(Form parent, DataRowList rows)
		{
			Pack(rows, StringComparer.Ordinal, "WORD", "CASE", "REGEX");
		}

		// new rows for the addresses that the grid does not list yet, scoped as a typed row is
		private static void AddEmails(IAlbeNixEmailInstallation installation, IFilter filter, DataRowList rows, IEnumerable<string> addresses)
		{
			FilterElemScopeEnum scope = filter.PredefinedType == PredefinedFilterTypeEnum.whitelist || filter.PredefinedType == PredefinedFilterTypeEnum.blacklist
				? (installation.User.IsAdministrator ? FilterElemScopeEnum.global : FilterElemScopeEnum.user) : FilterElemScopeEnum.global;
			HashSet<string> known = new HashSet<string>(Values(rows, "EMAIL"), StringComparer.OrdinalIgnoreCase);
			foreach (string line in addresses)
			{
				string address = line.Trim();
				if (address.Length == 0 || !known.Add(address)) continue;
				DataRow row = rows.AddNew();
				row.Cells["EMAIL"].Value = address;
				if (row.Cells["SCOPE"] != null)
					row.Cells["SCOPE"].Value = scope == FilterElemScopeEnum.user ? ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_EMAIL_COLSCOPE_USER", installation.User.Name) : ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_EMAIL_COLSCOPE_GLOBAL");
				row.Tag = NewElem(installation, filter, scope, new FilterExpression(address, false, StringUtils.HasWildcard(address, true), false), false, 0);
				row.EndEdit();
			}
		}

		private static IFilterElem NewElem(IAlbeNixEmailInstallation installation, IFilter filter, FilterElemScopeEnum scope, IFilterExpression expression, bool multiple, int score)
		{
			IFilterElem elem = new TableFilterElem.FilterElem(-1, filter, scope, expression, multiple, score, Guid.NewGuid(), installation.User);
			elem.NewRecord = true;
			return elem;
		}

		// the rows that are shown and not marked for deletion
		private static IEnumerable<DataRow> Live(DataRowList rows)
		{
			foreach (DataRow row in rows)
				if (row.Visible && !(row.Tag is IFilterElem && ((IFilterElem)row.Tag).DeleteRecord))
					yield return row;
		}

		private static IEnumerable<string> Values(DataRowList rows, params string[] columns)
		{
			foreach (DataRow row in Live(rows))
			{
				string[] values = new string[columns.Length];
				for (int i = 0; i < columns.Length; i++)
					values[i] = Convert.ToString(row.Cells[columns[i]].Value);
				yield return string.Join("\t", values);
			}
		}

		private static void Pack(DataRowList rows, StringComparer comparer, params string[] columns)
		{
			HashSet<string> seen = new HashSet<string>(comparer);
			foreach (DataRow row in new List<DataRow>(Live(rows)))
			{
				string[] values = new string[columns.Length];
				for (int i = 0; i < columns.Length; i++)
					values[i] = Convert.ToString(row.Cells[columns[i]].Value).Trim();
				if (values[0].Length > 0 && seen.Add(string.Join("\t", values))) continue;
				row.Visible = false;
				if (row.Tag is IFilterElem) ((IFilterElem)row.Tag).DeleteRecord = true;
			}
		}

		private static void ExportColumns(Form parent, DataRowList rows, string title, params string[] columns)
		{
			string file = AskFile(parent, false, title);
			if (file != null) File.WriteAllLines(file, new List<string>(Values(rows, columns)).ToArray());
		}

		private static string AskFile(Form parent, bool open, string title)
		{
			using (FileDialog dialog = open ? (FileDialog)new OpenFileDialog() : new SaveFileDialog())
			{
				dialog.Title = title;
				dialog.Filter = ResourceUtils.GetString("PP4_FILTERS_IMPORTEXPORT_FILEFILTER");
				return dialog.ShowDialog(parent) == DialogResult.OK ? dialog.FileName : null;
			}
		}
	}
}
