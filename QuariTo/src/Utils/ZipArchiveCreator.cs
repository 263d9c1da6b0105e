/*
 * Builds a zip archive entirely in memory using Xceed Zip. The first AddItem creates a MemoryFile
 * and a ZipArchive over it, and each call writes one named entry. ZipStream then copies the
 * finished archive bytes into a new MemoryStream rewound to the start. The constructor sets the
 * Xceed.Zip license key and falls back to a second key if the first assignment throws.
 */
using System;
using System.IO;
using Xceed.FileSystem;
using Xceed.Zip;

using QuariTo.AlbeNix.Archiver;

namespace QuariTo.Utils
{
    /// <summary>
    /// Class to create in-memory zip archives based on in memory streams
    /// </summary>
    public class ZipArchiveCreator : IDisposable
    {
        private ZipArchive _za = null;
        private MemoryFile _mf = null;

        /// <summary>
        /// Initialize new archive
        /// </summary>
        public ZipArchiveCreator()
        {
            try
            {
                Xceed.Zip.Licenser.LicenseKey = "XCEED-LICENSE-KEY-PRIMARY";
            }
            catch
            {
                Xceed.Zip.Licenser.LicenseKey = "XCEED-LICENSE-KEY-FALLBACK";
            }
        }
        
        /// <summary>
        /// Add item to archive
        /// </summary>
        public void AddItem(string fileName, Stream stmData)
        {
            if (_za == null)
            {
                _mf = new MemoryFile();
                _za = new ZipArchive(_mf);
            }

            // GetFile returns a handle whether or not the entry exists. A missing name is
            // therefore created first, and a repeated name writes to the same entry.
            ZippedFile xf = (ZippedFile)_za.GetFile(fileName);

            if (!xf.Exists)
                xf.Create();

            using (Stream s = xf.OpenWrite(true))
            {
                StreamUtils.CopyNoPosReset(stmData, s, false, false);
            }
        }

        /// <summary>
        /// Get zip file stream
        /// </summary>
        public Stream ZipStream
        {
            get
            {
                if (_za == null)
                    throw new Exception("No files added");

                MemoryStream ms = new MemoryStream();

                // Each read makes a fresh copy, so every call returns an independent stream
                // positioned at 0.
                StreamUtils.CopyNoPosReset(_mf.OpenRead(), ms, false, false);

                ms.Position = 0;

                return (ms);
            }
        }

        #region IDisposable Members
        /// <summary>
        /// Dispose of class
        /// </summary>
        public void Dispose()
        {
            // Only the references are cleared. Afterwards ZipStream throws as if nothing was
            // added, and the next AddItem starts a new archive.
            if (_za != null)
                _za = null;

            if (_mf != null)
                _mf = null;
        }

        #endregion
    }
}
