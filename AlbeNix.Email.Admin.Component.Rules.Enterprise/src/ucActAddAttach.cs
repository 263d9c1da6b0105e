/*
 * Provides the editor control for the attachment list. The list is kept as one string of full file
 * paths joined by '|'. The grid shows only each file name and keeps the full path in the row's
 * Tag. SetData fills the grid from that string, and GetData rebuilds the string plus a
 * comma-joined name list from the grid. ValidateSelection checks that the files exist when the
 * target computer is local and rejects an empty list. Exceptions are caught in each method and
 * shown in an exception dialog instead of being passed to the caller.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	public class ucActAddAttach : QuariTo.AlbeNix.Email.Admin.Common.ucBaseRuleDialog
	{
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.PictureBox picCaption;
		private System.Windows.Forms.PictureBox picCategory;
		private System.Windows.Forms.Panel panelOptionsTop;
		private Xceed.Grid.ColumnManagerRow columnManagerRow1;
		private Xceed.Grid.DataRow dataRowTemplate1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column1;
		private Xceed.Grid.DataCell celldataRowTemplate1column1;
		private Xceed.Grid.GridControl gridItems;
		private Xceed.Grid.Column colFile;
		private Xceed.Editors.WinPanel winPanel1;
		private Xceed.Grid.Editors.TextEditor textEditor1;
		private Panel panelUsers_Buttons;
		private Xceed.Editors.WinButton btnAdd;
		private Xceed.Editors.WinPanel winPanel2;
		private Xceed.Editors.WinButton btnRemove;
		private Panel panelUsers_sep1;
		private QuariTo.AlbeNix.Email.Data.Common.IAction _action;
		private QuariTo.AlbeNix.Email.Admin.Common.IAlbeNixEmailComponent _component;

		public ucActAddAttach(QuariTo.AlbeNix.Email.Data.Common.IAction action)
		{
			// This call is required by the Windows Form Designer.
			try
			{
				InitializeComponent();
				QuariTo.AlbeNix.Email.Resources.FontUtils.UpdateFont(this);
				// The saved size is applied after InitializeComponent so that it overrides the
				// designer size. Dispose stores the size again.
				QuariTo.AlbeNix.Email.Admin.Common.LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);
			
				// save action
				_action	= action;

				// localize captions
				colFile.Title = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_RULES_FRMADDATTACHMENTS_COLNAME");
				btnAdd.Text = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("BTN_ADD");
				btnRemove.Text = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("BTN_REMOVE");
			}
			catch (Exception ex)
			{
				// A failure here leaves the control partly initialised, but it is still returned
				// to the caller.
				Common.frmException fe = new Common.frmException(ex);
				fe.ShowDialog();
			}
		}

		protected override void Dispose( bool disposing )
		{
			try
			{ 
				if (disposing)
				{
					// The size is saved while the control and its children still exist, before the
					// components are disposed.
					QuariTo.AlbeNix.Email.Admin.Common.LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);
					if(components != null)
					{
						components.Dispose();
					}
				}
				base.Dispose(disposing);
			}
			catch (Exception ex)
			{
				Common.frmException fe = new Common.frmException(ex);
				fe.ShowDialog();
			}
		}

		public override Image CaptionImage
		{
			get { return this.picCaption.Image; }
		}

		public override Image CategoryImage
		{
			get { return this.picCategory.Image; }
		}

		public override Size MinimumSize
		{
			// Gives a floor of 400×300 for whatever container hosts the dialog.
			get { return new System.Drawing.Size(400, 300); }
		}

		public override void SetData(QuariTo.AlbeNix.Email.Admin.Common.IAlbeNixEmailComponent component, string Data)
		{
			try
			{
				// ValidateSelection and btnAdd_Click both read _component, so SetData has to run
				// before either of them.
				_component = component;
				
				// The grid is cleared first, so calling SetData again replaces the rows instead of
				// adding to them.
				gridItems.DataRows.Clear();

				if (Data.Length > 0)
				{
					// For example, "C:\a\x.pdf||D:\y.txt" splits into three pieces. The empty
					// piece is skipped, which leaves two rows showing "x.pdf" and "y.txt".
					string[] file = Data.Split('|');
					foreach (string f in file)
					{
						if (f.Length > 0)
						{
							Xceed.Grid.DataRow row = (Xceed.Grid.DataRow)gridItems.DataRows.AddNew();
							row.Cells["FILE"].Value = Path.GetFileName(f);
							// The Tag keeps the full path, and GetData writes that path back, not
							// the shown name.
							row.Tag = f;
							row.EndEdit();
						}
					}
				}
			}
			catch (Exception ex)
			{
				Common.frmException fe = new Common.frmException(ex);
				fe.ShowDialog();
			}
		}

		public override void GetData(out string Data, out string Description)
		{
			// The outputs start empty, so the caller gets "" when the grid is empty or an
			// exception is caught part way.
			Data = "";
			Description = "";

			try
			{
				foreach (Xceed.Grid.DataRow row in gridItems.DataRows)
				{
					if (row.Cells["FILE"].Value != null)
					{
						// Separators go only between items. Two rows give "C:\a\x.pdf|D:\y.txt" as
						// Data and "x.pdf,y.txt" as Description.
						if (Data.Length > 0)
							Data += "|";
						Data += row.Tag.ToString();

						if (Description.Length > 0)
							Description += ",";
						Description += row.Cells["FILE"].Value.ToString();
					}
				}
			}
			catch (Exception ex)
			{
				Common.frmException fe = new Common.frmException(ex);
				fe.ShowDialog();
			}
		}

		public override bool ValidateSelection(bool ShowMessage)
		{
			try
			{
				// File.Exists looks at this machine's file system, so the path check runs only
				// when the managed computer is local.
				if ((this._component.Installation.Computer as QuariTo.AlbeNix.Email.Admin.Common.IAlbeNixEmailComputer).IsLocal)
				{
					// remove all files not exist and ask to remove
					// if not removed, error
					for (int i = 0; i < gridItems.DataRows.Count; i++)
					{
						Xceed.Grid.DataRow row = gridItems.DataRows[i];
						if (row.Tag != null)
						{
							// check path
							if (!File.Exists(row.Tag.ToString()))
							{
								// When ShowMessage is false, missing files are left in place and
								// do not cause a failure.
								if (ShowMessage)
								{
									// Yes keeps the missing file, No removes its row, and Cancel
									// stops validation with false.
									DialogResult dr = MessageBox.Show(this.FindForm(), QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_RULES_FRMADDATTACHMENTS_VALIDATION_FILENOTFOUND", row.Tag.ToString() ), QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
									if (dr == DialogResult.Cancel)
										return false;
									else if (dr == DialogResult.No)
									{
										// remove
										row.Remove();
										// Removing a row moves the next row into index i, so i is
										// stepped back to avoid skipping it.
										i--;
									}
									// else leave
								}
							}
						}
					}
				}

				// check if empty
				if (gridItems.DataRows.Count == 0)
				{
					// An empty list always fails, whether or not a message is shown.
					if (ShowMessage)
						MessageBox.Show(this.FindForm(), QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_RULES_FRMADDATTACHMENTS_VALIDATION_NOFILESPECIFIED"), QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return false;
				}
			}
			catch (Exception ex)
			{
				Common.frmException fe = new Common.frmException(ex);
				fe.ShowDialog();
			}
			// This point is also reached after a caught exception, so a failed check still reports
			// success.
			return true;
		}
		
		#region Events

		#region gridItems

		private void gridItems_Resize(object sender, EventArgs e)
		{
			// The column follows the grid width, with 25 pixels left over.
			this.colFile.Width = this.gridItems.Width - 25;
		}
		private void gridItems_SelectedRowsChanged(object sender, EventArgs e)
		{
			// Remove is enabled only while at least one row is selected.
			this.btnRemove.Enabled = gridItems.SelectedRows.Count > 0;
		}

		#endregion

		#region btnAdd

		private void btnAdd_Click(object sender, EventArgs e)
		{
			// The file picker is told whether the computer is local.
			using (Common.frmSelectFile f = new Common.frmSelectFile(QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_RULES_FRMADDATTACHMENTS_FILTER_FILES"), (this._component.Installation.Computer as QuariTo.AlbeNix.Email.Admin.Common.IAlbeNixEmailComputer).IsLocal))
			{
				if (f.ShowDialog(this.FindForm()) == DialogResult.OK)
				{
					// add the selected file to the grid
					Xceed.Grid.DataRow row = (Xceed.Grid.DataRow)gridItems.DataRows.AddNew();
					row.Cells["FILE"].Value = Path.GetFileName(f.Filename);
					row.Tag = f.Filename;
					row.EndEdit();
				}
			}
		}
		
		#endregion

		#region btnRemove

		private void btnRemove_Click(object sender, EventArgs e)
		{
			// remove all selected rows
			while (gridItems.SelectedRows.Count > 0)
			{
				// Index 0 is always removed because each removal shrinks the selection. The loop
				// ends once nothing is selected.
				gridItems.SelectedRows[0].Remove();
			}
		}

		#endregion

		#endregion

		#region Designer

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucActAddAttach));
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.picCategory = new System.Windows.Forms.PictureBox();
			this.panelOptionsTop = new System.Windows.Forms.Panel();
			this.dataRowTemplate1 = new Xceed.Grid.DataRow();
			this.celldataRowTemplate1column1 = new Xceed.Grid.DataCell();
			this.gridItems = new Xceed.Grid.GridControl();
			this.colFile = new Xceed.Grid.Column();
			this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
			this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
			this.winPanel1 = new Xceed.Editors.WinPanel();
			this.textEditor1 = new Xceed.Grid.Editors.TextEditor();
			this.panelUsers_Buttons = new System.Windows.Forms.Panel();
			this.btnAdd = new Xceed.Editors.WinButton();
			this.winPanel2 = new Xceed.Editors.WinPanel();
			this.btnRemove = new Xceed.Editors.WinButton();
			this.panelUsers_sep1 = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picCategory)).BeginInit();
			this.panelOptionsTop.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridItems)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
			this.winPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).BeginInit();
			this.panelUsers_Buttons.SuspendLayout();
			this.SuspendLayout();
			// 
			// picCaption
			// 
			this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point(48, 0);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(20, 20);
			this.picCaption.TabIndex = 13;
			this.picCaption.TabStop = false;
			this.picCaption.Visible = false;
			// 
			// picCategory
			// 
			this.picCategory.Image = ((System.Drawing.Image)(resources.GetObject("picCategory.Image")));
			this.picCategory.Location = new System.Drawing.Point(20, 4);
			this.picCategory.Name = "picCategory";
			this.picCategory.Size = new System.Drawing.Size(20, 24);
			this.picCategory.TabIndex = 17;
			this.picCategory.TabStop = false;
			this.picCategory.Visible = false;
			// 
			// panelOptionsTop
			// 
			this.panelOptionsTop.Controls.Add(this.picCategory);
			this.panelOptionsTop.Controls.Add(this.picCaption);
			this.panelOptionsTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelOptionsTop.Location = new System.Drawing.Point(0, 0);
			this.panelOptionsTop.Name = "panelOptionsTop";
			this.panelOptionsTop.Size = new System.Drawing.Size(368, 16);
			this.panelOptionsTop.TabIndex = 25;
			// 
			// gridItems
			// 
			this.gridItems.AllowCellNavigation = false;
			this.gridItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.gridItems.Columns.Add(this.colFile);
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
			this.gridItems.ShowFocusRectangle = false;
			this.gridItems.Size = new System.Drawing.Size(366, 206);
			this.gridItems.TabIndex = 27;
			this.gridItems.Trimming = System.Drawing.StringTrimming.None;
			this.gridItems.UIStyle = Xceed.UI.UIStyle.System;
			this.gridItems.WordWrap = false;
			this.gridItems.SelectedRowsChanged += new System.EventHandler(this.gridItems_SelectedRowsChanged);
			this.gridItems.Resize += new System.EventHandler(this.gridItems_Resize);
			// 
			// colFile
			// 
			this.colFile.VisibleIndex = 0;
			this.colFile.Width = 315;
			this.colFile.Initialize("FILE", typeof(string));
		
			// 
			// dataRowTemplate
			// 
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
			this.dataRowTemplate1.Height = 17;
			this.celldataRowTemplate1column1.Initialize("FILE");
			// 
			// columnManagerRow1
			// 
			this.columnManagerRow1.AllowColumnReorder = false;
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
			this.columnManagerRow1.Height = 16;
			this.cellcolumnManagerRow1column1.Initialize("FILE");
			// 
			// winPanel1
			// 
			this.winPanel1.BorderStyle = Xceed.Editors.EnhancedBorderStyle.Rectangle3D;
			this.winPanel1.Controls.Add(this.gridItems);
			this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.winPanel1.Location = new System.Drawing.Point(0, 16);
			this.winPanel1.Name = "winPanel1";
			this.winPanel1.Size = new System.Drawing.Size(368, 208);
			this.winPanel1.TabIndex = 28;
			this.winPanel1.UIStyle = Xceed.UI.UIStyle.System;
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
			// panelUsers_Buttons
			// 
			this.panelUsers_Buttons.Controls.Add(this.btnAdd);
			this.panelUsers_Buttons.Controls.Add(this.winPanel2);
			this.panelUsers_Buttons.Controls.Add(this.btnRemove);
			this.panelUsers_Buttons.Controls.Add(this.panelUsers_sep1);
			this.panelUsers_Buttons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelUsers_Buttons.Location = new System.Drawing.Point(0, 224);
			this.panelUsers_Buttons.Name = "panelUsers_Buttons";
			this.panelUsers_Buttons.Size = new System.Drawing.Size(368, 28);
			this.panelUsers_Buttons.TabIndex = 61;
			// 
			// btnAdd
			// 
			this.btnAdd.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnAdd.Location = new System.Drawing.Point(180, 4);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(92, 24);
			this.btnAdd.TabIndex = 15;
			this.btnAdd.Text = "add";
			this.btnAdd.UIStyle = Xceed.UI.UIStyle.System;
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// winPanel2
			// 
			this.winPanel2.Dock = System.Windows.Forms.DockStyle.Right;
			this.winPanel2.Location = new System.Drawing.Point(272, 4);
			this.winPanel2.Name = "winPanel2";
			this.winPanel2.Size = new System.Drawing.Size(4, 24);
			this.winPanel2.TabIndex = 16;
			// 
			// btnRemove
			// 
			this.btnRemove.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnRemove.Enabled = false;
			this.btnRemove.Location = new System.Drawing.Point(276, 4);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(92, 24);
			this.btnRemove.TabIndex = 17;
			this.btnRemove.Text = "remove";
			this.btnRemove.UIStyle = Xceed.UI.UIStyle.System;
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// panelUsers_sep1
			// 
			this.panelUsers_sep1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelUsers_sep1.Location = new System.Drawing.Point(0, 0);
			this.panelUsers_sep1.Name = "panelUsers_sep1";
			this.panelUsers_sep1.Size = new System.Drawing.Size(368, 4);
			this.panelUsers_sep1.TabIndex = 11;
			// 
			// ucActAddAttach
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.winPanel1);
			this.Controls.Add(this.panelOptionsTop);
			this.Controls.Add(this.panelUsers_Buttons);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "ucActAddAttach";
			this.Size = new System.Drawing.Size(368, 252);
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picCategory)).EndInit();
			this.panelOptionsTop.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridItems)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
			this.winPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).EndInit();
			this.panelUsers_Buttons.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
