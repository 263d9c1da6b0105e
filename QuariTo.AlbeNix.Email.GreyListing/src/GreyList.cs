/*
 * Decides the greylisting verdict for a sender address, sender and recipient triplet, much as a
 * mail server would ask before accepting a message. The constructor loads the address groups once
 * into _groups, which is never refreshed afterwards. Add parses the address, picks the first group
 * that contains it, hashes the group id or the address with sender and recipient, and looks the
 * hash up. The verdict comes from comparing the current time with the stored blockUntil and
 * acceptUntil, and each branch runs one command that records the new state.
 */
using System;
using System.Collections.Generic;
using System.Net;

using QuariTo.AlbeNix.Email.GreyListing.Common;
using QuariTo.AlbeNix.Email.GreyListing.Commands;
using QuariTo.AlbeNix.Email.GreyListing.Storage;
using QuariTo.AlbeNix.Email.GreyListing.Common.Commands;
using System.Net.Sockets;

namespace QuariTo.AlbeNix.Email.GreyListing
{
    /// <summary>
    /// GreyList-Logic
    /// </summary>
    public class GreyList : MarshalByRefObject
    {
        #region private members
        /// <summary>
        /// Filled only by LoadGroups; if loading fails it stays empty, and every address is then
        /// hashed on its own.
        /// </summary>
        List<IPGroup> _groups;
        #endregion

        #region constructors
        public GreyList()
        {
            LoadGroups();
        }
        #endregion

        #region public members
        /// <summary>
        /// Add a triplet
        /// </summary>
        /// <param name="senderIP">the sender ip</param>
        /// <param name="sender">the sender</param>
        /// <param name="receipient">the receipient</param>
        /// <returns><see cref="GreylistResult"/></returns>
        public GreylistResult Add(string senderIP, string sender, string receipient)
        {
            DateTime date = DateTime.Now;
            int tripletHash = 0;
            long? groupId = null;
            IPAddress ipAddress;

            // Only an address that fails to parse reaches the Error result, because the time
            // checks below cover every possible date.
            if (IPAddress.TryParse(senderIP, out ipAddress))
            {
                // The first group in load order that claims the address wins.
                IPGroup group = SearchGroupsForIP(ipAddress.ToString());

                //check if the ipaddress belong to a group
                if (group != null)
                {
                    // Hashing the group id rather than the address lets all addresses of one group
                    // share a single triplet, and the group name is then stored in place of the
                    // address.
                    tripletHash = Data.GetHash(group.GroupID.ToString(), sender, receipient);
                    groupId = group.GroupID;
                    senderIP = group.Name;
                }
                else
                {
                    tripletHash = Data.GetHash(ipAddress.ToString(), sender, receipient);
                }

                GreyListingDataSet.TripletRow row = Data.FindTriplet(tripletHash);
                //not found -> new triplet
                if (row == null)
                {
                    // Illustration with assumed settings: first seen at 10:00 with blockUntil
                    // 10:05 and acceptUntil 14:00, a retry at 10:03 is blocked, one at 11:00 is
                    // accepted, and one at 15:00 starts over.
                    int ipV6 = (ipAddress.AddressFamily == AddressFamily.InterNetworkV6 ? 1 : 0);
                    DateTime blockUntil = date + Context.Configuration.BlockUntil;
                    DateTime acceptUntil = date + Context.Configuration.AcceptUntilShort;
                    AddTripletCommand command = new AddTripletCommand(tripletHash, ipV6, senderIP, groupId, sender, receipient, blockUntil, acceptUntil);
                    command.Execute();
                    return GreylistResult.NewTriplet;
                }

                //block
                if (date <= row.blockUntil)
                {
                    // Retries inside the block window only raise the stored block counter.
                    IncreaseBlockCounterCommand command = new IncreaseBlockCounterCommand(row.tripletHash);
                    command.Execute();
                    return GreylistResult.Block;
                }

                //short accepttime (between block- and accepttime)
                if (date > row.blockUntil && date <= row.acceptUntil)
                {
                    // An accepted retry extends acceptance by the long period, counted from now.
                    UpdateAcceptUntilCommand command = new UpdateAcceptUntilCommand(row.tripletHash, date + Context.Configuration.AcceptUntilLong);
                    command.Execute();
                    return GreylistResult.Accept;
                }

                //after accepttime -> reset block- and accepttime (triplet expired)
                if (date > row.acceptUntil)
                {
                    // An expired triplet restarts as if new: counter back to one and both windows
                    // recomputed from now before the row is written back.
                    row.blockCount = 1;
                    row.blockUntil = date + Context.Configuration.BlockUntil;
                    row.acceptUntil = date + Context.Configuration.AcceptUntilShort;
                    UpdateTripletCommand command = new UpdateTripletCommand(row);
                    command.Execute();
                    return GreylistResult.NewTriplet;
                }
            }

            //error
            return GreylistResult.Error;
        }
        #endregion

        #region private methods
        /// <summary>
        /// Errors are logged and swallowed, so groups added before the failure stay and the rest
        /// are missing.
        /// </summary>
        private void LoadGroups()
        {
            Logger.Log.Info("Loading IPGrups...");
            _groups = new List<IPGroup>();

            try
            {
                using (GreyListingDataSet.IPGroupDataTable groups = Data.GetGroups())
                {
                    foreach (GreyListingDataSet.IPGroupRow ipGroup in groups)
                        _groups.Add(new IPGroup(ipGroup.groupId));
                }
            }
            catch (Exception ex)
            {
                Logger.Log.Error("DB Error. Failed to load IPGroup data!", ex);
            }
        }

        private IPGroup SearchGroupsForIP(string ip)
        {
            foreach (IPGroup group in _groups)
                if (group.BelongsToGroup(ip))
                    return group;

            return null;
        }
        #endregion
    }
}
