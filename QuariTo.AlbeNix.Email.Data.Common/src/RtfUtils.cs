/*
 * Serializes RTF compression, conversion, insertion and search across processes by wrapping each
 * call to RtfUtilsOld in a named, machine-wide mutex. The first construction creates or opens the
 * mutex and keeps it in a static field, so every instance in the process shares it. Each public
 * method waits up to 30 seconds for the mutex and throws if it does not get it. It then runs the
 * operation with RtfUtilsOld(true); all methods except RtfToPlain and PlainToRtf retry once with
 * RtfUtilsOld(false) after any exception. The mutex is released in a finally block.
 */
using System;
using QuariTo.AlbeNix.Email.Common;
using System.Threading;
using System.Security.Principal;
using System.Security.AccessControl;


namespace QuariTo.AlbeNix.Email.Data.Common
{
    public class RtfUtils : IDisposable
    {
        /// <summary>
        /// The Global\ prefix puts the mutex in the machine-wide namespace, so processes in other
        /// sessions open the same object.
        /// </summary>
        private const string MUTEX_NAME = @"Global\AlbeNix_RTFEx";
        /// <summary>
        /// Static and not disposed by this class; instances come and go while the one handle stays
        /// for the life of the process.
        /// </summary>
        private static Mutex mutex;

        public RtfUtils()
        {
            if (mutex == null)
            {
                // WorldSid is the Everyone group, so any account can open and wait on the mutex.
                SecurityIdentifier everyoneSID = new SecurityIdentifier(WellKnownSidType.WorldSid, null);

                MutexSecurity mutexSecurity = new MutexSecurity();
                mutexSecurity.AddAccessRule(new MutexAccessRule(everyoneSID, MutexRights.TakeOwnership, AccessControlType.Allow));
                mutexSecurity.AddAccessRule(new MutexAccessRule(everyoneSID, MutexRights.FullControl, AccessControlType.Allow));
                // Deny entries take precedence over the full-control grant in a canonical ACL, so
                // Everyone may use the mutex but cannot change its permissions or delete it.
                mutexSecurity.AddAccessRule(new MutexAccessRule(everyoneSID, MutexRights.ChangePermissions, AccessControlType.Deny));
                mutexSecurity.AddAccessRule(new MutexAccessRule(everyoneSID, MutexRights.Delete, AccessControlType.Deny));

                bool created = false;
                // Passing false means construction does not take ownership; as with any named
                // mutex, the security settings apply only when this call creates it, and otherwise
                // the existing mutex is opened as it is.
                mutex = new Mutex(false, MUTEX_NAME, out created, mutexSecurity);
            }
        }

        /// <summary>
        /// Does nothing, because the mutex is static and shared, so disposing one instance must not
        /// close it.
        /// </summary>
        public void Dispose()
        {
            //nothing
        }

        /// <summary>
        /// Mutex is reentrant, so a thread that already holds it gets it again at once; each
        /// successful wait is matched by exactly one ReleaseMutex in the calling method.
        /// </summary>
        private static bool AcquireMutex()
        {
            try
            {
                return mutex.WaitOne(30000);
            }
            catch (AbandonedMutexException)
            {
                // The wait completed and this thread now owns the mutex.
                return true;
            }
        }

        /// <summary>
        /// If the call with RtfUtilsOld(true) throws, the same input runs once more with
        /// RtfUtilsOld(false) while the mutex is still held; an exception from that second attempt
        /// goes to the caller.
        /// </summary>
        public byte[] DecompressRtf(byte[] compressedRtf, bool trimTrailingNull)
        {
            // Waits at most 30 seconds and throws instead of running unserialized; an abandoned
            // mutex is taken over and counts as acquired.
            if (!AcquireMutex())
                throw new Exception("DecompressRtf: Failed to get mutex AlbeNix_RTF");

            try
            {
                try
                {
                    using (RtfUtilsOld ru = new RtfUtilsOld(true)) { return ru.DecompressRtf(compressedRtf, trimTrailingNull); }
                }
                catch
                {
                    using (RtfUtilsOld ru = new RtfUtilsOld(false)) { return ru.DecompressRtf(compressedRtf, trimTrailingNull); }
                }
            }
            finally
            {
                // Mutex has thread affinity, so the release must run on the thread that acquired
                // it; keeping the wait and the release in one synchronous method ensures this, and
                // the finally releases even when both attempts throw.
                mutex.ReleaseMutex();
            }
        }

        public byte[] CompressRtf(byte[] decompressedRtf, bool addTrailingNull)
        {
            if (!AcquireMutex())
                throw new Exception("CompressRtf: Failed to get mutex AlbeNix_RTF");
            
            try
            {
                try
                {
                    using (RtfUtilsOld ru = new RtfUtilsOld(true)) { return ru.CompressRtf(decompressedRtf, addTrailingNull); }
                }
                catch
                {
                    using (RtfUtilsOld ru = new RtfUtilsOld(false)) { return ru.CompressRtf(decompressedRtf, addTrailingNull); }
                }
            }
            finally
            {
                mutex.ReleaseMutex();
            }
        }

        public string RtfContentToPlainRtf(string rtf)
        {
            if (!AcquireMutex())
                throw new Exception("RtfContentToPlainRtf: Failed to get mutex AlbeNix_RTF");
            
            try
            {
                try
                {
                    using (RtfUtilsOld ru = new RtfUtilsOld(true)) { return ru.RtfContentToPlainRtf(rtf); }
                }
                catch
                {
                    using (RtfUtilsOld ru = new RtfUtilsOld(false)) { return ru.RtfContentToPlainRtf(rtf); }
                }
            }
            finally
            {
                mutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// Unlike the other operations, this one and PlainToRtf make a single attempt with
        /// RtfUtilsOld(true), so any exception reaches the caller once the mutex is released.
        /// </summary>
        public string RtfToPlain(string rtf)
        {
            if (!AcquireMutex())
                throw new Exception("RtfToPlain: Failed to get mutex AlbeNix_RTF");
            
            try
            {
                using (RtfUtilsOld ru = new RtfUtilsOld(true)) { return ru.RtfToPlain(rtf); }
            }
            finally
            {
                mutex.ReleaseMutex();
            }
        }

        public string PlainToRtf(string plainText)
        {
            if (!AcquireMutex())
                throw new Exception("PlainToRtf: Failed to get mutex AlbeNix_RTF");

            try
            {
                using (RtfUtilsOld ru = new RtfUtilsOld(true)) { return ru.PlainToRtf(plainText); }
            }
            finally
            {
                mutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// The arguments are passed through unchanged; these wrappers add only locking and the
        /// retry, with no checks of their own.
        /// </summary>
        public byte[] rtf_rtf_insert(byte[] rtf, byte[] insert, int position)
        {
            if (!AcquireMutex())
                throw new Exception("rtf_rtf_insert: Failed to get mutex AlbeNix_RTF");

            try
            {
                try
                {
                    using (RtfUtilsOld ru = new RtfUtilsOld(true)) { return ru.rtf_rtf_insert(rtf, insert, position); }
                }
                catch
                {
                    using (RtfUtilsOld ru = new RtfUtilsOld(false)) { return ru.rtf_rtf_insert(rtf, insert, position); }
                }
            }
            finally
            {
                mutex.ReleaseMutex();
            }
        }

        public byte[] rtf_text_insert(byte[] rtf, byte[] insert, int position)
        {
            if (!AcquireMutex())
                throw new Exception("rtf_text_insert: Failed to get mutex AlbeNix_RTF");
            
            try
            {
                try
                {
                    using (RtfUtilsOld ru = new RtfUtilsOld(true)) { return ru.rtf_text_insert(rtf, insert, position); }
                }
                catch
                {
                    using (RtfUtilsOld ru = new RtfUtilsOld(false)) { return ru.rtf_text_insert(rtf, insert, position); }
                }
            }
            finally
            {
                mutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// rtf_text_find and rtf_text_findex follow the same locking and retry pattern and return
        /// the int from RtfUtilsOld unchanged.
        /// </summary>
        public int rtf_text_find(byte[] rtf, byte[] find)
        {
            if (!AcquireMutex())
                throw new Exception("rtf_text_find: Failed to get mutex AlbeNix_RTF");

            try
            {
                try
                {
                    using (RtfUtilsOld ru = new RtfUtilsOld(true)) { return ru.rtf_text_find(rtf, find); }
                }
                catch
                {
                    using (RtfUtilsOld ru = new RtfUtilsOld(false)) { return ru.rtf_text_find(rtf, find); }
                }
            }
            finally
            {
                mutex.ReleaseMutex();
            }
        }
        
        public int rtf_text_findex(byte[] rtf, byte[] find)
        {
            if (!AcquireMutex())
                throw new Exception("rtf_text_findex: Failed to get mutex AlbeNix_RTF");

            try
            {
                try
                {
                    using (RtfUtilsOld ru = new RtfUtilsOld(true)) { return ru.rtf_text_findex(rtf, find); }
                }
                catch
                {
                    using (RtfUtilsOld ru = new RtfUtilsOld(false)) { return ru.rtf_text_findex(rtf, find); }
                }
            }
            finally
            {
                mutex.ReleaseMutex();
            }
        }
    }
}
