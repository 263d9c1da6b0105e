/*
 * Orders objects by the IP address parsed from their ToString text, comparing address bytes one by
 * one from the first and stopping at the first difference.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Collections;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
    public class IPComparer : IComparer
    {
        public IPComparer()
        { }


        #region IComparer Members

        int IComparer.Compare(object x, object y)
        {
            int ret = 0;
            IPAddress xip=IPAddress.Any;
            IPAddress yip=IPAddress.Any;

            if(x!=null)
                IPAddress.TryParse(x.ToString(), out xip);

            if (y != null)
                IPAddress.TryParse(y.ToString(), out yip);

            // A failed TryParse leaves null, so null or unparsable values compare as
            // IPAddress.Any.
            if (xip == null)
                xip = IPAddress.Any;
            if(yip==null)
                yip=IPAddress.Any;

            byte[] xipBytes = xip.GetAddressBytes();
            byte[] yipBytes = yip.GetAddressBytes();

            for (int i = 0; i < xipBytes.Length && i < yipBytes.Length; i++)
            {
                ret = xipBytes[i].CompareTo(yipBytes[i]);
                if (ret != 0)
                    break;
            }

            return ret;
        }

        #endregion
    }
}
