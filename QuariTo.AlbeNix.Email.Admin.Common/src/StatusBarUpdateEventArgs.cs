/*
 * Immutable event data holding a status-bar text, an item-count string and a progress number; the
 * constructor's Text argument is exposed as Action.
 */
using System;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
	public class StatusBarUpdateEventArgs : System.EventArgs
	{
		private readonly string szText;
		private readonly string szItemCount;
		private readonly int nProgress;
		
		public StatusBarUpdateEventArgs(string Text, string ItemCount, int Progress)
		{
			szText = Text;
			nProgress = Progress;
			szItemCount = ItemCount;
		}

		public string Action
		{
			get { return szText; }
		}

		public string ItemCount
		{
			get { return szItemCount; }
		}

		public int Progress
		{
			get { return nProgress; }
		}
	}
}
