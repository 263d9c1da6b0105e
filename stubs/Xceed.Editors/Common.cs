// Stand-in for Xceed.Editors (not served by any registry): licence holder, margins, border and
// button styles and the event types the callers name. Written from the callers only.
using System;
using System.ComponentModel;

namespace Xceed.Editors
{
	public static class Licenser
	{
		public static string LicenseKey { get; set; }
	}

	[TypeConverter(typeof(ExpandableObjectConverter))]
	public struct Margins
	{
		public Margins(int left, int right, int top, int bottom) { Left = left; Right = right; Top = top; Bottom = bottom; }
		public int Left { get; set; }
		public int Right { get; set; }
		public int Top { get; set; }
		public int Bottom { get; set; }
	}

	public enum EnhancedBorderStyle
	{
		None, FixedSingle, Flat, Etched, Sunken, Solid, SunkenOuter, StaticEdge, InsetBevel, FlatThick, Bump,
		ThreeDInset, ThinSunken, ThinRaisedOuter, ThemedFixedSingle, Single, Raised, Lowered, FlatThin, Client3D,
		CaptionSingle, Custom, Double, DropDownListBoxStyle, EtchedBorder, EtchedThin, FixedDouble, FixedThin, Flat1px,
		Flat3D, FlatThin3D, Focusable, GroupBox, Image, Inset, InsetDouble, InsetSoft, InsetWithFrame,
		OneByThreeInsetControl, RaisedBorder, RaisedBorder_3D, RaisedSoft, RaisedThin, Rectangle3D, SingleFlat,
		StandardSunken, Sunken3D, SunkenFlat, Themed, ThemedGrayLine, ThemedThin, Thin, ThinOne, ThinSolid,
		ThreeDeeFull, Vista, WrappedRaised
	}

	public enum ButtonImageType
	{
		None, Arrow, ArrowDown, ArrowEllipsis, ArrowLeft, ArrowMonthNavigateLeft, ArrowMonthNavigateRight, ArrowRight,
		ArrowType1, CalNextMonthArrow, CalPrevMonthArrow, ChevronDown, ComboBox, ComboBoxArrow, ComboBoxButtonImage,
		ComboBoxDrop, ComboBoxDropDown, ComboDownArrow, ComboDropDown, Combobox, Default, Down, DownArrow, DownArrow2,
		DownArrowMenu, DropDown, DropDownArrow, DropDownIndicator, DropDownListArrow, DropDown_Standard, Empty,
		ResizableVCenteredArrow, ScrollButtons, ScrollDown, ScrollLeft, ScrollRight, SpinDown, Standard, WinComboButton
	}

	public enum ButtonBackgroundImageType
	{
		None, Auto, Button, Combo, ComboBox, ComboDropDown, Contained, ControlThemed, CurrentTheme, Default,
		DoubleFrame, Down, DropDown, DropDownList, Empty, ExpandableComboButton, Flat, FourStates, ImageMasked,
		InternalTypeIndex, Large, Mouse_Down, NextBtn, NextMonth, Normal, NormalImageList, Office2003NormalEnabled,
		OfficeTheme, OfficeXP, Picture, PlainFill, PrevBtn, PreviousMonth, Resource, RoundLeftButton, RoundRightButton,
		SingleButtonLeft, SingleButtonRight, SolidColor, SpinArrows, StandardRectangle, ThreeStates, Transparent,
		TransparentFromParent, Triple, Wide, WinForms
	}

	/// <summary>The look of a button: its background and the glyph drawn on it.</summary>
	public class ButtonType
	{
		public ButtonType(ButtonBackgroundImageType backgroundImageType, ButtonImageType imageType)
		{
			BackgroundImageType = backgroundImageType;
			ImageType = imageType;
		}
		public ButtonBackgroundImageType BackgroundImageType { get; }
		public ButtonImageType ImageType { get; }
	}

	public enum ColumnSortDirection { None, Ascending, Descending, NoSort, NotSpecified }

	public enum DropDownAnchor { Left, Right }

	public class SelectedDateChangedEventArgs : EventArgs
	{
		public SelectedDateChangedEventArgs(DateTime oldDate, DateTime newDate) { OldDate = oldDate; NewDate = newDate; }
		public DateTime OldDate { get; }
		public DateTime NewDate { get; }
	}
	public delegate void SelectedDateChangedEventHandler(object sender, SelectedDateChangedEventArgs e);
}
