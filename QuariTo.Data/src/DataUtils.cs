using System;

namespace QuariTo.Data
{
    public static class DataUtils
    {
        /// <summary>
        /// DB minimum date 12:00:00 AM, December 30, 1899.
        /// </summary>
        public static DateTime DBDateTimeMinValue
        {
            get
            {
                // Day zero of OLE Automation dates, the same as DateTime.FromOADate(0).
                return new DateTime(1899, 12, 30, 0, 0, 0);
            }
        }


    }
}
