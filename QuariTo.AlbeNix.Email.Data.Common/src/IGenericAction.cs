/*
 * Describes a reusable action as a table record owned by an installation and an admin folder. It
 * pairs one primary action and its text data with optional secondary steps. Each step is switched
 * on by its own bool: adding an X-header, a tag template or an SCL value, or blacklisting or
 * whitelisting by IP, country, email or domain.
 */
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
	{
	public interface IGenericAction : ITableRecord
		{
		IInstallation Installation { get; }
		IAdminFolder Folder { get; }
		string Name { get; set; }
		string Description { get; set; }
		GenericActionTypeEnum Type { get; }
		GenericPrimaryActionEnum PrimaryAction { get; set; }
		string PrimaryActionData { get; set; }
		/// <summary>
		/// This is the only member that takes an argument, so its text can vary with the
		/// TableMonitoringFolder passed in.
		/// </summary>
		string PrimaryActionDescription(TableMonitoringFolder tmf);
		bool StopProcessing { get; }
		bool SecActionAddHeader { get; set; }
		IXHeader SecActionHeader { get; set; }
		bool SecActionAddTag { get; set; }
		ITemplate SecActionTag { get; set; }
		bool SecActionSetSCL { get; set; }
		ISCL SecActionSCL { get; set; }
		bool SecActionBlacklistIP { get; set; }
		bool SecActionBlacklistCountry { get; set; }
		bool SecActionBlacklistEmail { get; set; }
		bool SecActionBlacklistDomain { get; set; }
		bool SecActionWhitelistIP { get; set; }
		bool SecActionWhitelistCountry { get; set; }
		bool SecActionWhitelistEmail { get; set; }
		bool SecActionWhitelistDomain { get; set; }
		INotification Notification { get; set; }
		IUserModification Created { get; }
		IUserModification LastModified { get; }
		ITableRecord TriggeredParent { get; set; }
		}
	}
