/*
 * Provides the first of two wizard steps for a DNSBL entry: the user picks a scope, enters a host
 * and builds a grid of return values, each tied to an action. The entry object and the
 * return-value list live in the shared ItemDataList. Init fills the controls from ItemDataList,
 * and ValidateData writes host, scope and the grid rows back under the "ITEMS" key before
 * GetNextStep hands over to ucStep2. When an existing entry is edited, LoadPropertyData reads its
 * return values from the configuration table instead, and SavePropertyData writes them back. Each
 * grid row carries its IDnsblReturn in Tag. Removing a row only hides it and flags the record, so
 * nothing reaches the table until SavePropertyData runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Xceed.Grid;
using Xceed.Grid.Editors;
using Xceed.Editors;

using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	public class ucStep1 : ucBaseWizard
	{
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label lblHost;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lblReturnValues;
		private Xceed.Grid.GridControl gridItems;
		private Xceed.Grid.ColumnManagerRow columnManagerRow1;
		private Xceed.Grid.DataRow dataRowTemplate1;
		private Xceed.Grid.Column colRetval;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column1;
		private Xceed.Grid.DataCell celldataRowTemplate1column1;
		private Xceed.Grid.Column colAction;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column11;
		private Xceed.Grid.DataCell celldataRowTemplate1column11;
		private Xceed.Grid.VisualGridElementStyle visualGridElementStyle2;
		private System.Windows.Forms.Panel panel7;
		private Xceed.Editors.WinPanel winPanel1;
		private Xceed.Grid.Editors.TextEditor textEditor1;
		private Xceed.Grid.Editors.TextEditor textEditor2;
		private System.Windows.Forms.Panel panel4;
		private Xceed.Editors.WinButton btnAdd;
		private Xceed.Editors.WinButton btnRemove;
		private Xceed.Editors.WinButton btnProperties;
		private System.Windows.Forms.Label lblScope;
		private System.Windows.Forms.Panel panelScope;
		private Xceed.Editors.WinComboBox comboScope;
		private Xceed.Editors.WinButton btnScope;
		private System.Windows.Forms.Panel panel2;
		private Xceed.Editors.WinTextBox txtHost;
		private System.Windows.Forms.PictureBox picCaption;
		private System.Windows.Forms.Panel panel5;

		/// <summary>
		/// Errors raised while building the control are shown in frmException and not rethrown, so
		/// a failure can leave the control only partly set up.
		/// </summary>
		public ucStep1()
		{
			try
			{
				InitializeComponent();

				FontUtils.UpdateFont(this);

				// load window size and position
				LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

				// controls setup
				dataRowTemplate1.Height = 16; 

				lblScope.Text = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_DNSBL_STEP1_LBLSCOPE");
				// The order of these three items matters, because Init and ValidateData convert
				// between comboScope.SelectedIndex and DnsblScopeEnum by casting. Item N must
				// therefore match the enum member whose value is N.
				comboScope.Items.Add(ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_DNSBL_STEP1_COMBOSCOPE_ALL"));
				comboScope.Items.Add(ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_DNSBL_STEP1_COMBOSCOPE_SENDER"));
				comboScope.Items.Add(ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_DNSBL_STEP1_COMBOSCOPE_HEADER"));

				lblHost.Text = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_DNSBL_STEP1_LBLHOST");


				lblReturnValues.Text = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_DNSBL_STEP1_LBLRESULTS");
				colRetval.Title = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_DNSBL_STEP1_COLRETURNVALUE");
				colAction.Title = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_DNSBL_STEP1_COLACTION");
				btnAdd.Text = ResourceUtils.GetString("BTN_ADD");
				btnRemove.Text = ResourceUtils.GetString("BTN_REMOVE");
				btnProperties.Text = ResourceUtils.GetString("BTN_EDIT");
			}
			catch(Exception ex)
			{
				frmException formE = new frmException(ex);
				formE.ShowDialog();
			}
		}

		/// <summary>
		/// The control's size is saved before components are disposed. Dialogs in this handler are
		/// reported rather than thrown.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
				if (disposing)
				{
					// save window size and position
					LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

					if (components != null) 
					{
						components.Dispose();
					}	
				}
				base.Dispose( disposing );
			}
			catch(Exception ex)
			{
				frmException formE = new frmException(ex);
				formE.ShowDialog();
			}
		}

		/// <summary>
		/// Reports step 1 of 2 with Back disabled, then loads the shared entry into the controls.
		/// </summary>
		public override void Init(out string Title, out string TitleDesc, out string InformationText,  out Image WizardImage,  out Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
		{
			StepIndex = 1;
			StepCount = 2;
			Title = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_DNSBL_STEP1_TITLE");
			TitleDesc = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_DNSBL_STEP1_TITLEDESC");
			InformationText = "";
			WizardImage = picCaption.Image;
			PropertiesImage = picCaption.Image;
			EnableBack = false;
			EnableNext = true;
			
			
			try
			{
				if (ItemDataList.Object == null)
				{
					// With no entry yet, a default one is created with sender-IP type and
					// SCOPE_ALL scope, so the Host and Scope reads below always have an object.
					ItemDataList.Object = new TableDnsbl.Dnsbl(Folder.Installation, Folder, -1, -1, DnsblTypeEnum.TYPE_SENDERIP, DnsblScopeEnum.SCOPE_ALL, "", "", true, true, "", "", true, new UserModification(Installation.User, DateTime.Now), new UserModification(Installation.User, DateTime.Now));	
				}

				txtHost.Text = (ItemDataList.Object as IDnsbl).Host;
				comboScope.SelectedIndex = (int)(ItemDataList.Object as IDnsbl).Scope;

				// ITEMS holds the list that ValidateData stored from this grid. Each entry is
				// rebuilt into a row, and the grid is not cleared first.
				if(ItemDataList.AdditionalObjects.ContainsKey("ITEMS"))
				{
					foreach(object o in (ItemDataList.AdditionalObjects["ITEMS"] as List<object>))
					{
						IDnsblReturn returnValue = (IDnsblReturn)o;

						DataRow dataRow = gridItems.DataRows.AddNew();

						// RESULT_ANY rows show the localized "any result" text and IP rows show
						// the mask's string. Any other type leaves RETVAL empty.
						switch(returnValue.Type)
						{
							case DnsblReturnTypeEnum.RESULT_ANY: 
								dataRow.Cells["RETVAL"].Value = ResourceUtils.GetString("PP4_ANTISPAM_FRMDNSBLRETURNVALUE_DESCRIPTION_ANYRESULT");
								break;
							case DnsblReturnTypeEnum.RESULT_IP_ADDRESS: 
								dataRow.Cells["RETVAL"].Value = returnValue.IpMask.ToString();
								break;
						}

						dataRow.Cells["ACTION_DESC"].Value = returnValue.GenericAction.Name;
						// The Tag keeps the IDnsblReturn itself. SavePropertyData and the Add,
						// Remove and Edit handlers read its flags and values from there.
						dataRow.Tag = returnValue;

						dataRow.EndEdit();
					}
				}
			}
			catch(Exception ex)
			{
				frmException formE = new frmException(ex);
				formE.ShowDialog();
			}			
	}

		/// <summary>
		/// Host and scope are written back, and ITEMS is replaced, before any check runs, so the
		/// shared entry is updated even when validation then fails.
		/// </summary>
		public override bool ValidateData(bool ShowMessages)
		{ 
			try
			{
				// validate
                (ItemDataList.Object as IDnsbl).Host = txtHost.Text.TrimStart(".".ToCharArray());
                (ItemDataList.Object as IDnsbl).Scope = (DnsblScopeEnum)comboScope.SelectedIndex;

				if(ItemDataList.AdditionalObjects.ContainsKey("ITEMS"))
				{
					ItemDataList.AdditionalObjects.Remove("ITEMS");
				}
				// The stored value is read back in Init as a List<object> of IDnsblReturn.
				ItemDataList.AdditionalObjects.Add("ITEMS", XceedUtils.GetAllRowsColumn(gridItems.DataRows, null, false));		
				
				// These checks read txtHost.Text as typed. Host instead has leading dots removed,
				// for example ".bl.test" becomes "bl.test".
				if(txtHost.Text.Length == 0)
				{
					if(ShowMessages)
					{
						MessageBox.Show(this, ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_DNSBL_STEP1_VALIDATION_NOHOSTSPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);	
					}
					return false;
				}
				else if(txtHost.Text.IndexOf(".") == -1)
				{
					if(ShowMessages)
					{
						if(MessageBox.Show(this, ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_DNSBL_STEP1_VALIDATION_HOSTINVALID", txtHost.Text), ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
						{
							return false;
						}
					}
				}

				if(XceedUtils.GetAllRowsColumn(gridItems.DataRows, null, false).Count == 0)
				{
					if(ShowMessages)
					{
						MessageBox.Show(this, ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_DNSBL_STEP1_VALIDATION_NORETURNVALUESPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);	
					}
					return false;
				}
			}
			catch(Exception ex)
			{
				frmException formE = new frmException(ex);
				formE.ShowDialog();
			}					
			return true; 
		}

		/// <summary>
		/// A new ucStep2 is created on every call. Null is returned only if that construction
		/// throws.
		/// </summary>
		public override ucBaseWizard GetNextStep()
		{
			try
			{
				return new ucStep2();
			}
			catch(Exception ex)
			{
				frmException formE = new frmException(ex);
				formE.ShowDialog();
			}					
			return null; 
		}

		/// <summary>
		/// Used when an existing entry is opened: it becomes the shared object, its timestamps are
		/// copied, and its stored return values are loaded into the grid. True is returned even
		/// after an error.
		/// </summary>
		public override bool LoadPropertyData(object Item)
		{
			

			try
			{
				using(ProgressForm loadProgressForm = new ProgressForm(ResourceUtils.GetString("PROGRESSFORM_DEFAULT_LOADING"), false))
				{
					// Created and LastModified are copied from the same item that becomes
					// ItemDataList.Object.
					ItemDataList.Object = (IDnsbl)Item;
					ItemDataList.Created = (Item as IDnsbl).Created;
					ItemDataList.LastModified = (Item as IDnsbl).LastModified;

					using(TableDnsblReturn tableDnsblReturn = new TableDnsblReturn(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
					{
						// Rows are built the same way as in Init, with RETVAL filled by type and
						// the record kept in Tag.
						foreach(IDnsblReturn c in tableDnsblReturn.DnsblReturns(Item as IDnsbl))
						{
							DataRow dataRow = gridItems.DataRows.AddNew();

							switch(c.Type)
							{
								case DnsblReturnTypeEnum.RESULT_ANY: 
									dataRow.Cells["RETVAL"].Value = ResourceUtils.GetString("PP4_ANTISPAM_FRMDNSBLRETURNVALUE_DESCRIPTION_ANYRESULT");
									break;
								case DnsblReturnTypeEnum.RESULT_IP_ADDRESS:
                                    dataRow.Cells["RETVAL"].Value = c.IpMask.ToString();
									break;	
							}
	
							dataRow.Cells["ACTION_DESC"].Value = c.GenericAction.Name;
							dataRow.Tag = c;

							dataRow.EndEdit();
						}
					}
				}
			}
			catch(Exception ex)
			{
				frmException formE = new frmException(ex);
				formE.ShowDialog();
			}				
			return true;
		}

		public override bool SavePropertyData()
		{
			try
			{
				using(ProgressForm saveProgressForm = new ProgressForm(FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_SAVING"), false))
				{			
					using(TableDnsbl tableDnsbl = new TableDnsbl(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
					{
						// The entry itself is written first. If that write fails, no return value
						// is touched.
						if(!tableDnsbl.UpdateDnsbl(Installation.User, ItemDataList.Object as IDnsbl))
						{
							saveProgressForm.Hide();
							MessageBox.Show(FindForm(), ResourceUtils.GetString("ALLFORMS_ERR_DB_WRITING", "Failed to write dnsbl entry"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);	
							
							return false;
						}
					
						using(TableDnsblReturn tableDnsblReturn = new TableDnsblReturn(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
						{
							saveProgressForm.ShowStatus(gridItems.DataRows.Count);
							// Each row's change flags and visibility pick one action. A flagged
							// row that is also hidden is deleted, whatever its other flags. A new
							// row that is visible is added. A changed row that is visible is
							// updated. Any other row is left alone.
							foreach(DataRow gridRow in gridItems.DataRows)
							{
								IDnsblReturn dnsblReturn = gridRow.Tag as IDnsblReturn;

								if(dnsblReturn.DeleteRecord && !gridRow.Visible)
								{
									tableDnsblReturn.DeleteDnsblReturn(dnsblReturn);
								}
								else if(dnsblReturn.NewRecord && gridRow.Visible)
								{
									// For a record without an IpMask, such as RESULT_ANY, both
									// addresses are passed as null.
									tableDnsblReturn.AddDnsblReturn(Installation.User, ItemDataList.Object as IDnsbl, dnsblReturn.Type, dnsblReturn.IpMask != null ? dnsblReturn.IpMask.IpAddress1 : null, dnsblReturn.IpMask != null ? dnsblReturn.IpMask.IpAddress2 : null, dnsblReturn.GenericAction);
								}
								else if(dnsblReturn.ChangedRecord && gridRow.Visible)
								{
									tableDnsblReturn.UpdateDnsblReturn(Installation.User, dnsblReturn);
								}
							
								// One step per row, matching the row count given to ShowStatus
								// before the loop.
								saveProgressForm.StepStatus();
							}
						}	
					}
				}
			}
			catch(Exception ex)
			{
				frmException formE = new frmException(ex);
				formE.ShowDialog();
				return false;
			}					
			// The result is false when an exception was caught above or when UpdateDnsbl
			// fails.
			return true;
		}

		#region Events
		private void gridItems_SelectedRowsChanged(object sender, System.EventArgs e)
		{
			// The designer starts both buttons disabled, and they stay enabled only while a row is
			// selected.
			btnRemove.Enabled = gridItems.SelectedRows.Count > 0;
			btnProperties.Enabled = gridItems.SelectedRows.Count > 0;
		}
		#endregion

		#region Button Events
		/// <summary>
		/// The dialog is shown again after each duplicate, so the user can correct the value. The
		/// loop ends after one row is added, or when the dialog returns anything but OK.
		/// </summary>
		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			using(frmDNSBLReturnValue frmDNSBLReturnValue = new frmDNSBLReturnValue(Installation, ItemDataList.Object as IDnsbl, false))
			{
				while(frmDNSBLReturnValue.ShowDialog(this) == DialogResult.OK)
				{					
					bool alreadyExists = false;
					foreach(DataRow gridRow in gridItems.DataRows)
					{
						// Only visible rows are compared, so a value that was removed but not yet
						// saved can be added again. Any visible RESULT_ANY row blocks a second
						// RESULT_ANY.
						if(gridRow.Visible && (gridRow.Tag as IDnsblReturn).Type == DnsblReturnTypeEnum.RESULT_ANY && frmDNSBLReturnValue.DnsblReturn.Type == DnsblReturnTypeEnum.RESULT_ANY)
						{
							MessageBox.Show(this, ResourceUtils.GetString("PP4_ANTISPAM_FRMDNSBLRETURNVALUE_VALIDATION_RETURNVALUEALREADYEXISTS", frmDNSBLReturnValue.DnsblReturn.Type == DnsblReturnTypeEnum.RESULT_ANY ? ResourceUtils.GetString("PP4_ANTISPAM_FRMDNSBLRETURNVALUE_DESCRIPTION_ANYRESULT") : frmDNSBLReturnValue.DnsblReturn.IpMask.IpAddress1.ToString()), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);	
							alreadyExists = true;
							break;
						}
						else if(gridRow.Visible && (gridRow.Tag as IDnsblReturn).Type == DnsblReturnTypeEnum.RESULT_IP_ADDRESS && frmDNSBLReturnValue.DnsblReturn.Type == DnsblReturnTypeEnum.RESULT_IP_ADDRESS && (gridRow.Tag as IDnsblReturn).IpMask.IpAddress1.Equals(frmDNSBLReturnValue.DnsblReturn.IpMask.IpAddress1))
						{
							MessageBox.Show(this, ResourceUtils.GetString("PP4_ANTISPAM_FRMDNSBLRETURNVALUE_VALIDATION_RETURNVALUEALREADYEXISTS", frmDNSBLReturnValue.DnsblReturn.Type == DnsblReturnTypeEnum.RESULT_ANY ? ResourceUtils.GetString("PP4_ANTISPAM_FRMDNSBLRETURNVALUE_DESCRIPTION_ANYRESULT") : frmDNSBLReturnValue.DnsblReturn.IpMask.IpAddress1.ToString()), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);	
							alreadyExists = true;
							break;
						}
					}
					if(alreadyExists)
					{
						// The same dialog instance is shown again, still holding the rejected
						// value.
						continue;
					}

					DataRow dataRow = gridItems.DataRows.AddNew();
					dataRow.Cells["RETVAL"].Value =  frmDNSBLReturnValue.DnsblReturn.Type == DnsblReturnTypeEnum.RESULT_ANY ? ResourceUtils.GetString("PP4_ANTISPAM_FRMDNSBLRETURNVALUE_DESCRIPTION_ANYRESULT") : frmDNSBLReturnValue.DnsblReturn.IpMask.ToString();
					dataRow.Cells["ACTION_DESC"].Value = frmDNSBLReturnValue.DnsblReturn.GenericAction.Name;
					dataRow.Tag = frmDNSBLReturnValue.DnsblReturn;

					dataRow.EndEdit();
					break;
				}
			}		
		}

		/// <summary>
		/// Only the first selected row is used, since the grid allows one selection. After
		/// confirmation the row is hidden and its record flagged, and SavePropertyData performs the
		/// actual delete.
		/// </summary>
		private void btnRemove_Click(object sender, System.EventArgs e)
		{
			if(gridItems.SelectedRows.Count > 0)
			{
				DataRow dataRow = (DataRow)gridItems.SelectedRows[0];	
		
				if(MessageBox.Show(this, ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_DNSBL_STEP1_CONFIRM_DELETERETURNVALUE", dataRow.Cells["RETVAL"].Value.ToString()), ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					// The row stays in DataRows while hidden. SavePropertyData relies on that to
					// find it.
					dataRow.Visible = false;
					(dataRow.Tag as IDnsblReturn).DeleteRecord = true;
				}
			}
		}

		/// <summary>
		/// Also wired to double-clicks on both data cells in the designer. The dialog starts from
		/// the row's record, and on OK the row text and Tag take the dialog's DnsblReturn.
		/// </summary>
		private void btnProperties_Click(object sender, System.EventArgs e)
		{
			if(gridItems.SelectedRows.Count > 0)
			{
				DataRow dataRow = (DataRow)gridItems.SelectedRows[0];	

				using(frmDNSBLReturnValue frmDNSBLReturnValue = new frmDNSBLReturnValue(Installation, ItemDataList.Object as IDnsbl, false))
				{
					frmDNSBLReturnValue.DnsblReturn = dataRow.Tag as IDnsblReturn;
					
					if(frmDNSBLReturnValue.ShowDialog(this) == DialogResult.OK)
					{			
						dataRow.BeginEdit();
						dataRow.Cells["RETVAL"].Value =  frmDNSBLReturnValue.DnsblReturn.Type == DnsblReturnTypeEnum.RESULT_ANY ? ResourceUtils.GetString("PP4_ANTISPAM_FRMDNSBLRETURNVALUE_DESCRIPTION_ANYRESULT") : frmDNSBLReturnValue.DnsblReturn.IpMask.ToString();
						dataRow.Cells["ACTION_DESC"].Value = frmDNSBLReturnValue.DnsblReturn.GenericAction.Name;
						dataRow.Tag = frmDNSBLReturnValue.DnsblReturn;

						dataRow.EndEdit();
					}
				}
			}
		}
		#endregion

		#region TextFormat
		/// <summary>
		/// The text area is read-only, so a click in it opens or closes the list instead of placing
		/// a caret.
		/// </summary>
		private void comboScope_TextBoxArea_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			comboScope.DroppedDown = !comboScope.DroppedDown;
		}

		private void comboScope_SizeChanged(object sender, System.EventArgs e)
		{
			// Keeps the drop-down as wide as the combo box while keeping its height.
			comboScope.DropDownSize = new Size(comboScope.Width, comboScope.DropDownSize.Height);
		}

		private void gridItems_SizeChanged(object sender, System.EventArgs e)
		{
			// The action column takes the width the value column leaves, less 20. For example, a
			// 558-wide grid with a 100-wide value column gives 558 − 120 = 438.
			colAction.Width = gridItems.Width - (colRetval.Width + 20);
		}
		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStep1));
			this.lblHost = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblReturnValues = new System.Windows.Forms.Label();
			this.gridItems = new Xceed.Grid.GridControl();
			this.colRetval = new Xceed.Grid.Column();
			this.colAction = new Xceed.Grid.Column();
			this.dataRowTemplate1 = new Xceed.Grid.DataRow();
			this.celldataRowTemplate1column1 = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1column11 = new Xceed.Grid.DataCell();
			this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
			this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1column11 = new Xceed.Grid.ColumnManagerCell();
			this.visualGridElementStyle2 = new Xceed.Grid.VisualGridElementStyle();
			this.panel7 = new System.Windows.Forms.Panel();
			this.winPanel1 = new Xceed.Editors.WinPanel();
			this.panel4 = new System.Windows.Forms.Panel();
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.btnAdd = new Xceed.Editors.WinButton();
			this.btnRemove = new Xceed.Editors.WinButton();
			this.btnProperties = new Xceed.Editors.WinButton();
			this.panel5 = new System.Windows.Forms.Panel();
			this.textEditor1 = new Xceed.Grid.Editors.TextEditor();
			this.textEditor2 = new Xceed.Grid.Editors.TextEditor();
			this.txtHost = new Xceed.Editors.WinTextBox();
			this.lblScope = new System.Windows.Forms.Label();
			this.panelScope = new System.Windows.Forms.Panel();
			this.comboScope = new Xceed.Editors.WinComboBox();
			this.btnScope = new Xceed.Editors.WinButton();
			this.panel2 = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.gridItems)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
			this.panel7.SuspendLayout();
			this.winPanel1.SuspendLayout();
			this.panel4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtHost)).BeginInit();
			this.panelScope.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.comboScope)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboScope.DropDownControl)).BeginInit();
			this.comboScope.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblHost
			// 
			this.lblHost.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblHost.Location = new System.Drawing.Point(0, 40);
			this.lblHost.Name = "lblHost";
			this.lblHost.Size = new System.Drawing.Size(560, 16);
			this.lblHost.TabIndex = 9;
			this.lblHost.Text = "host:";
			// 
			// panel1
			// 
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 36);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(560, 4);
			this.panel1.TabIndex = 11;
			// 
			// lblReturnValues
			// 
			this.lblReturnValues.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblReturnValues.Location = new System.Drawing.Point(0, 80);
			this.lblReturnValues.Name = "lblReturnValues";
			this.lblReturnValues.Size = new System.Drawing.Size(560, 16);
			this.lblReturnValues.TabIndex = 12;
			this.lblReturnValues.Text = "return values:";
			// 
			// gridItems
			// 
			this.gridItems.AllowCellNavigation = false;
			this.gridItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.gridItems.Columns.Add(this.colRetval);
			this.gridItems.Columns.Add(this.colAction);
			this.gridItems.DataRowTemplate = this.dataRowTemplate1;
			this.gridItems.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridItems.FixedColumnSplitter.Visible = false;
			this.gridItems.FixedHeaderRows.Add(this.columnManagerRow1);
			this.gridItems.GridLineBackColor = System.Drawing.Color.Transparent;
			this.gridItems.GridLineColor = System.Drawing.Color.Transparent;
			this.gridItems.Location = new System.Drawing.Point(0, 0);
			this.gridItems.Name = "gridItems";
			this.gridItems.RowSelectorPane.Visible = false;
			this.gridItems.SelectionMode = System.Windows.Forms.SelectionMode.One;
			this.gridItems.Size = new System.Drawing.Size(558, 344);
			this.gridItems.SortedColumns.AddRange(new Xceed.Grid.Column[] {
            this.colRetval});
			this.gridItems.TabIndex = 13;
			this.gridItems.Trimming = System.Drawing.StringTrimming.None;
			this.gridItems.UIStyle = Xceed.UI.UIStyle.Office2003;
			this.gridItems.WordWrap = false;
			this.gridItems.SelectedRowsChanged += new System.EventHandler(this.gridItems_SelectedRowsChanged);
			this.gridItems.SizeChanged += new System.EventHandler(this.gridItems_SizeChanged);
			// 
			// colRetval
			// 
			this.colRetval.SortDirection = Xceed.Grid.SortDirection.Ascending;
			this.colRetval.VisibleIndex = 0;
			this.colRetval.Initialize("RETVAL", typeof(string));
			// 
			// colAction
			// 
			this.colAction.SortDirection = Xceed.Grid.SortDirection.None;
			this.colAction.VisibleIndex = 1;
			this.colAction.Width = 200;
			this.colAction.Initialize("ACTION_DESC", typeof(string));
			// 
			// dataRowTemplate1
			// 
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column11);
			this.celldataRowTemplate1column1.DoubleClick += new System.EventHandler(this.btnProperties_Click);
			this.celldataRowTemplate1column1.Initialize("RETVAL");
			this.celldataRowTemplate1column11.DoubleClick += new System.EventHandler(this.btnProperties_Click);
			this.celldataRowTemplate1column11.Initialize("ACTION_DESC");
			// 
			// columnManagerRow1
			// 
			this.columnManagerRow1.AllowColumnReorder = false;
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column11);
			this.columnManagerRow1.Height = 16;
			this.cellcolumnManagerRow1column1.Initialize("RETVAL");
			this.cellcolumnManagerRow1column11.Initialize("ACTION_DESC");
			// 
			// panel7
			// 
			this.panel7.Controls.Add(this.winPanel1);
			this.panel7.Controls.Add(this.panel4);
			this.panel7.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel7.Location = new System.Drawing.Point(0, 96);
			this.panel7.Name = "panel7";
			this.panel7.Size = new System.Drawing.Size(560, 372);
			this.panel7.TabIndex = 2;
			// 
			// winPanel1
			// 
			this.winPanel1.BorderStyle = Xceed.Editors.EnhancedBorderStyle.Custom;
			this.winPanel1.Controls.Add(this.gridItems);
			this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.winPanel1.Location = new System.Drawing.Point(0, 0);
			this.winPanel1.Name = "winPanel1";
			this.winPanel1.Size = new System.Drawing.Size(560, 346);
			this.winPanel1.TabIndex = 0;
			this.winPanel1.UIStyle = Xceed.UI.UIStyle.Office2003;
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.picCaption);
			this.panel4.Controls.Add(this.btnAdd);
			this.panel4.Controls.Add(this.btnRemove);
			this.panel4.Controls.Add(this.btnProperties);
			this.panel4.Controls.Add(this.panel5);
			this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel4.Location = new System.Drawing.Point(0, 346);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(560, 26);
			this.panel4.TabIndex = 20;
			// 
			// picCaption
			// 
			this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point(12, -4);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(28, 32);
			this.picCaption.TabIndex = 8;
			this.picCaption.TabStop = false;
			this.picCaption.Visible = false;
			// 
			// btnAdd
			// 
			this.btnAdd.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnAdd.Location = new System.Drawing.Point(284, 2);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(92, 24);
			this.btnAdd.TabIndex = 1;
			this.btnAdd.Text = "add";
			this.btnAdd.UIStyle = Xceed.UI.UIStyle.Office2003;
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnRemove
			// 
			this.btnRemove.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnRemove.Enabled = false;
			this.btnRemove.Location = new System.Drawing.Point(376, 2);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(92, 24);
			this.btnRemove.TabIndex = 2;
			this.btnRemove.Text = "remove";
			this.btnRemove.UIStyle = Xceed.UI.UIStyle.Office2003;
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// btnProperties
			// 
			this.btnProperties.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnProperties.Enabled = false;
			this.btnProperties.Location = new System.Drawing.Point(468, 2);
			this.btnProperties.Name = "btnProperties";
			this.btnProperties.Size = new System.Drawing.Size(92, 24);
			this.btnProperties.TabIndex = 3;
			this.btnProperties.Text = "edit";
			this.btnProperties.UIStyle = Xceed.UI.UIStyle.Office2003;
			this.btnProperties.Click += new System.EventHandler(this.btnProperties_Click);
			// 
			// panel5
			// 
			this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel5.Location = new System.Drawing.Point(0, 0);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(560, 2);
			this.panel5.TabIndex = 0;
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
			// txtHost
			// 
			this.txtHost.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtHost.DropDownButton = null;
			this.txtHost.Location = new System.Drawing.Point(0, 56);
			this.txtHost.Name = "txtHost";
			this.txtHost.Size = new System.Drawing.Size(560, 20);
			this.txtHost.TabIndex = 1;
			this.txtHost.TextBoxArea.Name = "";
			this.txtHost.TextBoxArea.SelectOnFocus = true;
			this.txtHost.TextBoxArea.TabIndex = 0;
			this.txtHost.UIStyle = Xceed.UI.UIStyle.Office2003;
			// 
			// lblScope
			// 
			this.lblScope.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblScope.Location = new System.Drawing.Point(0, 0);
			this.lblScope.Name = "lblScope";
			this.lblScope.Size = new System.Drawing.Size(560, 16);
			this.lblScope.TabIndex = 13;
			this.lblScope.Text = "scope:";
			// 
			// panelScope
			// 
			this.panelScope.Controls.Add(this.comboScope);
			this.panelScope.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelScope.Location = new System.Drawing.Point(0, 16);
			this.panelScope.Name = "panelScope";
			this.panelScope.Size = new System.Drawing.Size(560, 20);
			this.panelScope.TabIndex = 0;
			// 
			// comboScope
			// 
			this.comboScope.AllowFreeText = false;
			this.comboScope.Columns.AddRange(new Xceed.Editors.ColumnInfo[] {
            new Xceed.Editors.ColumnInfo("Column1", typeof(string), 100, -1, Xceed.Editors.ColumnSortDirection.None, true)});
			this.comboScope.Controls.Add(this.btnScope);
			this.comboScope.Dock = System.Windows.Forms.DockStyle.Fill;
			this.comboScope.DropDownButton = this.btnScope;
			this.comboScope.DropDownControl.Size = new System.Drawing.Size(438, 48);
			this.comboScope.DropDownControl.TabIndex = 0;
			this.comboScope.DropDownResizable = false;
			this.comboScope.Location = new System.Drawing.Point(0, 0);
			this.comboScope.Name = "comboScope";
			this.comboScope.Size = new System.Drawing.Size(560, 20);
			this.comboScope.TabIndex = 15;
			this.comboScope.TextBoxArea.Cursor = System.Windows.Forms.Cursors.Default;
			this.comboScope.TextBoxArea.HideCaret = true;
			this.comboScope.TextBoxArea.Name = "";
			this.comboScope.TextBoxArea.ReadOnly = true;
			this.comboScope.TextBoxArea.SelectOnFocus = true;
			this.comboScope.TextBoxArea.TabIndex = 0;
			this.comboScope.TextBoxArea.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboScope_TextBoxArea_MouseDown);
			this.comboScope.UIStyle = Xceed.UI.UIStyle.Office2003;
			this.comboScope.SizeChanged += new System.EventHandler(this.comboScope_SizeChanged);
			// 
			// btnScope
			// 
			this.btnScope.BackColor = System.Drawing.SystemColors.Control;
			this.btnScope.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.NormalImageList, Xceed.Editors.ButtonImageType.DownArrow);
			this.btnScope.CanSelect = false;
			this.btnScope.CausesValidation = false;
			this.btnScope.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnScope.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnScope.Location = new System.Drawing.Point(542, 0);
			this.btnScope.Name = "btnScope";
			this.btnScope.Size = new System.Drawing.Size(16, 18);
			this.btnScope.TabIndex = 1;
			// 
			// panel2
			// 
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 76);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(560, 4);
			this.panel2.TabIndex = 15;
			// 
			// ucStep1
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.panel7);
			this.Controls.Add(this.lblReturnValues);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.txtHost);
			this.Controls.Add(this.lblHost);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panelScope);
			this.Controls.Add(this.lblScope);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ucStep1";
			this.Size = new System.Drawing.Size(560, 468);
			((System.ComponentModel.ISupportInitialize)(this.gridItems)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
			this.panel7.ResumeLayout(false);
			this.winPanel1.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtHost)).EndInit();
			this.panelScope.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.comboScope.DropDownControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboScope)).EndInit();
			this.comboScope.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
