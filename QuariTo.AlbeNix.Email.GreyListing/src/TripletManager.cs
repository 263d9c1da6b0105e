/*
 * Gives access to the stored triplets by enumeration and purges the expired ones. Deriving from
 * MarshalByRefObject lets callers in another application domain use it through a proxy.
 */
using System;
using System.Collections.Generic;

using QuariTo.AlbeNix.Email.GreyListing.Common;
using QuariTo.AlbeNix.Email.GreyListing.Common.Commands;
using QuariTo.AlbeNix.Email.GreyListing.Commands;

namespace QuariTo.AlbeNix.Email.GreyListing
{
    /// <summary>
    /// Triplet manager
    /// </summary>
    public class TripletManager : MarshalByRefObject, IEnumerable<Triplet>
    {
        public TripletManager() { }

        #region IEnumerable<Triplet> Members

        /// <summary>
        /// Returns a <see cref="IEnumerator{Triplet}"/>
        /// </summary>
        /// <returns><see cref="TripletEnumerator"/></returns>
        public IEnumerator<Triplet> GetEnumerator()
        {
            // Each call returns a new enumerator, so enumerations do not share position.
            return new TripletEnumerator();
        }

        #endregion

        #region IEnumerable Members

        /// <summary>
        /// Forwards to the generic enumerator for non-generic callers.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        /// <summary>
        /// Removes triplets outside the expiration time
        /// </summary>
        public void RemoveExpiredTriplets()
        {
            // Any exception from the purge is logged and swallowed, so the caller gets no sign
            // that it failed.
            try
            {
                RemoveExpiredTripletsCommand command = new RemoveExpiredTripletsCommand();
                command.Execute();
            }
            catch (Exception ex)
            {
                Logger.Log.Error(ex);
            }
        }
    }
}
