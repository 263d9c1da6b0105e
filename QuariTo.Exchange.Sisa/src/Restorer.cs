/*
 * Puts message bytes back into Exchange, either through RestorerCommand into a named folder of a
 * mailbox, or by writing an .eml file into the configured pickup directory with X-sender and
 * X-receiver header lines prepended. The command-based methods subscribe cmd_Completed, which
 * raises Completed with a StatusEventArgs built from the command's id and Success flag. Each bool
 * method catches errors and returns false instead of throwing.
 */
using System;
using System.Text;
using System.IO;
using QuariTo.Logging;
using QuariTo.Common;
using Microsoft.Win32;
using QuariTo.Registry;


namespace QuariTo.Exchange.Sisa {
	/// <summary>
	/// Restore exchange content. 
	/// Restore is used to store emails in public folders for Rules that require delivery
	/// to a different folder.
	/// </summary>
	public class Restorer : MarshalByRefObject {
		public event CompletedEventHandler Completed;

		private Log _log;

		public Restorer(Log log) {
			_log = log;
		}

		public bool Restore(string mailbox, string folderName, byte[] data) {
			try {
				RestorerCommand cmd = new RestorerCommand(_log, mailbox, folderName, data);
				cmd.Completed += new CommandCompletedEventHandler(cmd_Completed);
				cmd.Execute();
				return true;
			}
			catch (Exception ex) {
				_log.Error("Restore error!", ex);
				return false;
			}
		}

		public override object InitializeLifetimeService() {
			return null;
		}

		/// <summary>
		/// xreceiver is written as the X-receiver line ahead of the message, and the X-sender line
		/// is left empty.
		/// </summary>
		public bool RestoreToPickup(string xreceiver, bool stripMsgID, byte[] data) {
			string fileName;

			try {
				// The GUID in the name keeps concurrent restores from overwriting each other's
				// pickup files.
				fileName = Path.Combine(
					RegistryAccess.GetLMValue(((ProductTypeEnum) Enum.Parse(typeof(ProductTypeEnum), Properties.Settings.Default.ProductTypeName)),
						"PickupPath", ""), "__PP2__PPRESTORE__" + Guid.NewGuid().ToString() + ".eml");

				using (MemoryStream ms = new MemoryStream(data))
				using (FileStream fs = File.OpenWrite(fileName)) {
					// When not stripping, the Message-ID search below is skipped entirely.
					bool msgIDFound = !stripMsgID;
					byte[] buffer = null;

					buffer = System.Text.Encoding.Default.GetBytes("X-sender:<>\r\n");
					fs.Write(buffer, 0, buffer.Length);

					buffer = System.Text.Encoding.Default.GetBytes("X-receiver:" + xreceiver + "\r\n");
					fs.Write(buffer, 0, buffer.Length);

					// strip out the message-id line
					buffer = new byte[50000];
					ms.Position = 0;

					do {
						// Copies at most 50000 bytes per pass: 120000 bytes of data give passes of
						// 50000, 50000 and 20000.
						long amountToCopy = ms.Length - ms.Position > buffer.Length ? buffer.Length : ms.Length - ms.Position;
						ms.Read(buffer, 0, (int) amountToCopy);

						int index = -1;

						// Only the first chunk is searched, since the flag is set after one
						// attempt whatever the result.
						if (!msgIDFound) {
							index = QuariTo.Common.StringUtils.ByteFind(buffer, "\r\nMessage-ID:");
							msgIDFound = true;
						}

						if (index != -1) {
							index -= 13;	//preserve return at end of last line

							fs.Write(buffer, 0, index);

							while (buffer[++index] != 13);

							fs.Write(buffer, index, (int) amountToCopy - index);
						}
						else
							fs.Write(buffer, 0, (int) amountToCopy);
					} while (ms.Position < ms.Length);
				}

				return true;
			}
			catch (Exception ex) {
				_log.Error("RestoreToPickup error!", ex);
				return false;
			}
		}

		/// <summary>
		/// Any exception, including one from ExecuteSync, yields false without being logged.
		/// </summary>
		public bool RestoreSync(string mailbox, string folderName, byte[] data) {
			try {
				RestorerCommand cmd = new RestorerCommand(_log, mailbox, folderName, data);
				cmd.Completed += new CommandCompletedEventHandler(cmd_Completed);
				cmd.ExecuteSync();
				return true;
			}
			catch {
				return false;
			}
		}

		/// <summary>
		/// Wraps the command's completion in a StatusEventArgs with progress 1.0 and forwards it to
		/// Completed subscribers.
		/// </summary>
		private void cmd_Completed(object sender, EventArgs e) {
			RestorerCommand commands = (RestorerCommand) sender;
			StatusEventArgs statusArgs = new StatusEventArgs(commands.Id, Status.Completed, 1.0, commands.Success);
			OnCompleted(sender, statusArgs);
		}

		private void OnCompleted(object sender, StatusEventArgs e) {
			if (Completed != null)
				Completed(sender, e);
		}
	}
}
