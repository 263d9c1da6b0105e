using System;
using System.Windows.Forms;
using System.ServiceProcess;

using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;


using Xceed.Grid;
using Xceed.SmartUI.Controls.ToolBar;
using Xceed.SmartUI.Controls.MenuBar;
using QuariTo.Data.Common;


namespace QuariTo.AlbeNix.Email.Admin.Common
{
	/// <summary>
	/// Summary description for ucBaseTaskpad.
	/// </summary>
	public class ucBaseTaskpad : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
	
        //The folder of the current installation that is being viewed
        private IAlbeNixEmailFolder g_folder;

		//The folder rights that is associated with this document
		private ISimpleAdminPermission g_folderrights;


		//Event Handlers
		private StatusBarUpdateEventHandler g_statusbarexeventhandler;
		
		//Status Bar Update counter, that will be used as frequency divider
		private int g_dummystatusbarupdctr = 1;

		//Is the taskpad loading values from the server
		private bool g_loading;

		//Is the taskpad in the process of exiting the application
		private bool g_exitingapp;

		//has the control been triggered to Leave
		private bool g_left;

		//dummy variable
		private int g_dummyctr;

		//Grid search/filter variable
		XceedGridSearch g_gridsearch;


		//Keep track of selection when recreating the grid
		System.Collections.Generic.List<int> g_gridselection;

		//Can the taskpad use paging
		private bool g_enablepaging;

		//Paging Information
		private PagingInformation g_paginginfo;

		#region Constructors
		public ucBaseTaskpad()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
            FontUtils.UpdateFont(this);
		}

		/// <summary>
		/// Clean up any miscelanious objects.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			// Exceptions during teardown are swallowed so closing a taskpad never raises an error
			// to the console.
			try
			{
				if( disposing )
				{
					if(components != null)
					{
						components.Dispose();
					}
				}
				base.Dispose( disposing );
			}
			catch
			{
			}
		}
		#endregion

		#region Properties
		/// <summary>
		/// The PPE folder object currently being viewed.
		/// </summary>
		public virtual IAlbeNixEmailFolder Folder
		{
			get { return g_folder; }
			set { g_folder = value; }
		} // Folder

		/// <summary>
		/// Gets the installation object associated with the folder.
		/// </summary>
		public virtual IAlbeNixEmailInstallation Installation
		{
			get 
            { 
                // Assumes the folder's installation is an IAlbeNixEmailInstallation; a null folder
                // or another installation type throws here.
                return (IAlbeNixEmailInstallation)g_folder.Installation; 
            }
		} // Installation

		/// <summary>
		/// Sets/gets the permission set for the current folder.
		/// </summary>
		public virtual ISimpleAdminPermission Permissions
		{
			get { return g_folderrights; }
			set { g_folderrights = value; }
		} // Permissions

		/// <summary>
		/// Sets/gets the function that will update the status bar.
		/// </summary>
		public virtual StatusBarUpdateEventHandler StatusBarEvent
		{
			get { return g_statusbarexeventhandler; }
			set { g_statusbarexeventhandler = value; }
		} // StatusBarEvent

		/// <summary>
		/// Base taskpads do not have a default context menu.  You must provide
		/// this taskpad implementation
		/// </summary>
		public virtual ContextMenu DefaultContextMenu
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// Clears the current information.  This is typically called right
		/// before the folder variable is changed.
		/// </summary>
		public virtual void ClearInformation()
		{

		}

		/// <summary>
		/// Sets security on the taskpad.
		/// </summary>
		public virtual void UpdateSecurity()
		{

		}


		/// <summary>
		/// Updates the information the taskpad is displaying
		/// </summary>
		public virtual void UpdateInformation()
		{

		}

		/// <summary>
		/// Gets a handle for the Tool bar, so that the toolbar items can be updated
		/// </summary>
		public virtual void UpdateToolbar(SmartToolBar toolbar)
		{
			// The base taskpad contributes no tools, so it only empties the shared toolbar left by
			// the previous view.
			if (toolbar != null)
			{
				toolbar.Items.Clear();
			}
		}

		/// <summary>
		/// Gets a handle for the context menu, so that the menu items can be updated
		/// </summary>
		public virtual void UpdateContextMenu(PopupMenuItem contextMenu)
		{
			// Same as the toolbar: the base class leaves the shared context menu empty.
			if (contextMenu != null)
			{
				contextMenu.Items.Clear();
			}
		}

		/// <summary>
		/// This function will Update the context menu right before it pops.
		/// </summary>
		public virtual void PoppingContextMenu()
		{

		}

		/// <summary>
		/// Leaving this control, clean up.
		/// </summary>
		public virtual void Leaving()
		{

		}

		/// <summary>
		/// Sets/Gets the grid filter.
		/// </summary>
		public XceedGridSearch GridSearch
		{
			get { return g_gridsearch; }
			set { g_gridsearch = value; }
		}

		/// <summary>
		/// Sets/Gets a value of if the control is loading initial value (as opposed to search).
		/// </summary>
		public bool Loading
		{
			get { return g_loading; }
			set { g_loading = value; }
		}

		/// <summary>
		/// Sets/Gets a general purpose counter.
		/// </summary>
		public int DummyCtr1
		{
			get { return g_dummyctr; }
			set { g_dummyctr = value; }
		}

		/// <summary>
		/// Sets/Gets a value of if the user is trying to exit the application.
		/// </summary>
		public bool ExitingApp
		{
			get { return g_exitingapp; }
			set { g_exitingapp = value; }
		}

		/// <summary>
		/// Sets/Gets a value if the control loses focus, so that the Leave function can get active.
		/// </summary>
		public bool LeftControl
		{
			get { return g_left; }
			set { g_left = value; }
		}

		#endregion


		#region Misc Functions
		/// <summary>Updates the status bar with no progress (the form 057 calls).</summary>
		public void UpdateStatusbar(string Text, string Itemcount) { UpdateStatusbar(Text, Itemcount, 0); }

		/// <summary>
		/// Updates the status bar.  This should only be called from within the taskpad control.
		/// </summary>
		/// <param name="Text">Text information about a certain action.</param>
		/// <param name="Itemcount">item count information.</param>
		/// <param name="Progress">Progress (0-100) of taskpad time conuming action.</param>
		public virtual void UpdateStatusbar(string Text, string Itemcount, int Progress)
		{
			if (g_statusbarexeventhandler != null)
			{
				// Throttles updates: a call goes through when an item count is given, when
				// progress is 0, or after 25 skipped calls. For example, progress reports of 1, 2,
				// 3 and so on with no count reach the status bar only on every 26th call.
				if (Itemcount.Length > 0 || Progress == 0 || g_dummystatusbarupdctr > 25)
				{
					object[] param = {this, new StatusBarUpdateEventArgs(Text, Itemcount, Progress)};
					// DynamicInvoke passes this taskpad as sender and runs every handler in the
					// delegate list.
					g_statusbarexeventhandler.DynamicInvoke(param);			
		
					// The counter restarts after each update, so skipped calls are counted from
					// the last one shown.
					g_dummystatusbarupdctr = 1;
				}
				else
				{
					g_dummystatusbarupdctr = g_dummystatusbarupdctr + 1;
				}
			}
		}

		/// <summary>
		/// Saves the currently selected rows, and then clears the grid.
		/// </summary>
		/// <param name="grid"></param>
		public void SaveAndClearGridSelection(GridControl grid)
		{
            // Only record Ids are kept, not rows, because the rows are thrown away and rebuilt;
            // Ids let the selection survive that.
            if (g_gridselection == null)
            {
                g_gridselection = new System.Collections.Generic.List<int>();
            }
            else
            {
                g_gridselection.Clear();
            }

            QuariTo.Data.Common.ITableRecord tblrow;
			foreach( DataRow row in grid.SelectedRows )
			{
				// Rows whose Tag is not an ITableRecord are skipped and so cannot be reselected
				// later.
				if( row.Tag is ITableRecord )
                {
                    tblrow = row.Tag as ITableRecord;
                    // Duplicate Ids are stored once.
                    if (!g_gridselection.Contains(tblrow.Id))
                        g_gridselection.Add(tblrow.Id);
				}
			}
			// The grid is cleared after the Ids are saved; clearing first would leave nothing to
			// save.
			grid.DataRows.Clear();
		}

		/// <summary>
		/// Collects the currently selected rows.
		/// </summary>
		/// <param name="grid"></param>
		public void SaveGridSelection(GridControl grid)
		{
			// Each save replaces the earlier one rather than adding to it.
			if (g_gridselection == null)
                g_gridselection = new System.Collections.Generic.List<int>();
			else
				g_gridselection.Clear();

            QuariTo.Data.Common.ITableRecord tblrow;
            foreach (DataRow row in grid.SelectedRows)
            {
                if (row.Tag is ITableRecord)
                {
                    tblrow = row.Tag as ITableRecord;
                    if (!g_gridselection.Contains(tblrow.Id))
                        g_gridselection.Add(tblrow.Id);
                }
            }
		}

		/// <summary>
		/// Restores the previously made selection, and scrolls to the end if nothing was selected.
		/// </summary>
		/// <param name="grid"></param>
		public void RestoreGridSelection(GridControl grid)
		{
			// Nothing is done, not even making rows visible, if no selection was ever saved.
			if( g_gridselection == null )
				return;

            QuariTo.Data.Common.ITableRecord tblrow;
            foreach (DataRow row in grid.DataRows)
            {
                // Every row is made visible again, undoing any filter that hid rows.
                row.Visible = true;
                if (row.Tag is ITableRecord)
                {
                    tblrow = row.Tag as ITableRecord;
                    if (g_gridselection.Contains(tblrow.Id))
                    {
                        grid.SelectedRows.Add(row);
                        // With several matches the current row ends up as the last matching row in
                        // grid order.
                        grid.CurrentRow = row;
                    }
                }
            }
			// With no match the grid scrolls to the end, where the newest rows are taken to be.
			if (grid.SelectedRows.Count == 0)
            {
                grid.Scroll(ScrollDirection.End);
            }
		}
		/// <summary>
		/// Restores all the grid items, removes any previous selected items.
		/// </summary>
		/// <param name="grid"></param>
		public void RestoreGrid(GridControl grid)
		{
			// Shows every row and drops the selection without touching the saved Ids, so a later
			// restore still works.
			foreach (DataRow row in grid.DataRows)
			{
				row.Visible = true;
			}
			
			grid.SelectedRows.Clear();
            grid.Scroll(ScrollDirection.End);
		}

		/// <summary>
		/// Restores the previously made selection without scrolling.
		/// </summary>
		/// <param name="grid"></param>
		public void RestoreGridSelectionNoScroll(GridControl grid)
		{
			// Same as RestoreGridSelection but keeps the scroll position when nothing matches.
			if( g_gridselection == null )
				return;

            QuariTo.Data.Common.ITableRecord tblrow;
            foreach (DataRow row in grid.DataRows)
            {
                row.Visible = true;
                if (row.Tag is ITableRecord)
                {
                    tblrow = row.Tag as ITableRecord;
                    if (g_gridselection.Contains(tblrow.Id))
                    {
                        grid.SelectedRows.Add(row);
                        grid.CurrentRow = row;
                    }
                }
            }
		}
		#endregion

		#region Paging Information
		/// <summary>
		/// Sets/Gets if paging is enabled.
		/// </summary>
		public bool EnablePaging
		{
			get 
			{
				return g_enablepaging;
			}	
			set{ g_enablepaging = value;}
		}

		/// <summary>
		/// Sets/gets the current page configuration.
		/// </summary>
		public PagingInformation PagingInformation
		{
			get
			{
				return g_paginginfo;
			}
			set
			{
				g_paginginfo = value;
			}
		}
		#endregion


		#region Windows Forms Designer generated code
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// ucBaseTaskpad
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.AutoScroll = true;
			this.AutoScrollMinSize = new System.Drawing.Size(600, 300);
			this.Name = "ucBaseTaskpad";
			this.Size = new System.Drawing.Size(606, 341);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
