/*
 * A rule-action editor that picks a monitoring folder to move a message into and, optionally,
 * either a challenge/response flag or an auto-deliver time window. SetData parses a pipe-separated
 * string into the controls, and GetData builds the same format back with the folder text as
 * description. ValidateSelection checks the folder and the time fields. The chosen folder lives as
 * an IMonitoringFolder in txtFolder.Tag, which all three methods read. The checkbox handlers keep
 * the two options mutually exclusive.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using Xceed.Editors;
using Xceed.UI;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	public class ucActPriMove : ucBaseRuleDialog
	{ 
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.PictureBox picCaption;
		private System.Windows.Forms.PictureBox picCategory;
		private System.Windows.Forms.Panel panelOptionsTop;
		private Xceed.Grid.VisualGridElementStyle visualGridElementStyle2;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lblMoveToFolder;
		private Xceed.Editors.WinTextBox txtFolder;
		private Xceed.Editors.WinButton btnFolder;
		private System.Windows.Forms.Label lblOptions;
		private Xceed.Editors.WinCheckBox chkCR;
		private Xceed.Editors.WinCheckBox chkAutoDeliver;
		private System.Windows.Forms.Label lblAutoDeliver;
		private Xceed.Editors.WinComboBox comboDate;
		private Xceed.Editors.WinButton btnDateDropDown;
		private Xceed.Editors.WinButton btnSep;
		private Xceed.Editors.WinButton btnDateAnd;
		private System.Windows.Forms.Panel panel2;
		private Xceed.Editors.WinTextBox txtTime1;
		private Xceed.Editors.WinTextBox txtTime2;
		private Xceed.Editors.WinPanel panelAutoDeliver;

		/// <summary>
		/// Stored by SetData; used there for the folder lookup and by the browse handler, which
		/// needs it set first.
		/// </summary>
		private IAlbeNixEmailComponent _component;

		public ucActPriMove()
		{
			try
			{
				InitializeComponent();

				FontUtils.UpdateFont(this);
				// The size restored here is written back by SaveControlSize in Dispose.
				LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);
				this.lblMoveToFolder.Text = ResourceUtils.GetString("PP4_RULES_ACTIONS_FRMPRIMOVE_LBLFOLDER");

				this.btnFolder.Text = ResourceUtils.GetString("BTN_BROWSE");
				this.lblOptions.Text = ResourceUtils.GetString("PP4_RULES_ACTIONS_FRMPRIMOVE_LBLOPTIONS");
				this.chkCR.Text = ResourceUtils.GetString("PP4_RULES_ACTIONS_FRMPRIMOVE_CHKCHALLENGERESPONSE");
				this.chkAutoDeliver.Text = ResourceUtils.GetString("PP4_RULES_ACTIONS_FRMPRIMOVE_CHKAUTODELIVER");
				this.lblAutoDeliver.Text = ResourceUtils.GetString("PP4_RULES_ACTIONS_FRMPRIMOVE_LBLDELIVER");				
				// Item order matters: index 0 is "after" (">" in the data string) and index 1 is
				// "between" ("&"), as SetData, GetData and ValidateSelection assume.
				this.comboDate.Items.Add(ResourceUtils.GetString("ALLFORMS_COMBO_RANGE_LCASE_AFTER"));
				this.comboDate.Items.Add(ResourceUtils.GetString("ALLFORMS_COMBO_RANGE_LCASE_BETWEEN"));
				this.btnDateAnd.Text = ResourceUtils.GetString("PP4_RULES_ACTIONS_FRMPRIMOVE_LBLAND");
			}
			catch (Exception e)
			{
				// Errors are shown in a dialog instead of propagating, the pattern used throughout
				// this control.
				frmException d = new frmException(e);
				d.ShowDialog();
			}
		}

		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing)
				{
					// Only on explicit disposal, so the layout is saved while the controls still
					// exist.
					LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);
					if (components != null)
					{
						components.Dispose();
					}
				}
				base.Dispose(disposing);
			}
			catch (Exception e)
			{
				frmException d = new frmException(e);
				d.ShowDialog();
			}
		}

		public override Image CaptionImage
		{
			get
			{
				return this.picCaption.Image;
			}
		}

		public override Image CategoryImage
		{
			get
			{
				return this.picCategory.Image;
			}
		}

		public override Size MinimumSize
		{
			get
			{
				return new Size(470, 260);
			}
		}

		public override void SetData(IAlbeNixEmailComponent component, string Data)
		{
			try
			{
				this._component = component;

				// Reset every field first so options absent from Data stay cleared when the
				// control is reused.
				txtFolder.Tag = null;
				txtFolder.Text = "";

				comboDate.SelectedIndex = 0;
				chkAutoDeliver.Checked = false;

				// RawText holds only the mask digits, without the colon, so 14:05 becomes "1405",
				// the four-digit form the parser and validation expect.
				this.txtTime1.TextBoxArea.RawText = DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00");
				this.txtTime2.TextBoxArea.RawText = DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00");
				
				chkCR.Checked = false;
				if(Data.Length>0)
				{
					// Example: "12|A&08301700" gives folder id 12, auto deliver between 08:30 and
					// 17:00; an empty Data keeps the defaults above.
					string[] ss = Data.Split("|".ToCharArray());
					foreach(string s in ss)
					{					
						// An empty segment, as in "12||CR", makes Substring throw, and the catch
						// below reports it.
						switch (s.Substring(0, 1))
						{
							// The second character picks the mode, and the times are read from
							// fixed offsets: characters 2–5 for the first and 6–9 for the second.
							case "A":
								chkCR.Checked = false;
								chkAutoDeliver.Checked = true;
								switch (s.Substring(1, 1))
								{
									case ">":
										comboDate.SelectedIndex = 0;
										this.txtTime1.TextBoxArea.RawText = s.Substring(2, 4);
										break;
									case "&":
										comboDate.SelectedIndex = 1;
										this.txtTime1.TextBoxArea.RawText = s.Substring(2, 4);
										this.txtTime2.TextBoxArea.RawText = s.Substring(6, 4);
										break;
								}
								break;
							// Only the first character is tested, so the "CR" token GetData writes
							// lands here.
							case "C":
								chkAutoDeliver.Checked = false;
								chkCR.Checked = true;
								break;
							default:
								// Any other token is taken as a folder id; non-numeric tokens and
								// ids that match no folder leave the folder empty.
								int iMonitoringFolderId = 0;
								if(int.TryParse(s, out iMonitoringFolderId))
								{
									using (TableMonitoringFolder table = new TableMonitoringFolder(_component.Installation, _component.Installation.AlbeNixComputer.Pipes.Configuration))
									{
										IMonitoringFolder MonitoringFolder = table.GetMonitoringFolderByID(iMonitoringFolderId);
										if (MonitoringFolder != null)
										{
											txtFolder.Tag = MonitoringFolder;
											txtFolder.Text = MonitoringFolder.Name;
										}
									}
								}
								break;
						}
					}
				}
			}
			catch (Exception e)
			{
				frmException d = new frmException(e);
				d.ShowDialog();
			}
		}
		/// <summary>
		/// Example: folder 12 with auto deliver "after" 09:00 gives "12|A&gt;0900". With no folder
		/// chosen, Data starts with "|", and Description is always the folder box text.
		/// </summary>
		public override void GetData(out string Data, out string Description)
		{
			Data = "";
			Description = "";
			
			try
			{
				if(txtFolder.Tag != null)
				{
					Data = ((txtFolder.Tag as IMonitoringFolder).Id).ToString();
				}
				Description =txtFolder.Text;
				
				if(chkAutoDeliver.Checked)
				{
					// The "after" mode writes only the first time; the second is appended just for
					// "between".
					Data += "|A" + (comboDate.SelectedIndex==0?">":"&") + this.txtTime1.TextBoxArea.RawText;
					if(comboDate.SelectedIndex>0)
					{
						Data += this.txtTime2.TextBoxArea.RawText;
					}
				}
				else if(chkCR.Checked)
				{
					Data += "|CR";
				}
			}
			catch (Exception e)
			{
				frmException d = new frmException(e);
				d.ShowDialog();
			}
		}

		public override bool ValidateSelection(bool ShowMessage)
		{
			try
			{
				// Checks run in order and stop at the first failure, focusing the offending time
				// box where there is one.
				if (this.txtFolder.Tag == null)
				{
					if (ShowMessage)
					{
						MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_RULES_ACTIONS_FRMPRIMOVE_VALIDATION_NOOPTIONSELECTED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
					}
					return false;
				}
				// Length 4 means every mask digit was entered; the values themselves are not
				// range-checked here.
				if (this.chkAutoDeliver.Checked && this.txtTime1.TextBoxArea.RawText.Length != 4)
				{
					if (ShowMessage)
					{
						MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_RULES_ACTIONS_FRMPRIMOVE_VALIDATION_NOTIMESELECTED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
					}
					this.txtTime1.Focus();
					return false;
				}
				if (this.chkAutoDeliver.Checked && this.comboDate.SelectedIndex >0 && this.txtTime2.TextBoxArea.RawText.Length != 4)
				{
					if (ShowMessage)
					{
						MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_RULES_ACTIONS_FRMPRIMOVE_VALIDATION_NOTIMESELECTED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
					}
					this.txtTime2.Focus();
					return false;
				}
			}
			catch (Exception e)
			{
				frmException d = new frmException(e);
				d.ShowDialog();
			}

			return true;
		}

		#region Event-Handlers
		private void ucActPriMove_Resize(object sender, System.EventArgs e)
		{
			try
			{
				// Example: a height of 260 gives a top spacer of 70, pushing the fields down as
				// the control grows.
				panelOptionsTop.Height = (this.Height / 2) - 60;
			}
			catch (Exception ex)
			{
				frmException d = new frmException(ex);
				d.ShowDialog();
			}
		}

		private void btnFolder_Click(object sender, System.EventArgs e)
		{	
			// Looks up the folder component by its assembly file name; the exception thrown here
			// is not caught in this handler.
			IAlbeNixEmailComponent component = _component.Installation.GetComponent("AlbeNix.Email.Admin.Component.Monitoring.Folders.dll");
			if (component == null)
			{
				throw new Exception("Monitoring folder component not found");
			}

			using (frmMoveToMonitoringFolder d = new frmMoveToMonitoringFolder(component.Installation, component.ParentFolder, false))
			{
				if (d.ShowDialog(this) == DialogResult.OK)
				{
					// Shows the full FolderTree path, whereas SetData shows only the folder Name.
					this.txtFolder.Text = d.DestinationFolder.FolderTree;
					this.txtFolder.Tag = d.DestinationFolder;
				}
			}
		}

		private void chkAutoDeliver_CheckedChanged(object sender, System.EventArgs e)
		{
			this.panelAutoDeliver.Enabled = this.chkAutoDeliver.Checked;
			// The second time and the "and" caption apply only to "between", so they need auto
			// deliver on and index 1 selected.
			this.btnDateAnd.Enabled = this.chkAutoDeliver.Checked && this.comboDate.SelectedIndex>0;
			this.txtTime2.Enabled = this.chkAutoDeliver.Checked && this.comboDate.SelectedIndex>0;
			this.chkCR.Enabled = !this.chkAutoDeliver.Checked;
			// Clearing chkCR fires its own handler, which re-enables chkAutoDeliver; that is
			// harmless because it is already checked.
			if(!this.chkCR.Enabled && this.chkCR.Checked)
			{
				this.chkCR.Checked = false;
			}
		}

		private void chkCR_CheckedChanged(object sender, System.EventArgs e)
		{
			// Mirror of the auto-deliver handler, so at most one option can be checked.
			this.chkAutoDeliver.Enabled = !this.chkCR.Checked;
			if(!this.chkAutoDeliver.Enabled && this.chkAutoDeliver.Checked)
			{
				this.chkAutoDeliver.Checked = false;
			}
		}

		#region COMBOBOX
		private void comboDate_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Same rule as in the auto-deliver handler, re-evaluated when the mode changes.
			this.btnDateAnd.Enabled = this.chkAutoDeliver.Checked && this.comboDate.SelectedIndex>0;
			this.txtTime2.Enabled = this.chkAutoDeliver.Checked && this.comboDate.SelectedIndex>0;
		}

		private void comboDate_TextBoxArea_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The text area is read-only, so a click toggles the list as the drop-down button
			// would.
			this.comboDate.DroppedDown = !this.comboDate.DroppedDown;
		}
		private void comboDate_SizeChanged(object sender, System.EventArgs e)
		{
			// Keeps the list as wide as the text area plus its button while preserving its height.
			this.comboDate.DropDownSize = new Size(this.comboDate.TextBoxArea.Width + this.comboDate.DropDownButton.Width, this.comboDate.DropDownSize.Height);
		}
		#endregion
		#endregion
		#region Component Designer generated code
		/// <summary>
		/// Top-docked controls are added bottom-up because WinForms docks the last-added control
		/// first, so panelOptionsTop ends up uppermost.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager manager = new System.ComponentModel.ComponentResourceManager(typeof(ucActPriMove));
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.picCategory = new System.Windows.Forms.PictureBox();
			this.visualGridElementStyle2 = new Xceed.Grid.VisualGridElementStyle();
			this.panelOptionsTop = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblMoveToFolder = new System.Windows.Forms.Label();
			this.txtFolder = new Xceed.Editors.WinTextBox();
			this.btnFolder = new Xceed.Editors.WinButton();
			this.lblOptions = new System.Windows.Forms.Label();
			this.chkCR = new Xceed.Editors.WinCheckBox();
			this.chkAutoDeliver = new Xceed.Editors.WinCheckBox();
			this.panelAutoDeliver = new Xceed.Editors.WinPanel();
			this.comboDate = new Xceed.Editors.WinComboBox();
			this.btnDateDropDown = new Xceed.Editors.WinButton();
			this.btnSep = new Xceed.Editors.WinButton();
			this.txtTime1 = new Xceed.Editors.WinTextBox();
			this.btnDateAnd = new Xceed.Editors.WinButton();
			this.txtTime2 = new Xceed.Editors.WinTextBox();
			this.lblAutoDeliver = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picCategory)).BeginInit();
			this.panelOptionsTop.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtFolder)).BeginInit();
			this.txtFolder.SuspendLayout();
			this.panelAutoDeliver.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.comboDate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboDate.DropDownControl)).BeginInit();
			this.comboDate.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtTime1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtTime2)).BeginInit();
			this.SuspendLayout();
			// 
			// picCaption
			// 
			this.picCaption.Image = ((Image)(manager.GetObject("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point(12, 0);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(20, 20);
			this.picCaption.TabIndex = 13;
			this.picCaption.TabStop = false;
			this.picCaption.Visible = false;
			// 
			// picCategory
			// 
			this.picCategory.Image = ((Image)(manager.GetObject("picCategory.Image")));
			this.picCategory.Location = new System.Drawing.Point(32, 0);
			this.picCategory.Name = "picCategory";
			this.picCategory.Size = new System.Drawing.Size(20, 24);
			this.picCategory.TabIndex = 17;
			this.picCategory.TabStop = false;
			this.picCategory.Visible = false;
			// 
			// panelOptionsTop
			// 
			this.panelOptionsTop.Controls.Add(this.picCaption);
			this.panelOptionsTop.Controls.Add(this.picCategory);
			this.panelOptionsTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelOptionsTop.Location = new System.Drawing.Point(0, 0);
			this.panelOptionsTop.Name = "panelOptionsTop";
			this.panelOptionsTop.Size = new System.Drawing.Size(408, 16);
			this.panelOptionsTop.TabIndex = 22;
			// 
			// panel1
			// 
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 51);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(408, 5);
			this.panel1.TabIndex = 23;
			// 
			// lblMoveToFolder
			// 
			this.lblMoveToFolder.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblMoveToFolder.Location = new System.Drawing.Point(0, 16);
			this.lblMoveToFolder.Name = "lblMoveToFolder";
			this.lblMoveToFolder.Size = new System.Drawing.Size(408, 15);
			this.lblMoveToFolder.TabIndex = 28;
			this.lblMoveToFolder.Text = "folder:";
			// 
			// txtFolder
			// 
			this.txtFolder.Controls.Add(this.btnFolder);
			this.txtFolder.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtFolder.DropDownButton = null;
			this.txtFolder.Location = new System.Drawing.Point(0, 31);
			this.txtFolder.Name = "txtFolder";
			this.txtFolder.Size = new System.Drawing.Size(408, 20);
			this.txtFolder.TabIndex = 82;
			this.txtFolder.TextBoxArea.Name = "";
			this.txtFolder.TextBoxArea.ReadOnly = true;
			this.txtFolder.TextBoxArea.TabIndex = 0;
			this.txtFolder.TextBoxArea.TabStop = false;
			this.txtFolder.UIStyle = Xceed.UI.UIStyle.Office2003;
			// 
			// btnFolder
			// 
			this.btnFolder.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnFolder.Location = new System.Drawing.Point(382, 0);
			this.btnFolder.Name = "btnFolder";
			this.btnFolder.Size = new System.Drawing.Size(24, 18);
			this.btnFolder.TabIndex = 1;
			this.btnFolder.Text = "...";
			this.btnFolder.Click += new System.EventHandler(this.btnFolder_Click);
			// 
			// lblOptions
			// 
			this.lblOptions.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblOptions.Location = new System.Drawing.Point(0, 56);
			this.lblOptions.Name = "lblOptions";
			this.lblOptions.Size = new System.Drawing.Size(408, 15);
			this.lblOptions.TabIndex = 83;
			this.lblOptions.Text = "options";
			// 
			// chkCR
			// 
			this.chkCR.Checked = false;
			this.chkCR.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkCR.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkCR.Location = new System.Drawing.Point(0, 71);
			this.chkCR.Name = "chkCR";
			this.chkCR.Size = new System.Drawing.Size(408, 20);
			this.chkCR.TabIndex = 85;
			this.chkCR.Text = "send challenge/reponse";
			this.chkCR.UIStyle = Xceed.UI.UIStyle.Office2003;
			this.chkCR.CheckedChanged += new System.EventHandler(this.chkCR_CheckedChanged);
			// 
			// chkAutoDeliver
			// 
			this.chkAutoDeliver.Checked = false;
			this.chkAutoDeliver.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkAutoDeliver.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkAutoDeliver.Location = new System.Drawing.Point(0, 91);
			this.chkAutoDeliver.Name = "chkAutoDeliver";
			this.chkAutoDeliver.Size = new System.Drawing.Size(408, 20);
			this.chkAutoDeliver.TabIndex = 86;
			this.chkAutoDeliver.Text = "auto deliver";
			this.chkAutoDeliver.UIStyle = Xceed.UI.UIStyle.Office2003;
			this.chkAutoDeliver.CheckedChanged += new System.EventHandler(this.chkAutoDeliver_CheckedChanged);
			// 
			// panelAutoDeliver
			// 
			this.panelAutoDeliver.Controls.Add(this.comboDate);
			this.panelAutoDeliver.Controls.Add(this.lblAutoDeliver);
			this.panelAutoDeliver.Controls.Add(this.panel2);
			this.panelAutoDeliver.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelAutoDeliver.Enabled = false;
			this.panelAutoDeliver.Location = new System.Drawing.Point(0, 111);
			this.panelAutoDeliver.Name = "panelAutoDeliver";
			this.panelAutoDeliver.Size = new System.Drawing.Size(408, 21);
			this.panelAutoDeliver.TabIndex = 87;
			// 
			// comboDate
			// 
			this.comboDate.AllowFreeText = false;
			this.comboDate.Columns.AddRange(new Xceed.Editors.ColumnInfo[] {
																			   new Xceed.Editors.ColumnInfo("Column1", typeof(string), 100, -1, Xceed.Editors.ColumnSortDirection.None, true)});
			this.comboDate.Controls.Add(this.btnDateDropDown);
			this.comboDate.Controls.Add(this.btnSep);
			this.comboDate.Controls.Add(this.txtTime1);
			this.comboDate.Controls.Add(this.btnDateAnd);
			this.comboDate.Controls.Add(this.txtTime2);
			this.comboDate.Dock = System.Windows.Forms.DockStyle.Fill;
			this.comboDate.DropDownButton = this.btnDateDropDown;
			this.comboDate.DropDownControl.Size = new System.Drawing.Size(148, 32);
			this.comboDate.DropDownControl.TabIndex = 0;
			this.comboDate.DropDownResizable = false;
			this.comboDate.Location = new System.Drawing.Point(156, 0);
			this.comboDate.Name = "comboDate";
			this.comboDate.Size = new System.Drawing.Size(252, 21);
			this.comboDate.TabIndex = 85;
			this.comboDate.TextBoxArea.Cursor = System.Windows.Forms.Cursors.Default;
			this.comboDate.TextBoxArea.HideCaret = true;
			this.comboDate.TextBoxArea.Name = "";
			this.comboDate.TextBoxArea.ReadOnly = true;
			this.comboDate.TextBoxArea.SelectOnFocus = true;
			this.comboDate.TextBoxArea.TabIndex = 0;
			this.comboDate.TextBoxArea.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboDate_TextBoxArea_MouseDown);
			this.comboDate.UIStyle = Xceed.UI.UIStyle.Office2003;
			this.comboDate.SelectedIndexChanged += new System.EventHandler(this.comboDate_SelectedIndexChanged);
			this.comboDate.SizeChanged += new System.EventHandler(this.comboDate_SizeChanged);
			// 
			// btnDateDropDown
			// 
			this.btnDateDropDown.BackColor = System.Drawing.SystemColors.Control;
			this.btnDateDropDown.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.Combo, Xceed.Editors.ButtonImageType.ScrollDown);
			this.btnDateDropDown.CanSelect = false;
			this.btnDateDropDown.CausesValidation = false;
			this.btnDateDropDown.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnDateDropDown.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnDateDropDown.Location = new System.Drawing.Point(109, 0);
			this.btnDateDropDown.Name = "btnDateDropDown";
			this.btnDateDropDown.Size = new System.Drawing.Size(16, 19);
			this.btnDateDropDown.TabIndex = 1;
			// 
			// btnSep
			// 
			this.btnSep.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnSep.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.Flat, Xceed.Editors.ButtonImageType.Standard);
			this.btnSep.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSep.Location = new System.Drawing.Point(125, 0);
			this.btnSep.Name = "btnSep";
			this.btnSep.Size = new System.Drawing.Size(5, 19);
			this.btnSep.TabIndex = 5;
			// 
			// txtTime1
			// 
			this.txtTime1.BorderStyle = Xceed.Editors.EnhancedBorderStyle.Flat;
			this.txtTime1.Dock = System.Windows.Forms.DockStyle.Right;
			this.txtTime1.DropDownButton = null;
			this.txtTime1.Location = new System.Drawing.Point(130, 0);
			this.txtTime1.Name = "txtTime1";
			this.txtTime1.Size = new System.Drawing.Size(40, 19);
			this.txtTime1.TabIndex = 85;
			this.txtTime1.TextBoxArea.Mask = "99:99";
			this.txtTime1.TextBoxArea.Name = "";
			this.txtTime1.TextBoxArea.SelectOnFocus = true;
			this.txtTime1.TextBoxArea.TabIndex = 0;
			this.txtTime1.TextPadding = new Xceed.Editors.Margins(2, 2, 2, 2);
			// 
			// btnDateAnd
			// 
			this.btnDateAnd.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.Flat, Xceed.Editors.ButtonImageType.Standard);
			this.btnDateAnd.CanSelect = false;
			this.btnDateAnd.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnDateAnd.Enabled = false;
			this.btnDateAnd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnDateAnd.Location = new System.Drawing.Point(170, 0);
			this.btnDateAnd.Name = "btnDateAnd";
			this.btnDateAnd.Size = new System.Drawing.Size(40, 19);
			this.btnDateAnd.TabIndex = 3;
			this.btnDateAnd.Text = "and";
			// 
			// txtTime2
			// 
			this.txtTime2.BorderStyle = Xceed.Editors.EnhancedBorderStyle.Flat;
			this.txtTime2.Dock = System.Windows.Forms.DockStyle.Right;
			this.txtTime2.DropDownButton = null;
			this.txtTime2.Enabled = false;
			this.txtTime2.Location = new System.Drawing.Point(210, 0);
			this.txtTime2.Name = "txtTime2";
			this.txtTime2.Size = new System.Drawing.Size(40, 19);
			this.txtTime2.TabIndex = 86;
			this.txtTime2.TextBoxArea.Mask = "99:99";
			this.txtTime2.TextBoxArea.Name = "";
			this.txtTime2.TextBoxArea.SelectOnFocus = true;
			this.txtTime2.TextBoxArea.TabIndex = 0;
			this.txtTime2.TextPadding = new Xceed.Editors.Margins(2, 2, 2, 2);
			// 
			// lblAutoDeliver
			// 
			this.lblAutoDeliver.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblAutoDeliver.Location = new System.Drawing.Point(16, 0);
			this.lblAutoDeliver.Name = "lblAutoDeliver";
			this.lblAutoDeliver.Size = new System.Drawing.Size(140, 21);
			this.lblAutoDeliver.TabIndex = 0;
			this.lblAutoDeliver.Text = "deliver message";
			this.lblAutoDeliver.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panel2
			// 
			this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(16, 21);
			this.panel2.TabIndex = 89;
			// 
			// ucActPriMove
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.panelAutoDeliver);
			this.Controls.Add(this.chkAutoDeliver);
			this.Controls.Add(this.chkCR);
			this.Controls.Add(this.lblOptions);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.txtFolder);
			this.Controls.Add(this.lblMoveToFolder);
			this.Controls.Add(this.panelOptionsTop);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.Name = "ucActPriMove";
			this.Size = new System.Drawing.Size(408, 164);
			this.Resize += new System.EventHandler(this.ucActPriMove_Resize);
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picCategory)).EndInit();
			this.panelOptionsTop.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtFolder)).EndInit();
			this.txtFolder.ResumeLayout(false);
			this.panelAutoDeliver.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.comboDate.DropDownControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboDate)).EndInit();
			this.comboDate.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtTime1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtTime2)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
