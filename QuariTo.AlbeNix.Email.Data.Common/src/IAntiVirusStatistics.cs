/*
 * Settable 64-bit scan counters: scanned, infected, suspicious, password-protected and skipped.
 */
namespace QuariTo.AlbeNix.Email.Data.Common
{
    public interface IAntiVirusStatistics
    {
        long TotalScanned { get; set; }

        long TotalInfected { get; set; }

        long TotalSuspicious { get; set; }

        long TotalPasswordProtected { get; set; }

        long TotalSkipped { get; set; }
    }
}
