using System;
using System.Collections.Generic;

using QuariTo.AlbeNix.Email.GreyListing.Common;
using QuariTo.AlbeNix.Email.GreyListing.Storage;
using QuariTo.AlbeNix.Email.GreyListing.Commands;

namespace QuariTo.AlbeNix.Email.GreyListing
{
    /// <summary>
    /// Group manager
    /// </summary>
    public class GroupManager : MarshalByRefObject, IEnumerable<Group>
    {
        /// <summary>
        /// Façade over group storage; remoting clients call it by reference on the server.
        /// </summary>
        public GroupManager() { }

        #region IEnumerable<Group> Members

        /// <summary>
        /// Returns a <see cref="IEnumerator{Group}"/>
        /// </summary>
        /// <returns><see cref="GroupEnumerator"/></returns>
        public IEnumerator<Group> GetEnumerator()
        {
            // Each call returns a fresh enumerator, so callers never share a position.
            return new GroupEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        /// <summary>
        /// Adds a group
        /// </summary>
        /// <param name="type">group type</param>
        /// <param name="name">name of the group</param>
        /// <param name="description">the description</param>
        /// <param name="createdBy">the name of the creater</param>
        /// <param name="dynamicUpdate"><code>true</code> if dynamic else <code>false</code></param>
        /// <param name="updateType">the update type</param>
        /// <param name="updateDomain">the update domain or null</param>
        /// <returns><code>true</code> if success else <code>false</code></returns>
        public bool AddGroup(long type, string name, string description, string createdBy, long dynamicUpdate, long updateType, string updateDomain)
        {
            try
            {
                // Storage exceptions are logged and reported as false, so false covers both a
                // failure and a false result from storage.
                return Data.AddGroup(type, name, description, createdBy, dynamicUpdate, updateType, updateDomain);
            }
            catch (Exception ex)
            {
                Logger.Log.Error("Error adding group!", ex);
                return false;
            }
        }

        /// <summary>
        /// Updates a group
        /// </summary>
        /// <param name="groupId">the id of the group which should be updated</param>
        /// <param name="type">the new type</param>
        /// <param name="name">the new name</param>
        /// <param name="description">the new description</param>
        /// <param name="dynamicUpdate"><code>true</code> if dynamic else <code>false</code></param>
        /// <param name="updateType">the new update type</param>
        /// <param name="updateDomain">the new update domain or null</param>
        /// <returns><code>true</code> on success else <code>false</code></returns>
        public bool UpdateGroup(long groupId, long type, string name, string description, long dynamicUpdate, long updateType, string updateDomain)
        {
            try
            {
                // Changes are not reflected in a GreyList that already exists, because it loads
                // its groups only in its constructor.
                return Data.UpdateGroup(groupId, type, name, description, dynamicUpdate, updateType, updateDomain);
            }
            catch (Exception ex)
            {
                Logger.Log.Error("Error updating group!", ex);
                return false;
            }
        }

        /// <summary>
        /// Removes a group from the database
        /// </summary>
        /// <param name="groupId">the id of the group which should be removed</param>
        /// <returns><code>true</code> on success else <code>false</code></returns>
        public bool DeleteGroup(long groupId)
        {
            try
            {
                // Existing GreyList instances keep the deleted group until they are recreated.
                return Data.DeleteGroup(groupId);
            }
            catch (Exception ex)
            {
                Logger.Log.Error("Error deleting group!", ex);
                return false;
            }
        }
    }
}
