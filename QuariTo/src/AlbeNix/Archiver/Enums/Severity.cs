namespace QuariTo.AlbeNix.Archiver.Enums
{
	using System;

	/// <summary>Enum defining what type of Exception happened.</summary>
	public enum Severity
	{
		/// <summary>The condition is a warning, action is columnd on regardless.</summary>
		Warning = 1,
		/// <summary>The condition is an error, action is aborted on this message.</summary>
		Exception = 2,
		/// <summary>The condition is a fatal error, service should be shut down.</summary>
		Fatal = 3,
		WARNING = Warning, FATAL = Fatal,
	}
}
