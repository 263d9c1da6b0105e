/*
 * Provides a base user control for task list panes: it holds the folder, permissions, paging data
 * and status bar handler that a host sets, and offers empty virtual hooks for derived panes to
 * override. UpdateStatusbar forwards messages to the host's handler but holds back most
 * progress-only updates. The grid helpers keep a selection across a reload:
 * SaveAndClearGridSelection records record Ids and empties the grid, the caller refills it, and
 * RestoreGridSelection selects the rows with those Ids again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using Xceed.Grid;
using Xceed.SmartUI;
using Xceed.SmartUI.Controls;
using Xceed.SmartUI.Controls.MenuBar;
using Xceed.SmartUI.Controls.ToolBar;

using QuariTo.AlbeNix.Email.Common;
using QuariTo.Data.Common;
using QuariTo.Common;
using QuariTo.Logging;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
	public class ucBaseTasklist : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.Container components = null;

		private IAlbeNixEmailFolder g_folder;
        private IAlbeNixEmailMonitoringFolder g_monfolder;
		private ISimpleAdminPermission g_folderrights; 
		private int g_dummystatusbarupdctr = 1; //makes an arbitruary amount of updates to the statusbar before setting it's information
		private StatusBarUpdateEventHandler g_statusbarexeventhandler;
		private bool g_loading;
		private bool g_exitingapp;
		private bool g_left;
		private PagingInformation g_paginginfo;
		private int g_dummyctr;
		private XceedGridSearch g_gridsearch;
		/// <summary>
		/// Distinct Ids of the records selected when SaveAndClearGridSelection last ran; while it
		/// is null, RestoreGridSelection does nothing.
		/// </summary>
		private List<int> g_gridselection;
		private bool g_enablepaging;

		public ucBaseTasklist()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			FontUtils.UpdateFont(this);
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
				if(components != null)
					components.Dispose();

			base.Dispose( disposing );
		}

		public virtual bool Loading
		{
			get { return g_loading; }
			set { g_loading = value; }
		}

		public virtual IAlbeNixEmailFolder Folder
		{
			get { return g_folder; }
			set { g_folder = value; }
		}

		public virtual IAlbeNixEmailInstallation Installation
		{
			// Folder must be set first, since this reads g_folder.Installation and casts it.
			get { return (IAlbeNixEmailInstallation)g_folder.Installation; }
		}

		public virtual QuariTo.AlbeNix.Email.Data.Common.ISimpleAdminPermission Permissions
		{
			get {return g_folderrights; }
			set { g_folderrights = value; }
		}

		public virtual StatusBarUpdateEventHandler StatusBarEvent
		{
			get { return g_statusbarexeventhandler; }
			set { g_statusbarexeventhandler = value; }
		}

		public virtual ContextMenu DefaultContextMenu
		{
			get { return null; }
		}
		
		public virtual void ClearInformation()
		{
		}

		public virtual void UpdateSecurity()
		{
		}
		
		public virtual void UpdateInformation()
		{
		}
		
		public virtual bool ValidateInformation(bool ShowMessages)
		{
			return true;
		}
		
		public virtual void UpdateToolbar(Xceed.SmartUI.Controls.ToolBar.SmartToolBar toolbar)
		{
		}

		public virtual void UpdateContextMenu(PopupMenuItem contextMenu)
		{
			// Overrides can call this first to start from an empty menu; a null menu is ignored.
			if (contextMenu != null)
				contextMenu.Items.Clear();
		}

		public virtual void PoppingContextMenu()
		{
		}

		public virtual void Leaving()
		{
		}

		public virtual bool MoveItem(string ItemName, int ItemID, int NewFolderID, string DestFolderName, System.Windows.Forms.DragDropEffects effect)
		{
			return true;
		}
	
		public int DummyCtr1
		{
			get{return g_dummyctr;}
			set{g_dummyctr = value;}
		}

		public bool ExitingApp
		{
			get{return g_exitingapp;}
			set{g_exitingapp = value;}
		}

		public bool LeftControl
		{
			get{return g_left;}
			set{g_left = value;}
		}

		public XceedGridSearch GridSearch
		{
			get{return g_gridsearch;}
			set{g_gridsearch = value;}
		}

		public virtual void UpdateStatusbar(string Text, string Itemcount, int Progress)
		{
			try
			{
				// An update passes when it has an item count or zero progress; otherwise it waits
				// until the counter exceeds 25. Example: from 1, a run of progress-only calls
				// raises the counter to 26 over 25 suppressed calls, and the 26th is forwarded and
				// resets it to 1. A null Itemcount ends in frmException.
				if (g_statusbarexeventhandler != null)
					if (Itemcount.Length > 0 || Progress == 0 || g_dummystatusbarupdctr > 25) //to see if it doesn't exceed arbitrary count 
					{
						g_statusbarexeventhandler(this, new StatusBarUpdateEventArgs(Text, Itemcount, Progress));
						g_dummystatusbarupdctr = 1;
					}
					else
						g_dummystatusbarupdctr++;
			}
			catch(Exception x)
			{
				frmException frm = new frmException(x);
				frm.ShowDialog();
			}
		}

		public void ClearGrid(Xceed.Grid.GridControl grid)
		{
			grid.DataRows.Clear();
		}

		public void SaveAndClearGridSelection(Xceed.Grid.GridControl grid)
		{
			if (g_gridselection == null)
				g_gridselection = new List<int>();
			else
				g_gridselection.Clear();

			// Rows whose Tag is not an ITableRecord are not remembered, and an Id that is selected
			// twice is stored once.
			foreach(Xceed.Grid.DataRow row in grid.SelectedRows)
			{
				if (row.Tag is QuariTo.Data.Common.ITableRecord)
					if (!g_gridselection.Contains((row.Tag as QuariTo.Data.Common.ITableRecord).Id))
						g_gridselection.Add((row.Tag as QuariTo.Data.Common.ITableRecord).Id);
			}
			
			// The caller reloads the grid after this and then calls RestoreGridSelection.
			grid.DataRows.Clear();
		}

		public void RestoreGridSelection(Xceed.Grid.GridControl grid)
		{
			if (g_gridselection == null)
				return;

			foreach(Xceed.Grid.DataRow row in grid.DataRows) //use the DataRows list because SelectedRows is still empty
			{                                               //if you do use the SelectedRows list then the operation will acts recursively
				row.Visible = true;

				if (row.Tag is QuariTo.Data.Common.ITableRecord)
					if (g_gridselection.Contains((row.Tag as QuariTo.Data.Common.ITableRecord).Id))
					{
						grid.SelectedRows.Add(row);
						// When several rows match, CurrentRow ends on the last match in DataRows
						// order.
						grid.CurrentRow = row;
					}
			}

			// If no saved Id is found, for example because those records are gone after the
			// reload, the grid scrolls to its end.
			if (grid.SelectedRows.Count == 0)
				grid.Scroll(ScrollDirection.EndOfFile);
		}

		public void RestoreGrid(Xceed.Grid.GridControl grid)
		{
			// Unlike RestoreGridSelection, this shows every row and drops the selection, leaving
			// the view at the end of the grid.
			grid.BeginInit();

			foreach(Xceed.Grid.DataRow row in grid.DataRows)
				row.Visible = true;

			grid.Scroll(ScrollDirection.EndOfFile);
			grid.EndInit();

			grid.SelectedRows.Clear();
		}

		public bool EnablePaging
		{
			get { return g_enablepaging; }
			set { g_enablepaging = value; }
		}

		public PagingInformation PagingInformation
		{
			get{return g_paginginfo;}
			set{g_paginginfo = value;}
		}

		#region Component Designer generated code
		
		/// <summary>
		/// AutoScroll with a 600 by 300 minimum gives derived panes scroll bars when the host makes
		/// the control smaller than that.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// ucBaseTasklist
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.AutoScroll = true;
			this.AutoScrollMinSize = new System.Drawing.Size(600, 300);
			this.Name = "ucBaseTasklist";
			this.Size = new System.Drawing.Size(620, 411);
			this.ResumeLayout(false);

		}
#endregion
	}
}
