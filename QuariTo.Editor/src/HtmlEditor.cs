using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using mshtml;

namespace QuariTo.Editor
{
	public enum EncodingType
	{
		UTF8,
		WindowsCurrent
	}

	public class HtmlComposeSettings
	{
		public Color BackColor { get; set; }
		public Color ForeColor { get; set; }
		public Font DefaultFont { get; set; }
		public bool Enabled { get; set; }
	}

	public class HtmlEventInfo
	{
		public HtmlEventInfo(string eventType) { EventType = eventType; }
		public string EventType { get; private set; }
	}

	public class HtmlEventArgs : EventArgs
	{
		public HtmlEventArgs(string eventType) { Event = new HtmlEventInfo(eventType); }
		public HtmlEventInfo Event { get; private set; }
	}

	public delegate void HtmlEventHandler(object sender, HtmlEventArgs e);

	public class ReadyStateChangedEventArgs : EventArgs
	{
		public ReadyStateChangedEventArgs(string readyState) { ReadyState = readyState; }
		public string ReadyState { get; private set; }
	}

	public delegate void ReadyStateChangedHandler(object sender, ReadyStateChangedEventArgs e);

	/// <summary>
	/// The HTML design editor of MultiEditor2. There is no browser engine here, so the document is
	/// edited as its HTML text: the text box shows the markup, and the formatting commands wrap the
	/// selection in tags (or take the enclosing tags away). Document hands out the MSHTML-style
	/// document over the same text and selection.
	/// </summary>
	public class HtmlEditor : UserControl
	{
		static readonly Regex TagRx = new Regex("<(/?)([a-zA-Z][a-zA-Z0-9]*)([^>]*)>");
		static readonly string[] VoidTags = { "br", "img", "hr", "input", "meta", "link", "col", "area", "base", "param" };

		readonly TextBox box = new TextBox();
		readonly HTMLDocumentClass doc = new HTMLDocumentClass();
		bool syncing;

		public event HtmlEventHandler HtmlEvent;
		public event ReadyStateChangedHandler ReadyStateChanged;

		public HtmlEditor()
		{
			DefaultComposeSettings = new HtmlComposeSettings();
			box.Multiline = true;
			box.AcceptsReturn = true;
			box.AcceptsTab = true;
			box.HideSelection = false;
			box.MaxLength = 0;
			box.ScrollBars = ScrollBars.Both;
			box.Dock = DockStyle.Fill;
			box.KeyUp += delegate { RaiseHtmlEvent("selectionchange"); };
			box.MouseUp += delegate { RaiseHtmlEvent("selectionchange"); };
			box.Enter += delegate { RaiseHtmlEvent("focusin"); };
			box.Leave += delegate { RaiseHtmlEvent("focusout"); };
			Controls.Add(box);
			doc.Changed += delegate { ShowDocument(); };
			doc.FocusRequested += delegate { box.Focus(); };
			LoadDocument("");
		}

		public HtmlComposeSettings DefaultComposeSettings { get; private set; }
		public EncodingType DefaultPreamble { get; set; }
		public EncodingType DocumentEncoding { get; set; }

		/// <summary>The MSHTML document (IHTMLDocument2) over the current text and selection.</summary>
		public object Document
		{
			get
			{
				doc.Source = box.Text;
				doc.SelectionStart = box.SelectionStart;
				doc.SelectionLength = box.SelectionLength;
				return doc;
			}
		}

		public bool IsDesignMode
		{
			get { return !box.ReadOnly; }
			set { box.ReadOnly = !value; }
		}

		/// <summary>
		/// Loads markup as the document. A fragment without a body is put into an empty
		/// html/head/body page, as the browser does.
		/// </summary>
		public void LoadDocument(string html)
		{
			html = html ?? "";
			if (html.IndexOf("<body", StringComparison.OrdinalIgnoreCase) < 0)
				html = "<html><head></head><body>" + html + "</body></html>";
			// The caret starts at the beginning of the body, as in the browser.
			Match body = Regex.Match(html, "<body\\b[^>]*>", RegexOptions.IgnoreCase);
			doc.Source = html;
			doc.SelectionStart = body.Success ? body.Index + body.Length : 0;
			doc.SelectionLength = 0;
			ShowDocument();
			if (ReadyStateChanged != null)
				ReadyStateChanged(this, new ReadyStateChangedEventArgs("complete"));
		}

		public string GetDocumentSource()
		{
			return box.Text;
		}

		public void SetRightToLeft()
		{
			((IHTMLDocument2)Document).body.setAttribute("dir", "rtl");
			box.RightToLeft = RightToLeft.Yes;
		}

		public void SetLeftToRight()
		{
			((IHTMLDocument2)Document).body.removeAttribute("dir");
			box.RightToLeft = RightToLeft.No;
		}

		public void Undo() { box.Undo(); }
		public void Cut() { box.Cut(); }
		public void Copy() { box.Copy(); }
		public void Paste() { box.Paste(); }
		public void SelectAll() { box.SelectAll(); }
		public void DeleteSelection() { box.SelectedText = ""; }
		public void ClearSelection() { box.SelectionLength = 0; }
		public void Indent() { Wrap("<blockquote>", "</blockquote>"); }
		public void Outdent() { Unwrap("blockquote"); }

		/// <summary>
		/// The font at the caret: the default font, changed by the enclosing b/strong, i/em, u,
		/// font face and font-size tags.
		/// </summary>
		public Font SelectionFont
		{
			get
			{
				Font f = DefaultComposeSettings.DefaultFont ?? Font;
				string name = f.Name;
				float size = f.Size;
				FontStyle style = f.Style;
				foreach (Match m in OpenTags())
				{
					switch (m.Groups[2].Value.ToLower())
					{
						case "b": case "strong": style |= FontStyle.Bold; break;
						case "i": case "em": style |= FontStyle.Italic; break;
						case "u": style |= FontStyle.Underline; break;
					}
					string face = Attr(m, "face");
					if (face != null)
						name = face;
					Match fs = Regex.Match(m.Groups[3].Value, "font-size:\\s*([\\d.]+)pt", RegexOptions.IgnoreCase);
					if (fs.Success)
						size = float.Parse(fs.Groups[1].Value, CultureInfo.InvariantCulture);
				}
				return new Font(name, size, style);
			}
			set
			{
				if (value == null)
					return;
				Font cur = SelectionFont;
				SetStyle(value, cur, FontStyle.Bold, "strong", "b");
				SetStyle(value, cur, FontStyle.Italic, "em", "i");
				SetStyle(value, cur, FontStyle.Underline, "u");
				if (!string.Equals(value.Name, cur.Name, StringComparison.OrdinalIgnoreCase))
					Wrap("<font face=\"" + value.Name + "\">", "</font>");
				if (value.Size != cur.Size)
					Wrap("<span style=\"font-size:" + value.Size.ToString(CultureInfo.InvariantCulture) + "pt\">", "</span>");
			}
		}

		public Color SelectionForeColor
		{
			get { return LastColor("font", "color"); }
			set { if (!value.IsEmpty) Wrap("<font color=\"" + ColorTranslator.ToHtml(value) + "\">", "</font>"); }
		}

		public Color SelectionBackColor
		{
			get { return Color.Empty; }
			set { if (!value.IsEmpty) Wrap("<span style=\"background-color:" + ColorTranslator.ToHtml(value) + "\">", "</span>"); }
		}

		/// <summary>The align attribute of the enclosing div or p; left when there is none.</summary>
		public HorizontalAlignment SelectionAlignment
		{
			get
			{
				Match block = LastTag("div", "p");
				string align = block == null ? null : Attr(block, "align");
				if ("center".Equals(align, StringComparison.OrdinalIgnoreCase)) return HorizontalAlignment.Center;
				if ("right".Equals(align, StringComparison.OrdinalIgnoreCase)) return HorizontalAlignment.Right;
				return HorizontalAlignment.Left;
			}
			set
			{
				if (box.TextLength == 0)
					return;
				string align = value.ToString().ToLower();
				Match block = LastTag("div", "p");
				if (block == null)
				{
					Wrap("<div align=\"" + align + "\">", "</div>");
					return;
				}
				string tag = Regex.Replace(block.Value, "\\salign\\s*=\\s*(\"[^\"]*\"|'[^']*'|[^\\s>]*)", "", RegexOptions.IgnoreCase);
				tag = tag.Insert(1 + block.Groups[2].Length, " align=\"" + align + "\"");
				Replace(block.Index, block.Length, tag);
			}
		}

		public bool SelectionBullets
		{
			get { return LastTag("ul", "ol") != null && LastTag("ul", "ol").Groups[2].Value.ToLower() == "ul"; }
			set { SetList(value, "ul"); }
		}

		public bool SelectionNumbering
		{
			get { return LastTag("ul", "ol") != null && LastTag("ul", "ol").Groups[2].Value.ToLower() == "ol"; }
			set { SetList(value, "ol"); }
		}

		void SetList(bool on, string list)
		{
			if (on)
				Wrap("<" + list + "><li>", "</li></" + list + ">");
			else if (Unwrap("li"))
				Unwrap(list);
		}

		void SetStyle(Font want, Font cur, FontStyle style, params string[] tags)
		{
			bool on = (want.Style & style) != 0;
			if (on && (cur.Style & style) == 0)
				Wrap("<" + tags[0] + ">", "</" + tags[0] + ">");
			else if (!on && (cur.Style & style) != 0)
				Unwrap(tags);
		}

		void ShowDocument()
		{
			if (syncing)
				return;
			syncing = true;
			box.Text = doc.Source;
			box.Select(Math.Min(doc.SelectionStart, box.TextLength), doc.SelectionLength);
			box.WordWrap = !((IHTMLBodyElement)doc.body).noWrap;
			syncing = false;
		}

		void RaiseHtmlEvent(string type)
		{
			if (HtmlEvent != null)
				HtmlEvent(this, new HtmlEventArgs(type));
		}

		/// <summary>Puts the tags around the selection, which then covers the wrapped text.</summary>
		void Wrap(string open, string close)
		{
			int start = box.SelectionStart;
			string sel = box.SelectedText;
			box.SelectedText = open + sel + close;
			box.Select(start + open.Length, sel.Length);
		}

		void Replace(int start, int length, string text)
		{
			int s = box.SelectionStart, l = box.SelectionLength;
			box.Text = box.Text.Remove(start, length).Insert(start, text);
			box.Select(s > start ? s + text.Length - length : s, l);
		}

		/// <summary>
		/// Removes the innermost enclosing element of one of the names (its start and end tags),
		/// leaving its content; false when the caret is not inside one.
		/// </summary>
		bool Unwrap(params string[] names)
		{
			Match open = LastTag(names);
			if (open == null)
				return false;
			string name = open.Groups[2].Value;
			Regex rx = new Regex("<(/?)" + name + "\\b[^>]*>", RegexOptions.IgnoreCase);
			int depth = 0;
			for (Match m = rx.Match(box.Text, open.Index + open.Length); m.Success; m = m.NextMatch())
			{
				if (m.Groups[1].Value.Length == 0)
					depth++;
				else if (depth-- == 0)
				{
					Replace(m.Index, m.Length, "");
					break;
				}
			}
			Replace(open.Index, open.Length, "");
			return true;
		}

		/// <summary>The start tags still open at the caret, outermost first.</summary>
		List<Match> OpenTags()
		{
			List<Match> stack = new List<Match>();
			foreach (Match m in TagRx.Matches(box.Text.Substring(0, box.SelectionStart)))
			{
				string name = m.Groups[2].Value.ToLower();
				if (m.Groups[1].Value == "/")
				{
					int i = stack.FindLastIndex(x => x.Groups[2].Value.ToLower() == name);
					if (i >= 0)
						stack.RemoveRange(i, stack.Count - i);
				}
				else if (!m.Value.EndsWith("/>") && Array.IndexOf(VoidTags, name) < 0)
					stack.Add(m);
			}
			return stack;
		}

		Match LastTag(params string[] names)
		{
			List<Match> stack = OpenTags();
			for (int i = stack.Count - 1; i >= 0; i--)
				if (Array.IndexOf(names, stack[i].Groups[2].Value.ToLower()) >= 0)
					return stack[i];
			return null;
		}

		Color LastColor(string tag, string attr)
		{
			List<Match> stack = OpenTags();
			for (int i = stack.Count - 1; i >= 0; i--)
			{
				string value = stack[i].Groups[2].Value.ToLower() == tag ? Attr(stack[i], attr) : null;
				if (value != null)
					try { return ColorTranslator.FromHtml(value); } catch { }
			}
			return Color.Empty;
		}

		static string Attr(Match tag, string name)
		{
			Match a = Regex.Match(tag.Groups[3].Value, "\\b" + name + "\\s*=\\s*(\"([^\"]*)\"|'([^']*)'|([^\\s>]*))", RegexOptions.IgnoreCase);
			return a.Success ? a.Groups[2].Value + a.Groups[3].Value + a.Groups[4].Value : null;
		}

		protected override void OnContextMenuStripChanged(EventArgs e)
		{
			box.ContextMenuStrip = ContextMenuStrip;
			base.OnContextMenuStripChanged(e);
		}
	}
}
