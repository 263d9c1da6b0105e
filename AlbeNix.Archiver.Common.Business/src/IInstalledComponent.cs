using System;

namespace AlbeNix.Archiver.Common.Business
{
	/// <summary>
	/// An base interface for some installcom components
	/// </summary>
	internal interface IInstalledComponent
	{
		/// <summary>
		/// Members are read-only; implementers supply them.
		/// </summary>
		DateTime InstallationDate { get; }
		string Path { get; }
	}
}
