namespace QuariTo.AlbeNix.Email.Data.Common
{
	using System;
	using System.Collections.Generic;
	using System.Text;

	#region RuleNameList

	/// <summary>
	/// List of rules that have been processed
	/// </summary>
	[Serializable]
	public class RuleNameList : IRuleNameList
	{
		#region Members

			/// <summary>
			/// The array is swapped for a new one on each Add and is never changed in place. That
			/// is the state the Serializable attribute stores.
			/// </summary>
			private string[] _rules;

		#endregion

		#region Constructor

			/// <summary>
			/// Provides a list of rules that have been processed
			/// </summary>
			public RuleNameList()
			{
				// Starts empty rather than null, so Items, ToString and Exists work before any
				// Add.
				_rules = new string[0];
			}

		#endregion

		#region Methods

			#region Public

				/// <summary>
				/// Adds the specified rule to the collection
				/// </summary>
				/// <param name="rule">The rule.</param>
				public void Add(string rule)
				{
					// Each Add copies the whole array, so building a list of n rules costs O(n²)
					// copies. Duplicates and null are appended as given.
					List<string> list = new List<string>(_rules);
					list.Add(rule);
					_rules = list.ToArray();
				}

				/// <summary>
				/// Gets the names of the rules that have been processed.
				/// </summary>
				public IEnumerable<string> Items
				{
					// The backing array is returned without a copy, so a caller that casts it back
					// to string[] can change entries.
					get { return _rules; }
				}

				/// <summary>
				/// Returns a <see cref="System.String"/> that represents this instance.
				/// </summary>
				/// <returns>
				/// A <see cref="System.String"/> that represents this instance.
				/// </returns>
				public override string ToString()
				{
					StringBuilder sb = new StringBuilder();
					foreach (string item in Items)
					{
						// Items are joined with "|" and nothing is escaped. For example, "A" and
						// "B" give "A|B", and a name that itself holds "|" cannot be told apart
						// after the join.
						if (sb.Length > 0) sb.Append("|");
						sb.Append(item);
					}
					return sb.ToString();
				}

				/// <summary>
				/// Does the specified rule exist?
				/// </summary>
				/// <param name="rule">The rule.</param>
				/// <returns>
				/// <c>true</c> if the specified rule exists; otherwise, <c>false</c>.
				/// </returns>
				public bool Exists(string rule)
				{
					foreach (string item in Items)
					{
						// This uses ordinal, case-sensitive string equality, and a null rule
						// matches a null entry.
						if (rule == item) return true;
					}
					return false;
				}

			#endregion

		#endregion
	}

	#endregion
}
