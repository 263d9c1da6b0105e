/*
 * Builds and caches, in static fields shared by every caller, a list of directory entries for
 * archivers whose liveness matches a requested flag. The shorter overloads fill in defaults and
 * all lead to the five-argument version. That version first reads the archiver paths stored on the
 * agent's directory object. If that yields no match, it falls back to a directory-wide search by
 * object class.
 */
using System;
using System.DirectoryServices;
using System.Collections.Generic;

using QuariTo.Utils;
using QuariTo.AlbeNix.Archiver;

namespace AlbeNix.Archiver.Common.Business
{
    public static class ADAccess2
    {
        /// <summary>
        /// Default wait passed to IsAlive by the overloads that take no msToWait.
        /// </summary>
        public const int MS_TO_WAIT = 1000;
        /// <summary>
        /// Cached result; it stays null until the first call, which therefore always builds the
        /// list.
        /// </summary>
        private static List<DirectoryEntry> _SelectedCustomArchivers = null;
        static DateTime _SelectedCustomArchiversTimestamp;
        /// <summary>
        /// Agent path and flag the cache was built with; a call that differs in either one rebuilds
        /// the list.
        /// </summary>
        private static string _SelectedCustomArchiversPath = null;
        private static bool _SelectedCustomArchiversOnline;

        public static List<DirectoryEntry> SelectedCustomArchivers(string adAgentPath)
        {
            // Defaults chain to verifyIfOnline true, retryIfNullCount false and MS_TO_WAIT as the
            // wait.
            return SelectedCustomArchivers(adAgentPath, true);
        }
        public static List<DirectoryEntry> SelectedCustomArchivers(string adAgentPath, bool verifyIfOnline)
        {
            return SelectedCustomArchivers(adAgentPath, verifyIfOnline, false);
        }
        public static List<DirectoryEntry> SelectedCustomArchivers(string adAgentPath, bool verifyIfOnline, int msToWait)
        {
            return SelectedCustomArchivers(adAgentPath, verifyIfOnline, false,msToWait);
        }
        public static List<DirectoryEntry> SelectedCustomArchivers(string adAgentPath, bool verifyIfOnline, bool retryIfNullCount)
        {
            return SelectedCustomArchivers(adAgentPath, verifyIfOnline, retryIfNullCount, MS_TO_WAIT);
        }
        public static List<DirectoryEntry> SelectedCustomArchivers(string adAgentPath, bool verifyIfOnline, bool retryIfNullCount, int msToWait)
        {
            // The cache is rebuilt when the timestamp has expired, when nothing has been cached
            // yet, when the agent path or online flag differs from those of the cached list, or
            // when the cached list is empty and retryIfNullCount is set. Otherwise the
            // same list instance is returned to every caller.
            if (ADAccess.isExpired(ref _SelectedCustomArchiversTimestamp) ||
                _SelectedCustomArchivers == null ||
                _SelectedCustomArchiversPath != adAgentPath ||
                _SelectedCustomArchiversOnline != verifyIfOnline ||
                (_SelectedCustomArchivers.Count == 0 && retryIfNullCount != false))
            {
                // A fresh list replaces the old one, so a list already handed to a caller keeps
                // its former contents.
                _SelectedCustomArchivers = new List<DirectoryEntry>();
                _SelectedCustomArchiversPath = adAgentPath;
                _SelectedCustomArchiversOnline = verifyIfOnline;
                DirectoryEntry d = new DirectoryEntry(ADAccess.FormatPath(adAgentPath));
                if (d != null &&
                    d.Properties.Contains(QuariTo.AlbeNix.Archiver.Constants.adArchiversAttribute))
                {
                    foreach (string agentPath in d.Properties[QuariTo.AlbeNix.Archiver.Constants.adArchiversAttribute])
                    {
                        DirectoryEntry de = new DirectoryEntry(ADAccess.FormatPath(agentPath));
                        ArchiverClass ss = new ArchiverClass(de, null);
                        // An entry is kept when IsAlive equals verifyIfOnline, so with
                        // verifyIfOnline false only archivers reporting not alive are collected.
                        if (ss.IsAlive(msToWait) == verifyIfOnline)
                        {
                            _SelectedCustomArchivers.Add(de);
                        }
                    }
                }
                // Runs when the agent has no archivers attribute or none of its listed archivers
                // matched; every archiver found by object class is then tested the same way.
                if (_SelectedCustomArchivers.Count == 0)
                {
                    List<DirectoryEntry> l = ADAccess.Find(String.Format("(objectClass={0})", QuariTo.AlbeNix.Archiver.Constants.adArchiverObjectClass));
                    foreach (DirectoryEntry de1 in l)
                    {
                        ArchiverClass ss = new ArchiverClass(de1, null);
                        if (ss.IsAlive(msToWait) == verifyIfOnline)
                        {
                            _SelectedCustomArchivers.Add(de1);
                        }
                    }
                }
            }
            // Callers share this instance, so a change one caller makes is seen by later callers
            // until the next rebuild.
            return _SelectedCustomArchivers;
        }
    }
}
