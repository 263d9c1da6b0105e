using System.ComponentModel;
using System.Windows.Forms;

namespace QuariTo.Editor.Misc 
{
	/// <summary>
	///     The Preview event argumants.
	/// </summary>
	public class PreviewEventArgs 
	{
		private string  _userPath;
		private string  _html;
		private string  _rtf;
		private bool    _cancel;
		/// <summary>
		///     The constructor for the event argumants
		/// </summary>
		/// <param name="html">
		///     A string of the previes html
		/// </param>
		/// <param name="rtf">
		///     A string of the previes rtf
		/// </param>
		public PreviewEventArgs(string html, string rtf, string userPath) 
		{
			// Each value is stored as given, with no copying or null check, so a handler sees null
			// if the caller passes null.
			this._html		= html  ;   
			this._rtf		= rtf	;   
			// A preview starts uncancelled; only a handler setting Cancel to true changes this.
			this._cancel	= false ;
			this._userPath  = userPath;
		}

		/// <summary>
		/// Gets or sets the path for an html file asociated with the opened file
		/// </summary>
		public string userPath
		{
			// Returns whatever was last set, which may be null or a path to a file that does not
			// exist.
			get {return this._userPath;}
			set {this._userPath = value;}
		}

		/// <summary>
		/// Gets or sets the preview html.
		/// </summary>
		public string Html
		{
			get {return this._html;}
			set {this._html = value;}
		}
		/// <summary>
		/// Gets or sets the preview rtf.
		/// </summary>
		public string Rtf
		{
			get {return this._rtf;}
			set {this._rtf = value;}
		}
		
		/// <summary>
		/// Gets or sets the cancel action.
		/// </summary>
		public bool Cancel
		{
			get {return this._cancel;}
			set {this._cancel = value;}
		}
	}
}
