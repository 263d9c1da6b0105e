/*
 * Pools ESENT sessions on one instance and database file. Each session is a key in an ordered
 * dictionary whose value marks it in use. GetSession hands out the first free session in creation
 * order, or creates one, and ReturnSession frees it again. Dispose disposes every session, then
 * closes the instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Isam.Esent.Interop;
using QuariTo.Data.Common;
using System.Collections.Specialized;

namespace QuariTo.Data
{
    public class DataSessionManager : IDataSessionManager
    {
        // instance
        private Instance _instance;
        public Instance Instance { get { return _instance; } }

        // database filename
        private string _databaseFilename;

        // session pool
        private OrderedDictionary _sessions;

        public DataSessionManager(Instance instance, string databaseFilename)
        {
            _instance = instance;
            _databaseFilename = databaseFilename;

            _sessions = new OrderedDictionary();
        }

        public void Dispose()
        {
            foreach (IDataSession session in _sessions.Keys.Cast<IDataSession>().ToList()) session.Dispose();
            _sessions.Clear();

            _instance.Close();
            _instance.Dispose();
        }

        public IDataSession GetSession()
        {
            lock (_sessions)
            {
                foreach (IDataSession session in _sessions.Keys)
                {
                    if (!(bool)_sessions[session])
                    {
                        _sessions[session] = true;
                        return session;
                    }
                }
                var newSession = new DataSession(this, _databaseFilename);
                _sessions.Add(newSession, true);
                return newSession;
            }
        }

        /// <summary>
        /// Sessions this manager did not create are ignored, so the pool never grows here.
        /// </summary>
        public void ReturnSession(IDataSession session)
        {
            // check if this is legitimate session
            lock (_sessions)
            {
                if (_sessions.Contains(session)) _sessions[session] = false;
            }
        }

    }
}
