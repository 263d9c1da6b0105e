using System;

namespace QuariTo.Editor
{
	/// <summary>
	/// The editor page shown by MultiEditor2. The short names are the ones the hosts' designers and
	/// the field decoder use.
	/// </summary>
	public enum PP4Editors
	{
		PP4EditorNone = 0,
		PP4EditorHtml = 1,
		PP4EditorRtf = 2,
		PlainText = 3,
		Rtf2 = 4,
		Html = PP4EditorHtml,
		HTML = PP4EditorHtml,
		HtmlEditor = PP4EditorHtml,
		HTMLEditor = PP4EditorHtml,
		Rtf = PP4EditorRtf,
		RTF = PP4EditorRtf,
		RichTextEditor = PP4EditorRtf,
		Text = PlainText
	}

	/// <summary>
	/// Values follow the order of MultiEditor2's format combo (and of TemplateFormatEnum).
	/// </summary>
	public enum PP4EditorFormat
	{
		PP4EditorFormatHtmlRtf = 0,
		PP4EditorFormatHtmlPlain = 1,
		PP4EditorFormatHtml = 2,
		PP4EditorFormatPlain = 3,
		HtmlRtf = PP4EditorFormatHtmlRtf,
		HTMLandRTF = PP4EditorFormatHtmlRtf,
		Both = PP4EditorFormatHtmlRtf,
		Auto = PP4EditorFormatHtmlRtf,
		Html = PP4EditorFormatHtml,
		Plain = PP4EditorFormatPlain
	}

	/// <summary>
	/// The view of the HTML page: the design editor or the source text.
	/// </summary>
	public enum PP4HtmlEditors
	{
		PP4HtmlEditorsNone = 0,
		PP4HtmlEditorsHtmlEdit = 1,
		PP4HtmlEditorsHtmlSourceEdit = 2,
		Html = PP4HtmlEditorsHtmlEdit,
		msHtml = PP4HtmlEditorsHtmlEdit,
		IE = PP4HtmlEditorsHtmlEdit,
		Standard = PP4HtmlEditorsHtmlEdit,
		TextEdit = PP4HtmlEditorsHtmlEdit
	}

	public delegate void PermissonsChangeHandler(object sender, PermissonsChangeEventArgs e);

	public class PermissonsChangeEventArgs : EventArgs
	{
		public PermissonsChangeEventArgs(string permission, bool value)
		{
			Permission = permission;
			Value = value;
		}

		public string Permission { get; private set; }
		public bool Value { get; private set; }
	}

	public delegate void RangeClickEventHandler(object sender, RangeClickEventArgs e);

	/// <summary>
	/// A click on a tagged range of a resHotTrack: its position among the ranges and its tag key.
	/// </summary>
	public class RangeClickEventArgs : EventArgs
	{
		public RangeClickEventArgs(int index, string key)
		{
			Index = index;
			Key = key;
		}

		public int Index { get; private set; }
		public string Key { get; private set; }
	}
}
