// Stand-in for Xceed.Editors (not served by any registry): the text editors, built as a bordered
// container holding a Windows Forms TextBox (the TextBoxArea) and optional drop-down buttons.
// Written from the callers only.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;

namespace Xceed.Editors
{
	/// <summary>The text part of an editor; Mask uses 9/0 for digits, A/a/L/? for letters or digits, &gt; for upper case.</summary>
	public class TextBoxArea : TextBox
	{
		string mask;
		bool formatting;

		public bool SelectOnFocus { get; set; }
		public new bool CanSelect
		{
			get { return base.CanSelect; }
			set { SetStyle(ControlStyles.Selectable, value); }
		}
		public bool HideCaret { get; set; }

		public string Mask
		{
			get { return mask; }
			set { string raw = RawText; mask = string.IsNullOrEmpty(value) ? null : value; RawText = raw; }
		}

		/// <summary>The text without the literals of the mask.</summary>
		public string RawText
		{
			get { return mask == null ? Text : Strip(Text); }
			set { Text = mask == null ? value : Format(value ?? ""); }
		}

		string Strip(string text)
		{
			var sb = new StringBuilder();
			foreach (char c in text) if (char.IsLetterOrDigit(c)) sb.Append(c);
			return sb.ToString();
		}

		string Format(string raw)
		{
			var sb = new StringBuilder();
			bool upper = false;
			int i = 0;
			foreach (char m in mask)
			{
				if (m == '>') { upper = true; continue; }
				if (m == '<') { upper = false; continue; }
				bool digit = m == '9' || m == '0' || m == '#', any = m == 'A' || m == 'a' || m == 'L' || m == '?' || m == '&' || m == 'C';
				if (!digit && !any) { if (i < raw.Length) sb.Append(m); continue; }
				while (i < raw.Length && !(digit ? char.IsDigit(raw[i]) : char.IsLetterOrDigit(raw[i]))) i++;
				if (i >= raw.Length) break;
				sb.Append(upper ? char.ToUpperInvariant(raw[i]) : raw[i]);
				i++;
			}
			return sb.ToString();
		}

		protected override void OnTextChanged(EventArgs e)
		{
			if (mask != null && !formatting)
			{
				string f = Format(Strip(Text));
				if (f != Text)
				{
					formatting = true;
					Text = f;
					SelectionStart = f.Length;
					formatting = false;
				}
			}
			base.OnTextChanged(e);
		}

		protected override void OnEnter(EventArgs e)
		{
			base.OnEnter(e);
			if (SelectOnFocus) BeginInvokeSelectAll();
		}

		void BeginInvokeSelectAll()
		{
			if (IsHandleCreated) BeginInvoke((MethodInvoker)SelectAll); else SelectAll();
		}
	}

	public class WinTextBoxBase : Panel, ISupportInitialize
	{
		public Xceed.UI.UIStyle UIStyle { get; set; }
		readonly TextBoxArea textBoxArea;
		readonly DropDown dropDown = new DropDown();
		Control dropDownControl;
		WinButton dropDownButton;
		EnhancedBorderStyle borderStyle = EnhancedBorderStyle.Sunken;
		Margins textPadding = new Margins(1, 1, 1, 1);

		public WinTextBoxBase()
		{
			SetStyle(ControlStyles.Selectable, true);
			base.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			BackColor = SystemColors.Window;
			textBoxArea = CreateTextBoxArea();
			textBoxArea.BorderStyle = System.Windows.Forms.BorderStyle.None;
			textBoxArea.BackColor = SystemColors.Window;
			textBoxArea.TextChanged += (s, e) => OnTextChanged(e);
			Controls.Add(textBoxArea);
			dropDownControl = CreateDropDownControl();
			dropDownControl.Size = new Size(150, 100);
			dropDown.Changed += (s, e) => OnDroppedDownChanged(EventArgs.Empty);
			Size = new Size(100, 20);
		}

		protected virtual TextBoxArea CreateTextBoxArea() => new TextBoxArea();
		protected virtual Control CreateDropDownControl() => new Panel { BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle };

		public TextBoxArea TextBoxArea => textBoxArea;
		public new bool CanSelect
		{
			get { return base.CanSelect; }
			set { SetStyle(ControlStyles.Selectable, value); }
		}
		public Control DropDownControl => dropDownControl;

		public new EnhancedBorderStyle BorderStyle
		{
			get { return borderStyle; }
			set { borderStyle = value; base.BorderStyle = DropDown.ToBorder(value); }
		}

		public Margins TextPadding
		{
			get { return textPadding; }
			set { textPadding = value; PerformLayout(); }
		}
		public Margins ImagePadding { get; set; }

		public override string Text
		{
			get { return textBoxArea.Text; }
			set { textBoxArea.Text = value; }
		}

		public WinButton DropDownButton
		{
			get { return dropDownButton; }
			set
			{
				if (dropDownButton != null) dropDownButton.Click -= DropDownButtonClick;
				dropDownButton = value;
				if (value != null) value.Click += DropDownButtonClick;
				PerformLayout();
			}
		}

		void DropDownButtonClick(object sender, EventArgs e)
		{
			if (!dropDown.JustClosed) DroppedDown = !DroppedDown;
		}

		public bool AllowDropDown { get; set; } = true;
		public bool DropDownResizable { get; set; }
		public DropDownAnchor DropDownAnchor { get; set; }
		public Size DropDownSize
		{
			get { return dropDownControl.Size; }
			set { dropDownControl.Size = value; }
		}

		public event CancelEventHandler DropDownOpening;
		public event EventHandler DroppedDownChanged;

		public bool DroppedDown
		{
			get { return dropDown.Visible; }
			set
			{
				if (value && (!AllowDropDown || !Enabled)) return;
				if (value && !dropDown.Visible)
				{
					var c = new CancelEventArgs();
					OnDropDownOpening(c);
					if (c.Cancel) return;
				}
				dropDown.Set(this, dropDownControl, value, DropDownAnchor == DropDownAnchor.Right);
			}
		}

		protected virtual void OnDropDownOpening(CancelEventArgs e) => DropDownOpening?.Invoke(this, e);
		protected virtual void OnDroppedDownChanged(EventArgs e) => DroppedDownChanged?.Invoke(this, e);

		public void BeginInit() { }
		public void EndInit() { PerformLayout(); }

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			textBoxArea.Focus();
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			// The text area takes what the docked children (buttons, or another editor such as a
			// header value beside its name) leave; buttons that are not docked go to the right.
			Rectangle r = ClientRectangle;
			foreach (Control c in Controls)
			{
				if (c == textBoxArea || !c.Visible) continue;
				switch (c.Dock)
				{
					case DockStyle.Left: r = Rectangle.FromLTRB(Math.Max(r.Left, c.Right), r.Top, r.Right, r.Bottom); break;
					case DockStyle.Right: r = Rectangle.FromLTRB(r.Left, r.Top, Math.Min(r.Right, c.Left), r.Bottom); break;
					case DockStyle.Top: r = Rectangle.FromLTRB(r.Left, Math.Max(r.Top, c.Bottom), r.Right, r.Bottom); break;
					case DockStyle.Bottom: r = Rectangle.FromLTRB(r.Left, r.Top, r.Right, Math.Min(r.Bottom, c.Top)); break;
				}
			}
			r.Width = Math.Max(0, r.Width);
			foreach (Control c in Controls)
			{
				if (c == textBoxArea || !c.Visible || !(c is Button) || c.Dock != DockStyle.None) continue;
				int w = Math.Min(c.Width > 0 ? c.Width : 17, r.Width);
				c.SetBounds(r.Right - w, r.Top, w, r.Height);
				r.Width -= w;
			}
			int x = r.Left + textPadding.Left, width = Math.Max(0, r.Width - textPadding.Left - textPadding.Right);
			if (textBoxArea.Multiline)
				textBoxArea.SetBounds(x, r.Top + textPadding.Top, width, Math.Max(0, r.Height - textPadding.Top - textPadding.Bottom));
			else
				textBoxArea.SetBounds(x, r.Top + Math.Max(0, (r.Height - textBoxArea.Height) / 2), width, textBoxArea.Height);
		}
	}

	public class WinTextBox : WinTextBoxBase
	{
		public TextBoxArea TextBox => TextBoxArea;
	}

	public class WinNumericTextBox : WinTextBox
	{
		Type dataType = typeof(decimal);
		object value;
		int decimals;
		bool setting;

		public WinNumericTextBox()
		{
			TextBoxArea.TextAlign = HorizontalAlignment.Right;
			TextBoxArea.KeyPress += AreaKeyPress;
			TextBoxArea.TextChanged += (s, e) => { if (!setting) ReadText(); };
			TextBoxArea.Leave += (s, e) => ShowValue();
			Value = 0;
		}

		public Type DataType
		{
			get { return dataType; }
			set { dataType = value ?? typeof(decimal); Value = this.value; }
		}
		public int Decimals
		{
			get { return decimals; }
			set { decimals = value; ShowValue(); }
		}
		public object MinValue { get; set; }
		public object MaxValue { get; set; }
		public char[] DecimalSeparatorInputChars { get; set; }

		public event EventHandler ValueChanged;

		public object Value
		{
			get { return value; }
			set
			{
				object v = Convert(value);
				bool changed = !Equals(v, this.value);
				this.value = v;
				ShowValue();
				if (changed) ValueChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		object Convert(object v)
		{
			if (v == null || v is DBNull) return null;
			decimal d = System.Convert.ToDecimal(v, CultureInfo.CurrentCulture);
			if (MinValue != null && d < System.Convert.ToDecimal(MinValue)) d = System.Convert.ToDecimal(MinValue);
			if (MaxValue != null && d > System.Convert.ToDecimal(MaxValue)) d = System.Convert.ToDecimal(MaxValue);
			if (dataType != typeof(decimal) && dataType != typeof(double) && dataType != typeof(float)) d = Math.Round(d);
			return System.Convert.ChangeType(d, dataType, CultureInfo.CurrentCulture);
		}

		void ShowValue()
		{
			setting = true;
			TextBoxArea.Text = value == null ? "" : value is IFormattable f && (value is decimal || value is double || value is float)
				? f.ToString("F" + decimals, CultureInfo.CurrentCulture) : value.ToString();
			setting = false;
		}

		void ReadText()
		{
			decimal d;
			string t = TextBoxArea.Text.Trim();
			object v = t.Length == 0 ? null : decimal.TryParse(t, NumberStyles.Number, CultureInfo.CurrentCulture, out d) ? Convert(d) : value;
			if (Equals(v, value)) return;
			value = v;
			ValueChanged?.Invoke(this, EventArgs.Empty);
		}

		void AreaKeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.Handled || char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar) || e.KeyChar == '-') return;
			string sep = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
			if (decimals > 0 && (e.KeyChar.ToString() == sep || (DecimalSeparatorInputChars != null && Array.IndexOf(DecimalSeparatorInputChars, e.KeyChar) >= 0)))
			{
				e.Handled = true;
				if (!TextBoxArea.Text.Contains(sep)) TextBoxArea.SelectedText = sep;
				return;
			}
			e.Handled = true;
		}
	}
}
