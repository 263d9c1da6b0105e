/*
 * Holds the license state of one installation. The parameterless constructor gives an evaluation
 * default, and the other constructor decodes the serial numbers stored for the installation.
 * Decoding combines the serial numbers from the license table, the product version on the
 * installation's computer and a registry stamp for the configured product type. The remote
 * registry connection stays open only for the duration of that constructor.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using QuariTo.Common;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.Registry;
using QuariTo.Licenses;
using Settings = QuariTo.AlbeNix.Email.Common.Settings;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
	public class AlbeNixEmailLicense : IAlbeNixEmailLicense
	{
		bool _isValid;
		LicenseApplicationTypeEnum _app;
		LicenseProductTypeEnum _type;
		int _userCount;
		DateTime _expires;

		public AlbeNixEmailLicense()
		{
			// An evaluation license with zero users, and expiry left at DateTime.MinValue.
			_app = LicenseApplicationTypeEnum.AlbeNix;
			_type = LicenseProductTypeEnum.Evaluation;
			_userCount = 0;
			_expires = DateTime.MinValue;
		}

		public AlbeNixEmailLicense(IAlbeNixEmailInstallation installation)
		{
			using (IRemoteRegistryAccess registry = RemoteRegistryAccess.Connect(installation.Computer))
			{
				ArrayList licenses = new ArrayList((ICollection)new TableLicense(installation, installation.AlbeNixComputer.Pipes.Configuration).ProductSerialNumbers);

				// IsValid is taken from the decoder even when the decoder yields no application
				// name.
				Decoder decoder = new Decoder(licenses, ProductInformation.GetAlbeNixVersion(installation.Computer), registry.GetStamp(Settings.Settings.Default.ProductTypeName));
				_isValid = decoder.IsValid;

				// An empty application name skips parsing and sets the application to -1, the type
				// to Unknown, zero users and MinValue expiry.
				if (String.IsNullOrEmpty(decoder.Application))
				{
					_app = (LicenseApplicationTypeEnum)(-1);
					_type = LicenseProductTypeEnum.Unknown;
					_userCount = 0;
					_expires = DateTime.MinValue;
				}
				else
				{
					// Enum.Parse throws when the decoder's names match no member of the enums, so
					// an unrecognised license aborts the constructor.
					_app = (LicenseApplicationTypeEnum)Enum.Parse(typeof(LicenseApplicationTypeEnum), decoder.Application);
					_type = (LicenseProductTypeEnum)Enum.Parse(typeof(LicenseProductTypeEnum), decoder.Type);
					_userCount = decoder.UserCount;
					_expires = decoder.Expires;
				}
			}
		}

		public bool IsValid
		{
			get
			{
				return _isValid;
			}
		}

		public LicenseApplicationTypeEnum Application
		{
			get
			{
				return _app;
			}
		}

		public LicenseProductTypeEnum Type
		{
			get
			{
				return _type;
			}
		}

		public int UserCount
		{
			get
			{
				return _userCount;
			}
		}

		public DateTime Expires
		{
			get
			{
				return _expires;
			}
		}
	}
}
