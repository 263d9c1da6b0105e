namespace QuariTo.AlbeNix.Archiver.Enums
{
	using System;

	/// <summary>Enum which gives the status of a threaded operation.</summary>
	public enum ThreadStatusOperation
	{
		/// <summary>Not started.</summary>
		[System.Xml.Serialization.XmlEnum("1")]
		NotStarted = 0x00000001,
		/// <summary>Unknown.</summary>
		[System.Xml.Serialization.XmlEnum("2")]
			Unknown = 0x000000002,
		/// <summary>Inprogress.</summary>
		[System.Xml.Serialization.XmlEnum("4")]
			Inprogress = 0x00000004,
		/// <summary>Paused.</summary>
		[System.Xml.Serialization.XmlEnum("8")]
			Paused = 0x00000008,
		/// <summary>Completed.</summary>
		[System.Xml.Serialization.XmlEnum("16")]
			Completed = 0x00000010,
		/// <summary>Aborted.</summary>
		[System.Xml.Serialization.XmlEnum("32")]
			Aborted = 0x00000020,
		/// <summary>Failed.</summary>
		[System.Xml.Serialization.XmlEnum("64")]
			Failed = 0x00000040,
		NotRunning = NotStarted,
	}
}
