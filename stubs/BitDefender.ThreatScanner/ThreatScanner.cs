// Stand-in for the BitDefender scanning engine (the ThreatScanner of the BitDefender SDK, not
// served by any registry): a plain scanner that reports a file as infected when its bytes hold
// the EICAR anti-virus test string, so that the anti-virus code's own handling runs.
using System;
using System.IO;
using System.Text;

namespace BitDefender
{
    public enum ThreatStatus { Clean = 0, Infected = 1, Error = 2 }

    public class ThreatScanner
    {
        private static readonly byte[] Eicar = Encoding.ASCII.GetBytes(@"X5O!P%@AP[4\PZX54(P^)7CC)7}$EICAR-STANDARD-ANTIVIRUS-TEST-FILE!");
        public const string EicarName = "EICAR-Test-File (not a virus)";

        public string EnginesFolder { get; private set; }

        public void Initialize(string enginesFolder)
        {
            EnginesFolder = enginesFolder;
        }

        public ThreatStatus ScanFile(string path, out string threatName)
        {
            threatName = null;
            if (EnginesFolder == null) return ThreatStatus.Error;
            if (!Contains(File.ReadAllBytes(path), Eicar)) return ThreatStatus.Clean;
            threatName = EicarName;
            return ThreatStatus.Infected;
        }

        private static bool Contains(byte[] data, byte[] pattern)
        {
            for (int i = 0; i + pattern.Length <= data.Length; i++)
            {
                int j = 0;
                while (j < pattern.Length && data[i + j] == pattern[j]) j++;
                if (j == pattern.Length) return true;
            }
            return false;
        }
    }
}
