/*
 * Orders two strings by a culture-aware comparison of what StringUtils.ReverseString returns for
 * each. Any pair where either value is not a string counts as equal.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using QuariTo.Common;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
    public class XceedRightToLeftComparer : IComparer
    {
        public XceedRightToLeftComparer()
        {
        }

        int IComparer.Compare(object x, object y)
        {

            if (x is string && y is string)
            {
                string MyValue1 = StringUtils.ReverseString((string)x);
                string MyValue2 = StringUtils.ReverseString((string)y);

                return MyValue1.CompareTo(MyValue2);
            }
            return 0;
        }
    }
}
