/*
 * Lazily loads a directory service entry and its serial number list from Active Directory into a
 * static BufferedList shared by every ADClass instance, keyed by the strings given to the
 * constructor. Init attaches an ADObjectMonitor to the entry; on a change the cache is emptied and
 * ReloadConfiguration raised, so the next property read queries AD again.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using QuariTo.Utils;
using QuariTo.AlbeNix.Archiver.Classes.Attributes;

namespace QuariTo.AlbeNix.Archiver.Classes
{
    /// <summary>
    /// The reason all these static objects ahve to be refreshed is because this class instance is static in ArchiverDataWrapper class.
    /// The service path might be null on start because the service was not installed as yet, so when the user installs it the path needs to be set properly
    /// </summary>
    public class ADClass
    {
        private ADObjectMonitor adMonitor_Service;
        public string Path { get { return this.GetService.Path; } }
        /// <summary>
        /// Cache key under which GetService stores the entry; SERIAL_NUMBERS is the key for the
        /// serial list. Instances using the same key strings share the same cached values.
        /// </summary>
        public string SERVICE;
        public string ServiceName;
        public string SERIAL_NUMBERS;

        /// <summary>
        /// Static, and raised with a null sender after the cache is cleared, on the monitor's timer
        /// thread.
        /// </summary>
        internal static event EventHandler ReloadConfiguration;

        public DirectoryEntry GetService 
        {
            get
            {
                // A miss, whether never stored, expired or stored as null, triggers a fresh AD
                // lookup that is written back.
                object service = ReadKey(SERVICE);
                if (service == null)
                {
                    service = QuariTo.Utils.ADAccess.GetAVService(QuariTo.Utils.ADAccess.MyDistinguishedName,this.ServiceName);
                    WriteKey(SERVICE, service);
                }
                                                    
                return (DirectoryEntry)service; 
            } 
        }

        public List<string> SerialNumbers
        {
            get
            {                               
                object retList = ReadKey(SERIAL_NUMBERS);
                if (retList == null)
                {
                    retList = Utils.ADAccess.GetAlbeNixSerialNumbers(this.GetService.Path);
                    WriteKey(SERIAL_NUMBERS, retList);
                }

                return (List<string>)retList;
            }
        }

        public ADClass(string service,string serviceName, string serial)
        {
            this.SERVICE = service;
            this.ServiceName = serviceName;
            this.SERIAL_NUMBERS = serial;
        }

        public ADClass(string service,string serviceName, string serial,TimeSpan ts)
            : this(service,serviceName,serial)
        {
            // Assigns the static cache, so every instance now uses a new list whose entries expire
            // after ts, and previously cached values are dropped.
            _BuffList = new BufferedList(ts);
        }

        /// <summary>
        /// Check periodically if the service entry has been modified
        /// </summary>
        public void Init()
        {
            try
            {
                // Only the first successful Init creates a monitor; later calls do nothing.
                if (adMonitor_Service == null)
                {
                    adMonitor_Service = new ADObjectMonitor(this.GetService);
                    adMonitor_Service.ObjectChanged += new EventHandler(adMonitor_BDAVService_ObjectChanged);
                }
            }
            catch (Exception err)
            {
                adMonitor_Service = null;
                throw err;
            }
        }


        public object ReadKey(string keyName)
        {
            return _BuffList.Read(keyName);
        }

        public void WriteKey(string keyName, object value)
        {
            // MethodImplOptions.Synchronized methods on BufferedList lock on the list object
            // itself, so this lock takes the same monitor as its Read and Write.
            lock (_BuffList)
            {
                _BuffList.Write(keyName, value);
            }
        }

        private static BufferedList _BuffList = new BufferedList();

        private static void adMonitor_BDAVService_ObjectChanged(object sender, EventArgs e)
        {
            _BuffList.RemoveAll();
            if (ReloadConfiguration != null)
            {
                ReloadConfiguration(null, new EventArgs());
            }
        }
    }
}
