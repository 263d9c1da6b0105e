/*
 * A server-side object, reached through remoting, that opens files read-only and deletes files by
 * path on the server's own file system. Failures are logged and reported as null or false.
 */
using System;
using System.IO;
using System.Runtime.Remoting;
using System.Threading;
using QuariTo.Logger;

namespace QuariTo.RemoteFileStreaming
{
    public class RemoteFileStreamFactory : MarshalByRefObject, IRemoteFileStreamFactory
    {
        public void Ping()
        {
        }

        /// <summary>
        /// FileStream derives from MarshalByRefObject, so the returned stream stays on the server
        /// and the client reads it through a proxy.
        /// </summary>
        public RemoteFileStream Create(string path)
        {
            Log.Write("RemoteFileStreaming: Opening Remote Stream for file: " + path);
            RemoteFileStream res = null;
            try
            {
                res = new RemoteFileStream(path);
                if (res.Length == 0) Log.Write("File at path " + path + " has length 0");
                // Locking the whole range throws if another process holds a lock on part of the
                // file, so this works as a check before the lock is released below.
                res.Lock(0, res.Length);
            }
            catch (Exception e)
            {
                Log.Write("RemoteFileStreaming: Opening Remote Stream for file: " + path + " failed because of exception " + e.Message);
                Log.Write(e.StackTrace);
            }
            if (res != null)
            {
                res.Unlock(0, res.Length);
                return res;
            }
            return null;
        }

        public bool Remove(string path)
        {
            Log.Write("RemoteFileStreaming: Removing file: " + path);
            try
            {
                if (File.Exists(path))
                {
                    File.Delete(path);
                }
                // Also returns true when the file did not exist, since nothing was left to remove.
                return true;
            }
            catch
            {
                Log.Write("RemoteFileStreaming: Error removing file: " + path);
            }
            return false;
        }
    }
}
