using System;

namespace QuariTo.AlbeNix.Email.Data.Common
{
	/// <summary>
	/// The outcome of an anti-virus signature update, with the error text when there is one.
	/// </summary>
	[Serializable]
	public class AntiVirusUpdateResult
	{
		private AntiVirusUpdateResultEnum _result;
		private string _message;

		public AntiVirusUpdateResult(AntiVirusUpdateResultEnum result) : this(result, null) { }

		public AntiVirusUpdateResult(AntiVirusUpdateResultEnum result, string message)
		{
			_result = result;
			_message = message;
		}

		public AntiVirusUpdateResultEnum Result { get { return _result; } }
		public string Message { get { return _message; } }
		/// <summary>Anything but a clean update is an error.</summary>
		public bool IsError { get { return _result != AntiVirusUpdateResultEnum.Success; } }

		public override string ToString()
		{
			return _message == null ? _result.ToString() : _result + ": " + _message;
		}
	}
}
