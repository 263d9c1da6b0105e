// Stand-in for Microsoft.mshtml (the MSHTML COM interop, not served by any registry; there is no COM
// here): the document, element and text-range members that QuariTo.Editor calls, working on a plain
// in-memory HTML string whose selection is a character range of that string.
using System;
using System.Text.RegularExpressions;

namespace mshtml
{
	public interface IHTMLDocument2
	{
		IHTMLElement body { get; }
		IHTMLSelectionObject selection { get; }
	}

	public interface IHTMLElement
	{
		void setAttribute(string strAttributeName, object AttributeValue, int lFlags = 1);
		bool removeAttribute(string strAttributeName, int lFlags = 1);
	}

	public interface IHTMLElement2
	{
		void Focus();
	}

	public interface IHTMLBodyElement
	{
		bool noWrap { get; set; }
	}

	public interface IHTMLSelectionObject
	{
		object createRange();
	}

	public interface IHTMLTxtRange
	{
		string text { get; }
		string htmlText { get; }
		void pasteHTML(string html);
	}

	/// <summary>
	/// The document: Source is the whole HTML text, the selection a range of it. Edits raise Changed;
	/// the hosting control shows Source and hands its own selection back before each use.
	/// </summary>
	public class HTMLDocumentClass : IHTMLDocument2, IHTMLSelectionObject
	{
		public string Source = "";
		public int SelectionStart, SelectionLength;
		public event EventHandler Changed;
		public event EventHandler FocusRequested;

		public IHTMLElement body { get { return new HTMLBody(this); } }
		public IHTMLSelectionObject selection { get { return this; } }
		public object createRange() { return new HTMLTxtRange(this, SelectionStart, SelectionLength); }

		internal void Replace(int start, int length, string html, int selStart, int selLength)
		{
			Source = Source.Remove(start, length).Insert(start, html);
			SelectionStart = selStart;
			SelectionLength = selLength;
			if (Changed != null) Changed(this, EventArgs.Empty);
		}

		internal void RequestFocus() { if (FocusRequested != null) FocusRequested(this, EventArgs.Empty); }
	}

	class HTMLTxtRange : IHTMLTxtRange
	{
		readonly HTMLDocumentClass doc;
		readonly int start, length;

		public HTMLTxtRange(HTMLDocumentClass doc, int start, int length)
		{
			this.doc = doc;
			this.start = Math.Max(0, Math.Min(start, doc.Source.Length));
			this.length = Math.Max(0, Math.Min(length, doc.Source.Length - this.start));
		}

		public string htmlText { get { return doc.Source.Substring(start, length); } }

		// The text of the range: tags dropped and the common entities decoded.
		public string text
		{
			get { return System.Net.WebUtility.HtmlDecode(Regex.Replace(htmlText, "<[^>]*>", "")); }
		}

		// Replaces the range with the markup; the selection collapses after it, as in MSHTML.
		public void pasteHTML(string html)
		{
			doc.Replace(start, length, html, start + html.Length, 0);
		}
	}

	class HTMLBody : IHTMLElement, IHTMLElement2, IHTMLBodyElement
	{
		static readonly Regex BodyTag = new Regex("<body\\b[^>]*>", RegexOptions.IgnoreCase);
		readonly HTMLDocumentClass doc;

		public HTMLBody(HTMLDocumentClass doc) { this.doc = doc; }

		public void Focus() { doc.RequestFocus(); }

		public bool noWrap
		{
			get { Match m = BodyTag.Match(doc.Source); return m.Success && Attr(m.Value, "nowrap").Success; }
			set { if (value) setAttribute("noWrap", null); else removeAttribute("noWrap"); }
		}

		public void setAttribute(string strAttributeName, object AttributeValue, int lFlags = 1)
		{
			string attr = AttributeValue == null ? strAttributeName : strAttributeName + "=\"" + AttributeValue + "\"";
			Edit(strAttributeName, " " + attr);
		}

		public bool removeAttribute(string strAttributeName, int lFlags = 1)
		{
			return Edit(strAttributeName, "");
		}

		static Match Attr(string tag, string name)
		{
			return Regex.Match(tag, "\\s" + name + "(\\s*=\\s*(\"[^\"]*\"|'[^']*'|[^\\s>]*))?(?=[\\s/>])", RegexOptions.IgnoreCase);
		}

		// Puts the attribute text in place of the old one (or at the end of the body tag).
		bool Edit(string name, string attr)
		{
			Match m = BodyTag.Match(doc.Source);
			if (!m.Success) return false;
			Match a = Attr(m.Value, name);
			if (!a.Success && attr.Length == 0) return false;
			string tag = a.Success ? m.Value.Remove(a.Index, a.Length).Insert(a.Index, attr) : m.Value.Insert(m.Value.Length - 1, attr);
			int sel = doc.SelectionStart > m.Index ? doc.SelectionStart + tag.Length - m.Length : doc.SelectionStart;
			doc.Replace(m.Index, m.Length, tag, sel, doc.SelectionLength);
			return true;
		}
	}
}
