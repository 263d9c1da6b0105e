/*
 * Wraps ModifierCommand to change a message's content in an Exchange mailbox. The message is
 * identified either by mailbox, message id, subject and date, or by a message URL, and the new
 * content is given as bytes or a file. Each method builds a new command, subscribes cmd_Completed,
 * and runs it through Execute, ExecuteSync, DoWorkEx or Test. cmd_Completed turns the command's
 * completion into a StatusEventArgs and raises Completed, which a remote client can receive
 * through a CompletedEventSink.
 */
using System;
using QuariTo.Logging;

namespace QuariTo.Exchange.Sisa {
	/// <summary>
	/// MarshalByRefObject class with async method for modifying exchange content
	/// </summary>
	public class Modifier : MarshalByRefObject {
		/// <summary>
		/// Raised from cmd_Completed with progress 1.0 and the command's Success flag.
		/// </summary>
		public event CompletedEventHandler Completed;

		private Log _log;

		public Modifier(Log log) {
			_log = log;
		}

		/// <summary>
		/// A null lease keeps this remoted object alive for the life of the application domain.
		/// </summary>
		public override object InitializeLifetimeService() {
			return null;
		}

		/// <summary>
		/// Only this overload catches and logs exceptions, returning false; the other Modify and
		/// ModifySync overloads let exceptions propagate and otherwise always return true.
		/// </summary>
		public bool Modify(string mailbox, string messageId, string subject, DateTime date, byte[] data) {
			try {
				ModifierCommand cmd = new ModifierCommand(_log, mailbox, messageId, subject, date, null, null, data);
				cmd.Completed += new CommandCompletedEventHandler(cmd_Completed);
				cmd.Execute();
				return true;
			}
			catch(Exception ex) {
				_log.Error("Modifier error!", ex);
				return false;
			}
		}

		public bool Modify(string mailbox, string messageId, string subject, DateTime date, string fileName) {
			ModifierCommand cmd = new ModifierCommand(_log, mailbox, messageId, subject, date, null, null, fileName);
			cmd.Completed += new CommandCompletedEventHandler(cmd_Completed);
			cmd.Execute();
			return true;
		}

		public bool Modify(string messageUrl, byte[] data) {
			ModifierCommand cmd = new ModifierCommand(_log, messageUrl, data);
			cmd.Completed += new CommandCompletedEventHandler(cmd_Completed);
			cmd.Execute();
			return true;
		}

		public bool ModifySync(string mailbox, string messageId, string subject, DateTime date, byte[] data) {
			ModifierCommand cmd = new ModifierCommand(_log, mailbox, messageId, subject, date, null, null, data);
			cmd.Completed += new CommandCompletedEventHandler(cmd_Completed);
			cmd.ExecuteSync();
			return true;
		}

		public bool ModifySync(string messageUrl, byte[] data) {
			ModifierCommand cmd = new ModifierCommand(_log, messageUrl, data);
			cmd.Completed += new CommandCompletedEventHandler(cmd_Completed);
			cmd.ExecuteSync();
			return true;
		}

		/// <summary>
		/// Same as the overload below, but with no id.
		/// </summary>
		public bool ModifySyncEx(string mailbox, string messageId, string subject, DateTime date, string threadTopic, string threadIndex, string fileName) {
			ModifierCommand cmd = new ModifierCommand(_log, mailbox, messageId, subject, date, threadTopic, threadIndex, fileName);
			cmd.Completed += new CommandCompletedEventHandler(cmd_Completed);
			return cmd.DoWorkEx();
		}

		/// <summary>
		/// Returns the command's own DoWorkEx result, which FolderMonitor uses to decide whether to
		/// delete the pending files.
		/// </summary>
		public bool ModifySyncEx(string mailbox, string messageId, string subject, DateTime date, string threadTopic, string threadIndex, string fileName, string id) {
			ModifierCommand cmd = new ModifierCommand(_log, mailbox, messageId, subject, date, threadTopic, threadIndex, fileName, id);
			cmd.Completed += new CommandCompletedEventHandler(cmd_Completed);
			return cmd.DoWorkEx();
		}

		public bool TestSync(string mailbox) {
			// Empty placeholder values stand in for everything except the mailbox; the result of
			// Test is returned as is.
			ModifierCommand cmd = new ModifierCommand(_log, mailbox, "", "", DateTime.MinValue, "", "", new byte[0]);
			cmd.Completed += new CommandCompletedEventHandler(cmd_Completed);
			return cmd.Test();
		}

		private void cmd_Completed(object sender, EventArgs e) {
			ModifierCommand commands = (ModifierCommand) sender;
			StatusEventArgs statusArgs = new StatusEventArgs(commands.Id, Status.Completed, 1.0, commands.Success);
			OnCompleted(sender, statusArgs);
		}

		/// <summary>
		/// Does nothing when no one has subscribed.
		/// </summary>
		private void OnCompleted(object sender, StatusEventArgs e) {
			if (Completed != null)
				Completed(sender, e);
		}
	}
}
