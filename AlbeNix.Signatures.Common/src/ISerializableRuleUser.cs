/*
 * Contract for a rule member: its kind, include or exclude scope, account and email details, and
 * the directory path, filter, search depth and credentials used to find it.
 */
using System;
using QuariTo.Common;
using QuariTo.ActiveDirectory;

namespace QuariTo.AlbeNix.Signatures.Common
{
	public interface ISerializableRuleUser
	{
		int Id { get; }
		UserTypeEnum Type { get; }
		RuleUserScopeEnum Scope { get; set; }
		string Name { set; get; }
		string TypeString { get; }
		string PreWin2000Name { get; }
		string AccountName { set; get; }
		Guid Guid { get; }
		string EmailAddress { set; get; }
		string EmailAlias { get; }
		UserPathTypeEnum PathType { get; }
		ILdapCredentials Credentials { set; get; }
		string Path { set; get; }
		string Filter { set; get; }
		PathScopeEnum PathScope { set; get; }
		UserOptionsEnum Options { set; get; }
		ILdapObject GetLdapObject();
	}
}
