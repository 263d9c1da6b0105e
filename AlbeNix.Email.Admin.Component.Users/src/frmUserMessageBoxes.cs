using System.Drawing;
using System.Windows.Forms;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// The questions the user list update asks about one user: Yes and No answer for this user,
	/// "Yes to all" (OK) and "No to all" (Ignore) for every later one, Cancel stops the update.
	/// </summary>
	public class frmUserConflictMessageBox : Form
	{
		protected frmUserConflictMessageBox(string text, bool noToAll)
		{
			Text = ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION");
			Label label = new Label();
			label.Text = text;
			label.Location = new Point(12, 12);
			label.Size = new Size(456, 60);
			Controls.Add(label);
			DialogResult[] results = { DialogResult.Yes, DialogResult.OK, DialogResult.No, DialogResult.Ignore, DialogResult.Cancel };
			string[] keys = { "BTN_YES", "BTN_YESTOALL", "BTN_NO", "BTN_NOTOALL", "BTN_CANCEL" };
			int x = 12;
			for (int i = 0; i < results.Length; i++)
			{
				if (results[i] == DialogResult.Ignore && !noToAll) continue;
				Button button = new Button();
				button.Text = ResourceUtils.GetString(keys[i]);
				button.DialogResult = results[i];
				button.Location = new Point(x, 80);
				button.Size = new Size(85, 23);
				Controls.Add(button);
				x += 92;
			}
			ClientSize = new Size(480, 115);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
		}
	}

	public class frmDeleteUserMessageBox : frmUserConflictMessageBox
	{
		public frmDeleteUserMessageBox(string name)
			: base(ResourceUtils.GetString("PP4_USERS_TASKPAD_UPDATEUSERLIST_DELETEUSERQUESTION", name), true) { }
	}

	public class frmDeleteDisabledUserMessageBox : frmUserConflictMessageBox
	{
		public frmDeleteDisabledUserMessageBox(string name)
			: base(ResourceUtils.GetString("PP4_USERS_TASKPAD_UPDATEUSERLIST_DELETEDISABLEDQUESTION", name), true) { }
	}

	public class frmUpdatePathMessageBox : frmUserConflictMessageBox
	{
		public frmUpdatePathMessageBox(string name, string oldPath, string newPath)
			: base(ResourceUtils.GetString("PP4_USERS_TASKPAD_UPDATEUSERLIST_UPDATEPATHQUESTION", name, oldPath, newPath), false) { }
	}
}
