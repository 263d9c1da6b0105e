/*
 * A stored directory user selection for an installation: its type and scope, server, path and path
 * type, a filter string, credentials and an auto-licence switch, with GetDirectoryEntry returning
 * a System.DirectoryServices entry.
 */
using System;
using System.DirectoryServices;
using QuariTo.ActiveDirectory;
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
{
	public interface IUserSelection: ITableRecord
    {
		IInstallation Installation { get; }

		UserSelectionTypeEnum Type { get; set; }
		UserSelectionScopeEnum Scope { get; set; }
		Guid Guid { get; }
		string Server { get; set; }

		UserPathTypeEnum PathType { get; set; }
		string Path { get; set; }

		string Filter { get; set; }

		ILdapCredentials Credentials { get; set; }

		bool AutoLicense { get; set; }

		IUserModification Created { get; }
		IUserModification LastModified { get; }

        DirectoryEntry GetDirectoryEntry();
	}
}
