using System.Reflection;
using QuariTo.Editor;
using QuariTo.Editor.Misc;
using Xceed.SmartUI;
using Xunit;

namespace Shared.Tests.Editor
{
	// Needs a display: run under xvfb-run.
	public class MultiEditor2Tests
	{
		const BindingFlags NonPublic = BindingFlags.NonPublic | BindingFlags.Instance;

		[Fact]
		public void FieldMenuInsertsPlaceholderIntoHtmlThatIsReadBackEncoded()
		{
			using (MultiEditor2 editor = new MultiEditor2("en"))
			{
				editor.SelectedEditor = PP4Editors.Html;
				editor.SelectedHtmlEditor = PP4HtmlEditors.msHtml;
				editor.HtmlText = "<html><head></head><body><p>Caf\u00e9</p></body></html>";
				PP4FieldNamesList fields = new PP4FieldNamesList();
				fields.AddCategoryItem("User", "FirstName");
				editor.SetFieldMenu(fields);

				SmartItem tool = (SmartItem)typeof(MultiEditor2).GetField("toolInsertField", NonPublic).GetValue(editor);
				typeof(SmartItem).GetMethod("PerformClick", NonPublic).Invoke(tool.Items[0].Items[0], null);

				Assert.Equal("%[]FirstName[]%<p>Caf&#233;</p>", editor.HtmlText);
			}
		}

		[Fact]
		public void PermissionLinesAddedBeforeTheControlIsShownStayCounted()
		{
			using (System.Windows.Forms.Form host = new System.Windows.Forms.Form())
			using (resPermissionControl control = new resPermissionControl("en"))
			{
				control.addLine("VIEW", "View", true);
				host.Controls.Add(control);
				host.Show();
				Assert.True(control.addLine("EDIT", "Edit", false));
				Assert.True(control.getPermissionValue("VIEW"));
				Assert.True(control.removeLastLine());
				Assert.True(control.removeLastLine());
			}
		}
	}
}
