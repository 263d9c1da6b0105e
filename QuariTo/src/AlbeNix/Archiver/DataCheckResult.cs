namespace QuariTo.AlbeNix.Archiver
{
	using System;

	/// <summary>
	/// Result of data checking operation.
	/// </summary>
	public enum DataCheckResult
	{
		/// <summary>Action was completed successfully.</summary>
		Success = 0x00000001,           
		/// <summary>Data was checked for viruses.</summary>
		DataChecked = 0x00000002,      
		/// <summary>No data was checked for viruses.</summary>
		NoDataChecked = 0x00000004,    
		/// <summary>Data file was skipped.</summary>
		Skipped = 0x00000008,          
		/// <summary>Moved - 1 folder one level down:<br><c>\%content_id%.dat\%content_id%.dat</c> >>> <c>\%content_id%.dat</c> - move content file 1 folder down</br><br><c>\%content_id%.xml\%content_id%.xml</c> >>> <c>\%content_id%.xml</c> - move content file 1 folder down</br></summary>
		Moved = 0x00000010,            
		/// <summary>Deleted.</summary>
		Deleted = 0x00000020,          
		/// <summary>Disinfected.</summary>
		Disinfected = 0x00000040,      
		/// <summary>Error during operation.</summary>
		Error = 0x00000080,            
		/// <summary>Virus found.</summary>
		VirusFound = 0x00000100,       
		/// <summary>Suspecious virus found.</summary>
		SuspiciousVirus = 0x00000200,  
		/// <summary>Virus was unknown.</summary>
		Unknown = 0x00000400,          
		/// <summary>Data checking timed out.</summary>
		Timeout = 0x00000800,           
		/// <summary>The file is a password protected file.</summary>
		PasswordProtected = 0x00001000,
		NoVirus = Success, DataIgnored = Skipped, AntiVirusTimeout = Timeout, SuspiciousFound = SuspiciousVirus, UnknownError = Unknown, VirusFixed = Disinfected, VirusMovedToVault = Moved, VirusDeletedForcibly = Deleted,
	}
}
