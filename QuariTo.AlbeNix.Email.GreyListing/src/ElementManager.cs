using System;
using System.Collections.Generic;
using QuariTo.AlbeNix.Email.GreyListing.Common;
using QuariTo.AlbeNix.Email.GreyListing.Storage;
using QuariTo.AlbeNix.Email.GreyListing.Commands;

namespace QuariTo.AlbeNix.Email.GreyListing
{
    /// <summary>
    /// Element manager
    /// </summary>
    public class ElementManager : MarshalByRefObject, IEnumerable<Element>
    {
        /// <summary>
        /// Façade over the storage layer for group entries; it derives from MarshalByRefObject so
        /// remoting clients call it by reference and every call runs on the server.
        /// </summary>
        public ElementManager() { }

        #region IEnumerable<Element> Members

        /// <summary>
        /// Returns a <see cref="IEnumerator{Element}"/>
        /// </summary>
        /// <returns><see cref="ElementEnumerator"/></returns>
        public IEnumerator<Element> GetEnumerator()
        {
            // Each call returns a fresh enumerator, so concurrent callers never share a position.
            return new ElementEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        /// <summary>
        /// Adds an Element to the database
        /// </summary>
        /// <param name="ipGroup">the id of the group</param>
        /// <param name="type">the type</param>
        /// <param name="net">the IP-address of the net</param>
        /// <param name="mask">the mask</param>
        /// <param name="dynamicUpdate"><code>true</code> if dynamic else <code>false</code></param>
        /// <returns><code>true</code> on success else <code>false</code></returns>
        public bool AddElement(long ipGroup, long type, string net, string mask, long dynamicUpdate)
        {
            bool result = false;
            try
            {
               // Any exception from storage is logged and turned into false, so a remoting caller
               // never sees the exception itself.
               result = Data.AddGroupElement(ipGroup, type, net, mask, dynamicUpdate);
            }
            catch (Exception ex)
            {
                Logger.Log.Error("Error adding element!", ex);
            }

            // False can mean either a storage failure or a false result from the storage call; the
            // log tells them apart.
            return result;
        }

        /// <summary>
        /// Updates an element in the database
        /// </summary>
        /// <param name="ipId">the id of the element which should be updated</param>
        /// <param name="type">the new type</param>
        /// <param name="net">the new net</param>
        /// <param name="mask">the new mask</param>
        /// <param name="dynamicUpdate"><code>true</code> if dynamic else <code>false</code></param>
        /// <returns><code>true</code> on success else <code>false</code></returns>
        public bool UpdateElement(long ipId, long type, string net, string mask, long dynamicUpdate)
        {
            bool result = false;
            try
            {
                // Failures are logged and reported as false, just as in AddElement.
                result = Data.UpdateGroupElement(ipId, type, net, mask, dynamicUpdate);
            }
            catch (Exception ex)
            {
                Logger.Log.Error("Error updating element!", ex);
            }

            return result;
        }

        /// <summary>
        /// Removes an element from the database
        /// </summary>
        /// <param name="ipId">the id of the element which should be removed</param>
        /// <returns><code>true</code> on success else <code>false</code></returns>
        public bool DeleteElement(long ipId)
        {
            bool result = false;
            try
            {
                // Failures are logged and reported as false, just as in AddElement.
                result = Data.DeleteGroupElement(ipId);
            }
            catch (Exception ex)
            {
                Logger.Log.Error("Error deleting element!", ex);
            }

            return result;
        }
    }
}
