/*
 * Whether a rule user is included or excluded; Member equals Include.
 */
namespace QuariTo.AlbeNix.Signatures.Common
{
	public enum RuleUserScopeEnum
	{
		Include,
		Exclude,
		Member = Include,
		None = -1
	}
}
