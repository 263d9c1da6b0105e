/*
 * Edits one piece of content as HTML, as RTF or plain text, or as both, in three views under one
 * toolbar: an HTML design view, an HTML source text box and a RichTextBox. The EditorFormat setter
 * decides which tab pages sit in tcMain and parks the others in the invisible tcHidden.
 * ShowHideToolbarOptions then enables the tools that suit the active page, the HTML sub-view and
 * the preview state. Editor events call UpdateToolbarSelection to copy the selection's formatting
 * onto the toolbar, and the shared suspendupdate flag keeps the tool handlers from writing that
 * formatting back. Content goes in and out through HtmlText, RtfText and PlainText. These encode
 * non-ASCII characters, strip body wrappers and about: link prefixes, and during preview read the
 * copies saved in the editors' Tag properties.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xceed.Editors;
using Xceed.SmartUI;
using Xceed.SmartUI.Controls.ToolBar;
using ComboBoxItem = Xceed.SmartUI.Controls.ToolBar.ComboBoxItem;

using mshtml;

using QuariTo.Editor.Misc;
using QuariTo.Editor.Resources;

namespace QuariTo.Editor
{
	/// <summary>
	/// The toolbar, both context menus and the two tab controls are all built in
	/// InitializeComponent, and every behaviour below is driven from their event handlers. Many
	/// handlers swallow exceptions, so a failing editor call leaves the UI as it was instead of
	/// raising an error to the host.
	/// </summary>
	public class MultiEditor2 : UserControl
	{
		const int S_OK = 0;
		const int S_FALSE = 1;

		private SmartToolBar smartToolBar1;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Classic context menu attached to txtRtf. The HTML design view uses the ToolStrip menu
		/// menuHtmlClipboard instead, and both menus route to the same click handlers.
		/// </summary>
		private ContextMenu menuClipboard;
		private MenuItem menuItemUndo;
		private MenuItem menuItemSep1;
		private MenuItem menuItemCut;
		private MenuItem menuItemCopy;
		private MenuItem menuItemPaste;
		private MenuItem menuItemDelete;
		private MenuItem menuItemSep2;
		private MenuItem menuItemSelAll;
		/// <summary>
		/// An invisible tab control that holds the pages the current EditorFormat does not show.
		/// </summary>
		private TabControl tcHidden;
		/// <summary>
		/// Lists every installed font family. UpdateToolbarSelection sets its selection from the
		/// editor's selection, and comboFont_SelectedItemChanged applies a user's pick to that
		/// selection.
		/// </summary>
		private ComboBoxTool comboFont;
		private ImageList imagelistToolbar;
		private SeparatorTool separatorTool1;
		private MixedTool toolColor;
		private CheckTool toolBold;
		private CheckTool toolItalic;
		private CheckTool toolUnderline;
		private Tool toolInsertImage;
		/// <summary>
		/// Its drop-down is filled by SetFieldMenu with one submenu per field category.
		/// </summary>
		private MixedTool toolInsertField;
		private SeparatorTool separatorTool2;
		private ComboBoxTool comboEditorFormat;
		private Tool toolCopyTo;
		private Tool toolImport;
		private Tool toolExport;
		/// <summary>
		/// Holds the design view, the source text box and the tsHtml strip that switches between
		/// them.
		/// </summary>
		private TabPage tabpageHtml;
		/// <summary>
		/// Holds one RichTextBox that serves for either RTF or plain text. The EditorFormat setter
		/// changes the page title and font to match.
		/// </summary>
		private TabPage tabpageRtf;
		private Xceed.SmartUI.Controls.TabStrip.SmartTabStrip tsHtml;
		private System.Windows.Forms.RichTextBox txtRtf;
		private Xceed.SmartUI.Controls.TabStrip.Tab tabHtml;
		private Xceed.SmartUI.Controls.TabStrip.Tab tabHtmlSource;
		private TextBox txtHtmlSource;
		private ComboBoxTool comboHtmlSize;
		private ComboBoxTool comboRtfSize;
		private Tool toolInsertLink;
		private SeparatorTool separatorTool3;
		private CheckTool toolWordWrap;
		private Panel panelParent;
		private HtmlEditor txtHtml;
		/// <summary>
		/// Toggling this runs chkPreview_CheckedChanged, which swaps in the host's output and makes
		/// every editor read-only until it is unchecked.
		/// </summary>
		private CheckTool chkPreview;
		private CheckTool chkAlignLeft;
		private CheckTool chkAlignCenter;
		private CheckTool chkAlignRight;
		private SeparatorTool separatorTool4;
		private Tool toolInsertTable;
		private SeparatorTool separatorTool5;
		private CheckTool toolBullets;
		private CheckTool toolNumbering;
		private Tool toolIndentInc;
		private Tool toolIndentDec;
		private MenuItem menuItemSep3;
		private MenuItem menuItemLeftToRight;
		private MenuItem menuItemRightToLeft;
		private ContextMenuStrip menuHtmlClipboard;
		private ToolStripMenuItem menuItemHtmlUndo;
		private ToolStripSeparator menuItemHtmlSep1;
		private ToolStripMenuItem menuItemHtmlCut;
		private ToolStripMenuItem menuItemHtmlCopy;
		private ToolStripMenuItem menuItemHtmlPaste;
		private ToolStripMenuItem menuItemHtmlDelete;
		private ToolStripSeparator menuItemHtmlSep2;
		private ToolStripMenuItem menuItemHtmlSelectAll;
		private ToolStripSeparator menuItemHtmlSep3;
		private ToolStripMenuItem menuItemHtmlLeftToRight;
		private ToolStripMenuItem menuItemHtmlRightToLeft;
		/// <summary>
		/// The visible tab control. SelectedEditor works out the active editor from the Name of the
		/// page selected here.
		/// </summary>
		private TabControl tcMain;

		/// <summary>
		/// The default constructor uses English resources.
		/// </summary>
		public MultiEditor2() : this("en")
		{
		}

		object oNull = System.Reflection.Missing.Value;
		/// <summary>
		/// Passed to the image and link dialogs when they open. It defaults to true.
		/// </summary>
		bool canbrowseforfile = true;
		/// <summary>
		/// True while code, not the user, is changing toolbar state. The formatting, alignment,
		/// list and indent handlers return at once while it is set.
		/// </summary>
		bool suspendupdate = false;
		/// <summary>
		/// Holds the form's accept button after HtmlFocus takes it off the form.
		/// </summary>
		WinButton tmpAcceptButton = null;

		/// <summary>
		/// Mirrors the direction last applied to both editors. Both context menus read it to set
		/// the check marks on their direction items.
		/// </summary>
		bool _RightToLeftSupport = false;
		/// <summary>
		/// Only read and written through RightToLeftTag. Setting it changes nothing in the editors.
		/// </summary>
		bool _RightToLeftTag = false;
		/// <summary>
		/// Starts as true, so MyStripHtmlHeaders cuts documents down to their body content unless a
		/// caller turns this off.
		/// </summary>
		bool _stripHtmlHeader = true;

		/// <summary>
		/// The language selects the resource culture for every tooltip, tab title and menu text set
		/// below. Literal texts from the designer, such as "undo" or "Preview", are overwritten by
		/// these lookups.
		/// </summary>
		public MultiEditor2(string language)
		{
			// Resx
			InitializeComponent();
			// The language must be set before any string is fetched. InitComboLists comes last
			// because it also reads localized names.
			ResourceUtils.Language = language;
			comboFont.ToolTipText = ResourceUtils.GetString("MULTIEDITOR_COMBOFONT_TOOLTIP");
			comboHtmlSize.ToolTipText = ResourceUtils.GetString("MULTIEDITOR_COMBOFONTSIZE_TOOLTIP");
			comboRtfSize.ToolTipText = ResourceUtils.GetString("MULTIEDITOR_COMBOFONTSIZE_TOOLTIP");
			toolColor.ToolTipText = ResourceUtils.GetString("MULTIEDITOR_TOOLFONTCOLOR_TOOLTIP");
			toolBold.ToolTipText = ResourceUtils.GetString("MULTIEDITOR_TOOLBOLD_TOOLTIP");
			toolItalic.ToolTipText = ResourceUtils.GetString("MULTIEDITOR_TOOLITALIC_TOOLTIP");
			toolUnderline.ToolTipText = ResourceUtils.GetString("MULTIEDITOR_TOOLUNDERLINE_TOOLTIP");
			toolInsertField.ToolTipText = ResourceUtils.GetString("MULTIEDITOR_TOOINSETFIELD_TOOLTIP");
			toolInsertImage.ToolTipText = ResourceUtils.GetString("MULTIEDITOR_TOOINSETIMAGE_TOOLTIP");
			toolInsertLink.ToolTipText = ResourceUtils.GetString("MULTIEDITOR_TOOINSETLINK_TOOLTIP");
			toolInsertTable.ToolTipText = ResourceUtils.GetString("MULTIEDITOR_TOOINSETTABLE_TOOLTIP");
			toolNumbering.ToolTipText = ResourceUtils.GetString("MULTIEDITOR_TOOLNUMBERING_TOOLTIP");
			toolBullets.ToolTipText = ResourceUtils.GetString("MULTIEDITOR_TOOLBULLETS_TOOLTIP");
			toolIndentInc.ToolTipText = ResourceUtils.GetString("MULTIEDITOR_TOOLINDENT_TOOLTIP");
			toolIndentDec.ToolTipText = ResourceUtils.GetString("MULTIEDITOR_TOOLOUTDENT_TOOLTIP");
			comboEditorFormat.ToolTipText = ResourceUtils.GetString("MULTIEDITOR_TOOIEDITORFORMAT_TOOLTIP");
			toolWordWrap.ToolTipText = ResourceUtils.GetString("MULTIEDITOR_TOOIWORDWRAP_TOOLTIP");
			toolCopyTo.ToolTipText = ResourceUtils.GetString("MULTIEDITOR_TOOICOPYTO_TOOLTIP");
			toolImport.ToolTipText = ResourceUtils.GetString("MULTIEDITOR_TOOIIMPORT_TOOLTIP");
			toolExport.ToolTipText = ResourceUtils.GetString("MULTIEDITOR_TOOIEXPORT_TOOLTIP");
			// chkPreview is the only tool that gets a caption as well as a tooltip. The other
			// tools show only their images.
			chkPreview.Text = ResourceUtils.GetString("MULTIEDITOR_TOOIEXPORT_PREVIEW");
			chkPreview.ToolTipText = ResourceUtils.GetString("MULTIEDITOR_TOOIEXPORT_PREVIEW_TOOLTIP");

			// The alignment tools have no caption. Their resource strings serve only as tooltips.
			chkAlignLeft.ToolTipText = ResourceUtils.GetString("MULTIEDITOR_TOOIEXPORT_ALIGN_LEFT");
			chkAlignCenter.ToolTipText = ResourceUtils.GetString("MULTIEDITOR_TOOIEXPORT_ALIGN_CENTER");
			chkAlignRight.ToolTipText = ResourceUtils.GetString("MULTIEDITOR_TOOIEXPORT_ALIGN_RIGHT");

			// tabpageRtf starts with the combined RTF/plain title. The EditorFormat setter swaps
			// in the plain title for the plain formats.
			tabpageHtml.Text = ResourceUtils.GetString("MULTIEDITOR_TABHTML");
			tabpageRtf.Text = ResourceUtils.GetString("MULTIEDITOR_TABRTFPLAIN");
			tabHtml.Text = ResourceUtils.GetString("MULTIEDITOR_TABSUBHTML");
			tabHtmlSource.Text = ResourceUtils.GetString("MULTIEDITOR_TABSUBHTMLSOURCE");

			// The classic menu and the ToolStrip menu get the same texts, since both offer the
			// same commands.
			menuItemUndo.Text = ResourceUtils.GetString("MULTIEDITOR_MENUUNDO");
			menuItemCut.Text = ResourceUtils.GetString("MULTIEDITOR_MENUCUT");
			menuItemCopy.Text = ResourceUtils.GetString("MULTIEDITOR_MENUCOPY");
			menuItemPaste.Text = ResourceUtils.GetString("MULTIEDITOR_MENUPASTE");
			menuItemDelete.Text = ResourceUtils.GetString("MULTIEDITOR_MENUDELETE");
			menuItemSelAll.Text = ResourceUtils.GetString("MULTIEDITOR_MENUSELECTALL");
			menuItemLeftToRight.Text = ResourceUtils.GetString("MULTIEDITOR_MENULEFTTORIGHT");
			menuItemRightToLeft.Text = ResourceUtils.GetString("MULTIEDITOR_MENURIGHTTOLEFT");

			menuItemHtmlUndo.Text = ResourceUtils.GetString("MULTIEDITOR_MENUUNDO");
			menuItemHtmlCut.Text = ResourceUtils.GetString("MULTIEDITOR_MENUCUT");
			menuItemHtmlCopy.Text = ResourceUtils.GetString("MULTIEDITOR_MENUCOPY");
			menuItemHtmlPaste.Text = ResourceUtils.GetString("MULTIEDITOR_MENUPASTE");
			menuItemHtmlDelete.Text = ResourceUtils.GetString("MULTIEDITOR_MENUDELETE");
			menuItemHtmlSelectAll.Text = ResourceUtils.GetString("MULTIEDITOR_MENUSELECTALL");
			menuItemHtmlLeftToRight.Text = ResourceUtils.GetString("MULTIEDITOR_MENULEFTTORIGHT");
			menuItemHtmlRightToLeft.Text = ResourceUtils.GetString("MULTIEDITOR_MENURIGHTTOLEFT");

			// HTML Source
			txtHtmlSource.Dock = System.Windows.Forms.DockStyle.Fill;

			// Misc
			InitComboLists();
		}

		/// <summary>
		/// components owns the toolbar, the image list, the HTML tab strip and the HTML context
		/// menu, all created with it in InitializeComponent. Child controls in the Controls tree
		/// are disposed by the base class.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region "Properties"
		public bool RightToLeftSupport
		{
			get
			{
				return _RightToLeftSupport;
			}
			set
			{
				_RightToLeftSupport = value;
				// Direction is applied to both editors at once so the HTML and RTF views stay
				// alike.
				if (_RightToLeftSupport)
				{
					txtHtml.SetRightToLeft();
					txtRtf.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
				}
				else
				{
					txtHtml.SetLeftToRight();
					txtRtf.RightToLeft = System.Windows.Forms.RightToLeft.No;
				}
			}
		}

		/// <summary>
		/// A flag kept for the host. Setting it affects neither editor.
		/// </summary>
		public bool RightToLeftTag
		{
			get
			{
				return _RightToLeftTag;
			}
			set
			{
				_RightToLeftTag = value;
			}
		}

		/// <summary>
		/// Setting this checks or unchecks the preview tool. That starts or ends preview through
		/// chkPreview_CheckedChanged, and starting it raises OnPreviewEvent.
		/// </summary>
		public bool PreviewEnabled
		{
			get
			{
				return chkPreview.Checked;
			}
			set
			{
				chkPreview.Checked = value;
			}
		}

		/// <summary>
		/// Read by the image and link tools each time they open their dialogs.
		/// </summary>
		public bool CanBrowseForFile
		{
			get
			{
				return canbrowseforfile;
			}
			set
			{
				canbrowseforfile = value;
			}
		}

		public PP4EditorFormat EditorFormat
		{
			get
			{
				// Needs a selected item. InitComboLists selects item 0, so one exists from
				// construction on.
				return (PP4EditorFormat)comboEditorFormat.SelectedItem.Index;
			}
			// The getter and setter treat the combo index and the enum value as the same number.
			// The item order in InitComboLists must therefore follow the enum values: HTML+RTF,
			// HTML+plain, HTML only, plain only.
			set
			{
				// The item is selected first because the switch below reads EditorFormat back from
				// the combo.
				comboEditorFormat.SelectedItem = comboEditorFormat.Items[(int)value]; 

				// Adding a page to tcHidden takes it out of tcMain, so the count drops each pass
				// and the loop ends. Parked pages keep their controls and content; only the pages
				// this format uses are put back.
				while (tcMain.TabPages.Count > 0)
					tcHidden.TabPages.Add(tcMain.TabPages[0]);

				switch (EditorFormat)
				{
					case PP4EditorFormat.PP4EditorFormatHtml:
						tcMain.TabPages.Add(tabpageHtml);
						break;
					case PP4EditorFormat.PP4EditorFormatHtmlPlain:
						tcMain.TabPages.Add(tabpageHtml);
						tcMain.TabPages.Add(tabpageRtf);
						// The same RichTextBox is used for RTF and for plain text; only its title
						// and font differ between formats.
						tabpageRtf.Text = ResourceUtils.GetString("MULTIEDITOR_TABPLAIN");
						// Plain formats switch the box to a monospace font. Setting SelectionFont
						// too makes text typed at the caret use it.
						txtRtf.Font = ResourceUtils.GenericMonospaceFont;
						txtRtf.SelectionFont = txtRtf.Font;
						break;
					case PP4EditorFormat.PP4EditorFormatHtmlRtf:
						tcMain.TabPages.Add(tabpageHtml);
						tcMain.TabPages.Add(tabpageRtf);
						tabpageRtf.Text = ResourceUtils.GetString("MULTIEDITOR_TABRTFPLAIN");
						break;
					case PP4EditorFormat.PP4EditorFormatPlain:
						tcMain.TabPages.Add(tabpageRtf);
						tabpageRtf.Text = ResourceUtils.GetString("MULTIEDITOR_TABPLAIN");
						txtRtf.Font = ResourceUtils.GenericMonospaceFont;
						txtRtf.SelectionFont = txtRtf.Font;
						break;
				}
				// Runs after the pages move, so the tool states match whichever page tcMain now
				// shows first.
				ShowHideToolbarOptions();
			}
		}

		public bool HtmlRtfFormatVisible
		{
			get
			{
				// Item 0 is the HTML+RTF entry added first in InitComboLists.
				return comboEditorFormat.Items[0].Visible;
			}
			set
			{
				comboEditorFormat.Items[0].Visible = value;
			}
		}

		public bool EditorFormatVisible
		{
			get
			{
				return comboEditorFormat.Visible;
			}
			set
			{
				comboEditorFormat.Visible = value;
			}
		}

		/// <summary>
		/// Returns PP4EditorNone when no page is selected, for example while the EditorFormat
		/// setter has every page parked in tcHidden.
		/// </summary>
		public PP4Editors SelectedEditor
		{
			get
			{
				if (tcMain.SelectedTab == null)
				return PP4Editors.PP4EditorNone;
				else
				{
					switch (tcMain.SelectedTab.Name)
					{
						// These strings must equal the Name values given to the tab pages in
						// InitializeComponent; renaming a page makes this return PP4EditorNone.
						case "tabpageHtml":
							return PP4Editors.PP4EditorHtml;
						case "tabpageRtf":
							return PP4Editors.PP4EditorRtf;
						default:
							return PP4Editors.PP4EditorNone;
					}
				}
			}
			set
			{
				switch (value)
				{
					case PP4Editors.PP4EditorHtml:
						tcMain.SelectedTab = tabpageHtml;
						break;
					case PP4Editors.PP4EditorRtf:
						tcMain.SelectedTab = tabpageRtf;
						break;
					default:
						tcMain.SelectedTab = null;
						break;
				}
			}
		}

		/// <summary>
		/// Compares by reference against the two Tab objects created in InitializeComponent.
		/// </summary>
		public PP4HtmlEditors SelectedHtmlEditor
		{
			get
			{
				if (tsHtml.SelectedItem == null)
					return PP4HtmlEditors.PP4HtmlEditorsNone;
				if (tsHtml.SelectedItem == tabHtml)
					return PP4HtmlEditors.PP4HtmlEditorsHtmlEdit;
				if (tsHtml.SelectedItem == tabHtmlSource)
					return PP4HtmlEditors.PP4HtmlEditorsHtmlSourceEdit;
				return PP4HtmlEditors.PP4HtmlEditorsNone;
			}
			// Changing the tab raises tsHtml_SelectedItemChanged, which carries the content across
			// to the newly shown view.
			set
			{
				switch (value)
				{
					case PP4HtmlEditors.PP4HtmlEditorsHtmlEdit:
						tsHtml.SelectedItem = tabHtml;
						break;
					case PP4HtmlEditors.PP4HtmlEditorsHtmlSourceEdit:
						tsHtml.SelectedItem = tabHtmlSource;
						break;
					default:
						tsHtml.SelectedItem = null;
						break;
				}
			}
		}

		/// <summary>
		/// Reads and writes go to whichever HTML view is active. A failure reads as an empty
		/// string, and a failed write is ignored.
		/// </summary>
		public string HtmlText
		{
			get
			{
				try
				{
					// When no sub-view is selected, the design view is read, as if it were active.
					switch (SelectedHtmlEditor)
					{
						case PP4HtmlEditors.PP4HtmlEditorsHtmlSourceEdit:
							return HtmlSourceText;
						default:
							return HtmlEditorText;
					}
				}
				catch
				{
				}
				return "";
			}
			set
			{
				try
				{
					switch (SelectedHtmlEditor)
					{
						case PP4HtmlEditors.PP4HtmlEditorsHtmlSourceEdit:
							// Writes strip the body wrapper and about: prefixes but do not encode.
							// Encoding to numeric references happens only on reads.
							this.txtHtmlSource.Text = StripAboutBlank(MyStripHtmlHeaders(value));
							break;
						default:
							this.txtHtml.LoadDocument(StripAboutBlank(MyStripHtmlHeaders(value)));
							break;
					}
				}
				catch
				{
				}
			}
		}

		public string RtfText
		{
			get
			{
				// In preview, txtRtf shows the host's output, so the getter returns the copy saved
				// in Tag before preview began. Callers always get the user's own content.
				return chkPreview.Checked ? txtRtf.Tag.ToString() : txtRtf.Rtf;
			}
			set
			{
				// A write during preview replaces the output on show, not the copy in Tag that the
				// getter returns.
				txtRtf.Rtf = value;
			}
		}

		public string PlainText
		{
			get
			{
				if (chkPreview.Checked)
				{
					// In preview the plain text comes from the saved RTF. A throwaway RichTextBox
					// turns it into text without touching the visible box.
					using (RichTextBox rtb = new RichTextBox())
					{
						rtb.Rtf = this.RtfText;
						return rtb.Text;
					}
				}
				else
				    return this.txtRtf.Text;
			}
			set
			{
				// Assigning Text replaces the content with unformatted text, so any RTF styling in
				// the box is lost.
				this.txtRtf.Text = value;
			}
		}

		/// <summary>
		/// Changing the check runs toolWordWrap_CheckedChanged, which sets wrapping in all three
		/// editors.
		/// </summary>
		public bool WordWrap
		{
			get
			{
				return toolWordWrap.Checked;
			}
			set
			{
				toolWordWrap.Checked = value;
			}
		}

		/// <summary>
		/// MyStripHtmlHeaders reads this on every read and write of HTML content, so changing it
		/// affects the next call.
		/// </summary>
		public bool StripHtmlHeader
		{
			get
			{
				return _stripHtmlHeader;
			}
			set
			{
				_stripHtmlHeader = value;
			}
		}
		#endregion

		/// <summary>
		/// FieldCategories maps each category name to a SortedList whose keys are the field names;
		/// the lists' values are never read. Every field item shares MenuInsertFieldsChild_Click,
		/// which reads the clicked item's text. Nothing is cleared first, so a second call adds the
		/// categories again above the first set.
		/// </summary>
		public void SetFieldMenu(PP4FieldNamesList FieldNames)
		{
			try
			{
				IDictionaryEnumerator categoryEnumerator, fieldEnumerator;
				categoryEnumerator = FieldNames.FieldCategories.GetEnumerator();
				while (categoryEnumerator.MoveNext())
				{
					DictionaryEntry fieldcategory = (DictionaryEntry)categoryEnumerator.Current;
					Xceed.SmartUI.Controls.MenuBar.PopupMenuItem submenucategory = new Xceed.SmartUI.Controls.MenuBar.PopupMenuItem(fieldcategory.Key.ToString());
					SortedList tslist = (SortedList)fieldcategory.Value;
					fieldEnumerator = tslist.GetEnumerator();

					// A SortedList enumerates in sorted key order, so the fields within a category
					// appear sorted by name.
					while (fieldEnumerator.MoveNext())
					{
						DictionaryEntry menucategoryitem = (DictionaryEntry)fieldEnumerator.Current;
						Xceed.SmartUI.Controls.MenuBar.MenuItem submenu = new Xceed.SmartUI.Controls.MenuBar.MenuItem(menucategoryitem.Key.ToString());
						submenu.Click += new SmartItemClickEventHandler(MenuInsertFieldsChild_Click);
						submenucategory.Items.Add(submenu);
					}
					// Each category is inserted at the top, so the menu lists categories in
					// reverse enumeration order (A, B, C shows as C, B, A), above any items
					// already there. Each category value must be a SortedList. An exception stops
					// the loop and leaves the categories added so far.
					this.toolInsertField.Items.Insert(0, submenucategory);
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Read by HtmlText when the design view is active. During preview it reads the markup
		/// saved in txtHtml.Tag, not the live document.
		/// </summary>
		private string HtmlEditorText
		{
			get
			{
				try
				{
					// In the design view the order is: encode, then strip about: links, then strip
					// headers. The source view strips first and encodes last, but both return
					// ASCII-only body content.
					return MyStripHtmlHeaders(StripAboutBlank(MyHtmlEncode(chkPreview.Checked ? txtHtml.Tag.ToString() : txtHtml.GetDocumentSource())));
				}
				catch
				{
				}
				return "";
			}
			// Unlike the HtmlText setter, this does not strip the body wrapper.
			set
			{
				try
				{
					this.txtHtml.LoadDocument(StripAboutBlank(value));
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// The setter runs when the user switches to the source view and when preview ends. It
		/// never encodes, so the text box shows real characters and the getter encodes them again
		/// on the way out.
		/// </summary>
		private string HtmlSourceText
		{
			get
			{
				return MyHtmlEncode(MyStripHtmlHeaders(StripAboutBlank(chkPreview.Checked ? txtHtmlSource.Tag.ToString() : txtHtmlSource.Text)));
			}
			set
			{
				txtHtmlSource.Text = MyStripHtmlHeaders(StripAboutBlank(value));
			}
		}

		/// <summary>
		/// Called once, from the constructor. comboFont and toolColor are added to without being
		/// cleared first, so a second call would duplicate the font names and the swatches.
		/// </summary>
		private void InitComboLists()
		{
			// Used only to measure family names for the width of the font combo.
			Graphics g = this.CreateGraphics();
			InstalledFontCollection ifc = new InstalledFontCollection();

			foreach (FontFamily ff in ifc.Families)
			{
				// GetName(0) asks for the family name in the neutral language, so the combo text
				// does not depend on the user's UI culture.
				ComboBoxItem cboitem = new ComboBoxItem(ff.GetName(0));
				comboFont.Items.Add(cboitem);
				// Times New Roman, when installed, becomes the default font and gives the RTF box
				// a 10-point font.
				if (comboFont.Items[comboFont.Items.Count - 1].Text.ToLower().Equals("times new roman"))
				{
					comboFont.SelectedItem = comboFont.Items[comboFont.Items.Count - 1];
					txtRtf.Font = new Font(comboFont.SelectedItem.Text, 10);
				}
				// The font combo widens to the widest family name measured in its own font plus 20
				// pixels.
				int sz = Convert.ToInt32(g.MeasureString(cboitem.Text, comboFont.Font).Width + 20);
				if (comboFont.Width < sz)
					comboFont.Width = sz;
			}

			// The HTML list holds the seven font-size steps, 1 to 7.
			comboHtmlSize.Items.Clear();
			comboHtmlSize.Items.Add("1");
			comboHtmlSize.Items.Add("2");
			comboHtmlSize.Items.Add("3");
			comboHtmlSize.Items.Add("4");
			comboHtmlSize.Items.Add("5");
			comboHtmlSize.Items.Add("6");
			comboHtmlSize.Items.Add("7");
			// Index 2 is size "3".
			comboHtmlSize.SelectedItem = comboHtmlSize.Items[2];

			// Point sizes from 6 to 16 in steps of one, then 20 to 72. A selection size not listed
			// here, such as 18, leaves the combo empty when the toolbar syncs.
			comboRtfSize.Items.Clear();
			comboRtfSize.Items.Add("6");
			comboRtfSize.Items.Add("7");
			comboRtfSize.Items.Add("8");
			comboRtfSize.Items.Add("9");
			comboRtfSize.Items.Add("10");
			comboRtfSize.Items.Add("11");
			comboRtfSize.Items.Add("12");
			comboRtfSize.Items.Add("13");
			comboRtfSize.Items.Add("14");
			comboRtfSize.Items.Add("15");
			comboRtfSize.Items.Add("16");
			comboRtfSize.Items.Add("20");
			comboRtfSize.Items.Add("24");
			comboRtfSize.Items.Add("28");
			comboRtfSize.Items.Add("32");
			comboRtfSize.Items.Add("36");
			comboRtfSize.Items.Add("48");
			comboRtfSize.Items.Add("60");
			comboRtfSize.Items.Add("72");
			// Index 4 is "10", matching the 10-point default font.
			comboRtfSize.SelectedItem = comboRtfSize.Items[4];

			// Fifteen colour items, one per swatch in MenuColors_Paint and MenuColors_Click.
			for (int i = 0; i < 15; i++)
			{
				toolColor.Items.Add(new Xceed.SmartUI.Controls.MenuBar.MenuItem(""));
				toolColor.Items[toolColor.Items.Count - 1].Paint += new SmartItemPaintEventHandler(MenuColors_Paint);
				toolColor.Items[toolColor.Items.Count - 1].Click += new SmartItemClickEventHandler(MenuColors_Click);
			}

			comboEditorFormat.Items.Clear();
			comboEditorFormat.Items.Add(ResourceUtils.GetString("MULTIEDITOR_STYLE_HTMLRTF"));
			comboEditorFormat.Items.Add(ResourceUtils.GetString("MULTIEDITOR_STYLE_HTMLPLAIN"));
			comboEditorFormat.Items.Add(ResourceUtils.GetString("MULTIEDITOR_STYLE_HTMLONLY"));
			comboEditorFormat.Items.Add(ResourceUtils.GetString("MULTIEDITOR_STYLE_PLAINONLY"));
			// Selecting item 0 starts the control in the HTML+RTF format.
			comboEditorFormat.SelectedItem = comboEditorFormat.Items[0];
		}

		/// <summary>
		/// Every char above 127 becomes a decimal numeric reference, so 'é' (233) becomes
		/// "&amp;#233;" and the output is pure ASCII. The check works on UTF-16 code units, so a
		/// surrogate pair gives two references.
		/// </summary>
		private string MyHtmlEncode(string Html)
		{
			StringBuilder sb = new StringBuilder();

			foreach (char c in Html.ToCharArray())
			{
				// ASCII characters, '<', '>' and '&' among them, pass through unchanged, so markup
				// and existing entities are left as they are.
				if (c <= 127)
					sb.Append(c);
				else
				{
					sb.Append("&#");
					sb.Append((int)c);
					sb.Append(";");
				}
			}
			return sb.ToString();
		}

		/// <summary>
		/// "about:blank" is removed before the bare "about:" so the first replacement does not
		/// leave "blank" behind. For example, href="about:blank#top" becomes href="#top", and
		/// href="about:page.htm" becomes href="page.htm".
		/// </summary>
		private string StripAboutBlank(string Html)
		{
			string returnvalue = Html;
			// Replace matches exact case and exact text. Only attributes written as href followed
			// by a double quote are changed, so href='about:x' or HREF="about:x" stay as written.
			returnvalue = returnvalue.Replace("href=\"about:blank", "href=\"");
			returnvalue = returnvalue.Replace("href=\"about:", "href=\"");
			return returnvalue;
		}

		/// <summary>
		/// This keeps only what lies between the end of the opening body tag and "&lt;/body". For
		/// example, "&lt;html&gt;&lt;BODY class=x&gt;Hi&lt;/BODY&gt;&lt;/html&gt;" gives "Hi". The
		/// search ignores case. If either marker is missing or stripping is off, the input comes
		/// back unchanged.
		/// </summary>
		private string MyStripHtmlHeaders(string Html)
		{
			// Each search runs on a lower-cased copy, so both "<BODY" and "<body" match.
			if (_stripHtmlHeader && Html.ToLower().IndexOf("<body") > -1 && Html.ToLower().IndexOf("</body") > -1)
			{
				try
				{
					// The string is cut at the opening tag first, so the later '>' and "</body"
					// searches start inside the body.
					string newhtml = Html.Substring(Html.ToLower().IndexOf("<body"));
					// The first '>' after "<body" closes the body tag, so attributes on the tag
					// are dropped too.
					newhtml = newhtml.Substring(newhtml.IndexOf(">")+1);
					// The first "</body" after the tag ends the content, so anything after it,
					// such as "</html>", is dropped.
					newhtml= newhtml.Substring(0, newhtml.ToLower().IndexOf("</body"));
					return newhtml;
				}
				catch
				{
					// For "</body><body>x", the end marker is not found after the cut, so
					// Substring gets a length of -1 and throws. The whole input then comes back.
					return Html;
				}
			}
			else
				return Html;
		}

		/// <summary>
		/// This reverses MyHtmlEncode: "&amp;#233;" becomes 'é'. A code too large for int makes
		/// int.Parse throw; that match is skipped and stays as written.
		/// </summary>
		private string MyRestoreUnicodeEncoding(string Html)
		{
			string returnValue = Html;
			// fix the unicode encoding
			Regex r = new Regex("&#(?<code>[\\d]+);");

			// Only decimal references match; a hex form such as "&#xE9;" is left as it is.
			foreach (Match m in r.Matches(Html))
			{
				try
				{
					// Replace changes every copy of the reference at once, so later matches of the
					// same text find nothing left to replace.
					returnValue = returnValue.Replace(m.Value, Char.ToString((char) int.Parse(m.Groups["code"].Value)));
				}
				catch
				{
				}
			}

			return returnValue;
		}

		/// <summary>
		/// The form's accept button is taken away so Enter makes a new line in the HTML editor
		/// instead of pressing the default button. The button is kept in tmpAcceptButton.
		/// </summary>
		bool HtmlFocus()
		{
			try
			{
				// FindForm returns null when the control is on no form. The exception that follows
				// is caught and the method returns false.
				if (this.FindForm().AcceptButton != null)
				{
					// The cast needs the accept button to be a WinButton. Any other button type
					// throws here, so the body does not get focus and the method returns false.
					tmpAcceptButton = (WinButton)this.FindForm().AcceptButton;
					this.FindForm().AcceptButton = null;
				}
				(((mshtml.IHTMLDocument2)this.txtHtml.Document).body as IHTMLElement2).Focus();
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Inserts markup at the design view's selection and replaces any selected text. Returns
		/// false when no text range could be made from the selection.
		/// </summary>
		bool HtmlPaste(string Text)
		{
			try
			{
				((IHTMLTxtRange)((mshtml.IHTMLDocument2)this.txtHtml.Document).selection.createRange()).pasteHTML(Text);
				return true;
			}
			catch
			{
				return false;
			}
		}

		bool HtmlHasSelection()
		{
			try
			{
				// A control selection, such as a clicked image, yields a range that is not a text
				// range. The cast then throws and this returns false.
				return ((mshtml.IHTMLTxtRange)((mshtml.IHTMLDocument2)this.txtHtml.Document).selection.createRange()).text.Length > 0;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// noWrap is the opposite of wrapping, so Wrap true sets noWrap false. Returns false when
		/// the document has no body yet.
		/// </summary>
		bool HtmlSetWordWrap(bool Wrap)
		{
			try
			{
				((mshtml.IHTMLBodyElement)((mshtml.IHTMLDocument2)txtHtml.Document).body).noWrap = !Wrap;
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Every tool is enabled only outside preview. In the HTML source view the formatting tools
		/// are off, since they act on the design-view selection.
		/// </summary>
		private void ShowHideToolbarOptions()
		{
			toolWordWrap.Enabled = !chkPreview.Checked;
			comboEditorFormat.Enabled = !chkPreview.Checked;
			// With no page selected, only the word-wrap tool and the format combo are updated.
			switch (SelectedEditor)
			{
				case PP4Editors.PP4EditorHtml:
					toolImport.Enabled = !chkPreview.Checked;
					toolExport.Enabled = !chkPreview.Checked;
					toolInsertField.Enabled = !chkPreview.Checked;
					toolInsertImage.Enabled = !chkPreview.Checked;
					toolInsertLink.Enabled = !chkPreview.Checked;
					toolInsertTable.Enabled = !chkPreview.Checked;
					if (SelectedHtmlEditor == PP4HtmlEditors.PP4HtmlEditorsHtmlEdit)
					{
						comboFont.Enabled = !chkPreview.Checked;
						comboRtfSize.Enabled = !chkPreview.Checked;
						toolColor.Enabled = !chkPreview.Checked;
						toolBold.Enabled = !chkPreview.Checked;
						toolItalic.Enabled = !chkPreview.Checked;
						toolUnderline.Enabled = !chkPreview.Checked;
						// Copy-to needs a second pane, so it is on only for the two combined
						// formats.
						toolCopyTo.Enabled = !chkPreview.Checked && (EditorFormat == PP4EditorFormat.PP4EditorFormatHtmlRtf || EditorFormat == PP4EditorFormat.PP4EditorFormatHtmlPlain);
						chkAlignLeft.Enabled = !chkPreview.Checked;
						chkAlignCenter.Enabled = !chkPreview.Checked;
						chkAlignRight.Enabled = !chkPreview.Checked;
						toolNumbering.Enabled = !chkPreview.Checked;
						toolBullets.Enabled = !chkPreview.Checked;
						toolIndentInc.Enabled = !chkPreview.Checked;
						toolIndentDec.Enabled = !chkPreview.Checked;
					}
					else
					{
						comboFont.Enabled = false;
						comboRtfSize.Enabled = false;
						toolColor.Enabled = false;
						toolBold.Enabled = false;
						toolItalic.Enabled = false;
						toolUnderline.Enabled = false;
						toolCopyTo.Enabled = false;
						chkAlignLeft.Enabled = false;
						chkAlignCenter.Enabled = false;
						chkAlignRight.Enabled = false;
						toolNumbering.Enabled = false;
						toolBullets.Enabled = false;
						toolIndentInc.Enabled = false;
						toolIndentDec.Enabled = false;
					}
					break;
				// The RTF page has no list, indent, link or table tools. In the plain formats the
				// styling tools are off as well, but fields, import and export stay available.
				case PP4Editors.PP4EditorRtf:
					toolInsertLink.Enabled = false;
					toolInsertTable.Enabled = false;
					toolNumbering.Enabled = false;
					toolBullets.Enabled = false;
					toolIndentInc.Enabled = false;
					toolIndentDec.Enabled = false;
					switch (EditorFormat)
					{
						case PP4EditorFormat.PP4EditorFormatHtmlRtf:
							comboFont.Enabled = !chkPreview.Checked;
							comboRtfSize.Enabled = !chkPreview.Checked;
							toolColor.Enabled = !chkPreview.Checked;
							toolBold.Enabled = !chkPreview.Checked;
							toolItalic.Enabled = !chkPreview.Checked;
							toolUnderline.Enabled = !chkPreview.Checked;
							toolInsertImage.Enabled = !chkPreview.Checked;
							toolInsertField.Enabled = !chkPreview.Checked;
							toolCopyTo.Enabled = !chkPreview.Checked;
							toolImport.Enabled = !chkPreview.Checked;
							toolExport.Enabled = !chkPreview.Checked;
							chkAlignLeft.Enabled = !chkPreview.Checked;
							chkAlignCenter.Enabled = !chkPreview.Checked;
							chkAlignRight.Enabled = !chkPreview.Checked;
							break;
						default:
							comboFont.Enabled = false;
							comboRtfSize.Enabled = false;
							toolColor.Enabled = false;
							toolBold.Enabled = false;
							toolItalic.Enabled = false;
							toolUnderline.Enabled = false;
							toolInsertImage.Enabled = false;
							toolInsertField.Enabled = !chkPreview.Checked;
							// In this branch the format is not HTML+RTF, so copy-to is enabled
							// only for HTML+plain. Plain-only has no HTML page to copy into.
							toolCopyTo.Enabled = !chkPreview.Checked && (EditorFormat == PP4EditorFormat.PP4EditorFormatHtmlRtf || EditorFormat == PP4EditorFormat.PP4EditorFormatHtmlPlain);
							toolImport.Enabled = !chkPreview.Checked;
							toolExport.Enabled = !chkPreview.Checked;
							chkAlignLeft.Enabled = false;
							chkAlignCenter.Enabled = false;
							chkAlignRight.Enabled = false;
							break;
					}
					break;
			}
		}

		/// <summary>
		/// Copies the active editor's selection onto the toolbar. Most parts are skipped when their
		/// tools are disabled, so during preview or in the source view those tools keep their last
		/// state.
		/// </summary>
		private void UpdateToolbarSelection()
		{
			// While this flag is set, the toolbar change handlers return early. Syncing the
			// toolbar to the selection therefore does not write formatting back into the document.
			suspendupdate = true;

			// Toolbar Font
			if (comboFont.Enabled)
			{
				string selectfontname = "";

				try
				{
					// Any page other than the HTML page is read from the RichTextBox.
					if (SelectedEditor == PP4Editors.PP4EditorHtml)
						selectfontname = txtHtml.SelectionFont.Name.ToLower();
					else
						selectfontname = txtRtf.SelectionFont.Name.ToLower();

					bool foundFontName = false;
					// The match ignores case, so "ARIAL" selects "Arial".
					foreach (ComboBoxItem item in comboFont.Items)
					{
						if (item.Text.ToLower().Equals(selectfontname))
						{
							comboFont.SelectedItem = item;
							foundFontName = true;
							break;
						}
					}

					// A name with no matching item empties the combo instead of leaving the
					// previous font on show.
					if (!foundFontName)
						comboFont.SelectedItem = null;
				}
				catch
				{
				}
			}

			// Toolbar Font Sizes
			if (comboRtfSize.Visible && comboRtfSize.Enabled && SelectedEditor == PP4Editors.PP4EditorHtml)
			{
				// comboRtfSize also holds HTML sizes, since comboHtmlSize is hidden in the
				// designer. The float size becomes text as is: 10 gives "10", but 10.5 gives
				// "10.5", matches no item, and clears the combo.
				string selectfontsize = Convert.ToString(txtHtml.SelectionFont.Size);
				bool foundFontSize = false;
				foreach (ComboBoxItem item in comboRtfSize.Items)
				{
					if (item.Text.ToLower().Equals(selectfontsize))
					{
						comboRtfSize.SelectedItem = item;
						foundFontSize = true;
						break;
					}
				}
				if (!foundFontSize)
					comboRtfSize.SelectedItem = null;
			}
			// The RTF size sync runs only in the HTML+RTF format and only with the RTF page
			// active.
			if (comboRtfSize.Visible && comboRtfSize.Enabled && SelectedEditor == PP4Editors.PP4EditorRtf && EditorFormat == PP4EditorFormat.PP4EditorFormatHtmlRtf)
			{
				try
				{
					// RTF sizes are rounded first with banker's rounding: 10.5 gives "10" and 11.5
					// gives "12".
					string selectfontsize = Convert.ToInt32(txtRtf.SelectionFont.Size).ToString();
					bool foundFontSize = false;
					foreach (ComboBoxItem item in comboRtfSize.Items)
					{
						if (item.Text.ToLower().Equals(selectfontsize))
						{
							comboRtfSize.SelectedItem = item;
							foundFontSize = true;
							break;
						}
					}
					if (!foundFontSize)
						comboRtfSize.SelectedItem = null;

				}
				catch
				{
				}
			}

			// Toolbar Text
			try
			{
				// HTML styles are tested as FontStyle bits. For example, Bold|Italic (3) & Bold
				// (1) gives 1, so the tool is checked.
				if (toolBold.Enabled && SelectedEditor == PP4Editors.PP4EditorHtml)
					toolBold.Checked = (0 != ((int)txtHtml.SelectionFont.Style & (int)System.Drawing.FontStyle.Bold));
				else if (toolBold.Enabled && SelectedEditor == PP4Editors.PP4EditorRtf)
					toolBold.Checked = txtRtf.SelectionFont.Bold;
			}
			catch
			{
			}
			try
			{
				if (toolItalic.Enabled && SelectedEditor == PP4Editors.PP4EditorHtml)
					toolItalic.Checked = (0 != ((int)txtHtml.SelectionFont.Style & (int)System.Drawing.FontStyle.Italic));
				else if (toolItalic.Enabled && SelectedEditor == PP4Editors.PP4EditorRtf)
					toolItalic.Checked = txtRtf.SelectionFont.Italic;
			}
			catch
			{
			}
			try
			{
				if (toolUnderline.Enabled && SelectedEditor == PP4Editors.PP4EditorHtml)
					toolUnderline.Checked = (0 != ((int)txtHtml.SelectionFont.Style & (int)System.Drawing.FontStyle.Underline));
				else if (toolUnderline.Enabled && SelectedEditor == PP4Editors.PP4EditorRtf)
					toolUnderline.Checked = txtRtf.SelectionFont.Underline;
			}
			catch
			{
			}
			try
			{
				// The HTML branch leaves all three tools unchanged when the alignment is none of
				// the three. The RTF branch treats any other alignment as left.
				if (chkAlignLeft.Enabled && SelectedEditor == PP4Editors.PP4EditorHtml)
				{
					if (txtHtml.SelectionAlignment == System.Windows.Forms.HorizontalAlignment.Center)
						chkAlignCenter.Checked = true;
					else if (txtHtml.SelectionAlignment == System.Windows.Forms.HorizontalAlignment.Right)
						chkAlignRight.Checked = true;
					else if (txtHtml.SelectionAlignment == System.Windows.Forms.HorizontalAlignment.Left)
						chkAlignLeft.Checked = true;
				}
				else if (chkAlignLeft.Enabled && SelectedEditor == PP4Editors.PP4EditorRtf)
				{
					switch (txtRtf.SelectionAlignment)
					{
						case System.Windows.Forms.HorizontalAlignment.Center:
							chkAlignCenter.Checked = true;
							break;
						case System.Windows.Forms.HorizontalAlignment.Right:
							chkAlignRight.Checked = true;
							break;
						default:
							chkAlignLeft.Checked = true;
							break;
					}
				}
			}
			catch
			{
			}
			try
			{
				// Numbering wins when the design view reports both numbering and bullets.
				if (toolNumbering.Enabled && toolBullets.Enabled && SelectedEditor == PP4Editors.PP4EditorHtml)
				{
					if (txtHtml.SelectionNumbering)
					{
						toolNumbering.Checked = true;
						toolBullets.Checked = false;
					}
					else if (txtHtml.SelectionBullets)
					{
						toolBullets.Checked = true;
						toolNumbering.Checked = false;
					}
					else
					{
						toolNumbering.Checked = false;
						toolBullets.Checked = false;
					}

				}
				else
				{
					// Both list tools are cleared outside the HTML page, or while they are
					// disabled.
					toolNumbering.Checked = false;
					toolBullets.Checked = false;
				}
			}
			catch
			{
			}

			// Cleared only after every tool has been set, so none of the sync writes above reaches
			// the document.
			suspendupdate = false;
		}

		/// <summary>
		/// Ctrl+A, alone or with other modifiers, selects the whole source text.
		/// </summary>
		private void txtHtmlSource_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.Control & e.KeyCode == System.Windows.Forms.Keys.A)
				txtHtmlSource.SelectAll();
		}

		/// <summary>
		/// Text changes, clicks and key presses each sync the toolbar, so it follows typing, caret
		/// moves and mouse selection in the RichTextBox.
		/// </summary>
		private void txtRtf_TextChanged(object sender, EventArgs e)
		{
			UpdateToolbarSelection();
		}

		private void txtRtf_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			UpdateToolbarSelection();
		}

		private void txtRtf_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			UpdateToolbarSelection();
		}

		private void txtRtf_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			UpdateToolbarSelection();
		}

		/// <summary>
		/// Only Ctrl on its own counts: Modifiers must equal Control, so Ctrl+Shift+B does nothing
		/// here. Flipping a tool's check lets its CheckedChanged handler apply or remove the style,
		/// the same path a toolbar click takes.
		/// </summary>
		private void txtRtf_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.Modifiers == System.Windows.Forms.Keys.Control)
			{
				if (e.KeyCode == System.Windows.Forms.Keys.B)
					toolBold.Checked = !toolBold.Checked;
				else if (e.KeyCode == System.Windows.Forms.Keys.I)
					toolItalic.Checked = !toolItalic.Checked;
				else if (e.KeyCode == System.Windows.Forms.Keys.U)
					toolUnderline.Checked = !toolUnderline.Checked;
			}
			UpdateToolbarSelection();
		}

		/// <summary>
		/// Owner-draws each colour item as an outlined swatch to the right of a 30-pixel margin.
		/// Drawing errors are swallowed, so one failed item does not stop the menu from painting.
		/// </summary>
		private void MenuColors_Paint(object sender, Xceed.SmartUI.SmartItemPaintEventArgs e)
		{
			try
			{
				// The outline rectangle sits one pixel outside the filled swatch. For 100x22
				// bounds, the outline is 63x9 at (x+31, y+6) and the fill is 62x8 at (x+32, y+7).
				Rectangle rect = new Rectangle(e.Bounds.X + 30 + 1, e.Bounds.Y + 1 + 5, e.Bounds.Width - 30 - 2 - 5, e.Bounds.Height - 3 - 5 - 5);
				e.SmartPaint.DrawRectangle(Color.Black, rect);
				SmartItem item = e.Item;
				// The index-to-colour order here must match MenuColors_Click. InitComboLists
				// creates exactly 15 items, indices 0 to 14.
				if (item.Index == 0)
					e.Graphics.FillRectangle(Brushes.Black, e.Bounds.X + 32, e.Bounds.Y + 7, e.Bounds.Width - 38, e.Bounds.Height - 14);
				else if (item.Index == 1)
					e.Graphics.FillRectangle(Brushes.Maroon, e.Bounds.X + 32, e.Bounds.Y + 7, e.Bounds.Width - 38, e.Bounds.Height - 14);
				else if (item.Index == 2)
					e.Graphics.FillRectangle(Brushes.Green, e.Bounds.X + 32, e.Bounds.Y + 7, e.Bounds.Width - 38, e.Bounds.Height - 14);
				else if (item.Index == 3)
					e.Graphics.FillRectangle(Brushes.Olive, e.Bounds.X + 32, e.Bounds.Y + 7, e.Bounds.Width - 38, e.Bounds.Height - 14);
				else if (item.Index == 4)
					e.Graphics.FillRectangle(Brushes.Navy, e.Bounds.X + 32, e.Bounds.Y + 7, e.Bounds.Width - 38, e.Bounds.Height - 14);
				else if (item.Index == 5)
					e.Graphics.FillRectangle(Brushes.Purple, e.Bounds.X + 32, e.Bounds.Y + 7, e.Bounds.Width - 38, e.Bounds.Height - 14);
				else if (item.Index == 6)
					e.Graphics.FillRectangle(Brushes.Teal, e.Bounds.X + 32, e.Bounds.Y + 7, e.Bounds.Width - 38, e.Bounds.Height - 14);
				else if (item.Index == 7)
					e.Graphics.FillRectangle(Brushes.Gray, e.Bounds.X + 32, e.Bounds.Y + 7, e.Bounds.Width - 38, e.Bounds.Height - 14);
				else if (item.Index == 8)
					e.Graphics.FillRectangle(Brushes.Silver, e.Bounds.X + 32, e.Bounds.Y + 7, e.Bounds.Width - 38, e.Bounds.Height - 14);
				else if (item.Index == 9)
					e.Graphics.FillRectangle(Brushes.Red, e.Bounds.X + 32, e.Bounds.Y + 7, e.Bounds.Width - 38, e.Bounds.Height - 14);
				else if (item.Index == 10)
					e.Graphics.FillRectangle(Brushes.Lime, e.Bounds.X + 32, e.Bounds.Y + 7, e.Bounds.Width - 38, e.Bounds.Height - 14);
				else if (item.Index == 11)
					e.Graphics.FillRectangle(Brushes.Yellow, e.Bounds.X + 32, e.Bounds.Y + 7, e.Bounds.Width - 38, e.Bounds.Height - 14);
				else if (item.Index == 12)
					e.Graphics.FillRectangle(Brushes.Blue, e.Bounds.X + 32, e.Bounds.Y + 7, e.Bounds.Width - 38, e.Bounds.Height - 14);
				else if (item.Index == 13)
					e.Graphics.FillRectangle(Brushes.Fuchsia, e.Bounds.X + 32, e.Bounds.Y + 7, e.Bounds.Width - 38, e.Bounds.Height - 14);
				else if (item.Index == 14)
					e.Graphics.FillRectangle(Brushes.Aqua, e.Bounds.X + 32, e.Bounds.Y + 7, e.Bounds.Width - 38, e.Bounds.Height - 14);
			}
			catch
			{
			}
		}

		/// <summary>
		/// The design view takes the colour through SelectionForeColor, and any other page through
		/// the RichTextBox's SelectionColor. An index above 14 changes nothing.
		/// </summary>
		private void MenuColors_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			// Clicks change nothing while the tool is disabled, as during preview.
			if (!toolColor.Enabled)
				return;
			try
			{
				SmartItem item = e.Item;

				if (item.Index == 0)
				{
					if (SelectedEditor == PP4Editors.PP4EditorHtml)
						txtHtml.SelectionForeColor = System.Drawing.Color.Black;
					else
						txtRtf.SelectionColor = System.Drawing.Color.Black;
				}
				else if (item.Index == 1)
				{
					if (SelectedEditor == PP4Editors.PP4EditorHtml)
						txtHtml.SelectionForeColor = System.Drawing.Color.Maroon;
					else
						txtRtf.SelectionColor = System.Drawing.Color.Maroon;
				}
				else if (item.Index == 2)
				{
					if (SelectedEditor == PP4Editors.PP4EditorHtml)
						txtHtml.SelectionForeColor = System.Drawing.Color.Green;
					else
						txtRtf.SelectionColor = System.Drawing.Color.Green;
				}
				else if (item.Index == 3)
				{
					if (SelectedEditor == PP4Editors.PP4EditorHtml)
						txtHtml.SelectionForeColor = System.Drawing.Color.Olive;
					else
						txtRtf.SelectionColor = System.Drawing.Color.Olive;
				}
				else if (item.Index == 4)
				{
					if (SelectedEditor == PP4Editors.PP4EditorHtml)
						txtHtml.SelectionForeColor = System.Drawing.Color.Navy;
					else
						txtRtf.SelectionColor = System.Drawing.Color.Navy;
				}
				else if (item.Index == 5)
				{
					if (SelectedEditor == PP4Editors.PP4EditorHtml)
						txtHtml.SelectionForeColor = System.Drawing.Color.Purple;
					else
						txtRtf.SelectionColor = System.Drawing.Color.Purple;
				}
				else if (item.Index == 6)
				{
					if (SelectedEditor == PP4Editors.PP4EditorHtml)
						txtHtml.SelectionForeColor = System.Drawing.Color.Teal;
					else
						txtRtf.SelectionColor = System.Drawing.Color.Teal;
				}
				else if (item.Index == 7)
				{
					if (SelectedEditor == PP4Editors.PP4EditorHtml)
						txtHtml.SelectionForeColor = System.Drawing.Color.Gray;
					else
						txtRtf.SelectionColor = System.Drawing.Color.Gray;
				}
				else if (item.Index == 8)
				{
					if (SelectedEditor == PP4Editors.PP4EditorHtml)
						txtHtml.SelectionForeColor = System.Drawing.Color.Silver;
					else
						txtRtf.SelectionColor = System.Drawing.Color.Silver;
				}
				else if (item.Index == 9)
				{
					if (SelectedEditor == PP4Editors.PP4EditorHtml)
						txtHtml.SelectionForeColor = System.Drawing.Color.Red;
					else
						txtRtf.SelectionColor = System.Drawing.Color.Red;
				}
				else if (item.Index == 10)
				{
					if (SelectedEditor == PP4Editors.PP4EditorHtml)
						txtHtml.SelectionForeColor = System.Drawing.Color.Lime;
					else
						txtRtf.SelectionColor = System.Drawing.Color.Lime;
				}
				else if (item.Index == 11)
				{
					if (SelectedEditor == PP4Editors.PP4EditorHtml)
						txtHtml.SelectionForeColor = System.Drawing.Color.Yellow;
					else
						txtRtf.SelectionColor = System.Drawing.Color.Yellow;
				}
				else if (item.Index == 12)
				{
					if (SelectedEditor == PP4Editors.PP4EditorHtml)
						txtHtml.SelectionForeColor = System.Drawing.Color.Blue;
					else
						txtRtf.SelectionColor = System.Drawing.Color.Blue;
				}
				else if (item.Index == 13)
				{
					if (SelectedEditor == PP4Editors.PP4EditorHtml)
						txtHtml.SelectionForeColor = System.Drawing.Color.Fuchsia;
					else
						txtRtf.SelectionColor = System.Drawing.Color.Fuchsia;
				}
				else if (item.Index == 14)
				{
					if (SelectedEditor == PP4Editors.PP4EditorHtml)
						txtHtml.SelectionForeColor = System.Drawing.Color.Aqua;
					else
						txtRtf.SelectionColor = System.Drawing.Color.Aqua;
				}
			}
			catch
			{
			}
		}

		private void MenuInsertFieldsChild_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			try
			{
				// A merge field is inserted as the category item's text between "%[]" and "[]%";
				// "FirstName" becomes "%[]FirstName[]%". The design view receives it through
				// pasteHTML, the other views as plain text.
				string fieldText = ("%[]" + e.Item.Text + "[]%");

				if (SelectedEditor == PP4Editors.PP4EditorHtml)
				{
					if (SelectedHtmlEditor == PP4HtmlEditors.PP4HtmlEditorsHtmlEdit)
					{
						HtmlPaste(fieldText);
					}
					else
						txtHtmlSource.SelectedText = fieldText;
				}
				else
				{
					txtRtf.SelectedText = fieldText;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Cut, copy and delete need a non-empty selection, while undo and paste stay enabled.
		/// menuHtmlClipboard_Opening does the same for the HTML editor's menu.
		/// </summary>
		private void menuClipboard_Popup(object sender, EventArgs e)
		{
			// If the selection check throws, cando stays false and cut, copy and delete are
			// disabled.
			bool cando = false;

			try
			{
				switch (SelectedEditor)
				{
					case PP4Editors.PP4EditorHtml:
						if (HtmlHasSelection())
							cando = true;
						break;
					case PP4Editors.PP4EditorRtf:
						if (txtRtf.SelectedText.Length > 0)
							cando = true;
						break;
					default:
						break;
				}
			}
			catch
			{
			}

			menuItemCut.Enabled = cando;
			menuItemCopy.Enabled = cando;
			menuItemDelete.Enabled = cando;

			// The direction items show which direction the editors use now.
			menuItemRightToLeft.Checked = this.RightToLeftSupport;
			menuItemLeftToRight.Checked = !this.RightToLeftSupport;

		}

		/// <summary>
		/// These clipboard handlers are reached only from the menus on txtHtml and txtRtf, so
		/// checking the selected page is enough to pick the editor. With no page selected they do
		/// nothing.
		/// </summary>
		private void menuItemUndo_Click(object sender, EventArgs e)
		{
			try
			{
				switch (SelectedEditor)
				{
					case PP4Editors.PP4EditorHtml:
						txtHtml.Undo();
						break;
					case PP4Editors.PP4EditorRtf:
						txtRtf.Undo();
						break;
					default:
						return;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Cut and copy place the selection on the system clipboard and replace what was there.
		/// </summary>
		private void menuItemCut_Click(object sender, EventArgs e)
		{
			try
			{
				switch (SelectedEditor)
				{
					case PP4Editors.PP4EditorHtml:
						txtHtml.Cut();
						break;
					case PP4Editors.PP4EditorRtf:
						txtRtf.Cut();
						break;
					default:
						return;
				}
			}
			catch
			{
			}
		}

		private void menuItemCopy_Click(object sender, EventArgs e)
		{
			try
			{
				switch (SelectedEditor)
				{
					case PP4Editors.PP4EditorHtml:
						txtHtml.Copy();
						break;
					case PP4Editors.PP4EditorRtf:
						txtRtf.Copy();
						break;
					default:
						return;
				}
			}
			catch
			{
			}
		}

		private void menuItemPaste_Click(object sender, EventArgs e)
		{
			try
			{
				switch (SelectedEditor)
				{
					case PP4Editors.PP4EditorHtml:
						txtHtml.Paste();
						break;
					case PP4Editors.PP4EditorRtf:
						txtRtf.Paste();
						break;
					default:
						return;
				}
			}
			catch
			{
			}
		}

		private void menuItemDelete_Click(object sender, EventArgs e)
		{
			try
			{
				switch (SelectedEditor)
				{
					case PP4Editors.PP4EditorHtml:
						txtHtml.DeleteSelection();
						break;
					case PP4Editors.PP4EditorRtf:
						// Replacing the selected text with an empty string deletes the selection.
						txtRtf.SelectedText = "";
						break;
					default:
						return;
				}
			}
			catch
			{
			}
		}

		private void menuItemSelAll_Click(object sender, EventArgs e)
		{
			try
			{
				switch (SelectedEditor)
				{
					case PP4Editors.PP4EditorHtml:
						txtHtml.SelectAll();
						break;
					case PP4Editors.PP4EditorRtf:
						txtRtf.SelectAll();
						break;
					default:
						return;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Swaps the two HTML views and carries the content across. When the HTML page is not the
		/// selected page, only the tool states are refreshed.
		/// </summary>
		private void tsHtml_SelectedItemChanged(object sender, EventArgs e)
		{
			try
			{
				if (SelectedEditor == PP4Editors.PP4EditorHtml)
				{
					if (tsHtml.SelectedItem == null)
					{
						txtHtml.Visible = false;
						txtHtmlSource.Visible = false;
					}
					else if (tsHtml.SelectedItem == tabHtml)
					{
						// Moving to the design view reloads it from the source text, which is how
						// edits made in source reach the design view.
						txtHtml.LoadDocument(txtHtmlSource.Text);
						txtHtml.Visible = true;
						txtHtmlSource.Visible = false;
						// Focusing the design view also takes the form's accept button away, so
						// Enter starts a new line.
						HtmlFocus();
					}
					else
					{
						// Moving to the source view pulls the live document from the design view.
						// Numeric references are turned back into characters so the source reads
						// naturally; the HtmlSourceText setter then strips headers and about:
						// prefixes.
						HtmlSourceText = MyRestoreUnicodeEncoding(txtHtml.GetDocumentSource());
						txtHtml.Visible = false;
						txtHtmlSource.Visible = true;
						txtHtmlSource.Focus();
					}
				}
				// Tool states are refreshed for the new sub-view in every branch.
				ShowHideToolbarOptions();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Moves focus into the editor of the page now shown, then refreshes the tools.
		/// chkPreview_CheckedChanged also calls this directly to reset the toolbar after preview.
		/// </summary>
		private void tcMain_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				switch (SelectedEditor)
				{
					case PP4Editors.PP4EditorHtml:
						switch (SelectedHtmlEditor)
						{
							case PP4HtmlEditors.PP4HtmlEditorsHtmlSourceEdit:
								txtHtmlSource.Focus();
								break;
							default:
								HtmlFocus();
								break;
						}
						break;
					case PP4Editors.PP4EditorRtf:
						txtRtf.Focus();
						break;
				}
				ShowHideToolbarOptions();
			}
			catch
			{
			}
		}

		private void comboFont_SelectedItemChanged(object sender, System.EventArgs e)
		{
			try
			{
				// A null SelectedItem, such as after a failed match in the sync, would throw
				// below; the flag check and the catch keep that from reaching the user.
				if (!comboFont.Enabled || suspendupdate)
					return;

				if (SelectedEditor == PP4Editors.PP4EditorHtml)
				{
					// Only the family changes; the selection keeps its size and style.
					txtHtml.SelectionFont = new Font(comboFont.SelectedItem.Text, txtHtml.SelectionFont.Size, txtHtml.SelectionFont.Style);
				}
				else if (SelectedEditor == PP4Editors.PP4EditorRtf)
					txtRtf.SelectionFont = new Font(comboFont.SelectedItem.Text, txtRtf.SelectionFont.Size, txtRtf.SelectionFont.Style);
			}
			catch
			{
			}
		}

		private void comboHtmlSize_SelectedItemChanged(object sender, System.EventArgs e)
		{
			try
			{
				// All five conditions must hold, or the change is ignored; this includes changes
				// made while the toolbar is being synced.
				if (!(comboHtmlSize.Enabled && comboHtmlSize.Visible && SelectedEditor == PP4Editors.PP4EditorHtml && comboHtmlSize.SelectedItem != null && !suspendupdate))
					return;

				txtHtml.SelectionFont = new Font(txtHtml.SelectionFont.Name, Convert.ToSingle(comboRtfSize.SelectedItem.Text), txtHtml.SelectionFont.Style);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Serves both editors. The item text is parsed as a point size, so "14" gives 14f. The RTF
		/// branch keeps the selection's FontFamily object, while the HTML branch keeps only the
		/// family name.
		/// </summary>
		private void comboRtfSize_SelectedItemChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (!(comboRtfSize.Enabled && comboRtfSize.Visible && comboRtfSize.SelectedItem != null && !suspendupdate))
					return;

				if (SelectedEditor == PP4Editors.PP4EditorHtml)
					txtHtml.SelectionFont = new Font(txtHtml.SelectionFont.Name, Convert.ToSingle(comboRtfSize.SelectedItem.Text), txtHtml.SelectionFont.Style);
				else
					txtRtf.SelectionFont = new Font(txtRtf.SelectionFont.FontFamily, Convert.ToSingle(comboRtfSize.SelectedItem.Text), txtRtf.SelectionFont.Style);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Clicking the tool body opens the swatch drop-down; it does not apply a colour.
		/// </summary>
		private void toolColor_Click(object sender, SmartItemClickEventArgs e)
		{
			toolColor.OpenDropDown();
		}

		/// <summary>
		/// Clicking the tool body opens the field categories.
		/// </summary>
		private void toolInsertField_Click(object sender, SmartItemClickEventArgs e)
		{
			toolInsertField.OpenDropDown();
		}

		/// <summary>
		/// Bold is added with | and removed with &amp; ~, so other styles survive. For example,
		/// Bold|Italic &amp; ~Bold gives Italic.
		/// </summary>
		private void toolBold_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (suspendupdate)
					return;
				// Every view other than the HTML view is treated as the RTF box.
				if (SelectedEditor == PP4Editors.PP4EditorHtml)
					if (toolBold.Checked)
						txtHtml.SelectionFont = new Font(txtHtml.SelectionFont, txtHtml.SelectionFont.Style | System.Drawing.FontStyle.Bold);
					else
						txtHtml.SelectionFont = new Font(txtHtml.SelectionFont, txtHtml.SelectionFont.Style & ~System.Drawing.FontStyle.Bold);
				else
					if (toolBold.Checked)
					txtRtf.SelectionFont = new Font(txtRtf.SelectionFont, txtRtf.SelectionFont.Style | System.Drawing.FontStyle.Bold);
				else
					txtRtf.SelectionFont = new Font(txtRtf.SelectionFont, txtRtf.SelectionFont.Style & ~System.Drawing.FontStyle.Bold);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Same pattern as bold, for the Italic flag.
		/// </summary>
		private void toolItalic_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (suspendupdate)
					return;
				if (SelectedEditor == PP4Editors.PP4EditorHtml)
					if (toolItalic.Checked)
						txtHtml.SelectionFont = new Font(txtHtml.SelectionFont, txtHtml.SelectionFont.Style | System.Drawing.FontStyle.Italic);
					else
						txtHtml.SelectionFont = new Font(txtHtml.SelectionFont, txtHtml.SelectionFont.Style & ~System.Drawing.FontStyle.Italic);
				else
					if (toolItalic.Checked)
					txtRtf.SelectionFont = new Font(txtRtf.SelectionFont, txtRtf.SelectionFont.Style | System.Drawing.FontStyle.Italic);
				else
					txtRtf.SelectionFont = new Font(txtRtf.SelectionFont, txtRtf.SelectionFont.Style & ~System.Drawing.FontStyle.Italic);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Same pattern as bold, for the Underline flag.
		/// </summary>
		private void toolUnderline_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (suspendupdate)
					return;
				if (SelectedEditor == PP4Editors.PP4EditorHtml)
					if (toolUnderline.Checked)
						txtHtml.SelectionFont = new Font(txtHtml.SelectionFont, txtHtml.SelectionFont.Style | System.Drawing.FontStyle.Underline);
					else
						txtHtml.SelectionFont = new Font(txtHtml.SelectionFont, txtHtml.SelectionFont.Style & ~System.Drawing.FontStyle.Underline);
				else
					if (toolUnderline.Checked)
					txtRtf.SelectionFont = new Font(txtRtf.SelectionFont, txtRtf.SelectionFont.Style | System.Drawing.FontStyle.Underline);
				else
					txtRtf.SelectionFont = new Font(txtRtf.SelectionFont, txtRtf.SelectionFont.Style & ~System.Drawing.FontStyle.Underline);
			}
			catch
			{
			}
		}

		private void toolInsertImage_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			try
			{
				if (!toolInsertImage.Enabled)
					return;

				if (SelectedEditor == PP4Editors.PP4EditorHtml)
				{
					frmAddImage dlg = new frmAddImage(CanBrowseForFile);
					if (dlg.ShowDialog(this) == DialogResult.OK)
					{
						// Dialog values go into the attributes as given. With src "a.png", no alt
						// text, border 0 and zero margins, the result is an IMG tag with alt=""
						// border="0" and four 0px margins.
						string img = string.Format("<IMG src=\"{0}\" alt=\"{1}\" border=\"{2}\" style=\"margin-top:{3}px;margin-bottom:{4}px;margin-left:{5}px;margin-right:{6}px;\">", dlg.ImageSrc, dlg.AltText, dlg.BorderWidth, dlg.Margins.Top, dlg.Margins.Bottom, dlg.Margins.Left, dlg.Margins.Right);
						// When a link URL is given, the image is wrapped in an anchor so clicking
						// it follows the link.
						if (dlg.URL.Length > 0)
							img = string.Format("<A href=\"{0}\">{1}</A>", dlg.URL, img);
						// The design view gets the tag pasted at its selection after refocusing.
						// The source view gets it in place of the text box selection.
						if (SelectedHtmlEditor == PP4HtmlEditors.PP4HtmlEditorsHtmlEdit)
						{
							HtmlFocus();
							HtmlPaste(img);
						}
						else
						    txtHtmlSource.SelectedText = img;
					}
				}
				else if (SelectedEditor == PP4Editors.PP4EditorRtf)
				{
					// The RTF page takes a local image file through a file dialog, in place of the
					// HTML image dialog.
					OpenFileDialog dlg = new OpenFileDialog();
					dlg.Multiselect = false;
					dlg.CheckFileExists = true;
					dlg.CheckPathExists = true;
					dlg.Filter = ResourceUtils.GetString("MULTIEDITOR_FILTER_PICTURES");

					if (dlg.ShowDialog(this) == DialogResult.OK)
					{
						Bitmap imga = new Bitmap(dlg.FileName);
						// The RichTextBox gets the picture by pasting it. The user's clipboard is
						// saved first and put back afterwards; if putting it back fails, that is
						// ignored.
						IDataObject clipboardHold = Clipboard.GetDataObject();
						Clipboard.SetDataObject(imga);
						txtRtf.Paste();
						try
						{
							Clipboard.SetDataObject(clipboardHold);
						}
						catch
						{
						}
					}
				}
			}
			catch
			{
			}
		}

		private void toolInsertLink_Click(object sender, SmartItemClickEventArgs e)
		{
			try
			{
				if (!toolInsertLink.Enabled)
					return;

				frmAddLink dlg = new frmAddLink(CanBrowseForFile);
        		if (dlg.ShowDialog(this) == DialogResult.OK)
				{
					// For example, src "x.htm", description "More" and title "Read" give <a
					// href="x.htm" Title="More" >Read</a>. No page check is made here, since
					// ShowHideToolbarOptions disables this tool on the RTF page.
					string link = "<a href=\"" + dlg.LinkSrc + "\" Title=\"" + dlg.LinkDescription + "\" >" + dlg.LinkTitle + "</a>";
					if (SelectedHtmlEditor == PP4HtmlEditors.PP4HtmlEditorsHtmlEdit)
					{
						HtmlFocus();
						HtmlPaste(link);
					}
					else
						txtHtmlSource.SelectedText = link;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// A user's choice goes through the EditorFormat setter, so the tab pages are rebuilt for
		/// the new format.
		/// </summary>
		private void comboEditorFormat_SelectedItemChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Any error, such as having no selected item, is swallowed and the layout stays as
				// it was.
				EditorFormat = (PP4EditorFormat)comboEditorFormat.SelectedItem.Index;
			}
			catch
			{
			}
		}

		/// <summary>
		/// One flag goes to all three editors, including those on pages parked in tcHidden.
		/// </summary>
		private void toolWordWrap_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				// HtmlSetWordWrap returns false and does not throw when the design view has no
				// body yet, so the other two editors still update.
				HtmlSetWordWrap(toolWordWrap.Checked);
				txtHtmlSource.WordWrap = toolWordWrap.Checked;
				txtRtf.WordWrap = toolWordWrap.Checked;
			}
			catch
			{
			}
		}

		private void toolCopyTo_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			try
			{
				if (!toolCopyTo.Enabled)
					return;

				if (this.SelectedEditor == PP4Editors.PP4EditorHtml)
				{
					// Confirmation is asked only when the target already has content; an empty
					// target is overwritten silently.
					if (PlainText.Length > 0)
						if (MessageBox.Show(this.FindForm(), ResourceUtils.GetString("MULTIEDITOR_COPYTO_REPLACERTF"), ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
							return;

				    // The HTML design view is copied through the clipboard and pasted into the
				    // RichTextBox, which brings its formatting with it. The user's clipboard is
				    // restored afterwards.
				    IDataObject clipboardHolder = Clipboard.GetDataObject();
					this.HtmlFocus();
					txtHtml.SelectAll();
					txtHtml.Copy();
					// The selection is cleared so the design view is not left fully selected after
					// the copy.
					txtHtml.ClearSelection();
					// Clearing first makes the paste replace the whole box and not insert at the
					// caret.
					txtRtf.Clear();
					txtRtf.Paste();
					// In the plain formats, assigning Text to itself drops the formatting that
					// came with the paste.
					if (EditorFormat != PP4EditorFormat.PP4EditorFormatHtmlRtf)
						txtRtf.Text = txtRtf.Text;
					try
					{
						Clipboard.SetDataObject(clipboardHolder);
					}
					catch
					{
					}
				}
				else if (this.SelectedEditor == PP4Editors.PP4EditorRtf)
				{
					// The check reads HtmlText, so a document whose body holds only empty tags
					// still counts as content and prompts.
					if (HtmlText.Length > 0)
						if (MessageBox.Show(this.FindForm(), ResourceUtils.GetString("MULTIEDITOR_COPYTO_REPLACEHTML"), ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
							return;
					IDataObject clipboardHolder = Clipboard.GetDataObject();
					this.txtRtf.SelectAll();
					this.txtRtf.Copy();
					// Collapses the RTF selection once its content is on the clipboard.
					this.txtRtf.SelectionLength = 0;
					// Selecting all first makes the paste replace the whole HTML document.
					this.txtHtml.SelectAll();
					this.txtHtml.Paste();
					try
					{
						Clipboard.SetDataObject(clipboardHolder);
					}
					catch
					{
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// The dialog is created before the try, so the catch can name the chosen file in its
		/// message.
		/// </summary>
		private void toolImport_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Multiselect = false;
			dlg.CheckFileExists = true;
			dlg.CheckPathExists = true;

			try
			{
				if (this.SelectedEditor == PP4Editors.PP4EditorHtml)
				{
					dlg.Filter = ResourceUtils.GetString("MULTIEDITOR_FILTER_IMPORT_HTML");
					if (dlg.ShowDialog(this) == DialogResult.OK)
					{
						// File.OpenText reads UTF-8 unless a byte-order mark says otherwise. HTML
						// goes through the HtmlText setter, so its headers are stripped on import.
						StreamReader tfd = File.OpenText(dlg.FileName);
						HtmlText = tfd.ReadToEnd();
						tfd.Close();
					}
				}
				else if (this.SelectedEditor == PP4Editors.PP4EditorRtf)
				{
					if (EditorFormat == PP4EditorFormat.PP4EditorFormatHtmlRtf)
					{
						dlg.Filter = ResourceUtils.GetString("MULTIEDITOR_FILTER_IMPORT_RTF");
						if (dlg.ShowDialog(this) == DialogResult.OK)
						{
							StreamReader tfd = File.OpenText(dlg.FileName);
							// The file text goes to RtfText unchanged. Text that is not valid RTF
							// makes the RichTextBox throw, and the catch reports it.
							RtfText = tfd.ReadToEnd();
							tfd.Close();
						}
					}
					else
					{
						dlg.Filter = ResourceUtils.GetString("MULTIEDITOR_FILTER_IMPORT_PLAIN");
						if (dlg.ShowDialog(this) == DialogResult.OK)
						{
							StreamReader tfd = File.OpenText(dlg.FileName);
							// In the plain formats the file is loaded as plain text, so it carries
							// no formatting.
							PlainText = tfd.ReadToEnd();
							tfd.Close();
						}
					}

				}
			}
			catch (System.Exception ex)
			{
				// Any failure, from opening the file to loading it, is shown with the file name
				// and the exception message.
				MessageBox.Show(this.FindForm(), ResourceUtils.GetString("MULTIEDITOR_IMPORT_ERROR", dlg.FileName, ex.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void toolExport_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			SaveFileDialog dlg = new SaveFileDialog();
			dlg.CheckPathExists = true;
			dlg.OverwritePrompt = true;

			try
			{
				if (this.SelectedEditor == PP4Editors.PP4EditorHtml)
				{
					dlg.Filter = ResourceUtils.GetString("MULTIEDITOR_FILTER_EXPORT_HTML");
					dlg.FileName = "untitled.htm";
					if (dlg.ShowDialog(this) == DialogResult.OK)
					{
						// FileMode.Create truncates an existing file. The StreamWriter writes
						// UTF-8, and HtmlText's numeric references keep HTML exports ASCII.
						FileStream tfd = new FileStream(dlg.FileName, FileMode.Create, FileAccess.Write, FileShare.None);
						StreamWriter sw = new StreamWriter(tfd);
						// With header stripping on, HtmlText holds only the body content, so the
						// saved file can lack html and body tags.
						sw.Write(HtmlText);
						// Closing the writer also closes the stream beneath it.
						sw.Close();
						tfd.Close();
					}
				}
				else
				{
					if (EditorFormat == PP4EditorFormat.PP4EditorFormatHtmlRtf)
					{
						dlg.Filter = ResourceUtils.GetString("MULTIEDITOR_FILTER_EXPORT_RTF");
						dlg.FileName = "untitled.rtf";
						if (dlg.ShowDialog(this) == DialogResult.OK)
						{
							FileStream tfd = new FileStream(dlg.FileName, FileMode.Create, FileAccess.Write, FileShare.None);
							StreamWriter sw = new StreamWriter(tfd);
							sw.Write(RtfText);
							sw.Close();
							tfd.Close();
						}
					}
					else
					{
						dlg.Filter = ResourceUtils.GetString("MULTIEDITOR_FILTER_EXPORT_PLAIN");
						dlg.FileName = "untitled.txt";
						if (dlg.ShowDialog(this) == DialogResult.OK)
						{
							FileStream tfd = new FileStream(dlg.FileName, FileMode.Create, FileAccess.Write, FileShare.None);
							StreamWriter sw = new StreamWriter(tfd);
							sw.Write(PlainText);
							sw.Close();
							tfd.Close();
						}
					}

				}
			}
			catch (System.Exception ex)
			{
				// As in import, the error message names the chosen file.
				MessageBox.Show(this.FindForm(), ResourceUtils.GetString("MULTIEDITOR_EXPORT_ERROR", dlg.FileName, ex.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Designer layout. The tab page Name values set here are matched by SelectedEditor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MultiEditor2));
			smartToolBar1 = new Xceed.SmartUI.Controls.ToolBar.SmartToolBar(components);
			comboFont = new Xceed.SmartUI.Controls.ToolBar.ComboBoxTool();
			comboHtmlSize = new Xceed.SmartUI.Controls.ToolBar.ComboBoxTool();
			comboRtfSize = new Xceed.SmartUI.Controls.ToolBar.ComboBoxTool();
			toolColor = new Xceed.SmartUI.Controls.ToolBar.MixedTool(0);
			toolBold = new Xceed.SmartUI.Controls.ToolBar.CheckTool(1);
			toolItalic = new Xceed.SmartUI.Controls.ToolBar.CheckTool(2);
			toolUnderline = new Xceed.SmartUI.Controls.ToolBar.CheckTool(3);
			separatorTool1 = new Xceed.SmartUI.Controls.ToolBar.SeparatorTool();
			chkAlignLeft = new Xceed.SmartUI.Controls.ToolBar.CheckTool();
			chkAlignCenter = new Xceed.SmartUI.Controls.ToolBar.CheckTool();
			chkAlignRight = new Xceed.SmartUI.Controls.ToolBar.CheckTool();
			separatorTool4 = new Xceed.SmartUI.Controls.ToolBar.SeparatorTool();
			toolInsertImage = new Xceed.SmartUI.Controls.ToolBar.Tool();
			toolInsertLink = new Xceed.SmartUI.Controls.ToolBar.Tool(11);
			toolInsertField = new Xceed.SmartUI.Controls.ToolBar.MixedTool();
			toolInsertTable = new Xceed.SmartUI.Controls.ToolBar.Tool();
			separatorTool5 = new Xceed.SmartUI.Controls.ToolBar.SeparatorTool();
			toolNumbering = new Xceed.SmartUI.Controls.ToolBar.CheckTool();
			toolBullets = new Xceed.SmartUI.Controls.ToolBar.CheckTool();
			toolIndentDec = new Xceed.SmartUI.Controls.ToolBar.Tool();
			toolIndentInc = new Xceed.SmartUI.Controls.ToolBar.Tool();
			separatorTool2 = new Xceed.SmartUI.Controls.ToolBar.SeparatorTool();
			comboEditorFormat = new Xceed.SmartUI.Controls.ToolBar.ComboBoxTool();
			toolWordWrap = new Xceed.SmartUI.Controls.ToolBar.CheckTool(10);
			separatorTool3 = new Xceed.SmartUI.Controls.ToolBar.SeparatorTool();
			toolCopyTo = new Xceed.SmartUI.Controls.ToolBar.Tool();
			toolImport = new Xceed.SmartUI.Controls.ToolBar.Tool();
			toolExport = new Xceed.SmartUI.Controls.ToolBar.Tool();
			chkPreview = new Xceed.SmartUI.Controls.ToolBar.CheckTool("Preview");
			imagelistToolbar = new System.Windows.Forms.ImageList(components);
			menuClipboard = new System.Windows.Forms.ContextMenu();
			menuItemUndo = new System.Windows.Forms.MenuItem();
			menuItemSep1 = new System.Windows.Forms.MenuItem();
			menuItemCut = new System.Windows.Forms.MenuItem();
			menuItemCopy = new System.Windows.Forms.MenuItem();
			menuItemPaste = new System.Windows.Forms.MenuItem();
			menuItemDelete = new System.Windows.Forms.MenuItem();
			menuItemSep2 = new System.Windows.Forms.MenuItem();
			menuItemSelAll = new System.Windows.Forms.MenuItem();
			menuItemSep3 = new System.Windows.Forms.MenuItem();
			menuItemLeftToRight = new System.Windows.Forms.MenuItem();
			menuItemRightToLeft = new System.Windows.Forms.MenuItem();
			tcHidden = new System.Windows.Forms.TabControl();
			tabpageHtml = new System.Windows.Forms.TabPage();
			txtHtml = new HtmlEditor();
			txtHtmlSource = new System.Windows.Forms.TextBox();
			tsHtml = new Xceed.SmartUI.Controls.TabStrip.SmartTabStrip(components);
			tabHtml = new Xceed.SmartUI.Controls.TabStrip.Tab("tabHtml");
			tabHtmlSource = new Xceed.SmartUI.Controls.TabStrip.Tab("tabHtmlSource");
			tabpageRtf = new System.Windows.Forms.TabPage();
			txtRtf = new System.Windows.Forms.RichTextBox();
			tcMain = new System.Windows.Forms.TabControl();
			panelParent = new System.Windows.Forms.Panel();
			menuHtmlClipboard = new System.Windows.Forms.ContextMenuStrip(components);
			menuItemHtmlUndo = new System.Windows.Forms.ToolStripMenuItem();
			menuItemHtmlSep1 = new System.Windows.Forms.ToolStripSeparator();
			menuItemHtmlCut = new System.Windows.Forms.ToolStripMenuItem();
			menuItemHtmlCopy = new System.Windows.Forms.ToolStripMenuItem();
			menuItemHtmlPaste = new System.Windows.Forms.ToolStripMenuItem();
			menuItemHtmlDelete = new System.Windows.Forms.ToolStripMenuItem();
			menuItemHtmlSep2 = new System.Windows.Forms.ToolStripSeparator();
			menuItemHtmlSelectAll = new System.Windows.Forms.ToolStripMenuItem();
			menuItemHtmlSep3 = new System.Windows.Forms.ToolStripSeparator();
			menuItemHtmlLeftToRight = new System.Windows.Forms.ToolStripMenuItem();
			menuItemHtmlRightToLeft = new System.Windows.Forms.ToolStripMenuItem();
			((System.ComponentModel.ISupportInitialize)(smartToolBar1)).BeginInit();
			tabpageHtml.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(tsHtml)).BeginInit();
			tabpageRtf.SuspendLayout();
			tcMain.SuspendLayout();
			panelParent.SuspendLayout();
			menuHtmlClipboard.SuspendLayout();
			SuspendLayout();
			// 
			// smartToolBar1
			// 
			smartToolBar1.BackColor = System.Drawing.SystemColors.Control;
			smartToolBar1.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            comboFont,
            comboHtmlSize,
            comboRtfSize,
            toolColor,
            toolBold,
            toolItalic,
            toolUnderline,
            separatorTool1,
            chkAlignLeft,
            chkAlignCenter,
            chkAlignRight,
            separatorTool4,
            toolInsertImage,
            toolInsertLink,
            toolInsertField,
            toolInsertTable,
            separatorTool5,
            toolNumbering,
            toolBullets,
            toolIndentDec,
            toolIndentInc,
            separatorTool2,
            comboEditorFormat,
            toolWordWrap,
            separatorTool3,
            toolCopyTo,
            toolImport,
            toolExport,
            chkPreview});
			smartToolBar1.ItemsImageList = imagelistToolbar;
			smartToolBar1.Location = new System.Drawing.Point(2, 2);
			smartToolBar1.Name = "smartToolBar1";
			smartToolBar1.Size = new System.Drawing.Size(778, 53);
			smartToolBar1.TabIndex = 0;
			smartToolBar1.Text = "smartToolBar1";
			// 
			// comboFont
			// 
			comboFont.Name = "comboFont";
			comboFont.Width = 150;
			comboFont.SelectedItemChanged += new System.EventHandler(comboFont_SelectedItemChanged);
			// 
			// comboHtmlSize
			// 
			comboHtmlSize.Name = "comboHtmlSize";
			comboHtmlSize.Visible = false;
			comboHtmlSize.Width = 50;
			comboHtmlSize.SelectedItemChanged += new System.EventHandler(comboHtmlSize_SelectedItemChanged);
			// 
			// comboRtfSize
			// 
			comboRtfSize.Name = "comboRtfSize";
			comboRtfSize.Width = 50;
			comboRtfSize.SelectedItemChanged += new System.EventHandler(comboRtfSize_SelectedItemChanged);
			// 
			// toolColor
			// 
			toolColor.ImageIndex = 0;
			toolColor.Name = "toolColor";
			toolColor.Click += new Xceed.SmartUI.SmartItemClickEventHandler(toolColor_Click);
			// 
			// toolBold
			// 
			toolBold.ImageIndex = 1;
			toolBold.Name = "toolBold";
			toolBold.CheckedChanged += new System.EventHandler(toolBold_CheckedChanged);
			// 
			// toolItalic
			// 
			toolItalic.ImageIndex = 2;
			toolItalic.Name = "toolItalic";
			toolItalic.CheckedChanged += new System.EventHandler(toolItalic_CheckedChanged);
			// 
			// toolUnderline
			// 
			toolUnderline.ImageIndex = 3;
			toolUnderline.Name = "toolUnderline";
			toolUnderline.CheckedChanged += new System.EventHandler(toolUnderline_CheckedChanged);
			// 
			// separatorTool1
			// 
			separatorTool1.Name = "separatorTool1";
			// 
			// chkAlignLeft
			// 
			chkAlignLeft.Grouped = true;
			chkAlignLeft.Image = global::QuariTo.Editor.Properties.Resources.alignleft;
			chkAlignLeft.Name = "chkAlignLeft";
			chkAlignLeft.CheckedChanged += new System.EventHandler(chkAlign_CheckedChanged);
			// 
			// chkAlignCenter
			// 
			chkAlignCenter.Grouped = true;
			chkAlignCenter.Image = global::QuariTo.Editor.Properties.Resources.aligncenter;
			chkAlignCenter.Name = "chkAlignCenter";
			chkAlignCenter.CheckedChanged += new System.EventHandler(chkAlign_CheckedChanged);
			// 
			// chkAlignRight
			// 
			chkAlignRight.Grouped = true;
			chkAlignRight.Image = global::QuariTo.Editor.Properties.Resources.alignright;
			chkAlignRight.Name = "checkTool1";
			chkAlignRight.CheckedChanged += new System.EventHandler(chkAlign_CheckedChanged);
			// 
			// separatorTool4
			// 
			separatorTool4.Name = "separatorTool4";
			// 
			// toolInsertImage
			// 
			toolInsertImage.Image = ((System.Drawing.Image)(resources.GetObject("toolInsertImage.Image")));
			toolInsertImage.Name = "toolInsertImage";
			toolInsertImage.Click += new Xceed.SmartUI.SmartItemClickEventHandler(toolInsertImage_Click);
			// 
			// toolInsertLink
			// 
			toolInsertLink.ImageIndex = 11;
			toolInsertLink.Name = "toolInsertLink";
			toolInsertLink.Click += new Xceed.SmartUI.SmartItemClickEventHandler(toolInsertLink_Click);
			// 
			// toolInsertField
			// 
			toolInsertField.Image = ((System.Drawing.Image)(resources.GetObject("toolInsertField.Image")));
			toolInsertField.Name = "toolInsertField";
			toolInsertField.UseMnemonic = false;
			toolInsertField.Click += new Xceed.SmartUI.SmartItemClickEventHandler(toolInsertField_Click);
			// 
			// toolInsertTable
			// 
			toolInsertTable.Image = global::QuariTo.Editor.Properties.Resources.Table_Add;
			toolInsertTable.Name = "toolInsertTable";
			toolInsertTable.Click += new Xceed.SmartUI.SmartItemClickEventHandler(toolInsertTable_Click);
			// 
			// separatorTool5
			// 
			separatorTool5.Name = "separatorTool5";
			// 
			// toolNumbering
			// 
			toolNumbering.Image = global::QuariTo.Editor.Properties.Resources.numbering16_2;
			toolNumbering.Name = "checkTool1";
			toolNumbering.Click += new Xceed.SmartUI.SmartItemClickEventHandler(toolNumbering_Click);
			// 
			// toolBullets
			// 
			toolBullets.Image = global::QuariTo.Editor.Properties.Resources.numbering16;
			toolBullets.Name = "toolNumbering";
			toolBullets.Click += new Xceed.SmartUI.SmartItemClickEventHandler(toolBullets_Click);
			// 
			// toolIndentDec
			// 
			toolIndentDec.Image = global::QuariTo.Editor.Properties.Resources.indent_dec2_16;
			toolIndentDec.Name = "toolIndentDec";
			toolIndentDec.Click += new Xceed.SmartUI.SmartItemClickEventHandler(toolIndentDec_Click);
			// 
			// toolIndentInc
			// 
			toolIndentInc.Image = global::QuariTo.Editor.Properties.Resources.indent_inc16;
			toolIndentInc.Name = "toolIndentInc";
			toolIndentInc.Click += new Xceed.SmartUI.SmartItemClickEventHandler(toolIndentInc_Click);
			// 
			// separatorTool2
			// 
			separatorTool2.Name = "separatorTool2";
			// 
			// comboEditorFormat
			// 
			comboEditorFormat.Name = "comboEditorFormat";
			comboEditorFormat.Width = 110;
			comboEditorFormat.SelectedItemChanged += new System.EventHandler(comboEditorFormat_SelectedItemChanged);
			// 
			// toolWordWrap
			// 
			toolWordWrap.Checked = true;
			toolWordWrap.ImageIndex = 10;
			toolWordWrap.Name = "toolWordWrap";
			toolWordWrap.CheckedChanged += new System.EventHandler(toolWordWrap_CheckedChanged);
			// 
			// separatorTool3
			// 
			separatorTool3.Name = "separatorTool3";
			// 
			// toolCopyTo
			// 
			toolCopyTo.Image = ((System.Drawing.Image)(resources.GetObject("toolCopyTo.Image")));
			toolCopyTo.Name = "toolCopyTo";
			toolCopyTo.Click += new Xceed.SmartUI.SmartItemClickEventHandler(toolCopyTo_Click);
			// 
			// toolImport
			// 
			toolImport.Image = ((System.Drawing.Image)(resources.GetObject("toolImport.Image")));
			toolImport.Name = "toolImport";
			toolImport.Click += new Xceed.SmartUI.SmartItemClickEventHandler(toolImport_Click);
			// 
			// toolExport
			// 
			toolExport.Image = ((System.Drawing.Image)(resources.GetObject("toolExport.Image")));
			toolExport.Name = "toolExport";
			toolExport.Click += new Xceed.SmartUI.SmartItemClickEventHandler(toolExport_Click);
			// 
			// chkPreview
			// 
			chkPreview.Image = global::QuariTo.Editor.Properties.Resources.Symbol_Search;
			chkPreview.Name = "chkPreview";
			chkPreview.Text = "Preview";
			chkPreview.CheckedChanged += new System.EventHandler(this.chkPreview_CheckedChanged);
			// 
			// imagelistToolbar
			// 
			imagelistToolbar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagelistToolbar.ImageStream")));
			imagelistToolbar.TransparentColor = System.Drawing.Color.Magenta;
			imagelistToolbar.Images.SetKeyName(0, "");
			imagelistToolbar.Images.SetKeyName(1, "");
			imagelistToolbar.Images.SetKeyName(2, "");
			imagelistToolbar.Images.SetKeyName(3, "");
			imagelistToolbar.Images.SetKeyName(4, "");
			imagelistToolbar.Images.SetKeyName(5, "");
			imagelistToolbar.Images.SetKeyName(6, "");
			imagelistToolbar.Images.SetKeyName(7, "");
			imagelistToolbar.Images.SetKeyName(8, "");
			imagelistToolbar.Images.SetKeyName(9, "");
			imagelistToolbar.Images.SetKeyName(10, "");
			imagelistToolbar.Images.SetKeyName(11, "");
			// 
			// menuClipboard
			// 
			menuClipboard.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            menuItemUndo,
            menuItemSep1,
            menuItemCut,
            menuItemCopy,
            menuItemPaste,
            menuItemDelete,
            menuItemSep2,
            menuItemSelAll,
            menuItemSep3,
            menuItemLeftToRight,
            menuItemRightToLeft});
			menuClipboard.Popup += new System.EventHandler(menuClipboard_Popup);
			// 
			// menuItemUndo
			// 
			menuItemUndo.Index = 0;
			menuItemUndo.Text = "undo";
			menuItemUndo.Click += new System.EventHandler(this.menuItemUndo_Click);
			// 
			// menuItemSep1
			// 
			menuItemSep1.Index = 1;
			menuItemSep1.Text = "-";
			// 
			// menuItemCut
			// 
			menuItemCut.Index = 2;
			menuItemCut.Text = "cut";
			menuItemCut.Click += new System.EventHandler(this.menuItemCut_Click);
			// 
			// menuItemCopy
			// 
			menuItemCopy.Index = 3;
			menuItemCopy.Text = "copy";
			menuItemCopy.Click += new System.EventHandler(this.menuItemCopy_Click);
			// 
			// menuItemPaste
			// 
			menuItemPaste.Index = 4;
			menuItemPaste.Text = "paste";
			menuItemPaste.Click += new System.EventHandler(this.menuItemPaste_Click);
			// 
			// menuItemDelete
			// 
			menuItemDelete.Index = 5;
			menuItemDelete.Text = "delete";
			menuItemDelete.Click += new System.EventHandler(this.menuItemDelete_Click);
			// 
			// menuItemSep2
			// 
			menuItemSep2.Index = 6;
			menuItemSep2.Text = "-";
			// 
			// menuItemSelAll
			// 
			menuItemSelAll.Index = 7;
			menuItemSelAll.Text = "select all";
			menuItemSelAll.Click += new System.EventHandler(this.menuItemSelAll_Click);
			// 
			// menuItemSep3
			// 
			menuItemSep3.Index = 8;
			menuItemSep3.Text = "-";
			// 
			// menuItemLeftToRight
			// 
			menuItemLeftToRight.Index = 9;
			menuItemLeftToRight.Text = "left to right";
			menuItemLeftToRight.Click += new System.EventHandler(this.menuItemLeftToRight_Click);
			// 
			// menuItemRightToLeft
			// 
			menuItemRightToLeft.Index = 10;
			menuItemRightToLeft.Text = "right to left";
			menuItemRightToLeft.Click += new System.EventHandler(this.menuItemRightToLeft_Click);
			// 
			// tcHidden
			// 
			tcHidden.Location = new System.Drawing.Point(764, 4);
			tcHidden.Name = "tcHidden";
			tcHidden.SelectedIndex = 0;
			tcHidden.Size = new System.Drawing.Size(12, 16);
			tcHidden.TabIndex = 2;
			tcHidden.Visible = false;
			// 
			// tabpageHtml
			// 
			tabpageHtml.Controls.Add(txtHtml);
			tabpageHtml.Controls.Add(txtHtmlSource);
			tabpageHtml.Controls.Add(tsHtml);
			tabpageHtml.Location = new System.Drawing.Point(4, 22);
			tabpageHtml.Name = "tabpageHtml";
			tabpageHtml.Size = new System.Drawing.Size(770, 323);
			tabpageHtml.TabIndex = 0;
			tabpageHtml.Text = "html";
			// 
			// txtHtml
			// 
			txtHtml.ContextMenuStrip = menuHtmlClipboard;
			txtHtml.DefaultComposeSettings.BackColor = System.Drawing.Color.White;
			txtHtml.DefaultComposeSettings.DefaultFont = new System.Drawing.Font("Arial", 10F);
			txtHtml.DefaultComposeSettings.Enabled = false;
			txtHtml.DefaultComposeSettings.ForeColor = System.Drawing.Color.Black;
			txtHtml.DefaultPreamble = EncodingType.UTF8;
			txtHtml.Dock = System.Windows.Forms.DockStyle.Fill;
			txtHtml.DocumentEncoding = EncodingType.WindowsCurrent;
			txtHtml.IsDesignMode = true;
			txtHtml.Location = new System.Drawing.Point(0, 0);
			txtHtml.Name = "txtHtml";
			txtHtml.SelectionAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			txtHtml.SelectionBackColor = System.Drawing.Color.Empty;
			txtHtml.SelectionBullets = false;
			txtHtml.SelectionFont = null;
			txtHtml.SelectionForeColor = System.Drawing.Color.Empty;
			txtHtml.SelectionNumbering = false;
			txtHtml.Size = new System.Drawing.Size(770, 302);
			txtHtml.TabIndex = 3;
			txtHtml.Text = "htmlEditor1";
			txtHtml.HtmlEvent += new QuariTo.Editor.HtmlEventHandler(this.txtHtml_HtmlEvent);
			txtHtml.ReadyStateChanged += new QuariTo.Editor.ReadyStateChangedHandler(this.txtHtml_ReadyStateChanged);
			// 
			// txtHtmlSource
			// 
			txtHtmlSource.AcceptsReturn = true;
			txtHtmlSource.AcceptsTab = true;
			txtHtmlSource.BackColor = System.Drawing.SystemColors.Window;
			txtHtmlSource.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			txtHtmlSource.HideSelection = false;
			txtHtmlSource.Location = new System.Drawing.Point(669, 22);
			txtHtmlSource.MaxLength = 0;
			txtHtmlSource.Multiline = true;
			txtHtmlSource.Name = "txtHtmlSource";
			txtHtmlSource.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			txtHtmlSource.Size = new System.Drawing.Size(88, 68);
			txtHtmlSource.TabIndex = 2;
			txtHtmlSource.Visible = false;
			txtHtmlSource.KeyDown += new System.Windows.Forms.KeyEventHandler(txtHtmlSource_KeyDown);
			// 
			// tsHtml
			// 
			tsHtml.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            tabHtml,
            tabHtmlSource});
			tsHtml.Dock = System.Windows.Forms.DockStyle.Bottom;
			tsHtml.Location = new System.Drawing.Point(0, 302);
			tsHtml.Name = "tsHtml";
			tsHtml.Size = new System.Drawing.Size(770, 21);
			tsHtml.TabIndex = 1;
			tsHtml.Text = "tsHtml";
			tsHtml.SelectedItemChanged += new System.EventHandler(tsHtml_SelectedItemChanged);
			// 
			// tabHtml
			// 
			tabHtml.Name = "tabHtml";
			tabHtml.Text = "tabHtml";
			// 
			// tabHtmlSource
			// 
			tabHtmlSource.Name = "tabHtmlSource";
			tabHtmlSource.Text = "tabHtmlSource";
			// 
			// tabpageRtf
			// 
			tabpageRtf.Controls.Add(txtRtf);
			tabpageRtf.Location = new System.Drawing.Point(4, 22);
			tabpageRtf.Name = "tabpageRtf";
			tabpageRtf.Size = new System.Drawing.Size(770, 323);
			tabpageRtf.TabIndex = 1;
			tabpageRtf.Text = "rtf/plain";
			// 
			// txtRtf
			// 
			txtRtf.AcceptsTab = true;
			txtRtf.AutoWordSelection = true;
			txtRtf.ContextMenu = menuClipboard;
			txtRtf.DetectUrls = false;
			txtRtf.Dock = System.Windows.Forms.DockStyle.Fill;
			txtRtf.HideSelection = false;
			txtRtf.Location = new System.Drawing.Point(0, 0);
			txtRtf.Name = "txtRtf";
			txtRtf.Size = new System.Drawing.Size(770, 323);
			txtRtf.TabIndex = 0;
			txtRtf.Text = "";
			txtRtf.KeyDown += new System.Windows.Forms.KeyEventHandler(txtRtf_KeyDown);
			txtRtf.MouseUp += new System.Windows.Forms.MouseEventHandler(txtRtf_MouseUp);
			txtRtf.MouseDown += new System.Windows.Forms.MouseEventHandler(txtRtf_MouseDown);
			txtRtf.KeyUp += new System.Windows.Forms.KeyEventHandler(txtRtf_KeyUp);
			txtRtf.TextChanged += new System.EventHandler(txtRtf_TextChanged);
			// 
			// tcMain
			// 
			tcMain.Controls.Add(tabpageHtml);
			tcMain.Controls.Add(tabpageRtf);
			tcMain.Dock = System.Windows.Forms.DockStyle.Fill;
			tcMain.Location = new System.Drawing.Point(2, 55);
			tcMain.Name = "tcMain";
			tcMain.SelectedIndex = 0;
			tcMain.Size = new System.Drawing.Size(778, 349);
			tcMain.TabIndex = 4;
			tcMain.SelectedIndexChanged += new System.EventHandler(tcMain_SelectedIndexChanged);
			// 
			// panelParent
			// 
			panelParent.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			panelParent.Controls.Add(tcMain);
			panelParent.Controls.Add(smartToolBar1);
			panelParent.Dock = System.Windows.Forms.DockStyle.Fill;
			panelParent.Location = new System.Drawing.Point(0, 0);
			panelParent.Name = "panelParent";
			panelParent.Padding = new System.Windows.Forms.Padding(2);
			panelParent.Size = new System.Drawing.Size(784, 408);
			panelParent.TabIndex = 5;
			// 
			// menuHtmlClipboard
			// 
			menuHtmlClipboard.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            menuItemHtmlUndo,
            menuItemHtmlSep1,
            menuItemHtmlCut,
            menuItemHtmlCopy,
            menuItemHtmlPaste,
            menuItemHtmlDelete,
            menuItemHtmlSep2,
            menuItemHtmlSelectAll,
            menuItemHtmlSep3,
            menuItemHtmlLeftToRight,
            menuItemHtmlRightToLeft});
			menuHtmlClipboard.Name = "contextMenuStrip1";
			menuHtmlClipboard.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			menuHtmlClipboard.Size = new System.Drawing.Size(153, 220);
			menuHtmlClipboard.Opening += new System.ComponentModel.CancelEventHandler(this.menuHtmlClipboard_Opening);
			// 
			// menuItemHtmlUndo
			// 
			menuItemHtmlUndo.Name = "menuItemHtmlUndo";
			menuItemHtmlUndo.Size = new System.Drawing.Size(152, 22);
			menuItemHtmlUndo.Text = "undo";
			menuItemHtmlUndo.Click += new System.EventHandler(this.menuItemUndo_Click);
			// 
			// menuItemHtmlSep1
			// 
			menuItemHtmlSep1.Name = "menuItemHtmlSep1";
			menuItemHtmlSep1.Size = new System.Drawing.Size(149, 6);
			// 
			// menuItemHtmlCut
			// 
			menuItemHtmlCut.Name = "menuItemHtmlCut";
			menuItemHtmlCut.Size = new System.Drawing.Size(152, 22);
			menuItemHtmlCut.Text = "cut";
			menuItemHtmlCut.Click += new System.EventHandler(this.menuItemCut_Click);
			// 
			// menuItemHtmlCopy
			// 
			menuItemHtmlCopy.Name = "menuItemHtmlCopy";
			menuItemHtmlCopy.Size = new System.Drawing.Size(152, 22);
			menuItemHtmlCopy.Text = "copy";
			menuItemHtmlCopy.Click += new System.EventHandler(this.menuItemCopy_Click);
			// 
			// menuItemHtmlPaste
			// 
			menuItemHtmlPaste.Name = "menuItemHtmlPaste";
			menuItemHtmlPaste.Size = new System.Drawing.Size(152, 22);
			menuItemHtmlPaste.Text = "paste";
			menuItemHtmlPaste.Click += new System.EventHandler(this.menuItemPaste_Click);
			// 
			// menuItemHtmlDelete
			// 
			menuItemHtmlDelete.Name = "menuItemHtmlDelete";
			menuItemHtmlDelete.Size = new System.Drawing.Size(152, 22);
			menuItemHtmlDelete.Text = "delete";
			menuItemHtmlDelete.Click += new System.EventHandler(this.menuItemDelete_Click);
			// 
			// menuItemHtmlSep2
			// 
			menuItemHtmlSep2.Name = "menuItemHtmlSep2";
			menuItemHtmlSep2.Size = new System.Drawing.Size(149, 6);
			// 
			// menuItemHtmlSelectAll
			// 
			menuItemHtmlSelectAll.Name = "menuItemHtmlSelectAll";
			menuItemHtmlSelectAll.Size = new System.Drawing.Size(152, 22);
			menuItemHtmlSelectAll.Text = "select all";
			menuItemHtmlSelectAll.Click += new System.EventHandler(this.menuItemSelAll_Click);
			// 
			// menuItemHtmlSep3
			// 
			menuItemHtmlSep3.Name = "menuItemHtmlSep3";
			menuItemHtmlSep3.Size = new System.Drawing.Size(149, 6);
			// 
			// menuItemHtmlLeftToRight
			// 
			menuItemHtmlLeftToRight.CheckOnClick = true;
			menuItemHtmlLeftToRight.Name = "menuItemHtmlLeftToRight";
			menuItemHtmlLeftToRight.Size = new System.Drawing.Size(152, 22);
			menuItemHtmlLeftToRight.Text = "left to right";
			menuItemHtmlLeftToRight.Click += new System.EventHandler(this.menuItemLeftToRight_Click);
			// 
			// menuItemHtmlRightToLeft
			// 
			menuItemHtmlRightToLeft.CheckOnClick = true;
			menuItemHtmlRightToLeft.Name = "menuItemHtmlRightToLeft";
			menuItemHtmlRightToLeft.Size = new System.Drawing.Size(152, 22);
			menuItemHtmlRightToLeft.Text = "right to left";
			menuItemHtmlRightToLeft.Click += new System.EventHandler(this.menuItemRightToLeft_Click);
			// 
			// MultiEditor2
			// 
			BackColor = System.Drawing.SystemColors.Control;
			Controls.Add(panelParent);
			Controls.Add(tcHidden);
			Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			Name = "MultiEditor2";
			Size = new System.Drawing.Size(784, 408);
			((System.ComponentModel.ISupportInitialize)(smartToolBar1)).EndInit();
			tabpageHtml.ResumeLayout(false);
			tabpageHtml.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(tsHtml)).EndInit();
			tabpageRtf.ResumeLayout(false);
			tcMain.ResumeLayout(false);
			panelParent.ResumeLayout(false);
			menuHtmlClipboard.ResumeLayout(false);
			ResumeLayout(false);

		}

		#region "HTML Events"
		/// <summary>
		/// Raised when preview is switched on. The host may replace Html and Rtf, or set Cancel to
		/// leave preview at once.
		/// </summary>
		public event OnPreviewEventHandler OnPreviewEvent;

		/// <summary>
		/// Preview hands the host a snapshot of the content and shows whatever it sends back. The
		/// editors' Tag properties keep the pre-preview content so the else branch can put it back
		/// when the box is unchecked.
		/// </summary>
		private void chkPreview_CheckedChanged(object sender, System.EventArgs e)
		{
			if (chkPreview.Checked)
			{
				PreviewEventArgs args;

				// Take a copy of the current content so we can back it up later.
				txtRtf.Tag = txtRtf.Rtf;

				// No selected sub-view is treated as the design view, so the live document is the
				// one saved.
				switch (SelectedHtmlEditor)
				{
					case PP4HtmlEditors.PP4HtmlEditorsNone:
					case PP4HtmlEditors.PP4HtmlEditorsHtmlEdit:
						txtHtml.Tag = txtHtml.GetDocumentSource();
						// Both views get the same saved markup, so after a restore the design and
						// source views agree whichever one was active.
						txtHtmlSource.Tag = txtHtml.Tag;
						break;
					case PP4HtmlEditors.PP4HtmlEditorsHtmlSourceEdit:
						txtHtml.Tag = txtHtmlSource.Text;
						txtHtmlSource.Tag = txtHtml.Tag;
						break;
				}

				// The host receives the saved HTML, the current RTF and an empty user path.
				chkPreview.Tag = "";

				args = new PreviewEventArgs(txtHtml.Tag.ToString(), txtRtf.Rtf, chkPreview.Tag.ToString());
				// With no subscriber, args is used just as it was built.
				if (null != OnPreviewEvent)
					OnPreviewEvent(this, args);

				// The host may hand back a path in userPath; it is kept on chkPreview.Tag.
				chkPreview.Tag = args.userPath;

				if (args.Cancel)
				{
					// Unchecking raises this handler again, and that pass takes the restore branch
					// below, so a cancelled preview leaves the content as it was.
					chkPreview.Checked = false;
				}
				else
				{
					// While previewing, every editor is read-only and every tool is off, so
					// nothing can edit the host's output, which is never saved.
					txtRtf.ReadOnly = true;
					txtHtml.IsDesignMode = false;
					txtHtmlSource.ReadOnly = true;

					comboFont.Enabled = false;
					comboHtmlSize.Enabled = false;
					comboRtfSize.Enabled = false;
					toolColor.Enabled = false;
					toolBold.Enabled = false;
					toolItalic.Enabled = false;
					toolUnderline.Enabled = false;
					toolInsertField.Enabled = false;
					toolInsertImage.Enabled = false;
					toolInsertLink.Enabled = false;
					toolInsertTable.Enabled = false;
					toolNumbering.Enabled = false;
					toolBullets.Enabled = false;
					toolIndentInc.Enabled = false;
					toolIndentDec.Enabled = false;
					comboEditorFormat.Enabled = false;
					toolWordWrap.Enabled = false;
					toolCopyTo.Enabled = false;
					toolImport.Enabled = false;
					toolExport.Enabled = false;
					chkAlignLeft.Enabled = false;
					chkAlignCenter.Enabled = false;
					chkAlignRight.Enabled = false;

					// The host's output goes into all three views, so switching tabs during
					// preview keeps showing it.
					txtHtmlSource.Text = args.Html;
					txtHtml.LoadDocument(args.Html);
					txtRtf.Rtf = args.Rtf;
				}
			}
			else // restore our html docs to its previous state.
			{
				// Editing is turned back on before the saved content is loaded again.
				txtRtf.ReadOnly = false;
				txtHtml.IsDesignMode = true;
				txtHtmlSource.ReadOnly = false;
				// The content comes back from the Tags saved when preview started. The source view
				// goes through HtmlSourceText so headers and about: prefixes are stripped again.
				txtRtf.Rtf = txtRtf.Tag.ToString();
				// Loading the saved markup replaces the host's HTML. When the load completes,
				// txtHtml_ReadyStateChanged applies the text direction again.
				txtHtml.LoadDocument(txtHtml.Tag.ToString());
				HtmlSourceText = txtHtmlSource.Tag.ToString();

				// reset our toolbar
				tcMain_SelectedIndexChanged(this, new System.EventArgs());
			}

		}
		#endregion

		#region "New Tools"
		/// <summary>
		/// All three grouped alignment tools share this handler. The first checked one, in left,
		/// center, right order, decides the alignment.
		/// </summary>
		private void chkAlign_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (suspendupdate)
					return;
				if (SelectedEditor == PP4Editors.PP4EditorHtml)
				{
					if (chkAlignLeft.Checked)
						txtHtml.SelectionAlignment = System.Windows.Forms.HorizontalAlignment.Left;
					else
						if (chkAlignCenter.Checked)
						txtHtml.SelectionAlignment = System.Windows.Forms.HorizontalAlignment.Center;
					else
						if (chkAlignRight.Checked)
						txtHtml.SelectionAlignment = System.Windows.Forms.HorizontalAlignment.Right;
				}
				else
				{
					if (chkAlignLeft.Checked)
						txtRtf.SelectionAlignment = System.Windows.Forms.HorizontalAlignment.Left;
					else
						if (chkAlignCenter.Checked)
						txtRtf.SelectionAlignment = System.Windows.Forms.HorizontalAlignment.Center;
					else
						if (chkAlignRight.Checked)
						txtRtf.SelectionAlignment = System.Windows.Forms.HorizontalAlignment.Right;
				}
			}
			catch
			{
			}

		}

		private void txtHtml_HtmlEvent(object s, HtmlEventArgs e)
		{
			// Only selection and focus changes refresh the toolbar; all other document events are
			// ignored.
			if (null != e.Event && (e.Event.EventType.Equals("selectionchange") || e.Event.EventType.Equals("focusin") || e.Event.EventType.Equals("focusout")))
			{
				UpdateToolbarSelection();
			}
		}

		private void toolInsertTable_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			if (!toolInsertTable.Enabled)
				return;

			frmAddTable dlg = new frmAddTable();

			// Cancelling the dialog inserts nothing.
			if (dlg.ShowDialog(this.FindForm()) == DialogResult.OK)
			{
				StringBuilder sb = new StringBuilder();

				// Zero rows gives a table with an empty tbody.
				sb.AppendFormat("<table border=\"{0}\" cellpadding=\"0\" cellspacing=\"0\" style=\"border-collapse: collapse\" bordercolor=\"#111111\" width=\"100%\">\r\n\t<TBODY>\r\n", dlg.BorderWidth);
				for (int i = 0; i < dlg.NumberOfRows; i++)
				{
					sb.Append("\t\t<tr>\r\n");
					for (int j = 0; j < dlg.NumberOfColumns; j++)
						sb.AppendFormat("\t\t\t<td width=\"{0}%\">&nbsp;</td>\r\n", Convert.ToInt32(100 / dlg.NumberOfColumns));
					sb.Append("\t\t</tr>\r\n");
				}
				sb.Append("\t</tbody>\r\n</table>");

				// The design view gets the table pasted at its selection. The source view gets it
				// as text at the caret.
				if (SelectedHtmlEditor == PP4HtmlEditors.PP4HtmlEditorsHtmlEdit)
				{
					HtmlFocus();
					HtmlPaste(sb.ToString());
				}
				else
					txtHtmlSource.SelectedText = sb.ToString();
			}
		}

		private void toolNumbering_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			if (suspendupdate)
				return;

			if (!toolNumbering.Enabled)
				return;

			// Numbering and bullets exclude each other, so checking one clears the other.
			if (toolNumbering.Checked)
			{
				suspendupdate = true;
				toolBullets.Checked = false;
				suspendupdate = false;
			}
			if (SelectedHtmlEditor == PP4HtmlEditors.PP4HtmlEditorsHtmlEdit)
			{
				// The design view sets or clears numbering on the selection to match the tool's
				// check.
				txtHtml.SelectionNumbering = toolNumbering.Checked;
			}
			else
			{
				// In the source view, a one-item list skeleton is inserted whatever the button
				// state.
				txtHtmlSource.SelectedText = "<ol>\r\n\t<li>&nbsp;</li>\r\n</ol>";
			}

		}

		/// <summary>
		/// Mirror of toolNumbering_Click for bulleted lists. The source view gets a one-item
		/// &lt;ul&gt; skeleton.
		/// </summary>
		private void toolBullets_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			if (suspendupdate)
				return;

			if (!toolNumbering.Enabled)
				return;

			if (toolBullets.Checked)
			{
				suspendupdate = true;
				toolNumbering.Checked = false;
				suspendupdate = false;
			}
			if (SelectedHtmlEditor == PP4HtmlEditors.PP4HtmlEditorsHtmlEdit)
			{
				txtHtml.SelectionBullets = toolBullets.Checked;
			}
			else
			{
				txtHtmlSource.SelectedText = "<ul>\r\n\t<li>&nbsp;</li>\r\n</ul>";
			}
		}

		private void toolIndentInc_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			if (suspendupdate)
				return;

			if (!toolIndentInc.Enabled)
				return;

			// Indent and outdent act only in the design view; in the source view they do nothing.
			if (SelectedHtmlEditor == PP4HtmlEditors.PP4HtmlEditorsHtmlEdit)
			{
				txtHtml.Indent();
			}
		}

		private void toolIndentDec_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			if (suspendupdate)
				return;

			if (!toolIndentInc.Enabled)
				return;

			if (SelectedHtmlEditor == PP4HtmlEditors.PP4HtmlEditorsHtmlEdit)
			{
				txtHtml.Outdent();
			}
		}
		#endregion

		/// <summary>
		/// The left-to-right items in both context menus land here, and the property applies the
		/// direction to both editors.
		/// </summary>
		private void menuItemLeftToRight_Click(object sender, EventArgs e)
		{
			RightToLeftSupport = false;
		}

		private void menuItemRightToLeft_Click(object sender, EventArgs e)
		{
			RightToLeftSupport = true;
		}

		private void txtHtml_ReadyStateChanged(object sender, QuariTo.Editor.ReadyStateChangedEventArgs e)
		{
			// LoadDocument replaces the document, which loses the text direction. Assigning the
			// property to itself reruns the setter's side effects on the new document once it has
			// loaded.
			if (e.ReadyState == "complete")
				RightToLeftSupport = RightToLeftSupport;
		}

		private void menuHtmlClipboard_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			bool cando = false;

			try
			{
				switch (SelectedEditor)
				{
					case PP4Editors.PP4EditorHtml:
						if (HtmlHasSelection())
							cando = true;
						break;
					case PP4Editors.PP4EditorRtf:
						if (txtRtf.SelectedText.Length > 0)
							cando = true;
						break;
					default:
						break;
				}
			}
			catch
			{
			}

			menuItemHtmlCut.Enabled = cando;
			menuItemHtmlCopy.Enabled = cando;
			menuItemHtmlDelete.Enabled = cando;

			// These items use CheckOnClick, so their checks are set again from the real setting
			// each time the menu opens.
			menuItemHtmlRightToLeft.Checked = this.RightToLeftSupport;
			menuItemHtmlLeftToRight.Checked = !this.RightToLeftSupport;
		}
	}
}
