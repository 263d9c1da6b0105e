/*
 * Provides the editor for a rule condition that holds a SQL Server connection and a query, with a
 * menu for inserting merge fields into the query. SetData reads merge fields from a
 * TableMergeField, sorts them into menus by type, clears the inputs, and parses a pipe-separated
 * string. In that string, "S" entries hold the display text, "C" entries hold the connection
 * string kept in txtDatabase.Tag, and "Q" entries hold the query. GetData writes the same format
 * back, and ValidateSelection checks both inputs and can test the connection. Exceptions in the
 * constructor, Dispose, SetData, GetData and ValidateSelection are shown in an frmException dialog
 * instead of being passed on.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Xceed.Grid;
using Xceed.UI;
using Xceed.Editors;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component {
	/// <summary>
	/// Condition for checking database items
	/// </summary>
	public class ucCondDBTrigger:ucBaseRuleDialog {
		private System.Windows.Forms.PictureBox picCategory;
		private System.Windows.Forms.PictureBox picCaption;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private Xceed.Grid.VisualGridElementStyle visualGridElementStyle2;
		private System.Windows.Forms.Panel panelOptions;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label lblQuery;
		private Xceed.Editors.WinTextBox txtDatabase;
		private Xceed.Editors.WinButton btnBrowseGreylist;
		private System.Windows.Forms.Label lblDatabase;
		private System.Windows.Forms.Panel panel1;
		private QuariTo.Editor.resTagEditor txtQuery;

		private ICondition _condition = null;
		/// <summary>
		/// Assigned in SetData; the browse handler reads its Installation, so SetData must run
		/// before the browse button is used.
		/// </summary>
		private IAlbeNixEmailComponent _component = null;

		/// <summary>
		/// ucCondDBTrigger
		/// </summary>
		/// <param name="condition"></param>
		public ucCondDBTrigger( ICondition condition) {
			try {
				InitializeComponent();
				FontUtils.UpdateFont(this);
				// Paired with SaveControlSize in Dispose.
				LayoutUtils.LoadControlSize( System.Reflection.Assembly.GetExecutingAssembly(), this);

				_condition = condition;

				#region ---> Resource data

				lblDatabase.Text = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMDBTRIGGER_LBLDATABASE");
				lblQuery.Text = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMDBTRIGGER_LBLQUERY");
				#endregion
			} catch( Exception exc) {
				// The constructor never throws; after an error the control may be only partly set
				// up.
				new QuariTo.AlbeNix.Email.Admin.Common.frmException(exc).ShowDialog();
			}
		}

		/// <summary>
		/// LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);
		/// </summary>
		protected override void Dispose( bool disposing) {
			try {
				if( disposing) {
					// Sizes are saved only on an explicit dispose, not when disposing is false.
					LayoutUtils.SaveControlSize( System.Reflection.Assembly.GetExecutingAssembly(), this);
					if(components != null) {
						components.Dispose();
					}
				}
				base.Dispose( disposing);
			} catch( Exception exc) {
				new QuariTo.AlbeNix.Email.Admin.Common.frmException(exc).ShowDialog();
			}
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucCondDBTrigger));
			this.picCategory = new System.Windows.Forms.PictureBox();
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.visualGridElementStyle2 = new Xceed.Grid.VisualGridElementStyle();
			this.panelOptions = new System.Windows.Forms.Panel();
			this.txtQuery = new QuariTo.Editor.resTagEditor(ResourceUtils.Language);
			this.lblQuery = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.txtDatabase = new Xceed.Editors.WinTextBox();
			this.btnBrowseGreylist = new Xceed.Editors.WinButton();
			this.lblDatabase = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panelOptions.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtDatabase)).BeginInit();
			this.txtDatabase.SuspendLayout();
			this.SuspendLayout();
			// 
			// picCategory
			// 
			this.picCategory.Image = ((System.Drawing.Image)(resources.GetObject("picCategory.Image")));
			this.picCategory.Location = new System.Drawing.Point(392, 96);
			this.picCategory.Name = "picCategory";
			this.picCategory.Size = new System.Drawing.Size(20, 24);
			this.picCategory.TabIndex = 17;
			this.picCategory.TabStop = false;
			this.picCategory.Visible = false;
			// 
			// picCaption
			// 
			this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point(420, 96);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(20, 20);
			this.picCaption.TabIndex = 13;
			this.picCaption.TabStop = false;
			this.picCaption.Visible = false;
			// 
			// panelOptions
			// 
			this.panelOptions.Controls.Add(this.txtQuery);
			this.panelOptions.Controls.Add(this.lblQuery);
			this.panelOptions.Controls.Add(this.panel1);
			this.panelOptions.Controls.Add(this.txtDatabase);
			this.panelOptions.Controls.Add(this.lblDatabase);
			this.panelOptions.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelOptions.Location = new System.Drawing.Point(0, 8);
			this.panelOptions.Name = "panelOptions";
			this.panelOptions.Size = new System.Drawing.Size(464, 88);
			this.panelOptions.TabIndex = 18;
			// 
			// txtQuery
			// 
			this.txtQuery.BackColor = System.Drawing.SystemColors.Window;
			this.txtQuery.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtQuery.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtQuery.Location = new System.Drawing.Point(0, 56);
			this.txtQuery.Name = "txtQuery";
			this.txtQuery.Size = new System.Drawing.Size(464, 28);
			this.txtQuery.TabIndex = 89;
			this.txtQuery.TagText = "";
			// 
			// lblQuery
			// 
			this.lblQuery.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblQuery.Location = new System.Drawing.Point(0, 40);
			this.lblQuery.Name = "lblQuery";
			this.lblQuery.Size = new System.Drawing.Size(464, 16);
			this.lblQuery.TabIndex = 85;
			this.lblQuery.Text = "Query (%EMAIL% to insert email address):";
			// 
			// panel1
			// 
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 36);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(464, 4);
			this.panel1.TabIndex = 88;
			// 
			// txtDatabase
			// 
			this.txtDatabase.Controls.Add(this.txtDatabase.TextBoxArea);
			this.txtDatabase.Controls.Add(this.btnBrowseGreylist);
			this.txtDatabase.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtDatabase.DropDownButton = null;
			this.txtDatabase.Location = new System.Drawing.Point(0, 16);
			this.txtDatabase.Name = "txtDatabase";
			this.txtDatabase.Size = new System.Drawing.Size(464, 20);
			this.txtDatabase.TabIndex = 0;
			this.txtDatabase.TextBoxArea.Name = "";
			this.txtDatabase.TextBoxArea.ReadOnly = true;
			this.txtDatabase.TextBoxArea.TabIndex = 0;
			this.txtDatabase.TextBoxArea.TabStop = false;
			this.txtDatabase.UIStyle = Xceed.UI.UIStyle.System;
			// 
			// btnBrowseGreylist
			// 
			this.btnBrowseGreylist.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnBrowseGreylist.Location = new System.Drawing.Point(438, 0);
			this.btnBrowseGreylist.Name = "btnBrowseGreylist";
			this.btnBrowseGreylist.Size = new System.Drawing.Size(24, 18);
			this.btnBrowseGreylist.TabIndex = 1;
			this.btnBrowseGreylist.Text = "...";
			this.btnBrowseGreylist.Click += new System.EventHandler(this.btnBrowseGreylist_Click);
			// 
			// lblDatabase
			// 
			this.lblDatabase.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblDatabase.Location = new System.Drawing.Point(0, 0);
			this.lblDatabase.Name = "lblDatabase";
			this.lblDatabase.Size = new System.Drawing.Size(464, 16);
			this.lblDatabase.TabIndex = 84;
			this.lblDatabase.Text = "Connection string:";
			// 
			// panel2
			// 
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(464, 8);
			this.panel2.TabIndex = 19;
			// 
			// ucCondDBTrigger
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.panelOptions);
			this.Controls.Add(this.picCaption);
			this.Controls.Add(this.picCategory);
			this.Controls.Add(this.panel2);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "ucCondDBTrigger";
			this.Size = new System.Drawing.Size(464, 128);
			this.panelOptions.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtDatabase)).EndInit();
			this.txtDatabase.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		#region ucBaseRuleDialog Members

		/// <summary>
		/// CaptionImage()
		/// </summary>
		public override System.Drawing.Image CaptionImage {
			get {
				return this.picCaption.Image;
			}
		}

		/// <summary>
		/// CategoryImage
		/// </summary>
		public override System.Drawing.Image CategoryImage {
			get {
				return this.picCategory.Image;
			}
		}

		/// <summary>
		/// MinimumSize
		/// </summary>
		public override System.Drawing.Size MinimumSize {
			get {
				// A fixed 530x220, larger than the designer size of 464x128.
				return new Size( 530, 220);
			}
		}

		/// <summary>
		/// SetData
		/// </summary>
		/// <param name="component"></param>
		/// <param name="Data"></param>
		public override void SetData( IAlbeNixEmailComponent component, string Data) {
			try {
				_component = component;
				// One list per merge-field type; a field whose type is not matched in the switch
				// below is left out of every menu.
				System.Collections.Generic.List<string> SenderFields = new System.Collections.Generic.List<string>();
				System.Collections.Generic.List<string> RecipientFields = new System.Collections.Generic.List<string>();
				System.Collections.Generic.List<string> SubjectFields = new System.Collections.Generic.List<string>();
				System.Collections.Generic.List<string> BodyFields = new System.Collections.Generic.List<string>();
				System.Collections.Generic.List<string> HeaderFields = new System.Collections.Generic.List<string>();
				// Populate the menu
				using( TableMergeField TMF = new TableMergeField(_component.Installation, _component.Installation.AlbeNixComputer.Pipes.Configuration)) {

					foreach( IMergeField MF in TMF.MergeFields) {
						switch( MF.Type) {
							case MergeFieldTypeEnum.Sender:
								SenderFields.Add(MF.Name);
								break;
							case MergeFieldTypeEnum.Recipient:
								RecipientFields.Add(MF.Name);
								break;
							case MergeFieldTypeEnum.Subject:
								SubjectFields.Add(MF.Name);
								break;
							case MergeFieldTypeEnum.Body:
								BodyFields.Add(MF.Name);
								break;
							case MergeFieldTypeEnum.Header:
								HeaderFields.Add(MF.Name);
								break;
						}
					}
				}
				this.txtQuery.InitFieldMenuEx(
					SenderFields.ToArray(), 
					RecipientFields.ToArray(),
					SubjectFields.ToArray(),
					BodyFields.ToArray(),
					HeaderFields.ToArray()
					);

				// Inputs are cleared first, so any key missing from Data leaves that input empty
				// instead of keeping a previous value.
				this.txtDatabase.Text = "";
				this.txtDatabase.Tag = null;
				this.txtQuery.TagText = "";

				// Example: "SSrv1|CData Source=Srv1;|QSELECT 1" shows "Srv1", stores "Data
				// Source=Srv1;" as the tag and sets the query. Empty segments and unknown prefixes
				// are skipped, a repeated prefix overwrites the earlier one, and a value
				// containing "|" is cut apart. Null Data throws and ends up in the exception
				// dialog.
				string[] Params = Data.Split("|".ToCharArray());
				foreach( string Sel in Params) {
					if( Sel.Length > 0) {
						switch( Sel.Substring(0, 1)) {
							case "S":
								this.txtDatabase.TextBoxArea.Text = Sel.Substring(1);
								break;
							case "C":
								this.txtDatabase.Tag = Sel.Substring(1);
								break;

							case "Q":
								this.txtQuery.TagText = Sel.Substring(1);
								break;
						}
					}
				}
			} catch( Exception exc) {
				new QuariTo.AlbeNix.Email.Admin.Common.frmException(exc).ShowDialog();
			}
		}


		/// <summary>
		/// GetData
		/// </summary>
		/// <param name="Data"></param>
		/// <param name="Description"></param>
		public override void GetData(
			out string Data,
			out string Description) {
			// Description is never given any other value here.
			Data = "";
			Description = "";
			try {
				// Produces data only when both a connection and a non-empty query exist, otherwise
				// Data stays empty. A query of only spaces passes this check, although
				// ValidateSelection rejects it.
				if( this.txtDatabase.Tag != null && !string.IsNullOrEmpty(this.txtQuery.TagText)) {
					// Builds the same S, C and Q layout that SetData parses.
					Data = "S" + this.txtDatabase.Text + "|C" + this.txtDatabase.Tag + "|Q" + this.txtQuery.TagText;
				}
			} catch( Exception exc) {
				new QuariTo.AlbeNix.Email.Admin.Common.frmException(exc).ShowDialog();
			}
		}


		/// <summary>
		/// ValidateSelection
		/// </summary>
		/// <param name="ShowMessage"></param>
		/// <returns></returns>
		public override bool ValidateSelection(bool ShowMessage) {
			try {
				// The connection is checked before the query, and focus moves to the first input
				// that fails.
				if( this.txtDatabase.Tag == null) {
					MessageBox.Show(
						this.FindForm(),
						ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMDBTRIGGER_VALIDATE_NOCONNSTRING"),
						ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
						MessageBoxButtons.OK,
						MessageBoxIcon.Hand);
					this.txtDatabase.Focus();
					return false;
				}
				// Trimmed here, so whitespace alone counts as no query.
				if( this.txtQuery.TagText.Trim().Length == 0) {
					MessageBox.Show(
						this.FindForm(),
						ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMDBTRIGGER_VALIDATE_INVALIDQUERY"),
						ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
						MessageBoxButtons.OK,
						MessageBoxIcon.Hand);
					this.txtQuery.Focus();
					return false;
				}
				// The live connection test runs only when ShowMessage is true.
				if( ShowMessage) {
					ProgressForm FProgress = new ProgressForm(
						this.FindForm(),
						ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMDBTRIGGER_VERIFYDATABASE_PROGRESS"),
						false
						);
					try {
						//test connection
						using( System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(System.Text.RegularExpressions.Regex.Replace(this.txtDatabase.Tag.ToString(), @"provider=[^;]+;", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase))) {
							// The connection is opened only as a test and is closed again when the
							// using block ends.
							conn.Open();
						}
					} catch( Exception exc) {
						FProgress.Hide();
						MessageBox.Show(
							this.FindForm(),
							ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMDBTRIGGER_VALIDATE_DBERROR", exc.Message),
							ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
							MessageBoxButtons.OK,
							MessageBoxIcon.Hand);
						this.txtDatabase.Focus();
						return false;
					} finally {
						// Disposes the progress form whether the test succeeds or fails.
						if(FProgress != null) FProgress.Dispose();
					}
				}
			} catch( Exception exc) {
				// After an unexpected error the dialog is shown and execution falls through to
				// return true.
				new QuariTo.AlbeNix.Email.Admin.Common.frmException(exc).ShowDialog();
			}
			return true;
		}

		#endregion

		private void btnBrowseGreylist_Click( object sender, System.EventArgs e) {
			using( frmSelectSQLServer Dlg = new frmSelectSQLServer(_component.Installation)) {
				// Seeds the dialog with the current connection string so the existing choice can
				// be edited.
				if( this.txtDatabase.Tag != null)
					Dlg.ConnectionString = this.txtDatabase.Tag.ToString();
				// The display text and the connection string are replaced only on OK; cancelling
				// leaves both unchanged.
				if( Dlg.ShowDialog(this.FindForm()) == DialogResult.OK) {
					this.txtDatabase.TextBoxArea.Text = Dlg.SQLServer;
					this.txtDatabase.Tag = Dlg.ConnectionString;
				}
			}
		}

	}
}
