/*
 * Shows every mail rule in a read-only grid ordered by a hidden SORT column, and lets the user
 * change that order with four move buttons before it is written back. The constructor only
 * localizes and lays out the form. FillList, which the constructor does not call, reads the rules
 * from a TableRule, adds one row per rule with its IRule in the row's Tag, and sorts ascending.
 * The move handlers never reorder rows directly: they exchange SORT values between rows, using
 * FindSortRow to find the neighbouring value, and the grid's sort then places the rows. OK writes
 * each row's SORT, offset by 500, into its rule's OrderId and updates every rule through a new
 * TableRule, while the window size is restored on construction and saved on dispose.
 */
#region Using
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using Xceed.Grid;
using Xceed.Utils.Collections;
#endregion

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// Dialog with no control box, where Enter and Escape act on OK and Cancel through the
	/// AcceptButton and CancelButton set in InitializeComponent.
	/// </summary>
	public class frmRuleOrder : System.Windows.Forms.Form
	{
		#region Private Fields
		private System.Windows.Forms.Panel panelClient;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panelDesc;
		private System.Windows.Forms.PictureBox picCaption;
		private System.Windows.Forms.Panel panelCaption_sep2;
		private System.Windows.Forms.Panel panelCaption_sep1;
		private Xceed.Grid.ColumnManagerRow columnManagerRow1;
		private Xceed.Grid.DataRow dataRowTemplate1;
		private Xceed.Grid.Column colImage;
		public System.Windows.Forms.Panel panelUCClient;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column1;
		private Xceed.Grid.DataCell celldataRowTemplate1column1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column11;
		private Xceed.Grid.DataCell celldataRowTemplate1column11;
		/// <summary>
		/// Hidden int column that is the grid's only sorted column, so changing a row's SORT value
		/// is what moves that row on screen.
		/// </summary>
		private Xceed.Grid.Column colSort;
		private Xceed.Grid.Column colName;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column12;
		private Xceed.Grid.DataCell celldataRowTemplate1column12;
		private Xceed.Grid.Column colDesc;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column13;
		private Xceed.Grid.DataCell celldataRowTemplate1column13;
		private Xceed.Grid.GridControl gridItems;
		private System.Windows.Forms.Panel panelUpDown;
		private System.Windows.Forms.Panel panel1;
		private Xceed.Grid.Column colProcessNext;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column14;
		private Xceed.Grid.DataCell celldataRowTemplate1column14;
		/// <summary>
		/// Holds five images: indices 0 to 3 are the status icons FillList puts in IMAGE, and index
		/// 4 is the one it puts in NEXT.
		/// </summary>
		private System.Windows.Forms.ImageList imagelistItems;
		private System.Windows.Forms.Panel panel2;
		private Xceed.Grid.Column colType;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column15;
		private Xceed.Grid.DataCell celldataRowTemplate1column15;
		private Xceed.Editors.WinPanel panelButtons;
		private Xceed.Editors.WinButton btnOK;
		private System.Windows.Forms.Panel panelButtonsSep1;
		private Xceed.Editors.WinButton btnCancel;
		private Xceed.Editors.WinButton btnHelp;
		private Xceed.Editors.WinPanel panelButtonsTop1;
		private System.Windows.Forms.Panel panelButtonsTop2;
		private Xceed.Editors.WinButton btnUp;
		private Xceed.Editors.WinButton btnDown;
		private Xceed.Editors.WinButton btnTop;
		private Xceed.Editors.WinButton btnBottom;
        private Xceed.Editors.WinPanel winPanel1;
		private Xceed.Grid.Editors.NumericEditor numericEditor1;
		private Xceed.Grid.Viewers.NumericViewer numericViewer1;
		private Xceed.Grid.Editors.NumericEditor numericEditor2;
		private Xceed.Grid.Viewers.NumericViewer numericViewer2;
		private Xceed.Grid.Editors.TextEditor textEditor1;
		private Xceed.Grid.Editors.TextEditor textEditor2;
		private Xceed.Grid.Editors.NumericEditor numericEditor3;
		private Xceed.Grid.Viewers.NumericViewer numericViewer3;
		private Xceed.Grid.Editors.TextEditor textEditor3;
		private System.Windows.Forms.Label lblTitleDesc;
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.ToolTip toolTip;
        /// <summary>
        /// Set once in the constructor and used by FillList and btnOK_Click for the rule table, the
        /// licence checks and the updating user, so both need it to be non-null.
        /// </summary>
        private IAlbeNixEmailInstallation _installation;
		#endregion

		#region Construction
		/// <summary>
		/// Only prepares the form, so the grid stays empty until FillList is called.
		/// </summary>
		public frmRuleOrder(IAlbeNixEmailInstallation installation)
		{
			// Required for Windows Form Designer support
            // This call is required by the Windows Form Designer.
            InitializeComponent();
			// The font is updated after InitializeComponent, so it applies to controls that
			// already exist.
			FontUtils.UpdateFont(this);

            _installation = installation;

            // Each designer placeholder text is replaced here with a resource string before the
            // form is shown.
            Text        = ResourceUtils.GetString("PP4_RULES_TASKPAD_FRMRULEOPRDER_CAPTION");
			lblTitle.Text = ResourceUtils.GetString("PP4_RULES_TASKPAD_FRMRULEOPRDER_TITLE");
			lblTitleDesc.Text = ResourceUtils.GetString("PP4_RULES_TASKPAD_FRMRULEOPRDER_TITLEDESC");

			// Load Control Size
			LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

			//Init Grid
			colImage.CellViewer	= new XceedImageViewer(imagelistItems);
			colName.Title		= ResourceUtils.GetString("PP4_RULES_TASKPAD_FRMRULEOPRDER_COLNAME");
			colType.Title		= ResourceUtils.GetString("PP4_RULES_TASKPAD_FRMRULEOPRDER_COLTYPE");
			colDesc.Title		= ResourceUtils.GetString("PP4_RULES_TASKPAD_FRMRULEOPRDER_COLDESC");
			// NEXT shares the image list with IMAGE, so its int value is drawn as the image at
			// that index instead of as a number.
			colProcessNext.CellViewer = new XceedImageViewer(imagelistItems);
			colProcessNext.Title = ResourceUtils.GetString("PP4_RULES_TASKPAD_FRMRULEOPRDER_COLPROCESSNEXT");

			btnOK.Text		= ResourceUtils.GetString("BTN_OK");
			btnCancel.Text	= ResourceUtils.GetString("BTN_CANCEL");
			btnHelp.Text	= ResourceUtils.GetString("BTN_HELP");

			// The move buttons carry only images from the designer, so these tooltips are their
			// only text.
			toolTip.SetToolTip(btnTop,		ResourceUtils.GetString("PP4_RULES_TASKPAD_FRMRULEOPRDER_TOOLTIP_MOVETOTOP"));
			toolTip.SetToolTip(btnUp,		ResourceUtils.GetString("PP4_RULES_TASKPAD_FRMRULEOPRDER_TOOLTIP_MOVEUP"));
			toolTip.SetToolTip(btnBottom,	ResourceUtils.GetString("PP4_RULES_TASKPAD_FRMRULEOPRDER_TOOLTIP_MOVETOBOTTOM"));
			toolTip.SetToolTip(btnDown,		ResourceUtils.GetString("PP4_RULES_TASKPAD_FRMRULEOPRDER_TOOLTIP_MOVEDOWN"));
		}

		#endregion

		#region Destruction
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// The size is saved before base.Dispose, while the form still has its final size.
				// LoadControlSize in the constructor reads it back.
				LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

				if(components != null)
				{
					components.Dispose();
				}
			}
			// Runs for both disposing and finalizing calls, while the size save and container
			// disposal happen only when disposing.
			base.Dispose( disposing );
		}
		#endregion

		#region btn Event Handler

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// A new TableRule is opened here because the one FillList read from was disposed when
			// FillList returned, yet the IRule objects it produced are still used through the row
			// Tags.
			using(TableRule tableRule = new TableRule(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
			{
				foreach(DataRow row in this.gridItems.DataRows)
				{
					IRule rule = (IRule) row.Tag;
					// Every row is written back, hidden ones included, with its SORT value offset
					// by 500. For example, SORT 3 is stored as OrderId 503. The IRule in Tag is
					// the object FillList attached to the row.
					rule.OrderId = (int) row.Cells["SORT"].Value + 500;
					// Each rule is updated one at a time, all through the same TableRule, which is
					// disposed once the loop ends.
					tableRule.UpdateRule(_installation.User, rule);
				}
			}
		}

		/// <summary>
		/// All four move buttons depend on a single rule being selected, since SelectionMode allows
		/// one row.
		/// </summary>
		private void gridItems_SelectedRowsChanged(object sender, System.EventArgs e)
		{
			this.btnTop.Enabled		= this.gridItems.SelectedRows.Count > 0;
			this.btnUp.Enabled		= this.gridItems.SelectedRows.Count > 0;
			this.btnDown.Enabled	= this.gridItems.SelectedRows.Count > 0;
			this.btnBottom.Enabled	= this.gridItems.SelectedRows.Count > 0;
		}

		private void btnUp_Click(object sender, System.EventArgs e)
		{
			if(this.gridItems.SelectedRows.Count > 0)
			{   
				// SelectionMode is One, so index 0 is the only selected row.
				Xceed.Grid.DataRow row = (Xceed.Grid.DataRow) this.gridItems.SelectedRows[0];
				// Swaps SORT values with the nearest smaller value. Nothing happens if the row
				// already holds the smallest one.
				Xceed.Grid.DataRow rowNew = this.FindSortRow(Convert.ToInt32(row.Cells["SORT"].Value), true);

				if(rowNew != null)
				{
					// Only the two SORT values trade places, so the set of values stays the same
					// and no duplicates appear.
					object curSort = rowNew.Cells["SORT"].Value;
					rowNew.Cells["SORT"].Value = row.Cells["SORT"].Value;
					row.Cells["SORT"].Value = curSort;

					// The grid sorts on SORT, so the changed value moves the row and can take it
					// out of view, and BringIntoView scrolls to its new place.
					row.BringIntoView();
					// The row stays current after the swap, so repeated clicks keep moving the
					// same rule.
					this.gridItems.CurrentRow = row;
				}
			}
		}

		private void btnDown_Click(object sender, System.EventArgs e)
		{
			if(this.gridItems.SelectedRows.Count > 0)
			{   
				Xceed.Grid.DataRow row = (Xceed.Grid.DataRow) this.gridItems.SelectedRows[0];
				// Swaps SORT values with the nearest larger value. Nothing happens if the row
				// already holds the largest one.
				Xceed.Grid.DataRow rowNew = this.FindSortRow(Convert.ToInt32(row.Cells["SORT"].Value), false);

				if(rowNew != null)
				{
					object curSort = rowNew.Cells["SORT"].Value;
					rowNew.Cells["SORT"].Value = row.Cells["SORT"].Value;
					row.Cells["SORT"].Value = curSort;

					row.BringIntoView();
					this.gridItems.CurrentRow = row;
				}
			}
		}

		private void btnTop_Click(object sender, System.EventArgs e)
		{
			if(this.gridItems.SelectedRows.Count > 0)
			{   
				Xceed.Grid.DataRow row = (Xceed.Grid.DataRow) this.gridItems.SelectedRows[0];
				// This check before the loop leaves the row and the view untouched when the row
				// already holds the smallest value.
				Xceed.Grid.DataRow rowNew = this.FindSortRow(Convert.ToInt32(row.Cells["SORT"].Value), true);

				if(rowNew != null)
				{
					// Each pass swaps SORT values with the next smaller neighbour until none is
					// left, so the row ends up with the smallest value and every row it passed
					// moves one step. For example, selecting 30 among 10, 20 and 30 leaves it at
					// 10, and the others become 20 and 30.
					do
					{
						object curSort			= rowNew.Cells["SORT"].Value;
						// The neighbour takes the selected row's old, larger value, so on each
						// pass it moves one place down the list.
						rowNew.Cells["SORT"].Value = row.Cells["SORT"].Value;

						// The selected row's new value is set inside BeginEdit/EndEdit so it is
						// committed before FindSortRow reads it on the next pass.
						row.BeginEdit();
						row.Cells["SORT"].Value = curSort;
						row.EndEdit();

						// The search starts again from the row's new value, so the loop ends once
						// it holds the minimum.
						rowNew	= this.FindSortRow(Convert.ToInt32(row.Cells["SORT"].Value), true);
					}
					while(rowNew != null);

					row.BringIntoView();
					this.gridItems.CurrentRow = row;
				}
			}
		}

		private void btnBottom_Click(object sender, System.EventArgs e)
		{
			if(this.gridItems.SelectedRows.Count > 0)
			{   
				Xceed.Grid.DataRow row = (Xceed.Grid.DataRow) this.gridItems.SelectedRows[0];
				Xceed.Grid.DataRow rowNew = this.FindSortRow(Convert.ToInt32(row.Cells["SORT"].Value), false);

				if(rowNew != null)
				{
					// This mirrors btnTop_Click but goes toward larger values, so the row ends up
					// holding the largest SORT value.
					do
					{
						object curSort			= rowNew.Cells["SORT"].Value;
						// Here the neighbour takes the smaller value instead, so it moves one
						// place up the list on each pass.
						rowNew.Cells["SORT"].Value = row.Cells["SORT"].Value;

						row.BeginEdit();
						row.Cells["SORT"].Value = curSort;
						row.EndEdit();

						rowNew	= this.FindSortRow(Convert.ToInt32(row.Cells["SORT"].Value), false);

					}
					while(rowNew != null);

					row.BringIntoView();
					this.gridItems.CurrentRow = row;
				}
			}
		}

		private void btnHelp_Click(object sender, System.EventArgs e)
		{
			HelpUtils.ShowHelp(this, "RuleOrder.htm");
        }
		#endregion

		#region Util

		/// <summary>
		/// Adds one row per rule, whatever its type. Rules the licence does not cover are hidden
		/// but kept in the grid, so they still take part in reordering and saving. A type that is
		/// not handled in the switch gets no TYPE text and stays visible.
		/// </summary>
		public void FillList()
		{
			// The using block disposes the TableRule before the rows are sorted, while the IRule
			// objects it returned stay referenced from the row Tags for btnOK_Click.
			using(TableRule tableRule = new TableRule(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
			{
				foreach (IRule rule in tableRule.Rules)
				{
					// The row is created before the switch so the licence checks can hide it.
					// Nothing clears DataRows first, so a second FillList call adds a second row
					// per rule.
					Xceed.Grid.DataRow row = this.gridItems.DataRows.AddNew();

					switch(rule.Type)
					{
						case RuleTypeEnum.General:
							// General, content and file rules are shown only for these licence
							// applications.
							if (_installation.License.Application == LicenseApplicationTypeEnum.Unlimited ||
								_installation.License.Application == LicenseApplicationTypeEnum.Personal ||
								_installation.License.Application == LicenseApplicationTypeEnum.Small ||
								_installation.License.Application == LicenseApplicationTypeEnum.Enterprise)
							{
								// must work here. so we do not change anything
							}
							else
							{
								row.Visible = false;
							}
							// The TYPE text is set whether or not the row was hidden.
							row.Cells["TYPE"].Value = ResourceUtils.GetString("PP4_RULES_TASKLIST_LISTVIEW_TYPE_GENRAL");
							break;
						case RuleTypeEnum.Content:
							if (_installation.License.Application == LicenseApplicationTypeEnum.Unlimited ||
								_installation.License.Application == LicenseApplicationTypeEnum.Personal ||
								_installation.License.Application == LicenseApplicationTypeEnum.Small ||
								_installation.License.Application == LicenseApplicationTypeEnum.Enterprise)
							{
								// must work here. so we do not change anything
							}
							else
							{
								row.Visible = false;
							}
							row.Cells["TYPE"].Value = ResourceUtils.GetString("PP4_RULES_TASKLIST_LISTVIEW_TYPE_CONTENT");
							break;
						case RuleTypeEnum.File:
							if (_installation.License.Application == LicenseApplicationTypeEnum.Unlimited ||
								_installation.License.Application == LicenseApplicationTypeEnum.Personal ||
								_installation.License.Application == LicenseApplicationTypeEnum.Small ||
								_installation.License.Application == LicenseApplicationTypeEnum.Enterprise)
							{
								// must work here. so we do not change anything
							}
							else
							{
								row.Visible = false;
							}
							row.Cells["TYPE"].Value = ResourceUtils.GetString("PP4_RULES_TASKLIST_LISTVIEW_TYPE_FILE");
							break;
						case RuleTypeEnum.Disclaimer:
							// Disclaimer rules are shown for a different set of licence
							// applications than the other types.
							if (_installation.License.Application == LicenseApplicationTypeEnum.Unlimited ||
								_installation.License.Application == LicenseApplicationTypeEnum.Disclaimers ||
								_installation.License.Application == LicenseApplicationTypeEnum.Signatures ||
								_installation.License.Application == LicenseApplicationTypeEnum.Basic ||
								_installation.License.Application == LicenseApplicationTypeEnum.Small)
							{
								// must work here. so we do not change anything
							}
							else
							{
								row.Visible = false;
							}
							row.Cells["TYPE"].Value = ResourceUtils.GetString("PP4_RULES_TASKLIST_LISTVIEW_TYPE_DISCLAIMER");
							break;
							
						case RuleTypeEnum.Compression:
							// Compression rules are shown for yet another set of licence
							// applications, which includes Ultra.
							if (_installation.License.Application == LicenseApplicationTypeEnum.Unlimited ||
								_installation.License.Application == LicenseApplicationTypeEnum.Ultra  ||
								_installation.License.Application == LicenseApplicationTypeEnum.Small ||
								_installation.License.Application == LicenseApplicationTypeEnum.Personal ||
								_installation.License.Application == LicenseApplicationTypeEnum.Enterprise)
							{
								// must work here. so we do not change anything
							}
							else
							{
								row.Visible = false;
							}
							row.Cells["TYPE"].Value = ResourceUtils.GetString("PP4_RULES_TASKLIST_LISTVIEW_TYPE_COMPRESSION");
							break;
					}

					row.Cells["NAME"].Value		= rule.Name;
					row.Cells["DESC"].Value		= rule.Description;

					// These values are indices into imagelistItems: 0 to 3 give the status from
					// AllUsers and Enabled, and 4 is the check mark used by the NEXT column.
					if(rule.AllUsers && rule.Enabled)
					{
						row.Cells["IMAGE"].Value = 0; //GREEN
					}
					else if(!rule.AllUsers && rule.Enabled)
					{
						row.Cells["IMAGE"].Value = 1; //YELLOW
					}
					else if(rule.AllUsers && !rule.Enabled)
					{
						row.Cells["IMAGE"].Value = 2; //RED
					}
					else 
					{
						row.Cells["IMAGE"].Value = 3; //GREY
					}
					
					// SORT starts as the stored OrderId, and the move buttons only exchange these
					// values. Until OK, the rows therefore keep exactly the loaded set: loaded
					// values 501, 502 and 503 stay those three numbers in some order.
					row.Cells["SORT"].Value = rule.OrderId;

					// When ProcessNext is false, NEXT is left unset, so no check image is drawn.
					if(rule.ProcessNext )
					{
						row.Cells["NEXT"].Value = 4;  //CHECK
					}
					
					row.Tag = rule;
					// This commits the row that AddNew started.
					row.EndEdit();
				}
			}
			// Sort by order id
			this.colSort.SortDirection = Xceed.Grid.SortDirection.Ascending;

			// reset selection
			this.gridItems.SelectedRows.Clear();
			// Clearing the selection and scrolling to the top means no rule is selected when the
			// dialog opens.
			this.gridItems.Scroll(Xceed.Grid.ScrollDirection.CtrlHome);
		}

		/// <summary>
		/// Returns the row whose SORT value is the nearest one strictly below SortID (FindSmaller
		/// true) or strictly above it (false), or null if there is none. Rows with a SORT equal to
		/// SortID are never returned. For example, with SORT values 10, 20 and 30 and SortID 20,
		/// true gives the row with 10 and false the row with 30. Hidden rows are searched too,
		/// because they are still in DataRows.
		/// </summary>
		private Xceed.Grid.DataRow FindSortRow(int SortID, bool FindSmaller)
		{
			// The result starts as null, so an empty grid or a SortID at the end of the range
			// returns null. For example, with SORT values 10, 20 and 30, SortID 10 with
			// FindSmaller true finds no row below it.
			Xceed.Grid.DataRow rowResult = null;

			if(FindSmaller)
			{   
				foreach(Xceed.Grid.DataRow row in this.gridItems.DataRows)
				{
					// Cell values are held as object, so each one is converted to int before
					// comparing.
					if(SortID > Convert.ToInt32(row.Cells["SORT"].Value))
					{
						if(rowResult != null)
						{
							// Keep the largest value that is still below SortID, so the result is
							// the immediate neighbour and not just any smaller row.
							if(Convert.ToInt32(row.Cells["SORT"].Value) > Convert.ToInt32(rowResult.Cells["SORT"].Value))
							{
								rowResult = row;
							}
						}
						else
						{
							rowResult = row;
						}
					}
				} 
			}
			else
			{
				foreach(Xceed.Grid.DataRow row in this.gridItems.DataRows)
				{
					if(SortID < Convert.ToInt32(row.Cells["SORT"].Value))
					{
						if(rowResult != null)
						{
							// Keep the smallest value that is still above SortID.
							if(Convert.ToInt32(row.Cells["SORT"].Value) < Convert.ToInt32(rowResult.Cells["SORT"].Value))
							{
								rowResult = row;
							}
						}
						else
						{
							rowResult = row;
						}
					}
				}
			}
			// When candidates tie, the first row found in DataRows order is kept, because only a
			// strictly nearer value replaces rowResult.
			return rowResult;
		}
		#endregion

		#region Auto Generated

		/// <summary>
		/// Builds the layout: a caption strip on top, the grid with the move buttons docked to its
		/// right, and OK, Cancel and Help along the bottom. The grid is read-only, allows one
		/// selected row and is sorted only by the hidden SORT column. That column's designer
		/// direction, Descending, is switched to Ascending by FillList after loading.
		/// </summary>
		private void InitializeComponent(){
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRuleOrder));
			this.panelClient = new System.Windows.Forms.Panel();
			this.panelUCClient = new System.Windows.Forms.Panel();
			this.winPanel1 = new Xceed.Editors.WinPanel();
			this.gridItems = new Xceed.Grid.GridControl();
			this.colImage = new Xceed.Grid.Column();
			this.colSort = new Xceed.Grid.Column();
			this.colName = new Xceed.Grid.Column();
			this.colDesc = new Xceed.Grid.Column();
			this.colProcessNext = new Xceed.Grid.Column();
			this.colType = new Xceed.Grid.Column();
			this.dataRowTemplate1 = new Xceed.Grid.DataRow();
			this.celldataRowTemplate1column1 = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1column11 = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1column12 = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1column13 = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1column14 = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1column15 = new Xceed.Grid.DataCell();
			this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
			this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1column11 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1column12 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1column13 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1column14 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1column15 = new Xceed.Grid.ColumnManagerCell();
			this.panelUpDown = new System.Windows.Forms.Panel();
			this.btnDown = new Xceed.Editors.WinButton();
			this.btnUp = new Xceed.Editors.WinButton();
			this.btnTop = new Xceed.Editors.WinButton();
			this.btnBottom = new Xceed.Editors.WinButton();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panelButtons = new Xceed.Editors.WinPanel();
			this.btnOK = new Xceed.Editors.WinButton();
			this.panelButtonsSep1 = new System.Windows.Forms.Panel();
			this.btnCancel = new Xceed.Editors.WinButton();
			this.btnHelp = new Xceed.Editors.WinButton();
			this.panelButtonsTop1 = new Xceed.Editors.WinPanel();
			this.panelButtonsTop2 = new System.Windows.Forms.Panel();
			this.panelDesc = new System.Windows.Forms.Panel();
			this.lblTitleDesc = new System.Windows.Forms.Label();
			this.lblTitle = new System.Windows.Forms.Label();
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.panelCaption_sep2 = new System.Windows.Forms.Panel();
			this.panelCaption_sep1 = new System.Windows.Forms.Panel();
			this.imagelistItems = new System.Windows.Forms.ImageList(this.components);
			this.numericViewer1 = new Xceed.Grid.Viewers.NumericViewer();
			this.numericEditor1 = new Xceed.Grid.Editors.NumericEditor();
			this.numericViewer2 = new Xceed.Grid.Viewers.NumericViewer();
			this.numericEditor2 = new Xceed.Grid.Editors.NumericEditor();
			this.textEditor1 = new Xceed.Grid.Editors.TextEditor();
			this.textEditor2 = new Xceed.Grid.Editors.TextEditor();
			this.numericViewer3 = new Xceed.Grid.Viewers.NumericViewer();
			this.numericEditor3 = new Xceed.Grid.Editors.NumericEditor();
			this.textEditor3 = new Xceed.Grid.Editors.TextEditor();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.panelClient.SuspendLayout();
			this.panelUCClient.SuspendLayout();
			this.winPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridItems)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
			this.panelUpDown.SuspendLayout();
			this.panelButtons.SuspendLayout();
			this.panelDesc.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericEditor2.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericEditor3.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor3.TemplateControl)).BeginInit();
			this.SuspendLayout();
			// 
			// panelClient
			// 
			this.panelClient.Controls.Add(this.panelUCClient);
			this.panelClient.Controls.Add(this.panelButtons);
			this.panelClient.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelClient.Location = new System.Drawing.Point(0, 40);
			this.panelClient.Name = "panelClient";
			this.panelClient.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
			this.panelClient.Size = new System.Drawing.Size(548, 278);
			this.panelClient.TabIndex = 5;
            // 
            // panelUCClient
            // 
            this.panelUCClient.Controls.Add(this.winPanel1);
            this.panelUCClient.Controls.Add(this.panelUpDown);
            this.panelUCClient.Controls.Add(this.panel2);
            this.panelUCClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelUCClient.Location = new System.Drawing.Point(10, 10);
            this.panelUCClient.Name = "panelUCClient";
            this.panelUCClient.Size = new System.Drawing.Size(528, 239);
            this.panelUCClient.TabIndex = 0;
            // 
            // winPanel1
            // 
            this.winPanel1.BorderStyle = Xceed.Editors.EnhancedBorderStyle.Etched;
            this.winPanel1.Controls.Add(this.gridItems);
            this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.winPanel1.Location = new System.Drawing.Point(0, 0);
            this.winPanel1.Name = "winPanel1";
            this.winPanel1.Size = new System.Drawing.Size(496, 235);
            this.winPanel1.TabIndex = 3;
            this.winPanel1.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // gridItems
            // 
            this.gridItems.AllowCellNavigation = false;
            this.gridItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridItems.Columns.Add(this.colImage);
            this.gridItems.Columns.Add(this.colSort);
            this.gridItems.Columns.Add(this.colName);
            this.gridItems.Columns.Add(this.colDesc);
            this.gridItems.Columns.Add(this.colProcessNext);
            this.gridItems.Columns.Add(this.colType);
            this.gridItems.DataRowTemplate = this.dataRowTemplate1;
            this.gridItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridItems.FixedColumnSplitter.Visible = false;
            this.gridItems.FixedHeaderRows.Add(this.columnManagerRow1);
            this.gridItems.GridLineBackColor = System.Drawing.Color.Transparent;
            this.gridItems.GridLineColor = System.Drawing.Color.Transparent;
            this.gridItems.Location = new System.Drawing.Point(0, 0);
            this.gridItems.Name = "gridItems";
            this.gridItems.ReadOnly = true;
            this.gridItems.RowSelectorPane.Visible = false;
            this.gridItems.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.gridItems.ShowFocusRectangle = false;
            this.gridItems.Size = new System.Drawing.Size(494, 233);
            this.gridItems.SortedColumns.AddRange(new Xceed.Grid.Column[] {
            this.colSort});
            this.gridItems.TabIndex = 0;
            this.gridItems.Trimming = System.Drawing.StringTrimming.None;
            this.gridItems.UIStyle = Xceed.UI.UIStyle.Office2003;
            this.gridItems.WordWrap = false;
            this.gridItems.SelectedRowsChanged += new System.EventHandler(this.gridItems_SelectedRowsChanged);
            // 
            // colImage
            // 
            this.colImage.CanBeSorted = false;
            this.colImage.Title = "";
            this.colImage.VisibleIndex = 1;
            this.colImage.Width = 18;
            this.colImage.Initialize("IMAGE", typeof(int));
            // 
            // colSort
            // 
            this.colSort.SortDirection = Xceed.Grid.SortDirection.Descending;
            this.colSort.Title = "";
            this.colSort.Visible = false;
            this.colSort.VisibleIndex = 0;
            this.colSort.Width = 30;
            this.colSort.Initialize("SORT", typeof(int));
            // 
            // colName
            // 
            this.colName.CanBeSorted = false;
            this.colName.VisibleIndex = 2;
            this.colName.Width = 150;
            this.colName.Initialize("NAME", typeof(string));
            // 
            // colDesc
            // 
            this.colDesc.CanBeSorted = false;
            this.colDesc.VisibleIndex = 4;
            this.colDesc.Width = 150;
            this.colDesc.Initialize("DESC", typeof(string));
            // 
            // colProcessNext
            // 
            this.colProcessNext.CanBeSorted = false;
            this.colProcessNext.VisibleIndex = 5;
            this.colProcessNext.Initialize("NEXT", typeof(int));
            // 
            // colType
            // 
            this.colType.CanBeSorted = false;
            this.colType.VisibleIndex = 3;
            this.colType.Initialize("TYPE", typeof(string));
            // 
            // dataRowTemplate1
            // 
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column11);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column12);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column13);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column14);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column15);
            this.dataRowTemplate1.Height = 17;
            // 
            // celldataRowTemplate1column1
            // 
            this.celldataRowTemplate1column1.Initialize("IMAGE");
            // 
            // celldataRowTemplate1column11
            // 
            this.celldataRowTemplate1column11.Initialize("SORT");
            // 
            // celldataRowTemplate1column12
            // 
            this.celldataRowTemplate1column12.Initialize("NAME");
            // 
            // celldataRowTemplate1column13
            // 
            this.celldataRowTemplate1column13.Initialize("DESC");
            // 
            // celldataRowTemplate1column14
            // 
            this.celldataRowTemplate1column14.Initialize("NEXT");
            // 
            // celldataRowTemplate1column15
            // 
            this.celldataRowTemplate1column15.Initialize("TYPE");
            // 
            // columnManagerRow1
            // 
            this.columnManagerRow1.AllowColumnReorder = false;
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column11);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column12);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column13);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column14);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column15);
            this.columnManagerRow1.Height = 16;
            // 
            // cellcolumnManagerRow1column1
            // 
            this.cellcolumnManagerRow1column1.Initialize("IMAGE");
            // 
            // cellcolumnManagerRow1column11
            // 
            this.cellcolumnManagerRow1column11.Initialize("SORT");
            // 
            // cellcolumnManagerRow1column12
            // 
            this.cellcolumnManagerRow1column12.Initialize("NAME");
            // 
            // cellcolumnManagerRow1column13
            // 
            this.cellcolumnManagerRow1column13.Initialize("DESC");
            // 
            // cellcolumnManagerRow1column14
            // 
            this.cellcolumnManagerRow1column14.Initialize("NEXT");
            // 
            // cellcolumnManagerRow1column15
            // 
            this.cellcolumnManagerRow1column15.Initialize("TYPE");
            // 
            // panelUpDown
            // 
            this.panelUpDown.Controls.Add(this.btnDown);
            this.panelUpDown.Controls.Add(this.btnUp);
            this.panelUpDown.Controls.Add(this.btnTop);
            this.panelUpDown.Controls.Add(this.btnBottom);
            this.panelUpDown.Controls.Add(this.panel1);
            this.panelUpDown.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelUpDown.Location = new System.Drawing.Point(496, 0);
            this.panelUpDown.Name = "panelUpDown";
            this.panelUpDown.Size = new System.Drawing.Size(32, 235);
            this.panelUpDown.TabIndex = 1;
            // 
            // btnDown
            // 
            this.btnDown.CanSelect = false;
            this.btnDown.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnDown.Image = ((System.Drawing.Image)(resources.GetObject("btnDown.Image")));
            this.btnDown.Location = new System.Drawing.Point(4, 171);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(28, 32);
            this.btnDown.TabIndex = 6;
            this.btnDown.UIStyle = Xceed.UI.UIStyle.Office2003;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnUp
            // 
            this.btnUp.CanSelect = false;
            this.btnUp.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnUp.Image = ((System.Drawing.Image)(resources.GetObject("btnUp.Image")));
            this.btnUp.Location = new System.Drawing.Point(4, 32);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(28, 32);
            this.btnUp.TabIndex = 5;
            this.btnUp.UIStyle = Xceed.UI.UIStyle.Office2003;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnTop
            // 
            this.btnTop.CanSelect = false;
            this.btnTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnTop.Image = ((System.Drawing.Image)(resources.GetObject("btnTop.Image")));
            this.btnTop.Location = new System.Drawing.Point(4, 0);
            this.btnTop.Name = "btnTop";
            this.btnTop.Size = new System.Drawing.Size(28, 32);
            this.btnTop.TabIndex = 7;
            this.btnTop.UIStyle = Xceed.UI.UIStyle.Office2003;
            this.btnTop.Click += new System.EventHandler(this.btnTop_Click);
            // 
            // btnBottom
            // 
            this.btnBottom.CanSelect = false;
            this.btnBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnBottom.Image = ((System.Drawing.Image)(resources.GetObject("btnBottom.Image")));
            this.btnBottom.Location = new System.Drawing.Point(4, 203);
            this.btnBottom.Name = "btnBottom";
            this.btnBottom.Size = new System.Drawing.Size(28, 32);
            this.btnBottom.TabIndex = 8;
            this.btnBottom.UIStyle = Xceed.UI.UIStyle.Office2003;
            this.btnBottom.Click += new System.EventHandler(this.btnBottom_Click);
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(4, 235);
            this.panel1.TabIndex = 4;
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 235);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(528, 4);
            this.panel2.TabIndex = 2;
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.btnOK);
            this.panelButtons.Controls.Add(this.panelButtonsSep1);
            this.panelButtons.Controls.Add(this.btnCancel);
            this.panelButtons.Controls.Add(this.btnHelp);
            this.panelButtons.Controls.Add(this.panelButtonsTop1);
            this.panelButtons.Controls.Add(this.panelButtonsTop2);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Location = new System.Drawing.Point(10, 249);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(528, 29);
            this.panelButtons.TabIndex = 101;
            this.panelButtons.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnOK.Location = new System.Drawing.Point(340, 5);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(92, 24);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "BTN_OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // panelButtonsSep1
            // 
            this.panelButtonsSep1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelButtonsSep1.Location = new System.Drawing.Point(432, 5);
            this.panelButtonsSep1.Name = "panelButtonsSep1";
            this.panelButtonsSep1.Size = new System.Drawing.Size(4, 24);
            this.panelButtonsSep1.TabIndex = 4;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnCancel.Location = new System.Drawing.Point(436, 5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(92, 24);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "BTN_CANCEL";
            // 
            // btnHelp
            // 
            this.btnHelp.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnHelp.Location = new System.Drawing.Point(0, 5);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(92, 24);
            this.btnHelp.TabIndex = 2;
            this.btnHelp.Text = "BTN_HELP";
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // panelButtonsTop1
            // 
            this.panelButtonsTop1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelButtonsTop1.Location = new System.Drawing.Point(0, 1);
            this.panelButtonsTop1.Name = "panelButtonsTop1";
            this.panelButtonsTop1.Size = new System.Drawing.Size(528, 4);
            this.panelButtonsTop1.TabIndex = 0;
            // 
            // panelButtonsTop2
            // 
            this.panelButtonsTop2.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panelButtonsTop2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelButtonsTop2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelButtonsTop2.Location = new System.Drawing.Point(0, 0);
            this.panelButtonsTop2.Name = "panelButtonsTop2";
            this.panelButtonsTop2.Size = new System.Drawing.Size(528, 1);
            this.panelButtonsTop2.TabIndex = 1;
            // 
            // panelDesc
            // 
            this.panelDesc.BackColor = System.Drawing.Color.FromArgb(((byte)(15)), ((byte)(48)), ((byte)(99)));
            this.panelDesc.Controls.Add(this.lblTitleDesc);
            this.panelDesc.Controls.Add(this.lblTitle);
            this.panelDesc.Controls.Add(this.picCaption);
            this.panelDesc.Controls.Add(this.panelCaption_sep2);
            this.panelDesc.Controls.Add(this.panelCaption_sep1);
            this.panelDesc.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDesc.Location = new System.Drawing.Point(0, 0);
            this.panelDesc.Name = "panelDesc";
            this.panelDesc.Size = new System.Drawing.Size(548, 40);
            this.panelDesc.TabIndex = 6;
            // 
            // lblTitleDesc
            // 
            this.lblTitleDesc.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitleDesc.ForeColor = System.Drawing.Color.White;
            this.lblTitleDesc.Location = new System.Drawing.Point(32, 20);
            this.lblTitleDesc.Name = "lblTitleDesc";
            this.lblTitleDesc.Size = new System.Drawing.Size(516, 16);
            this.lblTitleDesc.TabIndex = 8;
            this.lblTitleDesc.Text = "[description]";
            // 
            // lblTitle
            // 
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(32, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(516, 20);
            this.lblTitle.TabIndex = 9;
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
            this.picCaption.Size = new System.Drawing.Size(32, 38);
            this.picCaption.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picCaption.TabIndex = 0;
            this.picCaption.TabStop = false;
            // 
            // panelCaption_sep2
            // 
            this.panelCaption_sep2.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panelCaption_sep2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelCaption_sep2.Location = new System.Drawing.Point(0, 38);
            this.panelCaption_sep2.Name = "panelCaption_sep2";
            this.panelCaption_sep2.Size = new System.Drawing.Size(548, 1);
            this.panelCaption_sep2.TabIndex = 2;
            // 
            // panelCaption_sep1
            // 
            this.panelCaption_sep1.BackColor = System.Drawing.Color.White;
            this.panelCaption_sep1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelCaption_sep1.Location = new System.Drawing.Point(0, 39);
            this.panelCaption_sep1.Name = "panelCaption_sep1";
            this.panelCaption_sep1.Size = new System.Drawing.Size(548, 1);
            this.panelCaption_sep1.TabIndex = 3;
            // 
            // imagelistItems
            // 
            this.imagelistItems.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagelistItems.ImageStream")));
            this.imagelistItems.TransparentColor = System.Drawing.Color.Magenta;
            this.imagelistItems.Images.SetKeyName(0, "");
            this.imagelistItems.Images.SetKeyName(1, "");
            this.imagelistItems.Images.SetKeyName(2, "");
            this.imagelistItems.Images.SetKeyName(3, "");
            this.imagelistItems.Images.SetKeyName(4, "");
            // 
            // numericEditor1.TemplateControl
            // 
            this.numericEditor1.TemplateControl.AllowDropDown = false;
            this.numericEditor1.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.numericEditor1.TemplateControl.Controls.Add(this.numericEditor1.TemplateControl.TextBoxArea);
            this.numericEditor1.TemplateControl.DropDownControl.CausesValidation = false;
            this.numericEditor1.TemplateControl.DropDownControl.Size = new System.Drawing.Size(135, 110);
            this.numericEditor1.TemplateControl.DropDownControl.TabIndex = 0;
            this.numericEditor1.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.numericEditor1.TemplateControl.Name = "";
            this.numericEditor1.TemplateControl.TabIndex = 0;
            this.numericEditor1.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // numericEditor2.TemplateControl
            // 
            this.numericEditor2.TemplateControl.AllowDropDown = false;
            this.numericEditor2.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.numericEditor2.TemplateControl.Controls.Add(this.numericEditor2.TemplateControl.TextBoxArea);
            this.numericEditor2.TemplateControl.DropDownControl.CausesValidation = false;
            this.numericEditor2.TemplateControl.DropDownControl.Size = new System.Drawing.Size(135, 110);
            this.numericEditor2.TemplateControl.DropDownControl.TabIndex = 0;
            this.numericEditor2.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.numericEditor2.TemplateControl.Name = "";
            this.numericEditor2.TemplateControl.TabIndex = 0;
            this.numericEditor2.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // textEditor1.TemplateControl
            // 
            this.textEditor1.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.textEditor1.TemplateControl.Controls.Add(this.textEditor1.TemplateControl.TextBoxArea);
            this.textEditor1.TemplateControl.DropDownButton = null;
            this.textEditor1.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.textEditor1.TemplateControl.Name = "";
            this.textEditor1.TemplateControl.TabIndex = 0;
            this.textEditor1.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // textEditor2.TemplateControl
            // 
            this.textEditor2.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.textEditor2.TemplateControl.Controls.Add(this.textEditor2.TemplateControl.TextBoxArea);
            this.textEditor2.TemplateControl.DropDownButton = null;
            this.textEditor2.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.textEditor2.TemplateControl.Name = "";
            this.textEditor2.TemplateControl.TabIndex = 0;
            this.textEditor2.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // numericEditor3.TemplateControl
            // 
            this.numericEditor3.TemplateControl.AllowDropDown = false;
            this.numericEditor3.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.numericEditor3.TemplateControl.Controls.Add(this.numericEditor3.TemplateControl.TextBoxArea);
            this.numericEditor3.TemplateControl.DropDownControl.CausesValidation = false;
            this.numericEditor3.TemplateControl.DropDownControl.Size = new System.Drawing.Size(135, 110);
            this.numericEditor3.TemplateControl.DropDownControl.TabIndex = 0;
            this.numericEditor3.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.numericEditor3.TemplateControl.Name = "";
            this.numericEditor3.TemplateControl.TabIndex = 0;
            this.numericEditor3.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // textEditor3.TemplateControl
            // 
            this.textEditor3.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.textEditor3.TemplateControl.Controls.Add(this.textEditor3.TemplateControl.TextBoxArea);
            this.textEditor3.TemplateControl.DropDownButton = null;
            this.textEditor3.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.textEditor3.TemplateControl.Name = "";
            this.textEditor3.TemplateControl.TabIndex = 0;
            this.textEditor3.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // frmRuleOrder
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(548, 333);
            this.ControlBox = false;
            this.Controls.Add(this.panelClient);
            this.Controls.Add(this.panelDesc);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(548, 333);
            this.Name = "frmRuleOrder";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 15);
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "rule ordering";
            this.panelClient.ResumeLayout(false);
            this.panelUCClient.ResumeLayout(false);
            this.winPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.panelUpDown.ResumeLayout(false);
            this.panelButtons.ResumeLayout(false);
            this.panelDesc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor2.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor3.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor3.TemplateControl)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
