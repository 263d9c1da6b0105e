// Stand-in for Xceed.Utils (not served by any registry): ListBase, the base of the Xceed lists that
// callers cast to for their Count (e.g. a grid's SelectedRows). Written from the callers.
using System.Collections;

namespace Xceed.Utils.Collections
{
	public abstract class ListBase : IEnumerable
	{
		public abstract int Count { get; }
		public abstract IEnumerator GetEnumerator();
	}
}
