namespace QuariTo.AlbeNix.Email.Data.Common {
	public enum LicenseApplicationTypeEnum {
		/// <summary>
		/// UNK marks an application that is not recognised.
		/// </summary>
		UNK = -1,

		PPA = 0,

		PDA = 2,
		PDS = 3,
		PPD = 4,
		PDX = 5,
		PPS = 6,
		PPZ = 7,
		PPE = 8,
		PPT = 9,
		PTD = 10,
		PTS = 11,
		PBD = 12,
		PKA = 13,
	}
}
