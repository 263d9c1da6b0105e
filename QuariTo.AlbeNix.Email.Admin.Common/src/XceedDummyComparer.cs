/*
 * Reports every pair of objects as equal, so sorting with it leaves no imposed order.
 */
using System.Collections.Generic;
using System.Collections;
using QuariTo.Common;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
    public class XceedDummyComparer : IComparer
    {
        public XceedDummyComparer()
        {
        }

        int IComparer.Compare(object x, object y)
        {
            return 0;
        }
    }
}
