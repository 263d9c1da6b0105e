// Stand-in for the pipeline of a remote Windows PowerShell session (Runspace.CreatePipeline and Pipeline in
// System.Management.Automation): its commands run one after the other in the runspace's session (see
// Session.cs); the output is that of the last.
using System.Collections.ObjectModel;

namespace System.Management.Automation.Runspaces
{
	public class Pipeline : IDisposable
	{
		private readonly Runspace _runspace;
		private readonly Collection<Command> _commands = new Collection<Command>();
		private bool _stopped;

		internal Pipeline(Runspace runspace)
		{
			_runspace = runspace;
		}

		public Collection<Command> Commands { get { return _commands; } }

		public Collection<PSObject> Invoke()
		{
			if (_stopped)
				throw new InvalidOperationException("The pipeline has been stopped.");
			Collection<PSObject> output = new Collection<PSObject>();
			foreach (Command command in _commands)
				output = _runspace.Run(command);
			return output;
		}

		public void Stop()
		{
			_stopped = true;
		}

		public void Dispose()
		{
		}
	}
}
