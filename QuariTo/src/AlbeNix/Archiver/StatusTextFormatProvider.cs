/*
 * Turns an item status flag value into localized display text, acting as its own IFormatProvider
 * so that String.Format hands each argument to Format.
 */
using System;
using QuariTo.AlbeNix.Archiver.Resources;


namespace QuariTo.AlbeNix.Archiver
{
    public class StatusTextFormatProvider : ICustomFormatter, IFormatProvider
    {
        #region ICustomFormatter Members

        public string Format(string format, object arg, IFormatProvider formatProvider)
        {

            try
            {
                // arg is parsed from its string form, so a name, a comma-separated list of names
                // or a number all work. The format string is ignored, and null or unparsable input
                // reaches the catch and yields an empty string.
                ItemStatus status = (ItemStatus)Enum.Parse(typeof(ItemStatus), arg.ToString()); 
                // Checks run in a fixed priority: a value without Online is reported offline
                // whatever else is set. Otherwise the first set flag in this order wins, so Online
                // with MarkedForAuditor and IsAttachment shows the auditor text.
                if ((status & ItemStatus.Online) == 0)
                {
                    return ResourceUtils.GetString("PPA_ITEM_STATUS_OFFLINE");
                }
                else if ((status & ItemStatus.PendingDeletionFromArchive) != 0)
                {
                    return ResourceUtils.GetString("PPA_ITEM_STATUS_PEND_DEL_ARCH");
                }
                else if ( (status & ItemStatus.PendingDeletionFromInformationStore) != 0)
                {
                    return ResourceUtils.GetString("PPA_ITEM_STATUS_PEND_DEL_IS");
                }
                else if ( (status & ItemStatus.MarkedForAuditor) != 0)
                {
                    return ResourceUtils.GetString("PPA_ITEM_STATUS_MARKED_FOR_AUDITOR");
                }
                else if ((status & ItemStatus.IsAttachment) != 0)
                {
                    return ResourceUtils.GetString("PPA_ITEM_STATUS_ISATTACHMENT");
                }
                else if ((status & ItemStatus.RemovedFromIS) != 0)
                {
                    return ResourceUtils.GetString("PPA_ITEM_STATUS_REMOVED_FROM_IS");
                }
                else
                {
                    // Online with none of the listed flags has no text.
                    return "";
                }
            }
            catch
            {
                return "";
            }
        }
        #endregion

        #region IFormatProvider Members

        public object GetFormat(Type formatType)
        {
            return this;
        }

        #endregion
    }
}
