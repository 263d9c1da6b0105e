using System;

namespace QuariTo.AlbeNix.Email.Data.Common
{
	/// <summary>
	/// Result of a passed scan
	/// </summary>
	[Serializable]
	public class AntiVirusScanResult
	{
		public readonly AntiVirusScanResultEnum Result;
		public readonly string ObjectName;
		public readonly string VirusName;
		public readonly string ErrorMessage;

		/// <summary>
		/// The names and message may be null. The shorter overloads leave the fields they do not
		/// take as null.
		/// </summary>
		public AntiVirusScanResult(AntiVirusScanResultEnum result, string objectName, string virusName, string errorMessage)
		{
			Result = result;
			ObjectName = objectName;
			VirusName = virusName;
			ErrorMessage = errorMessage;
		}
		public AntiVirusScanResult(AntiVirusScanResultEnum result, string objectName, string virusName)
			: this(result, objectName, virusName, null)
		{
		}
		public AntiVirusScanResult(AntiVirusScanResultEnum result)
			: this(result, null, null, null)
		{
		}
		public AntiVirusScanResult(AntiVirusScanResultEnum result, string errorMessage)
			: this(result, null, null, errorMessage)
		{
		}

		/// <summary>
		/// Return true if the scan result is an error
		/// </summary>
		public bool IsError
		{
			get
			{
				// Only these error codes count as errors. Any other result, including a detected
				// virus, returns false.
				return Result == AntiVirusScanResultEnum.ErrorEngineNotStarted ||
					Result == AntiVirusScanResultEnum.ErrorInstanceDisabled ||
					Result == AntiVirusScanResultEnum.ErrorNoValidEngineLicense ||
					Result == AntiVirusScanResultEnum.ErrorNoValidInstanceLicense ||
					Result == AntiVirusScanResultEnum.ErrorTimeout ||
					Result == AntiVirusScanResultEnum.ErrorUnknown ||
					Result == AntiVirusScanResultEnum.ErrorUnsupportedScanStatus;
			}
		}
	}
}
