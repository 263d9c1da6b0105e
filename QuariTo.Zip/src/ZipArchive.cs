/*
 * Reads entries from a zip held in memory and builds or unpacks archives and raw buffers through
 * the Xceed zip library. Every public entry point first calls SetXceedLicense, which applies a
 * license key from the application settings, and throws if no key is accepted. An instance copies
 * the input stream once into a memory file. Files caches the entry names on first use, while the
 * index-based readers walk the archive again on each call. The static Compress and Decompress
 * overloads work on whole buffers, and the stream versions read all of their input first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xceed.Zip;
using Xceed.Compression;
using Xceed.FileSystem;
using QuariTo.Common;

namespace QuariTo.Zip
{
    public class ZipArchive : IDisposable
    {
        /// <summary>
        /// Stays null after the parameterless constructor, so Password, Files and the index readers
        /// only work on instances made from a stream.
        /// </summary>
        Xceed.Zip.ZipArchive _zipArchive;
        /// <summary>
        /// Filled once by Files and never reset, so later changes to the archive are not reflected.
        /// </summary>
        List<String> _files = null;

        public ZipArchive()
        {
            if (!SetXceedLicense())
            {
                throw  new Exception("No valid Xceed license found");
            }
            
            this._zipArchive = null;
        }

        /// <summary>
        /// Chaining to this() applies the license before any Xceed type is touched.
        /// </summary>
        public ZipArchive(Stream stream) : this()
        {
            using (StreamEx streamEx = new StreamEx(stream))
            {
                AbstractFile file = new MemoryFile();

                if (!file.Exists)
                {
                    file.Create();
                }

                using (Stream memoryStream = file.OpenWrite(true))
                {
                    streamEx.CopyTo(memoryStream);
                }

                // The archive is opened over the in-memory copy, not over the caller's stream.
                this._zipArchive = new Xceed.Zip.ZipArchive(file);
            }
        }

        #region IDisposable Members
        public void Dispose() {}
        #endregion

        public String Password
        {
            get { return _zipArchive.DefaultDecryptionPassword; }
            set { _zipArchive.DefaultDecryptionPassword = value; }
        }

        public List<String> Files
        {
            get
            {
                if (_files == null)
                {
                    _files = new List<String>();

                    // Uses the same GetFiles(true) walk as GetFileReadStream and
                    // GetFileUncompressedSize, so index i refers to the same entry in all three
                    // while that enumeration keeps its order.
                    foreach (AbstractFile fm in _zipArchive.GetFiles(true))
                    {
                        _files.Add(fm.Name);
                    }
                }

                return _files;
            }
        }

        public int FileCount
        {
            get { return this.Files.Count; }
        }

        public string GetFileName(int index)
        {
            return Files[index];
        }

        /// <summary>
        /// Linear walk: index 2 opens the third entry. A negative or too-large index falls through
        /// and returns null.
        /// </summary>
        public Stream GetFileReadStream(int index)
        {
            int count = 0;
            foreach (AbstractFile fm in _zipArchive.GetFiles(true))
            {
                if (index == count)
                {
                    return fm.OpenRead();
                }

                count++;
            }
            
            return null;
        }

        /// <summary>
        /// Returns 0 for an index out of range, which cannot be told apart from an empty entry.
        /// </summary>
        public long GetFileUncompressedSize(int index)
        {
            int count = 0;
            foreach (AbstractFile fm in _zipArchive.GetFiles(true))
            {
                if (index == count)
                {
                    return fm.Size;
                }

                count++;
            }
            return 0;
        }

        /// <summary>
        /// Each pair becomes one entry: the key is its name and the value its bytes. The method,
        /// level and password are set as archive defaults, so they apply to every entry.
        /// </summary>
        public static Stream Compress(List<KeyValuePair<string, byte[]>> input, ZipCompressionMethodEnum method, ZipCompressionLevelEnum level, string password)
        {
            if (!SetXceedLicense())
            {
                throw new Exception("No valid Xceed license found");
            }

            // create compressed file in memory
            AbstractFile outputFile = new MemoryFile();
            Xceed.Zip.ZipArchive zipArchive = new Xceed.Zip.ZipArchive(outputFile);
            if (!zipArchive.Exists) zipArchive.Create();

            // compression properties
            zipArchive.DefaultCompressionMethod = method;
            zipArchive.DefaultCompressionLevel = level;
            zipArchive.DefaultEncryptionPassword = password;

            // compress each blob and add to archive
            foreach (KeyValuePair<string, byte[]> kvp in input)
            {
                // Each blob is staged as a memory file named by its key, copied into the archive
                // and then deleted from the memory drive.
                MemoryFile inputfile = new MemoryFile("PP_RAMDRIVE", kvp.Key);
                if (!inputfile.Exists) inputfile.Create();
                using (Stream s = inputfile.OpenWrite(true))
                {
                    s.Write(kvp.Value, 0, kvp.Value.Length);
                }

                inputfile.CopyTo(zipArchive, true);

                // delete each input file
                inputfile.Delete();
            }

            return outputFile.OpenRead();
        }

        public static Stream Decompress(Stream stm)
        {
            using (StreamEx inputStreamEx = new StreamEx(stm))
            {
                // The whole input is read into a byte array and the result is wrapped in a new
                // MemoryStream.
                return new MemoryStream(Decompress(inputStreamEx.ReadAll()));
            }
        }

        public static Byte[] Decompress(Byte[] buffer)
        {
            if (!SetXceedLicense())
            {
                throw new Exception("No valid Xceed license found");
            }

            // Works on a raw compressed buffer, not a zip archive, so it pairs with
            // Compress(Byte[]) rather than with the archive methods.
            return QuickCompression.Decompress(buffer);
        }

        public static Stream Compress(Stream stm)
        {
            using (StreamEx inputStreamEx = new StreamEx(stm))
            {
                return new MemoryStream(Compress(inputStreamEx.ReadAll()));
            }
        }

        public static Byte[] Compress(Byte[] buffer)
        {
            if (!SetXceedLicense())
            {
                throw new Exception("No valid Xceed license found");
            }

            return QuickCompression.Compress(buffer);
        }

        /// <summary>
        /// Tries the configured keys in order and keeps the first one the setter accepts without
        /// throwing. Returns false when the list is empty or every key is rejected.
        /// </summary>
        static bool SetXceedLicense()
        {
            foreach (string license in Properties.Settings.Default.XceedLicense)
            {
                try
                {
                    Xceed.Zip.Licenser.LicenseKey = license;
                    return true;
                }
                catch (Exception e)
                {
                    // just ignore the exception and move on to next license key.
                }
            }

            return false;
        }
    }

    public enum ZipCompressionMethodEnum
    {
        Stored = 0, 
        Deflated = 8,
        Deflated64 = 9,
        BZip2 = 12, 
        BWT = 18, 
        PPMd = 98,
        // The name the rules' compression action (QuariTo.AlbeNix.Email.Engine.Rules) uses.
        Default = Deflated
    }

    public enum ZipCompressionLevelEnum
    {
        None = 0,
        Lowest = 1,
        Normal = 6, 
        Highest = 9,
        // The name the rules' compression action (QuariTo.AlbeNix.Email.Engine.Rules) uses.
        Stored = None
    }
}
