namespace QuariTo.AlbeNix.Email.Admin.Common
{
	using System;

	/// <summary>
	/// Page position of a paged item list: page size, current page and the total item count.
	/// </summary>
	public class PagingInformation
	{
		private int g_pagesize;
		private int g_pageno;
		private int g_itemcount;

		public PagingInformation(int pageSize)
		{
			g_pagesize = pageSize > 0 ? pageSize : 1;
		}

		public int PageSize
		{
			get { return g_pagesize; }
		}

		/// <summary>Zero-based number of the current page, kept within the pages there are.</summary>
		public int PageNo
		{
			get { return g_pageno; }
			set { g_pageno = Math.Max(0, Math.Min(value, PageCount - 1)); }
		}

		public int PageCount
		{
			get { return (g_itemcount + g_pagesize - 1) / g_pagesize; }
		}

		public int StartEnumerateIndex
		{
			get { return g_pageno * g_pagesize; }
		}

		public void UpdateItemCount(int count)
		{
			g_itemcount = Math.Max(0, count);
			PageNo = g_pageno;
		}

		public bool CanStepBack()
		{
			return g_pageno > 0;
		}

		public bool CanStepForward()
		{
			return g_pageno < PageCount - 1;
		}
	}
}
