/*
 * Search depth for a directory path; SubTree aliases Subtree, Unknown is -1.
 */
namespace QuariTo.AlbeNix.Signatures.Common
{
	public enum PathScopeEnum
	{
		Base,
		OneLevel,
		Subtree,
		SubTree = Subtree,
		Unknown = -1
	}
}
