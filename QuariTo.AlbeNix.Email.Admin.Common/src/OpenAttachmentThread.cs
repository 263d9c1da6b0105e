namespace QuariTo.AlbeNix.Email.Admin.Common
{
	using System;
	using System.Diagnostics;
	using System.IO;
	using System.Windows.Forms;

	using QuariTo.AlbeNix.Email.Resources;

	/// <summary>
	/// Opens a saved attachment with the program registered for it and, once that program ends,
	/// deletes the temporary file. Runs on its own thread; errors are shown on the owner form.
	/// </summary>
	public class OpenAttachmentThread
	{
		private Form _owner;
		private string _path;

		public OpenAttachmentThread(Form owner, string path)
		{
			_owner = owner;
			_path = path;
		}

		public void WaitForProgramCompletion()
		{
			try
			{
				using (Process p = Process.Start(new ProcessStartInfo(_path) { UseShellExecute = true }))
				{
					// A program that hands the file to an instance already running returns no
					// process; the file is then left in place, as it may still be in use.
					if (p == null)
						return;
					p.WaitForExit();
				}
				try { File.Delete(_path); }
				catch (IOException) { }
				catch (UnauthorizedAccessException) { }
			}
			catch (Exception ex)
			{
				string text = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_ERROR_FAILEDTOOPENATTACHMENT", ex.Message);
				MethodInvoker show = delegate { MessageBox.Show(_owner, text, ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error); };
				if (_owner != null && _owner.IsHandleCreated)
					_owner.BeginInvoke(show);
			}
		}
	}
}
