/*
 * Shows one or more XML records in a dialog, with a tree on the left that mirrors each record's
 * element hierarchy and a two-column grid on the right that lists the attributes of the selected
 * element. The constructor builds the tree through FillTreelist and CreateChildNodes, and each
 * tree node stores its XmlElement in its Tag. treeviewItems_SelectedItemChanged reads that Tag
 * back to refill the grid. The copy button puts the joined root XML, which the constructor stores
 * in the button's Tag, on the clipboard, while the grid's context menu copies one attribute as
 * name:value. gridItems_Resize splits the grid's width between its two columns.
 */
using System;
using System.Xml;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Management;
using System.Collections.Generic;
using System.Security.Principal;

using QuariTo.Data;
using QuariTo.Registry;
using QuariTo.Logging;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
	/// <summary>
	/// Summary description for frmDetails.
	/// </summary>
	public class frmDetails : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panelDesc;
		private System.Windows.Forms.PictureBox picCaption;
		private System.Windows.Forms.Panel panelCaption_sep1;
		private System.Windows.Forms.Panel panelCaption_sep2;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panelButtons;
		private System.Windows.Forms.Panel panelBottom_Sep1;
		private System.Windows.Forms.Panel panelBottom_Sep3;
		private System.Windows.Forms.Panel panelBottom_Sep2;
		/// <summary>
		/// Attribute grid with the columns NAME and VALUE, which the cell lookups in this class
		/// address by those exact keys. It is cleared and refilled on every tree selection.
		/// </summary>
		private Xceed.Grid.GridControl gridItems;
		private Xceed.Grid.Column colName;
		private Xceed.Grid.DataRow dataRowTemplate1;
		private Xceed.Grid.DataCell celldataRowTemplate1column11;
		private Xceed.Grid.DataCell celldataRowTemplate1column12;
		private Xceed.Grid.VisualGridElementStyle visualGridElementStyle3;
		private Xceed.Grid.VisualGridElementStyle visualGridElementStyle4;
		private Xceed.Grid.ColumnManagerRow columnManagerRow1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column11;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column12;
		private Xceed.Grid.Column colValue;
		/// <summary>
		/// Tree of element nodes built by CreateChildNodes, with one top-level node per record
		/// passed to the constructor.
		/// </summary>
		private Xceed.SmartUI.Controls.TreeView.SmartTreeView treeviewItems;
		private System.Windows.Forms.Splitter splitter1;
		/// <summary>
		/// Holds 27 images at indices 0 to 26, the range of ImageIndex values chosen in
		/// CreateChildNodes.
		/// </summary>
		private System.Windows.Forms.ImageList imageListItems;
		private System.Windows.Forms.Label lblTitleDesc;
		private System.Windows.Forms.Label lblTitle;
		private Xceed.Editors.WinPanel winPanel1;
		private Xceed.Grid.Editors.TextEditor textEditor1;
		private Xceed.Grid.Editors.TextEditor textEditor2;
		private Xceed.Editors.WinButton btnClose;
		/// <summary>
		/// Its Tag carries the clipboard text that the constructor builds and btnCopy_Click reads.
		/// </summary>
		private Xceed.Editors.WinButton btnCopy;
		private System.Windows.Forms.MenuItem menuItemCopy;
		private System.Windows.Forms.ContextMenu menuItems;
		/// <summary>
		/// Owns the tree view and the image list, which are both created with this container, so
		/// disposing it releases them.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Takes one or more XML records. Each record's root element becomes a top-level tree node,
		/// and every root's OuterXml is joined into the text that the copy button puts on the
		/// clipboard.
		/// </summary>
		public frmDetails(XmlDocument[] xmlDocs)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			FontUtils.UpdateFont(this);

			// load resources
			this.Text = ResourceUtils.GetString("FRMDETAILS_CAPTION");
			// The resource strings replace the designer placeholders such as "[PROPERTIES
			// CAPTION]" and "close". InitializeComponent must already have run so these controls
			// exist.
			this.lblTitle.Text = ResourceUtils.GetString("FRMDETAILS_TITLE");
			this.lblTitleDesc.Text = ResourceUtils.GetString("FRMDETAILS_TITLEDESC");
			this.btnClose.Text = ResourceUtils.GetString("BTN_CLOSE");
			// Only the menu item gets the BTN_COPY text. btnCopy itself shows just its image.
			this.menuItemCopy.Text = ResourceUtils.GetString("BTN_COPY");

			// add items
			if (xmlDocs != null)
			{
				// Layout is suspended while all records are added, so the tree lays out once at
				// the end.
				treeviewItems.SuspendLayout();

				// Accumulates every record's root XML across the loop.
				string s = "";
				// Each document needs a root element, because both FillTreelist and OuterXml read
				// DocumentElement.
				foreach (XmlDocument xmlDoc in xmlDocs)
				{
					FillTreelist(xmlDoc);
					// Each array entry must be non-null, since both calls on this iteration
					// dereference it.
					s += xmlDoc.DocumentElement.OuterXml;
				}

				// Ends the suspension started before the loop, so the tree lays out once for all
				// records.
				treeviewItems.ResumeLayout();

				// The roots are joined with no separator, so two records copy as
				// "<MESSAGE>…</MESSAGE><MESSAGE>…</MESSAGE>". When xmlDocs is null the Tag is
				// never set.
				btnCopy.Tag = s;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit dispose, not from the finalizer
			// path.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void btnCopy_Click(object sender, System.EventArgs e)
		{
			// Copies the joined root XML built in the constructor, not the selected node or
			// attribute.
			Clipboard.SetDataObject(this.btnCopy.Tag);
		}

		private void menuItems_Popup(object sender, System.EventArgs e)
		{
		}

		private void menuItemCopy_Click(object sender, System.EventArgs e)
		{
			// SelectionMode is One, so only the first selected row is copied, as "name:value", for
			// example "name:Default".
			if (gridItems.SelectedRows.Count > 0)
				Clipboard.SetDataObject(	((Xceed.Grid.DataRow)(gridItems.SelectedRows[0] as Xceed.Grid.DataRow)).Cells["NAME"].Value.ToString() + 
												":" + 
												((Xceed.Grid.DataRow)(gridItems.SelectedRows[0] as Xceed.Grid.DataRow)).Cells["VALUE"].Value.ToString());
		}

		/// <summary>
		/// Called once per record. Because CreateChildNodes gets a null parent here, every call
		/// adds a new top-level node.
		/// </summary>
		private void FillTreelist(XmlDocument xmlDoc)
		{
			CreateChildNodes(xmlDoc.DocumentElement, null);

			// force re-layout //
			this.gridItems.Width += 1;
		}
		/// <summary>
		/// Recursively mirrors the element into a tree node, so the tree is as deep as the XML. The
		/// node's Tag keeps the XmlElement so a selection can show its attributes.
		/// </summary>
		private void CreateChildNodes(XmlElement parentElem, Xceed.SmartUI.Controls.TreeView.Node parentNode)
		{
			// Node that represents parentElem. It becomes parentNode for the recursive calls on
			// parentElem's element children.
			Xceed.SmartUI.Controls.TreeView.Node childNode = new Xceed.SmartUI.Controls.TreeView.Node();
            
			// Element names are matched by exact, case-sensitive comparison. ImageIndex values 0
			// to 26 refer to the images in imageListItems in stored order, so reordering that list
			// changes the icons.
			switch (parentElem.Name)
			{
				case "MESSAGE":
					childNode.Text = parentElem.Name;
					childNode.ImageIndex = 0;
					break;
				case "SENDER":
				case "RECIPIENT":
					// The label adds the email attribute in parentheses, so a SENDER whose email
					// attribute is x shows as "SENDER (x)", and without the attribute it shows
					// just "SENDER".
					childNode.Text	= parentElem.Name + 
										(parentElem.Attributes["email"] == null ? "" : " (" + parentElem.Attributes["email"].Value + ")");
					childNode.ImageIndex = 1;
					break;
				case "ANTISPAM":
					childNode.Text = parentElem.Name;
					childNode.ImageIndex = 2;
					break;
				case "ANTIVIRUS":
				case "VIRUS":
					childNode.Text = parentElem.Name;
					childNode.ImageIndex = 3;
					break;
				case "NOTIFICATIONS":
				case "FOLDER_NOTIFICATIONS":
					childNode.Text = parentElem.Name;
					childNode.ImageIndex = 4;
					break;
				case "RULES":
					childNode.Text = parentElem.Name;
					childNode.ImageIndex = 5;
					break;
				case "RULE":
					// A RULE element must carry a "name" attribute. SENDER and RECIPIENT only add
					// "(email)" to the label when that attribute is present.
					childNode.Text = parentElem.Name + " (" + parentElem.Attributes["name"].Value + ")";
					// RULE uses the same image, 5, as its RULES container.
					childNode.ImageIndex = 5;
					break;
				case "AUTOREPLIES":
					childNode.Text = parentElem.Name;
					childNode.ImageIndex = 6;
					break;
				case "WHITELIST":
					childNode.Text = parentElem.Name;
					childNode.ImageIndex = 7;
					break;
				case "BLACKLIST":
					childNode.Text = parentElem.Name;
					childNode.ImageIndex = 8;
					break;
				case "SPF":
					childNode.Text = parentElem.Name;
					childNode.ImageIndex = 9;
					break;
				case "BAYESIAN":
					childNode.Text = parentElem.Name;
					childNode.ImageIndex = 10;
					break;
				case "DNSBLS":
				case "DNSBLHEADERS":
					childNode.Text = parentElem.Name;
					childNode.ImageIndex = 11;
					break;
				case "DNSBL":
					childNode.Text = parentElem.Name;
					childNode.ImageIndex = 12;
					break;
				case "SURBL":
					childNode.Text = parentElem.Name;
					childNode.ImageIndex = 13;
					break;
				case "URL":
					childNode.Text = parentElem.Name;
					childNode.ImageIndex = 14;
					break;
				case "CHARACTERICTICS":
				case "COMPONENT":
					childNode.Text = parentElem.Name;
					childNode.ImageIndex = 15;
					break;
				case "IPRANGESHEADERS":
				case "IPRANGES":
				// The three IP range element names share image 16.
				case "IPRANGE":
					childNode.Text = parentElem.Name;
					childNode.ImageIndex = 16;
					break;
				case "LANGUAGES":
				case "LANGUAGE":
					childNode.Text = parentElem.Name;
					childNode.ImageIndex = 17;
					break;
				case "FILTER":
					childNode.Text = parentElem.Name;
					childNode.ImageIndex = 18;
					break;
				case "EMAIL":
					childNode.Text = parentElem.Name;
					childNode.ImageIndex = 19;
					break;
				case "WORDPHRASE":
					childNode.Text = parentElem.Name;
					childNode.ImageIndex = 20;
					break;
				case "ATTACH":
					childNode.Text = parentElem.Name;
					childNode.ImageIndex = 21;
					break;
				case "CONDITIONS":
				case "EXCEPTIONS":
				case "CONDITION":
				case "EXCEPTION":
					childNode.Text = parentElem.Name;
					childNode.ImageIndex = 22;
					break;
				case "SEC_ACTIONS":
				case "SEC_ACTION":
				case "ACTION":
					childNode.Text = parentElem.Name;
					childNode.ImageIndex = 23;
					break;
				case "SCHEDULE":
					childNode.Text = parentElem.Name;
					childNode.ImageIndex = 24;
					break;
				case "MEMBERS":
					childNode.Text = parentElem.Name;
					childNode.ImageIndex = 25;
					break;
				case "ARCHIVE":
				case "ARCHIVING":
				case "MAILBACKUP":
					childNode.Text = parentElem.Name;
					childNode.ImageIndex = 26;
					break;
				default:
					childNode.Text = parentElem.Name;
					// Elements whose names are not listed get no icon.
					childNode.ImageIndex = -1;
					break;
			}
			
			// The selection handler casts this Tag back to XmlElement to list its attributes.
			childNode.Tag = parentElem;

			if (parentNode == null)
			{
				// Root nodes are added to the tree itself and keep their default expansion state.
				treeviewItems.Items.Add(childNode);
			}
			else
			{
				// Only the roots are added to the tree directly. Nested nodes start collapsed.
				parentNode.Items.Add(childNode);
				childNode.Expanded = false;
			}
			
			// ChildNodes includes non-element nodes such as text, CDATA, comments and whitespace,
			// so every child goes through the type test below.
			foreach (object child in parentElem.ChildNodes)
			{
				if (child is XmlElement)
					CreateChildNodes(child as XmlElement, childNode);
				else
				{
					// A non-element child becomes a leaf labelled with its InnerText. Its Tag
					// stays null, so selecting it leaves the grid empty.
					Xceed.SmartUI.Controls.TreeView.Node tmp = new Xceed.SmartUI.Controls.TreeView.Node();
					tmp.Index = -1;
					tmp.Text = (child as XmlNode).InnerText;
					childNode.Items.Add(tmp);
				}
			}
		}

		private void treeviewItems_SelectedItemChanged(object sender, System.EventArgs e)
		{
			// The grid is cleared first, so an empty selection or a text leaf shows no rows
			// instead of the previous element's attributes.
			this.gridItems.DataRows.Clear();
			
			// Both checks are needed: nothing may be selected, and text leaves carry no Tag.
			if ((this.treeviewItems.SelectedItem != null) && (this.treeviewItems.SelectedItem.Tag != null))
			{
				// The cast holds because CreateChildNodes sets Tag only to XmlElement values.
				XmlElement xmlNode = (XmlElement)(this.treeviewItems.SelectedItem.Tag);

				// The rows appear sorted by NAME ascending, because colName is the grid's sorted
				// column, not in the XML attribute order.
				foreach (XmlAttribute xmlAttrib in xmlNode.Attributes)
				{
					// Each row is created from dataRowTemplate1 by AddNew and committed by EndEdit
					// once both cells are set.
					Xceed.Grid.DataRow newDataRow = this.gridItems.DataRows.AddNew();
					newDataRow.Cells["NAME"].Value = xmlAttrib.Name;
					newDataRow.Cells["VALUE"].Value = xmlAttrib.Value;
					newDataRow.EndEdit();
				}
			}

			// Scrolls back to the top, so a short attribute list is not shown from a position left
			// by a longer previous list.
			this.gridItems.Scroll(Xceed.Grid.ScrollDirection.Top);
		}

		private void gridItems_Resize(object sender, System.EventArgs e)
		{
			// Any exception while setting the widths is ignored, so a resize never stops on it.
			try
			{
				// The client width minus 25 is split evenly, so 437 gives 412 and each column gets
				// 206.
				int sumWidths = (this.gridItems.ClientSize.Width) - 25;
				// Integer division drops any odd pixel, so a client width of 438 gives 413 and
				// each column gets 206, 412 in total.
				this.colName.Width	= sumWidths/2;
				this.colValue.Width	= sumWidths/2;
			}
			catch
			{
			}
		}
		
		#region Windows Form Designer generated code
		/// <summary>
		/// This method is required for Windows Form Designer support.
		/// Do not change the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDetails));
			this.panelDesc = new System.Windows.Forms.Panel();
			this.lblTitleDesc = new System.Windows.Forms.Label();
			this.lblTitle = new System.Windows.Forms.Label();
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.panelCaption_sep1 = new System.Windows.Forms.Panel();
			this.panelCaption_sep2 = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.winPanel1 = new Xceed.Editors.WinPanel();
			this.gridItems = new Xceed.Grid.GridControl();
			this.colName = new Xceed.Grid.Column();
			this.colValue = new Xceed.Grid.Column();
			this.menuItems = new System.Windows.Forms.ContextMenu();
			this.menuItemCopy = new System.Windows.Forms.MenuItem();
			this.dataRowTemplate1 = new Xceed.Grid.DataRow();
			this.celldataRowTemplate1column11 = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1column12 = new Xceed.Grid.DataCell();
			this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
			this.cellcolumnManagerRow1column11 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1column12 = new Xceed.Grid.ColumnManagerCell();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.treeviewItems = new Xceed.SmartUI.Controls.TreeView.SmartTreeView(this.components);
			this.panelButtons = new System.Windows.Forms.Panel();
			this.btnCopy = new Xceed.Editors.WinButton();
			this.btnClose = new Xceed.Editors.WinButton();
			this.panelBottom_Sep1 = new System.Windows.Forms.Panel();
			this.panelBottom_Sep3 = new System.Windows.Forms.Panel();
			this.panelBottom_Sep2 = new System.Windows.Forms.Panel();
			this.imageListItems = new System.Windows.Forms.ImageList(this.components);
			this.visualGridElementStyle3 = new Xceed.Grid.VisualGridElementStyle();
			this.visualGridElementStyle4 = new Xceed.Grid.VisualGridElementStyle();
			this.textEditor1 = new Xceed.Grid.Editors.TextEditor();
			this.textEditor2 = new Xceed.Grid.Editors.TextEditor();
			this.panelDesc.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
			this.panel1.SuspendLayout();
			this.winPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridItems)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.treeviewItems)).BeginInit();
			this.panelButtons.SuspendLayout();
			this.panelBottom_Sep1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).BeginInit();
			this.SuspendLayout();
			// 
			// panelDesc
			// 
			this.panelDesc.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(15)), ((System.Byte)(48)), ((System.Byte)(99)));
			this.panelDesc.Controls.Add(this.lblTitleDesc);
			this.panelDesc.Controls.Add(this.lblTitle);
			this.panelDesc.Controls.Add(this.picCaption);
			this.panelDesc.Controls.Add(this.panelCaption_sep1);
			this.panelDesc.Controls.Add(this.panelCaption_sep2);
			this.panelDesc.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelDesc.Location = new System.Drawing.Point(0, 0);
			this.panelDesc.Name = "panelDesc";
			this.panelDesc.Size = new System.Drawing.Size(708, 40);

			this.panelDesc.TabIndex = 6;
			// 
			// lblTitleDesc
			// 
			this.lblTitleDesc.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitleDesc.ForeColor = System.Drawing.Color.White;
			this.lblTitleDesc.Location = new System.Drawing.Point(40, 20);
			this.lblTitleDesc.Name = "lblTitleDesc";
			this.lblTitleDesc.Size = new System.Drawing.Size(668, 16);
			this.lblTitleDesc.TabIndex = 38;
			this.lblTitleDesc.Text = "[description]";
			// 
			// lblTitle
			// 
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;

			this.lblTitle.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitle.ForeColor = System.Drawing.Color.White;
			this.lblTitle.Location = new System.Drawing.Point(40, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(668, 20);

			this.lblTitle.TabIndex = 39;
			this.lblTitle.Text = "[PROPERTIES CAPTION]";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblTitle.UseMnemonic = false;
			// 
			// picCaption
			// 
			this.picCaption.Dock = System.Windows.Forms.DockStyle.Left;
			this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point(0, 0);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(40, 38);
			this.picCaption.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.picCaption.TabIndex = 0;
			this.picCaption.TabStop = false;
			// 
			// panelCaption_sep1
			// 
			this.panelCaption_sep1.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panelCaption_sep1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelCaption_sep1.Location = new System.Drawing.Point(0, 38);
			this.panelCaption_sep1.Name = "panelCaption_sep1";
			this.panelCaption_sep1.Size = new System.Drawing.Size(708, 1);
			this.panelCaption_sep1.TabIndex = 2;
			// 
			// panelCaption_sep2
			// 
			this.panelCaption_sep2.BackColor = System.Drawing.Color.White;
			this.panelCaption_sep2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelCaption_sep2.Location = new System.Drawing.Point(0, 39);
			this.panelCaption_sep2.Name = "panelCaption_sep2";
			this.panelCaption_sep2.Size = new System.Drawing.Size(708, 1);
			this.panelCaption_sep2.TabIndex = 3;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.winPanel1);
			this.panel1.Controls.Add(this.splitter1);
			this.panel1.Controls.Add(this.treeviewItems);
			this.panel1.Controls.Add(this.panelButtons);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 40);
			this.panel1.Name = "panel1";
			this.panel1.Padding = new System.Windows.Forms.Padding(5, 5, 5, 0);
			this.panel1.Size = new System.Drawing.Size(708, 418);
			this.panel1.TabIndex = 7;
			// 
			// winPanel1
			// 
			this.winPanel1.BorderStyle = Xceed.Editors.EnhancedBorderStyle.Sunken3D;
			this.winPanel1.Controls.Add(this.gridItems);
			this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.winPanel1.Location = new System.Drawing.Point(264, 5);
			this.winPanel1.Name = "winPanel1";
			this.winPanel1.Size = new System.Drawing.Size(439, 385);
			this.winPanel1.TabIndex = 62;
			this.winPanel1.UIStyle = Xceed.UI.UIStyle.Express;
			// 
			// gridItems
			// 
			this.gridItems.AllowCellNavigation = false;
			this.gridItems.WordWrap = false;
			this.gridItems.Trimming = System.Drawing.StringTrimming.None;
			this.gridItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.gridItems.Columns.Add(this.colName);
			this.gridItems.Columns.Add(this.colValue);
			this.gridItems.ContextMenu = this.menuItems;
			this.gridItems.DataRowTemplate = this.dataRowTemplate1;
			this.gridItems.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridItems.FixedColumnSplitter.Visible = false;
			this.gridItems.FixedHeaderRows.Add(this.columnManagerRow1);
			this.gridItems.GridLineBackColor = System.Drawing.Color.Transparent;
			this.gridItems.GridLineColor = System.Drawing.Color.Transparent;
			this.gridItems.HideSelection = true;
			this.gridItems.Location = new System.Drawing.Point(0, 0);
			this.gridItems.Name = "gridItems";
			this.gridItems.RowSelectorPane.Visible = false;
			this.gridItems.SelectionMode = System.Windows.Forms.SelectionMode.One;
			this.gridItems.ShowFocusRectangle = false;
			this.gridItems.Size = new System.Drawing.Size(437, 383);
			this.gridItems.SortedColumns.AddRange(new Xceed.Grid.Column[] {
																			  this.colName});
			this.gridItems.TabIndex = 59;
			this.gridItems.UIStyle = Xceed.UI.UIStyle.Express;
			this.gridItems.Resize += new System.EventHandler(this.gridItems_Resize);
			// 
			// colName
			// 
			this.colName.FormatSpecifier = "";
			this.colName.SortDirection = Xceed.Grid.SortDirection.Ascending;
			this.colName.VisibleIndex = 0;
			this.colName.Width = 150;
			this.colName.Initialize("NAME", typeof(string));
			// 
			// colValue
			// 
			this.colValue.SortDirection = Xceed.Grid.SortDirection.None;
			this.colValue.VisibleIndex = 1;
			this.colValue.Width = 150;
			this.colValue.Initialize("VALUE", typeof(string));
			// 
			// menuItems
			// 
			this.menuItems.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItemCopy});
			this.menuItems.Popup += new System.EventHandler(this.menuItems_Popup);
			// 
			// menuItemCopy
			// 
			this.menuItemCopy.Index = 0;
			this.menuItemCopy.Text = "Copy";
			this.menuItemCopy.Click += new System.EventHandler(this.menuItemCopy_Click);
			// 
			// dataRowTemplate1
			// 
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column11);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column12);
			this.dataRowTemplate1.Height = 17;
			// 
			// celldataRowTemplate1column11
			// 
			this.celldataRowTemplate1column11.Initialize("NAME");
			// 
			// celldataRowTemplate1column12
			// 
			this.celldataRowTemplate1column12.Initialize("VALUE");
			// 
			// columnManagerRow1
			// 
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column11);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column12);
			this.columnManagerRow1.Height = 16;
			// 
			// cellcolumnManagerRow1column11
			// 
			this.cellcolumnManagerRow1column11.Initialize("NAME");
			// 
			// cellcolumnManagerRow1column12
			// 
			this.cellcolumnManagerRow1column12.Initialize("VALUE");
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(260, 5);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(4, 385);
			this.splitter1.TabIndex = 61;
			this.splitter1.TabStop = false;
			// 
			// treeviewItems
			// 
			this.treeviewItems.Dock = System.Windows.Forms.DockStyle.Left;
			this.treeviewItems.Location = new System.Drawing.Point(5, 5);
			this.treeviewItems.Name = "treeviewItems";
			this.treeviewItems.Size = new System.Drawing.Size(255, 385);
			this.treeviewItems.TabIndex = 60;
			this.treeviewItems.Text = "treeviewItems";
			this.treeviewItems.SelectedItemChanged += new System.EventHandler(this.treeviewItems_SelectedItemChanged);
			// 
			// panelButtons
			// 
			this.panelButtons.Controls.Add(this.btnCopy);
			this.panelButtons.Controls.Add(this.btnClose);
			this.panelButtons.Controls.Add(this.panelBottom_Sep1);
			this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelButtons.Location = new System.Drawing.Point(5, 390);
			this.panelButtons.Name = "panelButtons";
			this.panelButtons.Size = new System.Drawing.Size(698, 28);
			this.panelButtons.TabIndex = 4;
			// 
			// btnCopy
			// 
			this.btnCopy.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnCopy.Image = ((System.Drawing.Image)(resources.GetObject("btnCopy.Image")));
			this.btnCopy.Location = new System.Drawing.Point(0, 4);
			this.btnCopy.Name = "btnCopy";
			this.btnCopy.Size = new System.Drawing.Size(28, 24);
			this.btnCopy.TabIndex = 12;
			this.btnCopy.UIStyle = Xceed.UI.UIStyle.Express;
			this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnClose.Location = new System.Drawing.Point(598, 4);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(100, 24);
			this.btnClose.TabIndex = 11;
			this.btnClose.Text = "close";
			this.btnClose.UIStyle = Xceed.UI.UIStyle.Express;
			// 
			// panelBottom_Sep1
			// 
			this.panelBottom_Sep1.Controls.Add(this.panelBottom_Sep3);
			this.panelBottom_Sep1.Controls.Add(this.panelBottom_Sep2);
			this.panelBottom_Sep1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelBottom_Sep1.Location = new System.Drawing.Point(0, 0);
			this.panelBottom_Sep1.Name = "panelBottom_Sep1";
			this.panelBottom_Sep1.Size = new System.Drawing.Size(698, 4);
			this.panelBottom_Sep1.TabIndex = 4;
			// 
			// panelBottom_Sep3
			// 
			this.panelBottom_Sep3.BackColor = System.Drawing.Color.White;
			this.panelBottom_Sep3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelBottom_Sep3.Location = new System.Drawing.Point(0, 1);
			this.panelBottom_Sep3.Name = "panelBottom_Sep3";
			this.panelBottom_Sep3.Size = new System.Drawing.Size(698, 1);
			this.panelBottom_Sep3.TabIndex = 1;
			// 
			// panelBottom_Sep2
			// 
			this.panelBottom_Sep2.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panelBottom_Sep2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelBottom_Sep2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelBottom_Sep2.Location = new System.Drawing.Point(0, 0);
			this.panelBottom_Sep2.Name = "panelBottom_Sep2";
			this.panelBottom_Sep2.Size = new System.Drawing.Size(698, 1);
			this.panelBottom_Sep2.TabIndex = 0;
			// 
			// imageListItems
			// 
			this.imageListItems.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListItems.ImageStream")));
			this.imageListItems.TransparentColor = System.Drawing.Color.Magenta;
			this.imageListItems.Images.SetKeyName(0, "");
			this.imageListItems.Images.SetKeyName(1, "");
			this.imageListItems.Images.SetKeyName(2, "");
			this.imageListItems.Images.SetKeyName(3, "");
			this.imageListItems.Images.SetKeyName(4, "");
			this.imageListItems.Images.SetKeyName(5, "");
			this.imageListItems.Images.SetKeyName(6, "");
			this.imageListItems.Images.SetKeyName(7, "");
			this.imageListItems.Images.SetKeyName(8, "");
			this.imageListItems.Images.SetKeyName(9, "");
			this.imageListItems.Images.SetKeyName(10, "");
			this.imageListItems.Images.SetKeyName(11, "");
			this.imageListItems.Images.SetKeyName(12, "");
			this.imageListItems.Images.SetKeyName(13, "");
			this.imageListItems.Images.SetKeyName(14, "");
			this.imageListItems.Images.SetKeyName(15, "");
			this.imageListItems.Images.SetKeyName(16, "");
			this.imageListItems.Images.SetKeyName(17, "");
			this.imageListItems.Images.SetKeyName(18, "");
			this.imageListItems.Images.SetKeyName(19, "");
			this.imageListItems.Images.SetKeyName(20, "");
			this.imageListItems.Images.SetKeyName(21, "");
			this.imageListItems.Images.SetKeyName(22, "");
			this.imageListItems.Images.SetKeyName(23, "");
			this.imageListItems.Images.SetKeyName(24, "");
			this.imageListItems.Images.SetKeyName(25, "");
			this.imageListItems.Images.SetKeyName(26, "");
			// 
			// visualGridElementStyle3
			// 
			this.visualGridElementStyle3.BackColor = System.Drawing.Color.White;
			// 
			// visualGridElementStyle4
			// 
			this.visualGridElementStyle4.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
			// 
			// textEditor1
			// 
			this.textEditor1.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			this.textEditor1.TemplateControl.Controls.Add(this.textEditor1.TemplateControl.TextBoxArea);
			this.textEditor1.TemplateControl.DropDownButton = null;
			this.textEditor1.TemplateControl.Location = new System.Drawing.Point(0, 0);
			this.textEditor1.TemplateControl.Name = "";
			this.textEditor1.TemplateControl.TabIndex = 0;
			this.textEditor1.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			// 
			// textEditor2
			// 
			this.textEditor2.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			this.textEditor2.TemplateControl.Controls.Add(this.textEditor2.TemplateControl.TextBoxArea);
			this.textEditor2.TemplateControl.DropDownButton = null;
			this.textEditor2.TemplateControl.Location = new System.Drawing.Point(0, 0);
			this.textEditor2.TemplateControl.Name = "";
			this.textEditor2.TemplateControl.TabIndex = 0;
			this.textEditor2.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			// 
			// frmDetails
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(708, 473);
			this.ControlBox = false;
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panelDesc);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(500, 400);
			this.Name = "frmDetails";
			this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 15);
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "details";
			this.panelDesc.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
			this.panel1.ResumeLayout(false);
			this.winPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridItems)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.treeviewItems)).EndInit();
			this.panelButtons.ResumeLayout(false);
			this.panelBottom_Sep1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}	
}
