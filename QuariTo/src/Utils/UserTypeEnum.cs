namespace QuariTo.Utils
{
	using System;

	/// <summary>
	/// Type falgs to evaluate user types.
	/// </summary>
	[System.FlagsAttribute]
	public enum UserTypeEnum
	{
		/// <summary>
		/// Flags can be combined, so Administrator|Auditor = 6, and checks use bitwise AND.
		/// </summary>
		None					= 0,
		User					= 1,
		Administrator			= 2,
		Auditor 				= 4,
		ComplianceOfficer		= 8,
		AntiVirus				= 16,
		Superuser				= 32,
		SystemAdministrator		= Superuser,
		System_Administrator	= Superuser,
		SEGR					= Superuser,
	}
}
