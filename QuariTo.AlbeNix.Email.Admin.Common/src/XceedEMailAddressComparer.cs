/*
 * Orders e-mail strings by their dot-separated parts in reverse order, so addresses group by
 * domain before user name. Any pair where either value is not a string compares equal.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using QuariTo.Common;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
    public class XceedEMailAddressComparer : IComparer
    {
        public XceedEMailAddressComparer()
        {
        }

        int IComparer.Compare(object x, object y)
        {

            if (x is string && y is string)
            {
                string[] MyValue1 = ((string)x).Replace("@", ".").Split(".".ToCharArray());
                string S1 = "";
                string[] MyValue2 = ((string)y).Replace("@", ".").Split(".@".ToCharArray());
                string S2 = "";

                for (int i = MyValue1.Length; i > 0; i--)
                    S1 += MyValue1[i - 1] + ".";

                for (int i = MyValue2.Length; i > 0; i--)
                    S2 += MyValue2[i - 1] + ".";

                // This uses culture-aware string comparison of the rebuilt keys.
                return S1.CompareTo(S2);
            }
            return 0;
        }
    }
}
