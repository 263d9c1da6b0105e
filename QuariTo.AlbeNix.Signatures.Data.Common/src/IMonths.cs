/*
 * A yes/no flag for each of the twelve months, readable and writable by name, or readable through
 * Month by number.
 */
namespace QuariTo.AlbeNix.Signatures.Data.Common
{
    public interface IMonths
    {
        bool Jan
        {
            get;
            set;
        }
        bool Feb
        {
            get;
            set;
        }
        bool Mar
        {
            get;
            set;
        }
        bool Apr
        {
            get;
            set;
        }
        bool May
        {
            get;
            set;
        }
        bool Jun
        {
            get;
            set;
        }
        bool Jul
        {
            get;
            set;
        }
        bool Aug
        {
            get;
            set;
        }
        bool Sep
        {
            get;
            set;
        }
        bool Oct
        {
            get;
            set;
        }
        bool Nov
        {
            get;
            set;
        }
        bool Dec
        {
            get;
            set;
        }

        /// <summary>
        /// Takes the month as a number; the Months class maps 1 to January through 12 to December
        /// and throws for any other value.
        /// </summary>
        bool Month(int month);
    }
}
