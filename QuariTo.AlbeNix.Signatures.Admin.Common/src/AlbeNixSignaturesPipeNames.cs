/*
 * Holds the four pipe names (configuration, folders, events and history), which are set once by a
 * constructor and exposed only through read-only getters.
 */
namespace QuariTo.AlbeNix.Signatures.Admin.Common
{
    public class AlbeNixSignaturesPipeNames : IAlbeNixSignaturesPipeNames
    {
        string _configuration;
        string _folders;
        string _events;
        string _history;

        // The console names only the configuration pipe, which also holds the admin folders.
        public AlbeNixSignaturesPipeNames(string configuration) : this(configuration, configuration, null, null)
        {
        }

        public AlbeNixSignaturesPipeNames(string configuration, string folders, string events, string _history)
        {
            _configuration = configuration;
            _folders = folders;
            _events = events;
            // The parameter has the same name as the field, so `this.` is required here. Without
            // it the parameter would be assigned to itself and History would stay null.
            this._history = _history;
        }

        public string Configuration
        {
            get { return _configuration; }
        }

        public string Folders
        {
            get { return _folders; }
        }

        public string Events
        {
            get { return _events; }
        }

        public string History
        {
            get { return _history; }
        }
    }
}
