using System;
using System.Collections.Generic;

namespace QuariTo.AlbeNix.Email.Data.Common
{
	/// <summary>One account-based anti-spam test (setting PPE_ACCB_COMPONENTS): on or off, and its score.</summary>
	public interface IAccountBasedComponent
	{
		string Code { get; }
		bool Enabled { get; set; }
		int Score { get; set; }
	}

	/// <summary>The account-based tests and the action taken on the messages they find.</summary>
	public interface IAccountBasedComponentList
	{
		IAccountBasedComponent GetComponent(string code);
		int? GenericActionId { get; set; }
	}

	/// <summary>Account-based auditing on or off (setting PPE_ACCB_AUDIT).</summary>
	public interface IAccountBasedAudit
	{
		bool AccountBasedAuditing { get; set; }
	}

	[Serializable]
	public class AccountBasedComponentList : IAccountBasedComponentList, IAccountBasedAudit
	{
		private List<IAccountBasedComponent> _components = new List<IAccountBasedComponent>();

		public AccountBasedComponentList(bool enabled, bool accountBasedAuditing)
		{
			Enabled = enabled;
			AccountBasedAuditing = accountBasedAuditing;
		}

		public bool Enabled { get; set; }
		public bool AccountBasedAuditing { get; set; }
		public int? GenericActionId { get; set; }

		/// <summary>The component with this code (ignoring case), or null.</summary>
		public IAccountBasedComponent GetComponent(string code)
		{
			return _components.Find(delegate(IAccountBasedComponent c) { return String.Compare(c.Code, code, true) == 0; });
		}
	}
}
