// Stand-in for the pipeline of a remote Windows PowerShell session (Runspace.CreatePipeline and
// Pipeline in System.Management.Automation), which PowerShellStandard.Library does not carry and
// which can't reach Office 365 here: a pipeline keeps the commands it is sent and returns no objects.
using System.Collections.ObjectModel;

namespace System.Management.Automation.Runspaces
{
	public static class RunspacePipelineExtensions
	{
		public static Pipeline CreatePipeline(this Runspace runspace)
		{
			return new Pipeline(runspace);
		}
	}

	public class Pipeline : IDisposable
	{
		private readonly Runspace _runspace;
		private readonly Collection<Command> _commands = new Collection<Command>();
		private bool _stopped;

		public Pipeline(Runspace runspace)
		{
			_runspace = runspace;
		}

		public Runspace Runspace { get { return _runspace; } }
		public Collection<Command> Commands { get { return _commands; } }
		public bool Stopped { get { return _stopped; } }

		public Collection<PSObject> Invoke()
		{
			return new Collection<PSObject>();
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
