namespace QuariTo.AlbeNix.Email.Admin.Common
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Windows.Forms;

	using QuariTo.AlbeNix.Email.Resources;
	using QuariTo.AlbeNix.Email.Data.Common;

	/// <summary>
	/// Lists the entries that were tried for a filter (addresses, domains or IPs), each with the
	/// outcome the server returned for it.
	/// </summary>
	public class frmAddToFilterResult : System.Windows.Forms.Form
	{
		private Label lblTitle;
		private ListView listResults;
		private Button btnClose;

		public frmAddToFilterResult(List<KeyValuePair<string, FilterAddSkippedEnum>> results)
		{
			InitializeComponent();
			FontUtils.UpdateFont(this);
			this.Text = ResourceUtils.GetString("FRM_ADDTOFILTERRESULT_CAPTION");
			this.lblTitle.Text = ResourceUtils.GetString("FRM_ADDTOFILTERRESULT_TITLE");
			this.listResults.Columns.Add(ResourceUtils.GetString("FRM_ADDTOFILTERRESULT_COLENTRY"), 240);
			this.listResults.Columns.Add(ResourceUtils.GetString("FRM_ADDTOFILTERRESULT_COLRESULT"), 240);
			this.btnClose.Text = ResourceUtils.GetString("BTN_CLOSE");

			foreach (KeyValuePair<string, FilterAddSkippedEnum> result in results)
				this.listResults.Items.Add(new ListViewItem(new string[] { result.Key, GetResultText(result.Value) }));
		}

		/// <summary>
		/// The text of an outcome is the resource FRM_ADDTOFILTERRESULT_&lt;NAME&gt; of its first declared
		/// name (the callers' names are aliases of it); outcomes without one show their name.
		/// </summary>
		public static string GetResultText(FilterAddSkippedEnum result)
		{
			string name = result.ToString();
			foreach (System.Reflection.FieldInfo field in typeof(FilterAddSkippedEnum).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static))
				if (result.Equals(field.GetValue(null))) { name = field.Name; break; }
			string text = ResourceUtils.GetString("FRM_ADDTOFILTERRESULT_" + name.ToUpperInvariant());
			return String.IsNullOrEmpty(text) ? name : text;
		}

		private void InitializeComponent()
		{
			this.lblTitle = new Label();
			this.listResults = new ListView();
			this.btnClose = new Button();
			this.SuspendLayout();
			this.lblTitle.Dock = DockStyle.Top;
			this.lblTitle.Padding = new Padding(6);
			this.lblTitle.Size = new Size(504, 32);
			this.listResults.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.listResults.FullRowSelect = true;
			this.listResults.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			this.listResults.Location = new Point(12, 36);
			this.listResults.Size = new Size(480, 220);
			this.listResults.View = View.Details;
			this.btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnClose.DialogResult = DialogResult.OK;
			this.btnClose.Location = new Point(417, 266);
			this.btnClose.Size = new Size(75, 25);
			this.AcceptButton = this.btnClose;
			this.CancelButton = this.btnClose;
			this.ClientSize = new Size(504, 303);
			this.Controls.AddRange(new Control[] { this.listResults, this.btnClose, this.lblTitle });
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}
	}
}
