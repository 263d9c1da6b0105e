/*
 * Lets the user edit a list of IP addresses with optional subnet masks in a grid, either as step 1
 * of a two-step wizard or as a property page for an existing group. In wizard mode, Init fills the
 * grid from the "ITEMS" entry of the shared ItemDataList, ValidateData writes the grid back there
 * and checks it, and GetNextStep hands over to ucStep2. In properties mode, LoadPropertyData reads
 * the group's elements from a remote ElementManager. SavePropertyData then sends the group fields
 * and per-row adds, updates and deletes back through the remote GroupManager and ElementManager.
 * Grid events keep each row's Tag element in step with the grid: inserted rows get a NewRecord
 * element, edited cells set ChangedRecord, and the Delete key hides rows and sets DeleteRecord.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Net;
using System.Reflection;

using Xceed.Grid;
using Xceed.Grid.Editors;
using Xceed.Editors;
using Xceed.UI;

using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.GreyListing.Common;
using QuariTo.AlbeNix.Email.GreyListing;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Common.Settings;

using Group = QuariTo.AlbeNix.Email.GreyListing.Common.Group;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
	/// <summary>
	/// Summary description for ucStep1.
	/// </summary>
	public class ucStep1 : ucBaseWizard
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private Xceed.Grid.ColumnManagerRow columnManagerRow1;
		private Xceed.Grid.DataRow dataRowTemplate1;
		private Xceed.Grid.Column colIP;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column1;
		private Xceed.Grid.DataCell celldataRowTemplate1column1;
		private Xceed.Grid.GridControl gridItems;
		private Xceed.Grid.InsertionRow insertionRow1;
		/// <summary>
		/// Despite its name, this insertion cell is bound to the IP column, while
		/// cellinsertionRow1column1 is bound to MASK.
		/// </summary>
		private Xceed.Grid.InsertionCell cellinsertionRow1CHARSET;
		private Xceed.Editors.WinPanel winPanel1;
		private Xceed.Grid.Column colMask;
		/// <summary>
		/// Bound to the MASK column; its LeavingEdit handler checks and normalizes mask edits on
		/// existing rows.
		/// </summary>
		private Xceed.Grid.DataCell celldataRowTemplate1column11;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column11;
		private Xceed.Grid.InsertionCell cellinsertionRow1column1;
		private PictureBox picCaption;
		private Xceed.Grid.Editors.TextEditor textEditor1;

		/// <summary>
		/// Constructor.
		/// </summary>
		public ucStep1()
		{
			// Any failure during setup is shown in an exception dialog instead of being thrown, so
			// the control is still created.
			try
			{
				// Required to support Visual Studio Designer
				InitializeComponent();

				// Update the font.
				FontUtils.UpdateFont(this);

				// Load window settings
				LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(),this);
				// Set the height of the data rows
				dataRowTemplate1.Height=16;

				// Only the displayed titles are localized; cells are still looked up by the "IP"
				// and "MASK" keys given to Initialize.
				colIP.Title=ResourceUtils.GetString("PP4_GREYLIST_IPGROUP_WIZARD_STEP1_COLIP");
				colMask.Title=ResourceUtils.GetString("PP4_GREYLIST_IPGROUP_WIZARD_STEP1_COLSUBNETMASK");
			}
			catch(System.Exception ex)
			{
				frmException frm=new frmException(ex);
				frm.ShowDialog();
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
				// Save configurations
				if(disposing)
				{
					// The size is saved under the executing assembly, the same key the constructor
					// loads it from.
					LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(),this);

					if(components != null)
					{
						components.Dispose();
					}
				}
				// The base class is disposed for both values of disposing; only the size save and
				// component disposal need disposing to be true.
				base.Dispose( disposing );
			}
			catch(System.Exception ex)
			{
				frmException frm=new frmException(ex);
				frm.ShowDialog();
			}
		}

		/// <summary>
		/// Initialize the wizard step and return the description.
		/// </summary>
		public override void Init(out string Title,
			out string TitleDesc,
			out string InformationText,
			out Image WizardImage,
			out Image PropertiesImage,
			out int StepIndex,
			out int StepCount,
			out bool EnableBack,
			out bool EnableNext)
		{
			// This is step 1 of 2, so Back is disabled and Next is enabled.
			StepIndex		=1;
			StepCount		=2;

			Title		=ResourceUtils.GetString("PP4_GREYLIST_IPGROUP_WIZARD_STEP1_TITLE");
			TitleDesc	=ResourceUtils.GetString("PP4_GREYLIST_IPGROUP_WIZARD_STEP1_TITLEDESC");
			InformationText="";
			// picCaption is hidden in the designer and only holds the image shown by the wizard
			// frame.
			WizardImage	=this.picCaption.Image;
			PropertiesImage=this.picCaption.Image;

			EnableBack	=false;
			EnableNext	=true;

			// Show the item data
			try
			{
				// Properties mode is skipped because LoadPropertyData fills the grid there.
				// Clearing first means a repeated Init rebuilds the rows instead of appending
				// duplicates.
				if (ItemDataList.AdditionalObjects.ContainsKey("ITEMS") && (!PropertiesMode))
				{
					this.gridItems.DataRows.Clear();

					// Each entry is cast to IGreylistGroupIpElem, so ITEMS must hold such
					// elements; a null mask is shown as empty text.
					foreach(IGreylistGroupIpElem item in (IEnumerable)ItemDataList.AdditionalObjects["ITEMS"])
					{
						DataRow			objRow				=gridItems.DataRows.AddNew();

						objRow.Cells["IP"].Value	=item.IpNetAddress.ToString();
						objRow.Cells["MASK"].Value	=(item.IpNetMask==null)?"":item.IpNetMask.ToString();
						// The row keeps the element itself, so later edit events and
						// SavePropertyData work on the same object.
						objRow.Tag					=item;
						objRow.EndEdit();
					}
				}
			}
			catch(System.Exception ex)
			{
				frmException frm=new frmException(ex);
				frm.ShowDialog();
			}
		}

		/// <summary>
		/// Validate the data within the wizard step.
		/// </summary>
		/// <param name="ShowMessages">Show any validation messages when settign the data.</param>
		/// <returns>Returns if the set is OK or not.</returns>
		public override bool ValidateData(bool ShowMessages)
		{
			try
			{
				// We need to end the changes made
				if(insertionRow1.IsBeingEdited)
				{
					// Pending edits are committed first, so text still being typed reaches the
					// grid before the rows are read below.
					insertionRow1.EndEdit();
				}

				foreach(DataRow dr in gridItems.DataRows)
				{
					// We need to end the changes made
					if(dr.IsBeingEdited)
					{
						dr.EndEdit();
					}
				}

                // Update the items
                if (ItemDataList.AdditionalObjects.ContainsKey("ITEMS"))
                {
                    // Removing the old entry before Add avoids adding the same key twice.
                    ItemDataList.AdditionalObjects.Remove("ITEMS");
                }
                // The list is stored before validation, so the shared ItemDataList reflects the
                // grid even when a check below fails.
                ItemDataList.AdditionalObjects.Add("ITEMS", XceedUtils.GetAllRowsColumn(gridItems.DataRows, null, false));

				// We need to validate the fields
				if(XceedUtils.GetAllRowsColumn(gridItems.DataRows, null, false).Count==0)
				{
					if (ShowMessages)
					{
						MessageBox.Show(this,ResourceUtils.GetString("PP4_GREYLIST_IPGROUP_WIZARD_STEP1_VALIDATION_NODATASPECIFIED"),ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),MessageBoxButtons.OK,MessageBoxIcon.Error);
					}
					return false;
				}

				// We need to validate the fields
				foreach(DataRow dr in gridItems.DataRows)
				{
					// Validate IP
					IPAddress ipIp;
					// Blank IP text passes this check; only non-blank text that IPAddress.TryParse
					// rejects fails. TryParse also accepts IPv6 text and short forms such as "10".
					if(dr.Cells["IP"].Value.ToString().Trim().Length>0 && IPAddress.TryParse(dr.Cells["IP"].Value.ToString().Trim(), out ipIp)==false)
					{
						if (ShowMessages)
						{
							MessageBox.Show(FindForm(),ResourceUtils.GetString("PP4_GREYLIST_IPGROUP_WIZARD_STEP1_VALIDATION_INVALIDIPSPECIFIED",dr.Cells["IP"].Value.ToString().Trim()),ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),MessageBoxButtons.OK,MessageBoxIcon.Error);
						}
						return false;
					}

					IPAddress ipMask;
					// The mask is checked the same way, and an empty mask is allowed.
					if(dr.Cells["MASK"].Value.ToString().Trim().Length>0 && IPAddress.TryParse(dr.Cells["MASK"].Value.ToString().Trim(), out ipMask)==false)
					{
						if (ShowMessages)
						{
							MessageBox.Show(FindForm(),ResourceUtils.GetString("PP4_GREYLIST_IPGROUP_WIZARD_STEP1_VALIDATION_INVALIDMASKSPECIFIED",dr.Cells["MASK"].Value.ToString().Trim()),ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),MessageBoxButtons.OK,MessageBoxIcon.Error);
						}
						return false;
					}

				}
			}
			catch(System.Exception ex)
			{
				frmException frm=new frmException(ex);
				frm.ShowDialog();
			}
			// Reached when every row passed both checks.
			return true;
		}

		/// <summary>
		/// Get the next step of the wizard.
		/// </summary>
		/// <returns>The next step of the wizard.</returns>
		public override ucBaseWizard GetNextStep()
		{
			try
			{
				// Each call builds a fresh ucStep2; null is returned only if that construction
				// throws.
				return new ucStep2();
			}
			catch(System.Exception ex)
			{
				frmException frm=new frmException(ex);
				frm.ShowDialog();
			}
			return null;
		}
	
		/// <summary>
		/// The given Item must be set to all properties.
		/// </summary>
		/// <param name="Item">The item to load the data from.</param>
		/// <returns>An value indicating success.</returns>
		public override bool LoadPropertyData(object Item)
		{
			try
			{
				using (ProgressForm frm=new ProgressForm(ResourceUtils.GetString("PROGRESSFORM_DEFAULT_LOADING"),false))
				{
					// Item must be a Group, otherwise the cast throws and the outer handler shows
					// it. Created and LastModified wrap the group's user names and dates.
					this.ItemDataList.Object=(Group)Item;
					ItemDataList.Created	=new UserModification(new User((this.ItemDataList.Object as Group).CreateBy),(this.ItemDataList.Object as Group).CreateDate);
					ItemDataList.LastModified=new UserModification(new User((this.ItemDataList.Object as Group).LastModifiedBy),(this.ItemDataList.Object as Group).LastModified);

					// Get all the elements associated to the given Group object
					try
					{
						// The connection goes to the installation's computer and uses the
						// configured network-security setting.
						ElementManager			objElementManager	=(ElementManager)RemoteUtils.Connect(Installation.Computer,typeof(ElementManager), Settings.Default.UseNetSecurity);
						IEnumerator				objEnumerator		=objElementManager.GetEnumerator();

						// Every element is enumerated and filtered here by GroupId. For example,
						// when GroupID is 5, only elements whose GroupId is 5 become rows.
						objEnumerator.Reset();
						while(objEnumerator.MoveNext())
						{
							Element				objElement			=(Element)objEnumerator.Current;

							if(objElement.GroupId==(this.ItemDataList.Object as Group).GroupID)
							{
								DataRow			objRow				=gridItems.DataRows.AddNew();

								objRow.Cells["IP"].Value	=objElement.IPNetAddress;
								objRow.Cells["MASK"].Value	=objElement.IPNetMask;
								// An empty stored mask becomes a null IpNetMask, which
								// SavePropertyData writes back as empty text.
								objRow.Tag					=new GreylistGroupIpElem(objElement.IPId,objElement.GroupId,objElement.Type,IPAddress.Parse(objElement.IPNetAddress),String.IsNullOrEmpty(objElement.IPNetMask)?null:IPAddress.Parse(objElement.IPNetMask),objElement.DynamicUpdate);
								objRow.EndEdit();
							}
						}
					}
					catch (System.Exception ex)
					{
						// The progress form is hidden before the message box, and false tells the
						// caller the load did not finish.
						frm.Hide();
						MessageBox.Show(FindForm(),ResourceUtils.GetString("REMOTING_ERR_FAILEDTOCONNECT",Installation.Computer.Name,ex.Message),ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),MessageBoxButtons.OK,MessageBoxIcon.Error);
						return false;
					}

					// After loading, ITEMS holds the same data the wizard path stores in
					// ValidateData.
					this.ItemDataList.AdditionalObjects["ITEMS"]=XceedUtils.GetAllRowsColumn(gridItems.DataRows, null, false);
				}
			}
			catch(System.Exception ex)
			{
				frmException frm=new frmException(ex);
				frm.ShowDialog();
			}
			return true;
		}

		/// <summary>
		/// Save the group and its elements.
		/// </summary>
		/// <returns>An value indicating success.</returns>
		public override bool SavePropertyData()
		{
			try
			{
				using (ProgressForm frm=new ProgressForm(FindForm(),ResourceUtils.GetString("PROGRESSFORM_DEFAULT_SAVING"),false))
				{
					try
					{
						// Name and description come from the NAME and DESCRIPTION entries of
						// AdditionalObjects, which must already exist; the other fields are passed
						// through unchanged from the loaded Group.
						GroupManager			objGroupManager		=(GroupManager)RemoteUtils.Connect(Installation.Computer,typeof(GroupManager), Settings.Default.UseNetSecurity);

						objGroupManager.UpdateGroup(((Group)ItemDataList.Object).GroupID,
							((Group)ItemDataList.Object).Type,
							this.ItemDataList.AdditionalObjects["NAME"].ToString(),
							this.ItemDataList.AdditionalObjects["DESCRIPTION"].ToString(),
							((Group)ItemDataList.Object).DynamicUpdate,
							((Group)ItemDataList.Object).UpdateType,
							((Group)ItemDataList.Object).UpdateDomain);

						ElementManager			objElementManager	=(ElementManager)RemoteUtils.Connect(Installation.Computer,typeof(ElementManager), Settings.Default.UseNetSecurity);

						// Each row is handled by its Tag flags: hidden with DeleteRecord is
						// deleted by IpId, visible with NewRecord is added, and visible with
						// ChangedRecord is updated. Because NewRecord is tested first, a new row
						// that was also edited is added once with its current values instead of
						// being updated.
						foreach(DataRow dr in gridItems.DataRows)
						{
							// Every row must carry an element tag; rows get one from Init,
							// LoadPropertyData or insertionRow1_RowInserted.
							IGreylistGroupIpElem			element			=(IGreylistGroupIpElem)dr.Tag;

							if(element.DeleteRecord && dr.Visible==false)
							{
								objElementManager.DeleteElement(element.IpId);
							}
							else if(element.NewRecord==true && dr.Visible)
							{
								// Add the element
								objElementManager.AddElement(element.GroupId,element.Type,element.IpNetAddress.ToString(),(element.IpNetMask==null)?"":element.IpNetMask.ToString(),element.DynamicUpdate);
							}
							else if (element.ChangedRecord && dr.Visible)
							{
								// Update the element
								objElementManager.UpdateElement(element.IpId,element.Type,element.IpNetAddress.ToString(),(element.IpNetMask==null)?"":element.IpNetMask.ToString(),element.DynamicUpdate);
							}
						}
					}
					catch (System.Exception ex)
					{
						// Failures of any remote call land here and are reported with the computer
						// name; returning false tells the caller the save did not finish.
						frm.Hide();
						MessageBox.Show(FindForm(),ResourceUtils.GetString("REMOTING_ERR_FAILEDTOCONNECT",Installation.Computer.Name,ex.Message),ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),MessageBoxButtons.OK,MessageBoxIcon.Error);
						return false;
					}
				}
			}
			catch(System.Exception ex)
			{
				frmException frm=new frmException(ex);
				frm.ShowDialog();
				return false;
			}
			return true;
		}
		#region "Events Methods"
		/// <summary>
		/// Setting e.Cancel keeps the insertion row open. An empty IP cancels silently, without a
		/// message.
		/// </summary>
		private void insertionRow1_EndingEdit(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				// Get the insertion row in the xceed grid
				InsertionRow insertionRow		=(InsertionRow)sender;

				// Validate the input
				if((insertionRow.Cells["IP"].Value==null) ||(insertionRow.Cells["IP"].Value.ToString().Length==0))
				{
					e.Cancel=true;
					return;
				}

				// Validate the IP
				IPAddress ip;
				// This reads the field insertionRow1, which is the same row as sender because this
				// handler is attached only to insertionRow1.
				if(IPAddress.TryParse((string)insertionRow1.Cells["IP"].Value, out ip)==false)
				{
					MessageBox.Show(FindForm(),
						ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_IPRNG_STEP1_VALIDATION_IPINVALID",(string)insertionRow1.Cells["IP"].Value),
						ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
						MessageBoxButtons.OK,
						MessageBoxIcon.Error);
					e.Cancel=true;
					return;
				}
                insertionRow1.Cells["IP"].Value = ip.ToString();

				// A null mask is replaced with empty text so that the Length check below and the
				// one in RowInserted see a string.
				if(insertionRow.Cells["MASK"].Value==null)
				{
					insertionRow.Cells["MASK"].Value="";
				}

				// Validate the IP
				if(((string)insertionRow1.Cells["MASK"].Value).Length > 0)
				{
					IPAddress mask;
					if (IPAddress.TryParse((string)insertionRow1.Cells["MASK"].Value, out mask)==false)
					{
						MessageBox.Show(FindForm(),
							ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_IPRNG_STEP1_VALIDATION_IPINVALID",(string)insertionRow1.Cells["MASK"].Value),
							ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
							MessageBoxButtons.OK,
							MessageBoxIcon.Error);
						// An invalid mask is cleared and the row is still accepted, unlike an
						// invalid IP, which cancels the insert.
						insertionRow1.Cells["MASK"].Value="";
					}
                    else
                    {
                        insertionRow1.Cells["MASK"].Value = mask.ToString();
                    }
				}
			}
			catch(System.Exception ex)
			{
				frmException frm=new frmException(ex);
				frm.ShowDialog();
			}
		}

		private void insertionRow1_RowInserted(object sender, Xceed.Grid.RowInsertedEventArgs e)
		{
			IGreylistGroupIpElem element;
			// The new element has IpId -1, type 0 and dynamic update 0. It takes the GroupID of a
			// loaded Group, or -1 in wizard mode. Both values were already normalized by
			// EndingEdit, so Parse gets valid text.
			element=new GreylistGroupIpElem(-1,(this.ItemDataList.Object is Group)?(this.ItemDataList.Object as Group).GroupID:-1,0,IPAddress.Parse((string)e.DataRow.Cells["IP"].Value),(((string)e.DataRow.Cells["MASK"].Value).Length>0)?IPAddress.Parse((string)e.DataRow.Cells["MASK"].Value):null,0);
			element.NewRecord=true;
			e.DataRow.Tag=element;
		}

		private void celldataRowTemplate1column1_LeavingEdit(object sender, Xceed.Grid.LeavingEditEventArgs e)
		{
			// The handler acts only when the text changed, so leaving a cell untouched does not
			// set ChangedRecord.
			if(((DataCell)sender).Value.ToString()!=e.NewValue.ToString())
			{
				// Validate the IP
				IPAddress ip;
				if(IPAddress.TryParse((string)e.NewValue, out ip)==false)
				{
					MessageBox.Show(FindForm(),
						ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_IPRNG_STEP1_VALIDATION_IPINVALID",e.NewValue.ToString()),
						ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
						MessageBoxButtons.OK,
						MessageBoxIcon.Error);
					// Cancelling keeps the editor open on the invalid text.
					e.Cancel=true;
					return;
				}
				e.NewValue=ip.ToString();

				IGreylistGroupIpElem element;
				// The tag element is changed in place, and its ChangedRecord flag later makes
				// SavePropertyData call UpdateElement.
				element=(IGreylistGroupIpElem)((DataCell)sender).ParentRow.Tag;
				element.IpNetAddress=ip;

				element.ChangedRecord=true;
				((DataCell)sender).ParentRow.Tag=element;
			}
		}

		private void celldataRowTemplate1column11_LeavingEdit(object sender, Xceed.Grid.LeavingEditEventArgs e)
		{
			// This handler follows the same pattern as the IP cell handler, except that an empty
			// mask is allowed.
			if(((DataCell)sender).Value.ToString()!=e.NewValue.ToString())
			{
				IPAddress mask=null;
                
				// Empty input leaves mask null, which clears the element's mask; it is saved as
				// empty text.
				if(!String.IsNullOrEmpty(e.NewValue.ToString()))
				{
				// Validate the IP
					if(IPAddress.TryParse((string)e.NewValue, out mask)==false)
					{
						MessageBox.Show(FindForm(),
							ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_IPRNG_STEP1_VALIDATION_IPINVALID",e.NewValue.ToString()),
							ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
							MessageBoxButtons.OK,
							MessageBoxIcon.Error);
						e.Cancel=true;
						return;
					}
					e.NewValue=mask.ToString();
				}

				IGreylistGroupIpElem element;
				element=(IGreylistGroupIpElem)((DataCell)sender).ParentRow.Tag;
				element.IpNetMask=mask;

				element.ChangedRecord=true;
				((DataCell)sender).ParentRow.Tag=element;
			}
		}

		#endregion

		private void gridItems_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				// While the insertion row is being edited, the Delete key is left to its editor.
				if(insertionRow1.IsBeingEdited)
				{
					return;
				}

				// Delete key pressed means delete the selected rows
				if(e.KeyData==Keys.Delete)
				{
					// Rows are hidden instead of removed so that SavePropertyData still sees them
					// and can delete them on the server.
					foreach(DataRow selRow in gridItems.SelectedRows)
					{
						selRow.Visible=false;
						(selRow.Tag as IGreylistGroupIpElem).DeleteRecord=true;
					}
				}
			}
			catch(System.Exception ex)
			{
				frmException frm=new frmException(ex);
				frm.ShowDialog();
			}
		}

		/// <summary>
		/// Return, arrows, page keys, Home and End are excluded so navigation still works.
		/// Read-only cells and cells already being edited are skipped.
		/// </summary>
		private void gridItems_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			// With Japanese input, start editing the current cell on any non-navigation key
			if (gridItems.CurrentCell != null && ResourceUtils.Language.StartsWith("ja") &&
				e.KeyCode != Keys.Return && e.KeyCode != Keys.Left && e.KeyCode != Keys.Right && e.KeyCode != Keys.Up && e.KeyCode != Keys.Down &&
				e.KeyCode != Keys.Next && e.KeyCode != Keys.Prior && e.KeyCode != Keys.Home && e.KeyCode != Keys.End &&
				!((GridElement)gridItems.CurrentCell).ReadOnly && !gridItems.CurrentCell.IsBeingEdited)
			{
				gridItems.CurrentCell.EnterEdit();
			}
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStep1));
			this.gridItems = new Xceed.Grid.GridControl();
			this.colIP = new Xceed.Grid.Column();
			this.colMask = new Xceed.Grid.Column();
			this.dataRowTemplate1 = new Xceed.Grid.DataRow();
			this.celldataRowTemplate1column1 = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1column11 = new Xceed.Grid.DataCell();
			this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
			this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1column11 = new Xceed.Grid.ColumnManagerCell();
			this.insertionRow1 = new Xceed.Grid.InsertionRow();
			this.cellinsertionRow1CHARSET = new Xceed.Grid.InsertionCell();
			this.cellinsertionRow1column1 = new Xceed.Grid.InsertionCell();
			this.winPanel1 = new Xceed.Editors.WinPanel();
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.textEditor1 = new Xceed.Grid.Editors.TextEditor();
			((System.ComponentModel.ISupportInitialize)(this.gridItems)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.insertionRow1)).BeginInit();
			this.winPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).BeginInit();
			this.SuspendLayout();
			// 
			// gridItems
			// 
			this.gridItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.gridItems.Columns.Add(this.colIP);
			this.gridItems.Columns.Add(this.colMask);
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
			this.gridItems.Size = new System.Drawing.Size(586, 306);
			this.gridItems.TabIndex = 9;
			this.gridItems.UIStyle = Xceed.UI.UIStyle.OfficeXP;
			this.gridItems.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.gridItems_PreviewKeyDown);
			this.gridItems.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyDown);
			// 
			// colIP
			// 
			this.colIP.CanBeGrouped = false;
			this.colIP.VisibleIndex = 0;
			this.colIP.Width = 200;
			this.colIP.Initialize("IP", typeof(string));
			// 
			// colMask
			// 
			this.colMask.VisibleIndex = 1;
			this.colMask.Width = 200;
			this.colMask.Initialize("MASK", typeof(string));
			// 
			// dataRowTemplate1
			// 
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column11);
			this.dataRowTemplate1.Height = 17;
			this.celldataRowTemplate1column1.LeavingEdit += new Xceed.Grid.LeavingEditEventHandler(this.celldataRowTemplate1column1_LeavingEdit);
			this.celldataRowTemplate1column1.Initialize("IP");
			this.celldataRowTemplate1column11.LeavingEdit += new Xceed.Grid.LeavingEditEventHandler(this.celldataRowTemplate1column11_LeavingEdit);
			this.celldataRowTemplate1column11.Initialize("MASK");
			// 
			// columnManagerRow1
			// 
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column11);
			this.columnManagerRow1.Height = 16;
			this.cellcolumnManagerRow1column1.Initialize("IP");
			this.cellcolumnManagerRow1column11.Initialize("MASK");
			// 
			// insertionRow1
			// 
			this.insertionRow1.BackColor = System.Drawing.Color.White;
			this.insertionRow1.Cells.Add(this.cellinsertionRow1CHARSET);
			this.insertionRow1.Cells.Add(this.cellinsertionRow1column1);
			this.insertionRow1.Height = 17;
			this.insertionRow1.EndingEdit += new System.ComponentModel.CancelEventHandler(this.insertionRow1_EndingEdit);
			this.insertionRow1.RowInserted += new Xceed.Grid.RowInsertedEventHandler(this.insertionRow1_RowInserted);
			this.cellinsertionRow1CHARSET.BackColor = System.Drawing.Color.White;
			this.cellinsertionRow1CHARSET.Initialize("IP");
			this.cellinsertionRow1column1.Initialize("MASK");
			// 
			// winPanel1
			// 
			this.winPanel1.BorderStyle = Xceed.Editors.EnhancedBorderStyle.GroupBox;
			this.winPanel1.Controls.Add(this.picCaption);
			this.winPanel1.Controls.Add(this.gridItems);
			this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.winPanel1.Location = new System.Drawing.Point(0, 0);
			this.winPanel1.Name = "winPanel1";
			this.winPanel1.Size = new System.Drawing.Size(588, 308);
			this.winPanel1.TabIndex = 10;
			this.winPanel1.UIStyle = Xceed.UI.UIStyle.OfficeXP;
			// 
			// picCaption
			// 
			this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point(279, 137);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(28, 32);
			this.picCaption.TabIndex = 10;
			this.picCaption.TabStop = false;
			this.picCaption.Visible = false;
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
			// ucStep1
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.winPanel1);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "ucStep1";
			this.Size = new System.Drawing.Size(588, 308);
			((System.ComponentModel.ISupportInitialize)(this.gridItems)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.insertionRow1)).EndInit();
			this.winPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
