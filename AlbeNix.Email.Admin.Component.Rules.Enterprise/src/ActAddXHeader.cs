/*
 * Defines a rule action that adds custom headers to a message, plus the grid editor for its
 * name/value pairs. ActAddXHeader holds the action's selection state and creates a single
 * ucActAddXHeader as its RuleDialog the first time it is asked for. The pairs travel as one Data
 * string of name:value tokens joined by '|'. SetData splits that string into grid rows, GetData
 * rebuilds it along with a comma-joined description whose names carry an "X-" prefix, and
 * ValidateSelection checks the names. UpdateDataDescription runs SetData and then GetData, so the
 * stored string and its description always come from the same parse.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Xceed.UI;
using Xceed.Editors;
using Xceed.Grid;
using Xceed.Grid.Editors;

using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// Editor control for the header list, with one NAME/VALUE row per header; every handler
	/// reports exceptions in an frmException dialog instead of rethrowing them.
	/// </summary>
	public class ucActAddXHeader : ucBaseRuleDialog
	{
		private System.ComponentModel.Container components = null;
		IAlbeNixEmailComponent _component;
		private System.Windows.Forms.PictureBox picCaption;
		private System.Windows.Forms.PictureBox picCategory;
		private Xceed.Grid.ColumnManagerRow columnManagerRow1;
		private Xceed.Grid.DataRow dataRowTemplate1;
		private Xceed.Grid.Column colName;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column1;
		private Xceed.Grid.DataCell celldataRowTemplate1column1;
		private Xceed.Grid.Column colValue;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column11;
		private Xceed.Grid.DataCell celldataRowTemplate1column11;
		private Xceed.Grid.InsertionRow insertionRow1;
		private Xceed.Grid.InsertionCell cellinsertionRow1NAME;
		private Xceed.Grid.InsertionCell cellinsertionRow1VALUE;
		private Xceed.Grid.GridControl gridItems;
		private Xceed.Editors.WinPanel winPanel1;
		private Xceed.Grid.Editors.TextEditor textEditor1;
		private Xceed.Grid.Editors.TextEditor textEditor2;
		private IAction _action;

		public ucActAddXHeader( IAction action )
		{
			try
			{
				// The column titles are set after InitializeComponent because the columns only
				// exist once it has run.
				InitializeComponent();
				FontUtils.UpdateFont(this);
				// Restores the saved control size, which Dispose stores again through
				// SaveControlSize.
				LayoutUtils.LoadControlSize( System.Reflection.Assembly.GetExecutingAssembly(), this );
				_action = action;
				colName.Title = ResourceUtils.GetString("PP4_RULES_FRMADDXHEADER_COLNAME");
				colValue.Title = ResourceUtils.GetString("PP4_RULES_FRMADDXHEADER_COLVALUE");
			}
			catch(Exception ex)
			{
				frmException frm = new frmException( ex );
				frm.ShowDialog();
			}
		}

		protected override void Dispose( bool disposing )
		{
			try
			{
				if( disposing )
				{
					// Saves the current size before the components are released, while the control
					// is still intact.
					LayoutUtils.SaveControlSize( System.Reflection.Assembly.GetExecutingAssembly(), this );
					if(components != null)
					{
						components.Dispose();
					}
				}
				base.Dispose( disposing );
			}
			catch(Exception ex)
			{
				frmException frm = new frmException( ex );
				frm.ShowDialog();
			}
		}

		public override System.Drawing.Image CaptionImage
		{
			get{ return picCaption.Image; }
		}

		public override System.Drawing.Image CategoryImage
		{
			get{ return picCategory.Image; }
		}

		public override System.Drawing.Size MinimumSize
		{
			get { return new System.Drawing.Size( 450, 300 ); }
		}

		/// <summary>
		/// Replaces every grid row with the pairs parsed from Data. For example,
		/// "Priority:High|Tag:a:b" gives the rows (Priority, High) and (Tag, a:b).
		/// </summary>
		public override void SetData( IAlbeNixEmailComponent component, string Data )
		{
			try
			{
				_component = component;
				gridItems.DataRows.Clear();
				// An empty string leaves the grid empty; a null Data throws, and the catch below
				// reports it.
				if( Data.Length > 0 )
				{
					string[] list = Data.Split("|".ToCharArray());
					foreach( string token in list )
					{
						// Tokens without a colon are skipped, and the split happens at the first
						// colon only, so a value may itself contain colons.
						if( token.IndexOf(":") != -1 )
						{
							DataRow row = gridItems.DataRows.AddNew();
							row.Cells["NAME"].Value = token.Substring(0, token.IndexOf(":"));
							row.Cells["VALUE"].Value = token.Substring(token.IndexOf(":") + 1);
							// Commits the new row so that it appears among DataRows for GetData
							// and ValidateSelection.
							row.EndEdit();
						}
					}
				}
			}
			catch(Exception ex)
			{
				frmException frm = new frmException( ex );
				frm.ShowDialog();
			}
		}

		/// <summary>
		/// Serializes the grid rows back into the '|'-joined Data form and builds a readable
		/// Description; the example rows give "X-Priority:High,X-Tag:a:b".
		/// </summary>
		public override void GetData(out string Data, out string Description )
		{
			// The out parameters are assigned before the try, so they hold a value even when the
			// catch path runs.
			Data = "";
			Description = "";
			try
			{
				foreach(DataRow row in gridItems.DataRows)
				{
					// Rows that are missing either cell are left out of both outputs.
					if( row.Cells["NAME"].Value != null && row.Cells["VALUE"].Value != null )
					{
						if( Data.Length > 0 )
						{
							Data += "|";
						}
						Data += row.Cells["NAME"].Value.ToString() + ":" + row.Cells["VALUE"].Value.ToString();
						if( Description.Length > 0 )
						{
							Description += ",";
						}
						Description += "X-" + row.Cells["NAME"].Value.ToString() + ":" + row.Cells["VALUE"].Value.ToString();
					}
				}
			}
			catch(Exception ex)
			{
				frmException frm = new frmException( ex );
				frm.ShowDialog();
			}
		}

		public override bool ValidateSelection(bool ShowMessage )
		{
		
			try
			{
				// Commits any half-typed insertion row first so that it is counted; its EndingEdit
				// handler can still cancel the commit when the name is empty.
				insertionRow1.EndEdit();
				// An empty list fails validation, and the message appears only when ShowMessage is
				// set.
				if( gridItems.DataRows.Count == 0 )
				{
					if( ShowMessage )
					{
						MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_RULES_FRMADDXHEADER_VALIDATION_NODATASPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),MessageBoxButtons.OK, MessageBoxIcon.Error );
					}
					return false;
				}
				foreach( DataRow row in gridItems.DataRows )
				{
					if( row.Cells["NAME"].Value != null )
					{
						// Only names are checked: a colon would break the name:value split in
						// SetData, and a comma is the separator between Description entries.
						// Values are not restricted.
						if(	row.Cells["NAME"].Value.ToString().IndexOf(" ")!=-1 || 
							row.Cells["NAME"].Value.ToString().IndexOf(".")!=-1 ||
							row.Cells["NAME"].Value.ToString().IndexOf(",")!=-1 ||
							row.Cells["NAME"].Value.ToString().IndexOf(":")!=-1 )
						{
							if( ShowMessage )
							{
								MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_RULES_FRMADDXHEADER_VALIDATION_INVALIDFORMAT"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),MessageBoxButtons.OK, MessageBoxIcon.Error );
							}
							return false;
						}
					}
				}
			}
			catch(Exception ex)
			{
				frmException frm = new frmException( ex );
				frm.ShowDialog();
			}

			// Reached when every name passes, and also after an exception has been reported.
			return true;
		}

		private void ucActPriMove_Resize(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Refuses to commit an insertion row whose name is null or empty, and turns a null value
		/// into "" so that GetData does not skip the new row.
		/// </summary>
		private void insertionRow1_EndingEdit(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				if( sender is InsertionRow )
				{
					InsertionRow row = (InsertionRow)sender;
					if( row.Cells["NAME"].Value == null )
					{
						e.Cancel = true;
					}
					else if( row.Cells["NAME"].Value.ToString().Length == 0 )
					{
						e.Cancel = true;
					}
					if( row.Cells["VALUE"].Value == null )
					{
						row.Cells["VALUE"].Value = "";
					}
				}
			}
			catch(Exception ex)
			{
				frmException frm = new frmException( ex );
				frm.ShowDialog();
			}
		}

		private void gridItems_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				// Delete is ignored while the insertion row is being edited, so that the key acts
				// on the typed text rather than on rows.
				if( e.KeyData == System.Windows.Forms.Keys.Delete && !insertionRow1.IsBeingEdited )
				{
					// Keeps removing the first selected row until the selection is empty.
					while( gridItems.SelectedRows.Count > 0 )
					{
						gridItems.SelectedRows[0].Remove();
					}
				}
			}
			catch(Exception ex)
			{
				frmException frm = new frmException( ex );
				frm.ShowDialog();
			}
		}

		private void gridItems_PreviewKeyDown(object sender, System.Windows.Forms.PreviewKeyDownEventArgs e)
		{
			if (this.gridItems.CurrentCell != null)
			{
				// Only for a UI language starting with "ja": any key other than Return or a
				// navigation key puts the current editable cell into edit mode before the key is
				// handled.
				if( ResourceUtils.Language.StartsWith("ja") )
				{
					if( e.KeyCode != System.Windows.Forms.Keys.Return &&
						e.KeyCode != System.Windows.Forms.Keys.Left &&
						e.KeyCode != System.Windows.Forms.Keys.Right &&
						e.KeyCode != System.Windows.Forms.Keys.Up &&
						e.KeyCode != System.Windows.Forms.Keys.Down &&
						e.KeyCode != System.Windows.Forms.Keys.Next &&
						e.KeyCode != System.Windows.Forms.Keys.Prior &&
						e.KeyCode != System.Windows.Forms.Keys.Home &&
						e.KeyCode != System.Windows.Forms.Keys.End &&
						!this.gridItems.CurrentCell.ReadOnly &&
						!this.gridItems.CurrentCell.IsBeingEdited
						)
					{
						this.gridItems.CurrentCell.EnterEdit();
					}
				}
			}
		}

		#region Vom Komponenten-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucActAddXHeader));
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.picCategory = new System.Windows.Forms.PictureBox();
			this.gridItems = new Xceed.Grid.GridControl();
			this.colName = new Xceed.Grid.Column();
			this.colValue = new Xceed.Grid.Column();
			this.dataRowTemplate1 = new Xceed.Grid.DataRow();
			this.celldataRowTemplate1column1 = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1column11 = new Xceed.Grid.DataCell();
			this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
			this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1column11 = new Xceed.Grid.ColumnManagerCell();
			this.insertionRow1 = new Xceed.Grid.InsertionRow();
			this.cellinsertionRow1NAME = new Xceed.Grid.InsertionCell();
			this.cellinsertionRow1VALUE = new Xceed.Grid.InsertionCell();
			this.winPanel1 = new Xceed.Editors.WinPanel();
			this.textEditor1 = new Xceed.Grid.Editors.TextEditor();
			this.textEditor2 = new Xceed.Grid.Editors.TextEditor();
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picCategory)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridItems)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.insertionRow1)).BeginInit();
			this.winPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.textEditor1.TemplateControl).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.textEditor2.TemplateControl).BeginInit();
			this.SuspendLayout();
			// 
			// picCaption
			// 
			this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point(36, 208);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(20, 20);
			this.picCaption.TabIndex = 13;
			this.picCaption.TabStop = false;
			this.picCaption.Visible = false;
			// 
			// picCategory
			// 
			this.picCategory.Image = ((System.Drawing.Image)(resources.GetObject("picCategory.Image")));
			this.picCategory.Location = new System.Drawing.Point(12, 208);
			this.picCategory.Name = "picCategory";
			this.picCategory.Size = new System.Drawing.Size(20, 24);
			this.picCategory.TabIndex = 17;
			this.picCategory.TabStop = false;
			this.picCategory.Visible = false;
			// 
			// gridItems
			// 
			this.gridItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.gridItems.Columns.Add(this.colName);
			this.gridItems.Columns.Add(this.colValue);
			this.gridItems.DataRowTemplate = this.dataRowTemplate1;
			this.gridItems.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridItems.FixedColumnSplitter.Visible = false;
			this.gridItems.FixedHeaderRows.Add(this.columnManagerRow1);
			this.gridItems.GridLineBackColor = System.Drawing.Color.Transparent;
			this.gridItems.GridLineColor = System.Drawing.Color.Transparent;
			this.gridItems.HeaderRows.Add(this.insertionRow1);
			this.gridItems.Location = new System.Drawing.Point(0, 0);
			this.gridItems.Name = "gridItems";
			this.gridItems.ShowFocusRectangle = false;
			this.gridItems.SingleClickEdit = true;
			this.gridItems.Size = new System.Drawing.Size(350, 214);
			this.gridItems.SortedColumns.AddRange(new Xceed.Grid.Column[] {
																			  this.colName});
			this.gridItems.TabIndex = 18;
			this.gridItems.UIStyle = Xceed.UI.UIStyle.Office2003;
			this.gridItems.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.gridItems_PreviewKeyDown);
			this.gridItems.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyDown);
			// 
			// colName
			// 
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
			// dataRowTemplate1
			// 
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column11);
			this.dataRowTemplate1.Height = 17;
			// 
			// celldataRowTemplate1column1
			// 
			this.celldataRowTemplate1column1.Initialize("NAME");
			// 
			// celldataRowTemplate1column11
			// 
			this.celldataRowTemplate1column11.Initialize("VALUE");
			// 
			// columnManagerRow1
			// 
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column11);
			this.columnManagerRow1.Height = 16;
			// 
			// cellcolumnManagerRow1column1
			// 
			this.cellcolumnManagerRow1column1.Initialize("NAME");
			// 
			// cellcolumnManagerRow1column11
			// 
			this.cellcolumnManagerRow1column11.Initialize("VALUE");
			// 
			// insertionRow1
			// 
			this.insertionRow1.BackColor = System.Drawing.Color.White;
			this.insertionRow1.Cells.Add(this.cellinsertionRow1NAME);
			this.insertionRow1.Cells.Add(this.cellinsertionRow1VALUE);
			this.insertionRow1.Height = 17;
			this.insertionRow1.EndingEdit += new System.ComponentModel.CancelEventHandler(this.insertionRow1_EndingEdit);
			// 
			// cellinsertionRow1NAME
			// 
			this.cellinsertionRow1NAME.Initialize("NAME");
			// 
			// cellinsertionRow1VALUE
			// 
			this.cellinsertionRow1VALUE.Initialize("VALUE");
			// 
			// winPanel1
			// 
			this.winPanel1.BorderStyle = Xceed.Editors.EnhancedBorderStyle.Flat;
			this.winPanel1.Controls.Add(this.gridItems);
			this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.winPanel1.Location = new System.Drawing.Point(0, 0);
			this.winPanel1.Name = "winPanel1";
			this.winPanel1.Size = new System.Drawing.Size(352, 216);
			this.winPanel1.TabIndex = 19;
			this.winPanel1.UIStyle = Xceed.UI.UIStyle.Office2003;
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
			// ucActAddXHeader
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.winPanel1);
			this.Controls.Add(this.picCategory);
			this.Controls.Add(this.picCaption);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ucActAddXHeader";
			this.Size = new System.Drawing.Size(352, 216);
			this.Resize += new System.EventHandler(this.ucActPriMove_Resize);
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picCategory)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridItems)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.insertionRow1)).EndInit();
			this.winPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}

	/// <summary>
	/// Action entry for the header rule, tracking whether it is selected, its order and its Data
	/// string, and supplying its editor dialog.
	/// </summary>
	public class ActAddXHeader : IAction
	{
		IAlbeNixEmailComponent _component;
		bool _LicenseIsValid;
		int _defOrderId;
		int _orderId;
		string _category;
		RuleSecondaryActionEnum _constant;
		string _name;
		string _description;
		bool _selected;
		string _data;
		string _dataDescription;
		string _unselectedDescription;
		string _selectedDescription;
		bool _needData;
		UserControl _ruleDialog;
		public ActAddXHeader( IAlbeNixEmailComponent component )
		{
			_component = component;
			// The action counts as licensed only for these four license application types.
			_LicenseIsValid = (component.Installation.License.Application == LicenseApplicationTypeEnum.EMAIL_ENTERPRISE_V4) 
				|| (component.Installation.License.Application == LicenseApplicationTypeEnum.EMAIL_ENTERPRISE_V7) 
				|| (component.Installation.License.Application == LicenseApplicationTypeEnum.EMAIL_ENTERPRISE_V7_REVENUE) 
				|| (component.Installation.License.Application == LicenseApplicationTypeEnum.EMAIL_ENT_USER_V6);
			// The default order is kept in _defOrderId so that ResetSelection can restore it after
			// OrderId has been changed.
			_orderId = 12;
			_defOrderId = _orderId;
			_category = ResourceUtils.GetString("PP4_RULES_ACTIONS_CATEGORY_MODIFYMESSAGE");
			_constant = RuleSecondaryActionEnum.ADD_X_HEADER;
			_name = ResourceUtils.GetString("PP4_RULES_ACTIONS_ADDXHEADER_NAME");
			_description = ResourceUtils.GetString("PP4_RULES_ACTIONS_ADDXHEADER_DESC");
			_unselectedDescription = ResourceUtils.GetString("PP4_RULES_ACTIONS_ADDXHEADER_UNSELECTED_DESC");
			_selectedDescription = ResourceUtils.GetString("PP4_RULES_ACTIONS_ADDXHEADER_SELECTED_DESC");
			_needData = true;
			_ruleDialog = null;
			// Starts the action unselected, with empty data and the default order.
			ResetSelection();
		}

		/// <summary>
		/// Allowed for inbound, outbound and internal rules; any other rule type is rejected.
		/// </summary>
		public bool RuleTypeIsValid( RuleTypeEnum type )
		{
			return 
				type == RuleTypeEnum.Inbound || type == RuleTypeEnum.Outbound
				|| type == RuleTypeEnum.Internal;
		}

		public UserControl RuleDialog
		{
			get
			{
				// Built on first access and then reused, so the grid keeps its rows across calls
				// for this action.
				if( _ruleDialog == null )
				{
					_ruleDialog = new ucActAddXHeader( this );
				}
				return _ruleDialog;
			}
		}

		public int OrderId
		{
			get { return _orderId; }
			set { _orderId = value; }
		}

		public int DefaultOrderId
		{
			get { return _defOrderId; }
		}

		public bool LicenseIsValid
		{
			get { return _LicenseIsValid; }
		}

		public string Category
		{
			get { return _category; }
		}

		public RuleSecondaryActionEnum Constant
		{
			get { return _constant; }
		}

		public string Name
		{
			get { return _name; }
		}

		public string Description
		{
			get { return _description; }
		}

		public bool Selected
		{
			get { return _selected; }
			set { _selected = value; }
		}

		public bool HasData
		{
			// False for both null and "", so a reset action reports no data.
			get { return (_data != null && _data.Length > 0); }
		}

		public string Data
		{
			get { return _data; }
			set { _data = value; }
		}

		public string DataDescription
		{
			get { return _dataDescription; }
			set { _dataDescription = value; }
		}

		public string UnselectedDescription
		{
			get { return _unselectedDescription; }
		}

		public string SelectedDescription
		{
			get { return _selectedDescription; }
		}

		public bool NeedData
		{
			get { return _needData; }
		}

		/// <summary>
		/// Clears the selection and data and puts the order back to the value set in the
		/// constructor.
		/// </summary>
		public void ResetSelection()
		{
			_selected = false;
			_data = "";
			_dataDescription = "";
			_orderId = _defOrderId;
		}

		/// <summary>
		/// Loading _data into the grid discards any unsaved rows in the dialog, and reading it back
		/// drops tokens without a colon and rows with a missing cell.
		/// </summary>
		public void UpdateDataDescription()
		{
			// Call the GetData method of the dialog control to make sure the data
			// and data description are up to date...
			(this.RuleDialog as ucBaseRuleDialog).SetData( _component, _data );
			(this.RuleDialog as ucBaseRuleDialog).GetData( out _data, out _dataDescription );
		}

	}
}
