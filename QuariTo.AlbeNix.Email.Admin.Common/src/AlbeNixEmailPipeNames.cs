namespace QuariTo.AlbeNix.Email.Admin.Common
{
	/// <summary>
	/// The pipe names of one computer's server, in the order configuration, folders, events, history.
	/// </summary>
	public class AlbeNixEmailPipeNames : IAlbeNixEmailPipeNames
	{
		string _configuration;
		string _folders;
		string _events;
		string _history;

		public AlbeNixEmailPipeNames(string configuration, string folders, string events, string history)
		{
			_configuration = configuration;
			_folders = folders;
			_events = events;
			_history = history;
		}

		public string Configuration { get { return _configuration; } }

		public string Folders { get { return _folders; } }

		public string Events { get { return _events; } }

		public string History { get { return _history; } }
	}
}
