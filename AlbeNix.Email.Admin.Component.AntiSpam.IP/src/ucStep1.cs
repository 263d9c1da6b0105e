/*
 * Hosts the first page of a three-step wizard that edits one IP range: its scope and its list of
 * start/end address entries. Init or LoadPropertyData puts the range object into
 * ItemDataList.Object and fills the grid, and each grid row carries its IIpRangeElem in Tag. The
 * grid's edit and key handlers keep that element in step with the cells and flag it as new,
 * changed or deleted. Deleted rows are hidden, not removed. ValidateData writes the scope and the
 * row list back to ItemDataList, and SavePropertyData stores the range before applying each row's
 * flags to the element table.
 */
#region namespaces
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Text;
using System.Windows.Forms;

using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Data.Common;

using Xceed.Editors;
using Xceed.Grid;
using Xceed.Grid.Editors;
#endregion

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// Wizard step 1 of 3 for an IP range. Init reports the step position and the images, and
	/// GetNextStep moves on to ucStep2.
	/// </summary>
	public class ucStep1 : ucBaseWizard 
	{
		#region member variables
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label lblScope;
		/// <summary>
		/// The selected index is cast straight to and from IpRangeScopeEnum in Init and
		/// ValidateData, so the item order must match the enum's numeric values.
		/// </summary>
		private Xceed.Editors.WinComboBox comboScope;
		private Xceed.Editors.WinButton btnScope;
		private System.Windows.Forms.Label lblIPRanges;
		/// <summary>
		/// Holds two string columns, START and END. Each data row's Tag holds the IIpRangeElem that
		/// SavePropertyData later persists.
		/// </summary>
		private Xceed.Grid.GridControl gridItems;
		private Xceed.Grid.Column colStart;
		private Xceed.Grid.Column colEnd;
		private Xceed.Grid.ColumnManagerRow columnManagerRow1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column11;
		private Xceed.Grid.DataRow dataRowTemplate1;
		private Xceed.Grid.DataCell celldataRowTemplate1column1;
		private Xceed.Grid.DataCell celldataRowTemplate1column11;
		/// <summary>
		/// Header row where the user types a new entry. EndingEdit validates and normalizes it, and
		/// RowInserted turns it into a new element.
		/// </summary>
		private Xceed.Grid.InsertionRow insertionRow1;
		private Xceed.Grid.InsertionCell cellinsertionRow1START;
		private Xceed.Grid.InsertionCell cellinsertionRow1END;
		private Xceed.Grid.VisualGridElementStyle visualGridElementStyle2;
		private WinPanel winPanel1;
		private TextEditor textEditor1;
		private TextEditor textEditor2;
		/// <summary>
		/// Hidden together with the scope label and combo when the range uses legacy scope.
		/// </summary>
		private System.Windows.Forms.Panel panelScopeSep;
		/// <summary>
		/// This picture and the two after it are never shown; Init only reads their images for the
		/// wizard header.
		/// </summary>
		private System.Windows.Forms.PictureBox picCaption;
		private System.Windows.Forms.PictureBox picPropertiesWhitelist;
		private System.Windows.Forms.PictureBox picPropertiesBlacklist;
		private System.Windows.Forms.Panel panel1;
		#endregion

		#region constructor & destructor
		public ucStep1()
		{
			try
			{
				//
				// Required for designer support
				//
				InitializeComponent();

				FontUtils.UpdateFont(this);

				// Restores the size that Dispose saved through SaveControlSize.
				LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

				lblScope.Text = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_IPRNG_STEP1_LBLSCOPE");
				// The add order fixes the index of each item, and that index doubles as the
				// IpRangeScopeEnum value.
				comboScope.Items.Add(ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_IPRNG_STEP1_COMBOSCOPE_ALL"));            // 0 = 1+2
                comboScope.Items.Add(ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_IPRNG_STEP1_COMBOSCOPE_SENDER"));         // 1 = SMTP connection (sender)
                comboScope.Items.Add(ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_IPRNG_STEP1_COMBOSCOPE_HEADER"));         // 2 = Header

				lblIPRanges.Text = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_IPRNG_STEP1_LBLIPRANGES");

				colStart.Title = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_IPRNG_STEP1_COLRANGESTART");
				colEnd.Title = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_IPRNG_STEP1_COLRANGEEND");

                // Replaces the default text comparison of both address columns with IPComparer.
                colStart.DataComparer = new IPComparer();
                colEnd.DataComparer = new IPComparer();
            }
			catch(Exception ex)
			{
				// Exceptions are shown in a dialog and not rethrown, so the control can be left
				// partly set up.
				frmException fe = new frmException(ex);
				fe.ShowDialog();
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
				if(disposing)
				{
					// The size is saved only on explicit disposal, and before the components go
					// away.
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
				frmException fe = new frmException(ex);
				fe.ShowDialog();
			}
		}
		#endregion

		#region public methods
		public override void Init(out string Title, out string TitleDesc, out string InformationText, out System.Drawing.Image WizardImage, out System.Drawing.Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
		{
			// Step 1 of 3. Back is disabled below because there is no earlier step.
			StepIndex = 1;
			StepCount = 3;

            Title = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_IPRNG_STEP1_TITLE");
			// The list kind picks the title text and the properties image: "IPWHITELIST",
			// "IPBLACKLIST", or the generic text and caption image for any other value.
			switch(this.ItemDataList.AdditionalInformation)
			{
                case "IPWHITELIST":
                    TitleDesc = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_IPRNG_STEP1_WHITELIST_TITLEDESC");
                    PropertiesImage = this.picPropertiesWhitelist.Image;
                    break;
                case "IPBLACKLIST":
                    TitleDesc = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_IPRNG_STEP1_BLACKLIST_TITLEDESC");
                    PropertiesImage = this.picPropertiesBlacklist.Image;
                    break;
                default:
                    TitleDesc = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_IPRNG_STEP1_TITLEDESC");
                    PropertiesImage = picCaption.Image;
                    break;
			}

			InformationText = "";
			WizardImage = this.picCaption.Image;

			EnableBack = false;
			EnableNext = true;

			this.MinSize = new Size(400, 300);

			try
			{
				// if no ip range set, create a new one with default paramters
				if(this.ItemDataList.Object == null)
				{
					// A fresh range gets -1 identifiers, Spam type, All scope, empty strings, and
					// the current user and time for both creation and modification. It is made
					// only when no object is set, so a range placed there by LoadPropertyData is
					// kept.
					this.ItemDataList.Object = new TableIpRange.IpRange(	this.Folder.Installation,
																		this.Folder,
																		-1,
																		-1,
																		IpRangeTypeEnum.Spam,
																		IpRangeScopeEnum.All,
																		"",
																		"",
																		true,
																		true,
																		null,
																		true,
																		new UserModification(this.Installation.User, DateTime.Now),
																		new UserModification(this.Installation.User, DateTime.Now));
				}

				// check if the ip range is from legacy style and scope = all
				// if yes, remove the scope selection since this will not be used
				if((this.ItemDataList.Object as IIpRange).Scope == IpRangeScopeEnum.Legacy)
				{
					// Legacy ranges hide the scope controls. Index 0 is selected so that
					// ValidateData's -1 check passes, and SavePropertyData then resets the scope
					// to Legacy because the combo is not visible.
					this.lblScope.Visible = false;
					this.comboScope.Visible = false;
					this.panelScopeSep.Visible = false;
					this.comboScope.SelectedIndex = 0;
				}
				else
				{
					this.comboScope.SelectedIndex = (int)((this.ItemDataList.Object as IIpRange).Scope);
				}
				// Clears the text selection and scrolls to the caret so the chosen item's text is
				// shown from its start.
				comboScope.TextBoxArea.SelectionStart = 0;
				comboScope.TextBoxArea.SelectionLength = 0;
				comboScope.TextBoxArea.ScrollToCaret();

				// "ITEMS" is the list that ValidateData stores. Each entry is read back as an
				// IIpRangeElem and becomes a grid row again.
				if(this.ItemDataList.AdditionalObjects.ContainsKey("ITEMS"))
				{
					foreach(IIpRangeElem elem in (List<object>)this.ItemDataList.AdditionalObjects["ITEMS"])
					{
						DataRow row = this.gridItems.DataRows.AddNew();
                        
						row.Cells["START"].Value = elem.IpAddress.ToString();
						// An element with no mask is a single address, and its END cell stays
						// empty.
						row.Cells["END"].Value = (elem.Mask != null ? elem.Mask.ToString() : "");
						// The element rides along in Tag so the edit handlers and SavePropertyData
						// work on the same object.
						row.Tag = elem;

						row.EndEdit();
					}
				}
			}
			catch(Exception ex)
			{
				frmException fe = new frmException(ex);
				fe.ShowDialog();
			}
		}

		public override bool ValidateData(bool ShowMessages)
		{
			try
			{
				// Pending edits are committed first so that their LeavingEdit and EndingEdit
				// handlers run, and the cell values read below are final.
				if(this.insertionRow1.IsBeingEdited)
				{
					this.insertionRow1.EndEdit();
				}
				foreach(DataRow row in this.gridItems.DataRows)
				{
					if(row.IsBeingEdited)
					{
						row.EndEdit();
					}
				}

				(this.ItemDataList.Object as IIpRange).Scope = (IpRangeScopeEnum)this.comboScope.SelectedIndex;

				// The list is replaced before any check runs, so it is stored even when validation
				// fails afterwards.
				if(this.ItemDataList.AdditionalObjects.ContainsKey("ITEMS"))
				{
					this.ItemDataList.AdditionalObjects.Remove("ITEMS");
				}
				this.ItemDataList.AdditionalObjects.Add("ITEMS", XceedUtils.GetAllRowsColumn(this.gridItems.DataRows, null, false));

				if(this.comboScope.SelectedIndex == -1)
				{
					if(ShowMessages)
					{
						MessageBox.Show(this, ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_IPRNG_STEP1_VALIDATION_NOIPSELECTED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					return false;
				}
				// An empty list is accepted only if the user answers Yes. With ShowMessages false,
				// no prompt appears and an empty list passes.
				if(XceedUtils.GetAllRowsColumn(this.gridItems.DataRows, null, false).Count == 0)
				{
					if(ShowMessages)
					{
						if(MessageBox.Show(this, ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_IPRNG_STEP1_VALIDATION_NOIPRANGESSPECIFIED"), ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Information) != DialogResult.Yes)
						{
							return false;
						}
					}
				}
				// Every row is checked, hidden deleted rows included. Blank cells are skipped, and
				// the first address that does not parse fails validation.
				foreach(DataRow row in this.gridItems.DataRows)
				{
					IPAddress ipaddress;
					if(row.Cells["START"].Value.ToString().Trim().Length > 0)
					{
						if(!IPAddress.TryParse(row.Cells["START"].Value.ToString().Trim(), out ipaddress))
						{
							if(ShowMessages)
							{
								MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_IPRNG_STEP1_VALIDATION_IPINVALID", row.Cells["START"].Value.ToString().Trim()), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
							}
							return false;
						}
					}
					if(row.Cells["END"].Value.ToString().Trim().Length > 0)
					{
						if(!IPAddress.TryParse(row.Cells["END"].Value.ToString().Trim(), out ipaddress))
						{
							if(ShowMessages)
							{
								MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_IPRNG_STEP1_VALIDATION_IPINVALID", row.Cells["END"].Value.ToString().Trim()), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
							}
							return false;
						}
					}
				}
			}
			catch(Exception ex)
			{
				frmException fe = new frmException(ex);
				fe.ShowDialog();
			}
			return true;
		}

		public override ucBaseWizard GetNextStep()
		{
			try
			{
				// Returns null only if building ucStep2 throws.
				return new ucStep2();
			}
			catch(Exception ex)
			{
				frmException fe = new frmException(ex);
				fe.ShowDialog();
			}
			return null;
		}

		public override bool LoadPropertyData(object Item)
		{
			try
			{
				using(ProgressForm Progress = new ProgressForm(ResourceUtils.GetString("PROGRESSFORM_DEFAULT_LOADING"), false))
				{
					// Takes the range and its timestamps from the item so that Init finds an
					// object and does not create a new one.
					this.ItemDataList.Object = (IIpRange)Item;
					this.ItemDataList.Created = (Item as IIpRange).Created;
					this.ItemDataList.LastModified = (Item as IIpRange).LastModified;

					using(TableIPRangeElem data = new TableIPRangeElem(this.Installation, this.Installation.AlbeNixComputer.Pipes.Configuration))
					{
						List<IIpRangeElem> elems = null;
						// Calls ReadNext for this range again and again, passing 100, until it
						// returns false. After each batch the progress text shows the running row
						// count.
						while(data.ReadNext(Item as IIpRange, 100, out elems))
						{
							foreach(IIpRangeElem elem in elems)
							{
								DataRow row = this.gridItems.DataRows.AddNew();
		                        
								row.Cells["START"].Value = elem.IpAddress.ToString();
								row.Cells["END"].Value = (elem.Mask != null ? elem.Mask.ToString() : "");
								row.Tag = elem;

								row.EndEdit();
							}
							Progress.UpdateDetailMessage(ResourceUtils.GetString("PROGRESSFORM_DEFAULT_ENUMERATING_ENTRIES", this.gridItems.DataRows.Count));
						}
					}
				}
			}
			catch(Exception ex)
			{
				frmException fe = new frmException(ex);
				fe.ShowDialog();
			}
			return true;
		}

		public override bool SavePropertyData()
		{
			try
			{
				using(ProgressForm Progress = new ProgressForm(this.FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_SAVING"), false))
				{
					using(TableIpRange data = new TableIpRange(this.Installation, this.Installation.AlbeNixComputer.Pipes.Configuration))
					{
						// A hidden scope combo means a legacy range, so this undoes the scope that
						// ValidateData wrote from index 0.
						if(this.comboScope.Visible == false)
						{
							(this.ItemDataList.Object as IIpRange).Scope = IpRangeScopeEnum.Legacy;
						}

						// The range is written before its elements. If that write fails, the
						// progress form is hidden so the error box is not covered, and no element
						// is touched.
						if(!data.UpdateIpRange(this.Installation.User, this.ItemDataList.Object as IIpRange))
						{
							Progress.Hide();
							MessageBox.Show(this.FindForm(), ResourceUtils.GetString("ALLFORMS_ERR_DB_WRITING", "Failed to write ip range entry"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
							return false;
						}

						using(TableIPRangeElem elemdata = new TableIPRangeElem(this.Installation, this.Installation.AlbeNixComputer.Pipes.Configuration))
						{
							// Sizes the progress bar to the row count; StepStatus advances it once
							// per row.
							Progress.ShowStatus(this.gridItems.DataRows.Count);
							foreach(DataRow row in this.gridItems.DataRows)
							{
								IIpRangeElem elem = row.Tag as IIpRangeElem;
								// Every classful element that carries a mask is marked as changed,
								// so it is updated even if the user did not edit it.
								if(elem.Type == IpAddressMaskTypeEnum.Classful && elem.Mask != null)
								{
									elem.Mask = elem.Mask;
									elem.ChangedRecord = true;
								}
								// Hidden rows flagged for deletion are deleted, and visible rows
								// are added if new or else updated if changed. For example, a
								// visible row that is both new and changed goes only to
								// AddIpRangeElem, which passes its current address and mask, so
								// the later edit is stored as well.
								if(elem.DeleteRecord == true && row.Visible == false)
								{
									elemdata.DeleteIpRangeElem(elem);
								}
								else if(elem.NewRecord == true && row.Visible == true)
								{
									elemdata.AddIpRangeElem(this.Installation.User, this.ItemDataList.Object as IIpRange, elem.Type, elem.IpAddress, elem.Mask);
								}
								else if(elem.ChangedRecord == true && row.Visible == true)
								{
									elemdata.UpdateIpRangeElem(this.Installation.User, elem);
								}
								Progress.StepStatus();
							}
						}
					}
				}
			}
			catch(Exception ex)
			{
				frmException fe = new frmException(ex);
				fe.ShowDialog();
				// Unlike the other methods here, a failed save reports false after the error
				// dialog.
				return false;
			}
			return true;
		}
		#endregion

		#region events
		private void insertionRow1_EndingEdit(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				InsertionRow insertionRow = (InsertionRow)sender;
				// An empty START silently blocks the commit and leaves the insertion row in edit.
				if(insertionRow.Cells["START"].Value == null || insertionRow.Cells["START"].Value.ToString().Length == 0)
				{
					e.Cancel = true;
					return;
				}

				IPAddress ipStart;
				if(!IPAddress.TryParse((string)this.insertionRow1.Cells["START"].Value, out ipStart))
				{
					MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_IPRNG_STEP1_VALIDATION_IPINVALID", (string)this.insertionRow1.Cells["START"].Value), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					e.Cancel = true;
					return;
				}
				// Writes back the address in IPAddress.ToString form, so RowInserted and the grid
				// see the normalized text.
				this.insertionRow1.Cells["START"].Value = ipStart.ToString();

				if(insertionRow.Cells["END"].Value == null)
				{
					// A null END becomes "" so the Length checks here and in RowInserted do not
					// fail on null.
					insertionRow.Cells["END"].Value = "";
				}
				if(this.insertionRow1.Cells["END"].Value.ToString().Length > 0)
				{
					IPAddress ipEnd;
					if(!IPAddress.TryParse((string)this.insertionRow1.Cells["END"].Value, out ipEnd))
					{
						MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_IPRNG_STEP1_VALIDATION_IPINVALID", (string)this.insertionRow1.Cells["END"].Value), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
						// An unparsable END is cleared rather than blocking the commit, so the row
						// is inserted as a single address.
						this.insertionRow1.Cells["END"].Value = "";
					}
					else
					{
						this.insertionRow1.Cells["END"].Value = ipEnd.ToString();
					}
				}
			}
			catch(Exception ex)
			{
				frmException fe = new frmException(ex);
				fe.ShowDialog();
			}
		}

		private void gridItems_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				// While a new entry is being typed, Delete must act on its text and not on the
				// selected rows.
				if(this.insertionRow1.IsBeingEdited == true)
				{
					return;
				}
				if(e.KeyData == Keys.Delete)
				{
					foreach(DataRow row in this.gridItems.SelectedRows)
					{
						// Rows are only hidden and flagged. They stay in the grid, and
						// SavePropertyData deletes them from the table.
						row.Visible = false;
						(row.Tag as IIpRangeElem).DeleteRecord = true;
					}
				}
			}
			catch(Exception ex)
			{
				frmException fe = new frmException(ex);
				fe.ShowDialog();
			}
		}

		private void insertionRow1_RowInserted(object sender, Xceed.Grid.RowInsertedEventArgs e)
		{
			// An empty END gives a Classful element with no mask. Otherwise the element is
			// Classless, with END parsed as its mask. Parse relies on EndingEdit having already
			// checked and normalized both cells.
			IIpRangeElem elem = new TableIPRangeElem.IpRangeElem(-1,
																(IIpRange)this.ItemDataList.Object,
																e.DataRow.Cells["END"].Value.ToString().Length > 0 ? IpAddressMaskTypeEnum.Classless : IpAddressMaskTypeEnum.Classful,
																IPAddress.Parse((string)e.DataRow.Cells["START"].Value),
																e.DataRow.Cells["END"].Value.ToString().Length > 0 ? IPAddress.Parse((string)e.DataRow.Cells["END"].Value) : null);
			// NewRecord makes SavePropertyData add this element to the table.
			elem.NewRecord = true;
			e.DataRow.Tag = elem;
		}

		private void celldataRowTemplate1column1_LeavingEdit(object sender, Xceed.Grid.LeavingEditEventArgs e)
		{
			// A cell whose text did not change leaves its element untouched.
			if(((Xceed.Grid.DataCell)sender).Value.ToString() != e.NewValue.ToString())
			{
				// Clearing START deletes the row, the same way the Delete key does.
				if(string.IsNullOrEmpty(e.NewValue.ToString()))
				{
					((Xceed.Grid.DataCell)sender).ParentRow.Visible = false;
					(((Xceed.Grid.DataCell)sender).ParentRow.Tag as IIpRangeElem).DeleteRecord = true;
					return;
				}

				IPAddress ipaddress;
				if(!IPAddress.TryParse((string)e.NewValue, out ipaddress))
				{
					MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_IPRNG_STEP1_VALIDATION_IPINVALID", e.NewValue.ToString()), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					// Cancelling keeps the cell in edit, so the user must correct the text or
					// clear it.
					e.Cancel = true;
					return;
				}
				// The normalized text goes into the cell, and the parsed address goes into the
				// element, which is marked changed.
				e.NewValue = ipaddress.ToString();

				IIpRangeElem elem = ((Xceed.Grid.DataCell)sender).ParentRow.Tag as IIpRangeElem;
				elem.IpAddress = ipaddress;
				elem.ChangedRecord = true;
				((Xceed.Grid.DataCell)sender).ParentRow.Tag = elem;
			}
		}

		private void celldataRowTemplate1column11_LeavingEdit(object sender, Xceed.Grid.LeavingEditEventArgs e)
		{
			if(((Xceed.Grid.DataCell)sender).Value.ToString() != e.NewValue.ToString())
			{
				IPAddress ipaddress = null;
				// An empty END leaves ipaddress null, so the element's mask is cleared.
				if(!string.IsNullOrEmpty((string)e.NewValue))
				{
					if(!IPAddress.TryParse((string)e.NewValue, out ipaddress))
					{
						MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_IPRNG_STEP1_VALIDATION_IPINVALID", e.NewValue.ToString()), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
						e.Cancel = true;
						return;
					}
					e.NewValue = ipaddress.ToString();
				}

				IIpRangeElem elem = ((Xceed.Grid.DataCell)sender).ParentRow.Tag as IIpRangeElem;
				elem.Mask = ipaddress;
				elem.ChangedRecord = true;
				((Xceed.Grid.DataCell)sender).ParentRow.Tag = elem;
			}
		}

		private void comboScope_TextBoxArea_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The text area is read-only, so a click on it toggles the drop-down list.
			this.comboScope.DroppedDown = !this.comboScope.DroppedDown;
		}

		private void comboScope_SizeChanged(object sender, System.EventArgs e)
		{
			// Keeps the drop-down as wide as the combo while keeping its current height.
			this.comboScope.DropDownSize = new Size(this.comboScope.Width, this.comboScope.DropDownSize.Height);
		}

		private void gridItems_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			// In case of language Japanese, call ENTER EDIT MODE (except cursor keys, return, etc)
			if(this.gridItems.CurrentCell != null &&
				ResourceUtils.Language.StartsWith("ja") &&
				e.KeyCode != Keys.Return &&
				e.KeyCode != Keys.Left &&
				e.KeyCode != Keys.Right &&
				e.KeyCode != Keys.Up &&
				e.KeyCode != Keys.Down &&
				e.KeyCode != Keys.PageDown &&
				e.KeyCode != Keys.PageUp &&
				e.KeyCode != Keys.Home &&
				e.KeyCode != Keys.End &&
				this.gridItems.CurrentCell.ReadOnly == false &&
				this.gridItems.CurrentCell.IsBeingEdited == false)
			{
				// Keys outside the list above, such as Tab or Escape, also start editing here.
				this.gridItems.CurrentCell.EnterEdit();
			}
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
            this.lblIPRanges = new System.Windows.Forms.Label();
            this.gridItems = new Xceed.Grid.GridControl();
            this.colStart = new Xceed.Grid.Column();
            this.colEnd = new Xceed.Grid.Column();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.celldataRowTemplate1column1 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column11 = new Xceed.Grid.DataCell();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column11 = new Xceed.Grid.ColumnManagerCell();
            this.insertionRow1 = new Xceed.Grid.InsertionRow();
            this.cellinsertionRow1START = new Xceed.Grid.InsertionCell();
            this.cellinsertionRow1END = new Xceed.Grid.InsertionCell();
            this.visualGridElementStyle2 = new Xceed.Grid.VisualGridElementStyle();
            this.panel1 = new System.Windows.Forms.Panel();
            this.winPanel1 = new Xceed.Editors.WinPanel();
            this.textEditor1 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor2 = new Xceed.Grid.Editors.TextEditor();
            this.picCaption = new System.Windows.Forms.PictureBox();
            this.lblScope = new System.Windows.Forms.Label();
            this.comboScope = new Xceed.Editors.WinComboBox();
            this.btnScope = new Xceed.Editors.WinButton();
            this.panelScopeSep = new System.Windows.Forms.Panel();
            this.picPropertiesBlacklist = new System.Windows.Forms.PictureBox();
            this.picPropertiesWhitelist = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.insertionRow1)).BeginInit();
            this.winPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboScope)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboScope.DropDownControl)).BeginInit();
            this.comboScope.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPropertiesBlacklist)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPropertiesWhitelist)).BeginInit();
            this.SuspendLayout();
            // 
            // lblIPRanges
            // 
            this.lblIPRanges.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblIPRanges.Location = new System.Drawing.Point(0, 40);
            this.lblIPRanges.Name = "lblIPRanges";
            this.lblIPRanges.Size = new System.Drawing.Size(480, 16);
            this.lblIPRanges.TabIndex = 12;
            this.lblIPRanges.Text = "ip ranges:";
            // 
            // gridItems
            // 
            this.gridItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridItems.Columns.Add(this.colStart);
            this.gridItems.Columns.Add(this.colEnd);
            this.gridItems.DataRowTemplate = this.dataRowTemplate1;
            this.gridItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridItems.FixedColumnSplitter.Visible = false;
            this.gridItems.FixedHeaderRows.Add(this.columnManagerRow1);
            this.gridItems.GridLineBackColor = System.Drawing.Color.Transparent;
            this.gridItems.GridLineColor = System.Drawing.Color.Transparent;
            this.gridItems.HeaderRows.Add(this.insertionRow1);
            this.gridItems.Location = new System.Drawing.Point(0, 0);
            this.gridItems.Name = "gridItems";
            this.gridItems.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.gridItems.SingleClickEdit = true;
            this.gridItems.Size = new System.Drawing.Size(478, 266);
            this.gridItems.TabIndex = 13;
            this.gridItems.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.gridItems_PreviewKeyDown);
            this.gridItems.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyDown);
            // 
            // colStart
            // 
            this.colStart.SortDirection = Xceed.Grid.SortDirection.None;
            this.colStart.VisibleIndex = 0;
            this.colStart.Initialize("START", typeof(string));
            // 
            // colEnd
            // 
            this.colEnd.SortDirection = Xceed.Grid.SortDirection.None;
            this.colEnd.VisibleIndex = 1;
            this.colEnd.Width = 100;
            this.colEnd.Initialize("END", typeof(string));
            // 
            // dataRowTemplate1
            // 
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column11);
            this.dataRowTemplate1.Height = 17;
            // 
            // celldataRowTemplate1column1
            // 
            this.celldataRowTemplate1column1.LeavingEdit += new Xceed.Grid.LeavingEditEventHandler(this.celldataRowTemplate1column1_LeavingEdit);
            this.celldataRowTemplate1column1.Initialize("START");
            // 
            // celldataRowTemplate1column11
            // 
            this.celldataRowTemplate1column11.LeavingEdit += new Xceed.Grid.LeavingEditEventHandler(this.celldataRowTemplate1column11_LeavingEdit);
            this.celldataRowTemplate1column11.Initialize("END");
            // 
            // columnManagerRow1
            // 
            this.columnManagerRow1.AllowColumnReorder = false;
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column11);
            this.columnManagerRow1.Height = 16;
            // 
            // cellcolumnManagerRow1column1
            // 
            this.cellcolumnManagerRow1column1.Initialize("START");
            // 
            // cellcolumnManagerRow1column11
            // 
            this.cellcolumnManagerRow1column11.Initialize("END");
            // 
            // insertionRow1
            // 
            this.insertionRow1.BackColor = System.Drawing.Color.White;
            this.insertionRow1.Cells.Add(this.cellinsertionRow1START);
            this.insertionRow1.Cells.Add(this.cellinsertionRow1END);
            this.insertionRow1.Height = 17;
            this.insertionRow1.EndingEdit += new System.ComponentModel.CancelEventHandler(this.insertionRow1_EndingEdit);
            this.insertionRow1.RowInserted += new Xceed.Grid.RowInsertedEventHandler(this.insertionRow1_RowInserted);
            // 
            // cellinsertionRow1START
            // 
            this.cellinsertionRow1START.Initialize("START");
            // 
            // cellinsertionRow1END
            // 
            this.cellinsertionRow1END.Initialize("END");
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 324);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(480, 4);
            this.panel1.TabIndex = 14;
            // 
            // winPanel1
            // 
            this.winPanel1.BorderStyle = Xceed.Editors.EnhancedBorderStyle.Flat;
            this.winPanel1.Controls.Add(this.gridItems);
            this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.winPanel1.Location = new System.Drawing.Point(0, 56);
            this.winPanel1.Name = "winPanel1";
            this.winPanel1.Size = new System.Drawing.Size(480, 268);
            this.winPanel1.TabIndex = 1;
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
            // picCaption
            // 
            this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
            this.picCaption.Location = new System.Drawing.Point(432, 100);
            this.picCaption.Name = "picCaption";
            this.picCaption.Size = new System.Drawing.Size(28, 32);
            this.picCaption.TabIndex = 16;
            this.picCaption.TabStop = false;
            this.picCaption.Visible = false;
            // 
            // lblScope
            // 
            this.lblScope.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblScope.Location = new System.Drawing.Point(0, 0);
            this.lblScope.Name = "lblScope";
            this.lblScope.Size = new System.Drawing.Size(480, 16);
            this.lblScope.TabIndex = 17;
            this.lblScope.Text = "scope:";
            // 
            // comboScope
            // 
            this.comboScope.AllowFreeText = false;
            this.comboScope.Columns.AddRange(new Xceed.Editors.ColumnInfo[] {
            new Xceed.Editors.ColumnInfo("Column1", typeof(string), 100, -1, Xceed.Editors.ColumnSortDirection.None, true)});
            this.comboScope.Controls.Add(this.btnScope);
            this.comboScope.Dock = System.Windows.Forms.DockStyle.Top;
            this.comboScope.DropDownButton = this.btnScope;
            this.comboScope.DropDownControl.Size = new System.Drawing.Size(438, 48);
            this.comboScope.DropDownControl.TabIndex = 0;
            this.comboScope.DropDownResizable = false;
            this.comboScope.Location = new System.Drawing.Point(0, 16);
            this.comboScope.Name = "comboScope";
            this.comboScope.Size = new System.Drawing.Size(480, 20);
            this.comboScope.TabIndex = 0;
            this.comboScope.TextBoxArea.Cursor = System.Windows.Forms.Cursors.Default;
            ((Xceed.Editors.TextBoxArea)(this.comboScope.TextBoxArea)).HideCaret = true;
            this.comboScope.TextBoxArea.Name = "";
            this.comboScope.TextBoxArea.ReadOnly = true;
            ((Xceed.Editors.TextBoxArea)(this.comboScope.TextBoxArea)).SelectOnFocus = true;
            this.comboScope.TextBoxArea.TabIndex = 0;
            this.comboScope.TextBoxArea.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboScope_TextBoxArea_MouseDown);
            this.comboScope.UIStyle = Xceed.UI.UIStyle.Office2003;
            this.comboScope.SizeChanged += new System.EventHandler(this.comboScope_SizeChanged);
            // 
            // btnScope
            // 
            this.btnScope.BackColor = System.Drawing.SystemColors.Control;
            this.btnScope.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.DoubleFrame, Xceed.Editors.ButtonImageType.DownArrow2);
            this.btnScope.CanSelect = false;
            this.btnScope.CausesValidation = false;
            this.btnScope.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnScope.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnScope.Location = new System.Drawing.Point(462, 0);
            this.btnScope.Name = "btnScope";
            this.btnScope.Size = new System.Drawing.Size(16, 18);
            this.btnScope.TabIndex = 1;
            // 
            // panelScopeSep
            // 
            this.panelScopeSep.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelScopeSep.Location = new System.Drawing.Point(0, 36);
            this.panelScopeSep.Name = "panelScopeSep";
            this.panelScopeSep.Size = new System.Drawing.Size(480, 4);
            this.panelScopeSep.TabIndex = 19;
            // 
            // picPropertiesBlacklist
            // 
            this.picPropertiesBlacklist.Image = ((System.Drawing.Image)(resources.GetObject("picPropertiesBlacklist.Image")));
            this.picPropertiesBlacklist.Location = new System.Drawing.Point(240, 146);
            this.picPropertiesBlacklist.Name = "picPropertiesBlacklist";
            this.picPropertiesBlacklist.Size = new System.Drawing.Size(28, 32);
            this.picPropertiesBlacklist.TabIndex = 21;
            this.picPropertiesBlacklist.TabStop = false;
            this.picPropertiesBlacklist.Visible = false;
            // 
            // picPropertiesWhitelist
            // 
            this.picPropertiesWhitelist.Image = ((System.Drawing.Image)(resources.GetObject("picPropertiesWhitelist.Image")));
            this.picPropertiesWhitelist.Location = new System.Drawing.Point(212, 150);
            this.picPropertiesWhitelist.Name = "picPropertiesWhitelist";
            this.picPropertiesWhitelist.Size = new System.Drawing.Size(28, 32);
            this.picPropertiesWhitelist.TabIndex = 20;
            this.picPropertiesWhitelist.TabStop = false;
            this.picPropertiesWhitelist.Visible = false;
            // 
            // ucStep1
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.picCaption);
            this.Controls.Add(this.picPropertiesBlacklist);
            this.Controls.Add(this.picPropertiesWhitelist);
            this.Controls.Add(this.winPanel1);
            this.Controls.Add(this.lblIPRanges);
            this.Controls.Add(this.panelScopeSep);
            this.Controls.Add(this.comboScope);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblScope);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ucStep1";
            this.Size = new System.Drawing.Size(480, 328);
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.insertionRow1)).EndInit();
            this.winPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboScope.DropDownControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboScope)).EndInit();
            this.comboScope.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picPropertiesBlacklist)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPropertiesWhitelist)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
