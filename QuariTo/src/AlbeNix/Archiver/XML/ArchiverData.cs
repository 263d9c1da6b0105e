/*
 * Describes one archived data item whose metadata travels as XML attributes. The content bytes
 * live in files named by a list of DataReference entries, each with a host, a path and a permanent
 * flag. LocalDataPath scans that list for an entry on this machine whose file exists. Failing
 * that, StoreDataStreamLocally fetches each entry in turn through Client.GetRemoteFileStream and
 * copies it with SetDataStream into a unique local file, which appends a new non-permanent local
 * entry. md5sum, VALUE and ValueSize all read through LocalDataPath, so any of them can start a
 * download and grow the list; RemoveAllTemporaryStreams later deletes non-permanent copies and
 * removes entries.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.Collections;


using QuariTo.Utils;
using QuariTo.Logger;
using QuariTo.RemoteFileStreaming;
using System.Threading;

namespace QuariTo.AlbeNix.Archiver.XML
{
    [Serializable]
    [XmlRoot(ElementName = "DATA", DataType = "QuariTo.AlbeNix.Archiver.ArchiverData", IsNullable = false)]
    public class ArchiverData
    {
        [XmlAttribute(DataType = "string")]
        public string type = "string";
        [XmlAttribute(DataType = "string")]
        public string name = "";
        [XmlAttribute(DataType = "string")]
        public string extension = "";
        [XmlAttribute(DataType = "string")]
        public string location = "";
        [XmlAttribute(DataType = "string")]
        public string locationtype = "";

        [XmlAttribute(DataType = "dateTime")]
        public DateTime datecreated;
        [XmlAttribute(DataType = "dateTime")]
        public DateTime datemodified;
        [XmlAttribute(DataType = "string")]
        public string contentid;
        [XmlAttribute(DataType = "string")]
        public string entryid;
        [XmlAttribute(DataType = "string")]
        public string storeid;
        [XmlAttribute(DataType = "string")]
        public string contenttype;
        [XmlAttribute(DataType = "int")]
        public int belongsto;
        [XmlAttribute(DataType = "string")]
        public string encoding;

        [XmlAttribute(DataType = "string")]
        public string userGuid;
        [XmlAttribute(DataType = "string")]
        public string managerGuid;

        [XmlAttribute()]
        public bool doNotStoreOriginalData = false;

        /// <summary>
        /// Cache for md5sum: it is filled on first read from the file LocalDataPath names and kept
        /// afterwards, so later changes to the references do not alter it, and CopyFrom does not
        /// carry it over.
        /// </summary>
        private string _md5sum = null;
        [XmlAttribute(DataType = "string")]
        public string md5sum
        {
            get
            {
                if (_md5sum == null)
                {
                    // Lazily calculate the md5 of the file!
                    this._md5sum = MD5.optimizedHash(this.LocalDataPath);
                }
                return this._md5sum;
            }
        }

        [XmlElement(DataType = "base64Binary")]
        public byte[] VALUE
        {
            get
            {
                // ReadAllBytes loads the whole file. If it throws, the catch opens the file again,
                // and because LocalDataPath is evaluated again there, its reference scan runs a
                // second time.
                try
                {
                    return File.ReadAllBytes(this.LocalDataPath);
                }
                catch (Exception e)
                {
                    FileStream datastream = File.OpenRead(LocalDataPath);
                    byte[] returnData = new byte[datastream.Length];

                    datastream.Read(returnData, 0, returnData.Length);
                    datastream.Close();
                    datastream.Dispose();

                    return returnData;
                }
            }
        }

        public long ValueSize
        {
            get
            {
                // An empty path is what StoreDataStreamLocally returns when no reference could be
                // copied, so 0 here means no data was found or fetched. LocalDataPath is evaluated
                // once more just below.
                if (this.LocalDataPath == "")
                {
                    Log.Write("ArchiverData: LocalDataPath is empty");
                    return 0;
                }

                FileStream fs = null;
                try
                {
                    string path = this.LocalDataPath;
                    if (File.Exists(path))
                    {
                        // FileShare.ReadWrite lets the length be read while another handle has the
                        // file open for reading or writing, and the finally block closes the
                        // stream on both return paths.
                        fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                        return fs.Length;
                    }
                    else
                    {
                        Log.Write("ArchiverData: File does not exist:" + path);
                        return 0;
                    }
                }
                finally
                {
                    if (fs != null)
                    {
                        fs.Close();
                        fs.Dispose();
                    }
                }
            }
        }

        public string locationid
        {
            get
            {
                // Builds an identity hash from location, entryid, name, extension and both dates
                // in the sortable "s" format, joined with no separators. That format keeps whole
                // seconds only, so timestamps differing only by milliseconds give the same id.
                return MD5.hash(
                    location +
                    entryid +
                    name +
                    extension +
                    datecreated.ToString("s") +
                    datemodified.ToString("s"));
            }
        }


        [Serializable]
        public class DataReference
        {
            [XmlAttribute(DataType = "string")]
            public string host;
            [XmlAttribute(DataType = "int")]
            public int port;
            [XmlAttribute(DataType = "string")]
            public string path;
            /// <summary>
            /// Set to the value Server.Url has when the reference is created, and AddDataReference
            /// does not overwrite it. SaveRemoteStreamLocally and DeleteTempFiles use this url to
            /// reach the file.
            /// </summary>
            [XmlAttribute(DataType = "string")]
            public string url = Server.Url;
            [XmlAttribute()]
            public bool permanent;
        }

        /// <summary>
        /// Every known location of the content; an entry with permanent false is a temporary copy
        /// that RemoveAllTemporaryStreams deletes.
        /// </summary>
        public List<DataReference> VALUE_REFERENCES = new List<DataReference>();

        public ArchiverData()
        {
        }
        public ArchiverData(XmlDocument xmldoc)
            : this()
        {
            ArchiverData Source = LoadFromXml(xmldoc);
            this.CopyFrom(Source);
        }

        void CopyFrom(ArchiverData Source)
        {
            if (Source == null)
                return;
            this.contentid = Source.contentid;
            this.belongsto = Source.belongsto;
            this.storeid = Source.storeid;
            this.contenttype = Source.contenttype;
            this.datecreated = Source.datecreated;
            this.datemodified = Source.datemodified;
            this.encoding = Source.encoding;
            this.location = Source.location;
            this.managerGuid = Source.managerGuid;
            this.name = Source.name;
            this.extension = Source.extension;
            this.userGuid = Source.userGuid;
            this.type = Source.type;
            this.locationtype = Source.locationtype;
            this.entryid = Source.entryid;
            this.doNotStoreOriginalData = Source.doNotStoreOriginalData;
            // Assigns the same list instance, so this object and the source share their references
            // and later additions show in both.
            this.VALUE_REFERENCES = Source.VALUE_REFERENCES;
        }
        public static readonly string XPath = "//ROOT/DATA";

        /// <summary>
        /// Loads from an XmlDocument that was posted from a remote /addcontent
        /// </summary>
        /// <param name="xmldoc"></param>
        /// <returns></returns>
        public static ArchiverData LoadFromXml(XmlDocument xmldoc)
        {
            if (xmldoc == null)
                return null;

            XmlNode tempNode = xmldoc.SelectSingleNode(XPath);

            return (ArchiverData)QuariTo.Utils.XMLExImp.FromNode(typeof(ArchiverData), tempNode);
        }

        public static Boolean Exists(XmlDocument xmldoc)
        {

            if (xmldoc == null)
                return false;

            if (xmldoc.SelectSingleNode(XPath) == null)
                return false;

            return true;
        }
        [XmlAttribute(DataType = "string")]
        public string LocalDataPath
        {
            get
            {
                Log.Write("ArchiverData: seeking for local copy of stream... [" + Environment.MachineName + "]");
                // Returns the first reference whose host equals this machine's name and whose file
                // exists, and only logs entries for other hosts. The host match is an exact,
                // case-sensitive string comparison.
                foreach (DataReference x in this.VALUE_REFERENCES)
                {
                    Log.Write("ArchiverData: stream found on [" + x.host + "] " + x.path);
                    if (x.host == Environment.MachineName)
                    {
                        if (File.Exists(x.path))
                        {
                            Log.Write("ArchiverData: local stream found");
                            return x.path;
                        }
                    }
                }
                // With no usable local copy, it falls back to downloading, which yields the new
                // local path or an empty string.
                return this.StoreDataStreamLocally();
            }
        }

        public string StoreDataStreamLocally()
        {
            // Tries the references in list order and stops at the first successful copy, returning
            // at once after the entry SetDataStream has just appended.
            foreach (DataReference x in this.VALUE_REFERENCES)
            {
                DataReference redat;
                if (this.SaveRemoteStreamLocally(x, out redat))
                    return redat.path;
            }
            return "";
        }

        public bool SaveRemoteStreamLocally(DataReference dat, out DataReference newDat)
        {
            RemoteFileStream rstream = null;
            bool rtval = false;
            try
            {
                Log.Write("ArchiverData: saving remote stream locally from [" + dat.url + "]");
                // A null stream is turned into an exception so that it reaches the same catch that
                // reports failure as false with a null newDat.
                rstream = Client.GetRemoteFileStream(dat.url, dat.path);
                if (rstream == null)
                {
                    throw new Exception("Failed to load remote stream at path " + dat.url + " " + dat.path);
                }

                // Locks the range from 0 to the stream length for the copy, and the finally block
                // unlocks and closes the stream on success and failure alike.
                rstream.Lock(0, rstream.Length);
                // An empty remote stream is only logged: it is still copied, giving an empty local
                // file and a true result.
                if (rstream.Length == 0)
                {
                    Log.Write("ArchiverData Remote stream loaded at path " + dat.url + " " + dat.path + " has 0 length");
                }
                rtval = this.SetDataStream(rstream, out newDat);
            }
            catch
            {
                rtval = false;
                newDat = null;
            }
            finally
            {
                if (rstream != null)
                {
                    rstream.Unlock(0, rstream.Length);
                    rstream.Close();
                }
            }
            return rtval;
        }

        /// <summary>
        /// Adds a remote "stream" source/point to the archiverdata object
        /// </summary>
        /// <param name="host">host</param>
        /// <param name="path">url of data on the host</param>
        public DataReference AddDataReference(string host, int port, string path, bool isPermanent)
        {
            DataReference _datref = new DataReference();
            _datref.host = host;
            _datref.port = port;
            _datref.path = path;
            _datref.permanent = isPermanent;
            this.VALUE_REFERENCES.Add(_datref);
            return _datref;
        }

        /// <summary>
        /// Removes all files which are loaded by Streaming, however never the local machine file
        /// </summary>
        public bool RemoveAllTemporaryStreams(QuariTo.AlbeNix.Archiver.Enums.QueueLocationEnum queue)
        {
            bool success = true;

            // Each pass that does not throw removes the current entry, in DeleteTempFiles for a
            // temporary one or in the finally block for a permanent one, and i-- keeps the index
            // on the same slot. Example with [temp A, permanent B]: i=0 deletes A's file and
            // removes A, i goes to -1 then 0; B's file is left alone but B is removed in finally.
            // Only entries whose deletion threw remain, and these make the result false.
            for (int i = 0; i < VALUE_REFERENCES.Count; i++)
            {
                DataReference reference = VALUE_REFERENCES[i];
                try
                {
                    this.DeleteTempFiles(reference, queue);
                    i--;        // account for removal
                }
                catch (Exception e)
                {
                    Log.Write("ArchiverData: EXCEPTION: Deleting file", reference.host, reference.path, e.Message);
                    success = false;
                }
                finally
                {
                    if (reference.permanent)
                    {
                        this.VALUE_REFERENCES.Remove(reference);
                    }
                }
            }

            return success;
        }

        private void DeleteTempFiles(DataReference dat, QuariTo.AlbeNix.Archiver.Enums.QueueLocationEnum queue)
        {
            // Permanent references are left untouched here. A local entry whose file exists is
            // deleted from disk, while any other entry, including a local one whose file is gone,
            // goes to Client.RemoveRemoteFileStream with its url.
            if (!dat.permanent)
            {
                if (dat.host == Environment.MachineName && File.Exists(dat.path))
                {
                    Log.Write("DeleteTempFiles Queue " + queue.ToString());
                    Log.Write("ArchiverData: Deleting local file", dat.path);
                    File.Delete(dat.path);
                }
                else
                {
                    Log.Write("DeleteTempFiles Queue " + queue.ToString());
                    Log.Write("ArchiverData: Removing remote file ", dat.url, dat.path);
                    Client.RemoveRemoteFileStream(dat.url, dat.path);
                }
                VALUE_REFERENCES.Remove(dat);
            }
        }

        public bool SetDataStream(System.IO.Stream data, out DataReference newDataRef)
        {
            // Copy buffer size in bytes: a 150000-byte stream is read as 65536, 65536 and 18928
            // bytes.
            int siz = 65536;
            FileStream streamWriter = null;
            string path = String.Empty;
            try
            {
                // The target directory comes from the registry value Constants.regDataPath, with
                // an empty default. TmpPath.GetUniqueFile picks a new file name there with this
                // item's extension.
                String tmpPath = Utils.RegistryAccess.GetPPAString(Constants.regDataPath, "");
                path = TmpPath.GetUniqueFile(tmpPath, this.extension);
                streamWriter = File.OpenWrite(path);
                byte[] buffer = new byte[siz];

                // -- Save input stream to local file
                data.Position = 0;
                int bytesReadWrite = 0;
                // Reading starts from the position 0 set above, so the source must be seekable.
                // The loop ends when Position reaches Length or a Read returns nothing.
                while (data.CanRead
                && data.Length > data.Position)
                {
                    bytesReadWrite = data.Read(buffer, 0, siz);
                    if (bytesReadWrite <= 0)
                        break;
                    streamWriter.Write(buffer, 0, bytesReadWrite);
                }
                // A short copy is only logged: the method still adds the reference and returns
                // true.
                if (data.Length != streamWriter.Length)
                {
                    Log.Write("ArchiverData: RemoteStream not completely copied; only " + streamWriter.Length + " bytes of " + data.Length + "bytes");
                }
                // The copy is recorded as a non-permanent reference on this machine at
                // Server.port, which LocalDataPath finds next time and RemoveAllTemporaryStreams
                // deletes.
                newDataRef = this.AddDataReference(System.Environment.MachineName, Server.port, path, false);
                Log.Write("ArchiverData: Remote stream saved locally", newDataRef.url, newDataRef.path);
                return true;
            }
            catch (Exception e)
            {
                newDataRef = null;
                Log.Write("ArchiverData: Exception at Remote stream not saved locally", e.Message, e.StackTrace);
                return false;
            }
            finally
            {
                if (streamWriter != null)
                    streamWriter.Close();
            }
        }
    }
}
