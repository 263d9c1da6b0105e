using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace QuariTo.Editor
{
	/// <summary>
	/// A read-only description box with clickable ranges. HLText marks each range as
	/// "&lt;HLGHKEY&gt;text&lt;/HLGH&gt;"; Text holds the plain sentence. SetSelection tells whether
	/// the settings behind a key are complete, which picks the range's colour and font; the range
	/// under the mouse is highlighted, and a click on it raises RangeClick with its key.
	/// </summary>
	public class resHotTrack : RichTextBox
	{
		class Range
		{
			public int Start, Length;
			public string Key;
			public bool Selected;
		}

		static readonly Regex TagRx = new Regex("<HLGH([^>]*)>(.*?)</HLGH>", RegexOptions.Singleline);
		List<Range> ranges = new List<Range>();
		string hlText = "";
		int hot = -1;

		public event RangeClickEventHandler RangeClick;

		public resHotTrack(IContainer container)
		{
			if (container != null)
				container.Add(this);
			ReadOnly = true;
			RangeSelColor = Color.Blue;
			RangeNotSelColor = Color.Red;
			RangeHighlightColor = SystemColors.WindowText;
			SelectedBackColor = Color.Silver;
		}

		public Color RangeSelColor { get; set; }
		public Color RangeNotSelColor { get; set; }
		public Color RangeHighlightColor { get; set; }
		public Font RangeSelFont { get; set; }
		public Font RangeNotSelFont { get; set; }
		public Font RangeHighlightFont { get; set; }
		public bool SelectBackground { get; set; }
		public Color SelectedBackColor { get; set; }

		public string HLText
		{
			get { return hlText; }
			set
			{
				hlText = value ?? "";
				ranges.Clear();
				hot = -1;
				StringBuilder sb = new StringBuilder();
				int last = 0;
				foreach (Match m in TagRx.Matches(hlText))
				{
					sb.Append(hlText, last, m.Index - last);
					ranges.Add(new Range { Start = sb.Length, Length = m.Groups[2].Length, Key = m.Groups[1].Value });
					sb.Append(m.Groups[2].Value);
					last = m.Index + m.Length;
				}
				sb.Append(hlText, last, hlText.Length - last);
				Text = sb.ToString();
				for (int i = 0; i < ranges.Count; i++)
					PaintRange(i);
			}
		}

		/// <summary>Marks every range of the key as complete (true) or still missing data.</summary>
		public void SetSelection(string key, bool selected)
		{
			for (int i = 0; i < ranges.Count; i++)
				if (ranges[i].Key == key)
				{
					ranges[i].Selected = selected;
					PaintRange(i);
				}
		}

		void PaintRange(int i)
		{
			Range r = ranges[i];
			Select(r.Start, r.Length);
			SelectionColor = i == hot ? RangeHighlightColor : r.Selected ? RangeSelColor : RangeNotSelColor;
			Font f = i == hot ? RangeHighlightFont : r.Selected ? RangeSelFont : RangeNotSelFont;
			SelectionFont = new Font(f ?? Font, (f ?? Font).Style | FontStyle.Underline);
			SelectionBackColor = i == hot && SelectBackground ? SelectedBackColor : BackColor;
			Select(0, 0);
		}

		int RangeAt(Point p)
		{
			int c = GetCharIndexFromPosition(p);
			for (int i = 0; i < ranges.Count; i++)
				if (c >= ranges[i].Start && c < ranges[i].Start + ranges[i].Length)
					return i;
			return -1;
		}

		void SetHot(int i)
		{
			if (i == hot)
				return;
			int old = hot;
			hot = i;
			if (old >= 0) PaintRange(old);
			if (hot >= 0) PaintRange(hot);
			Cursor = hot >= 0 ? Cursors.Hand : Cursors.Default;
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			SetHot(RangeAt(e.Location));
			base.OnMouseMove(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			SetHot(-1);
			base.OnMouseLeave(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			int i = RangeAt(e.Location);
			if (e.Button == MouseButtons.Left && i >= 0 && RangeClick != null)
				RangeClick(this, new RangeClickEventArgs(i, ranges[i].Key));
		}
	}
}
