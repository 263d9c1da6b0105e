/*
 * An exception that carries an AgentPath string alongside the standard message and optional inner
 * exception; every constructor takes the path as its first argument and stores it.
 */
using System;

namespace QuariTo.AlbeNix.Archiver.Classes.Exceptions
{
    public class AgentLicenseInvalidException : Exception
    {
        #region Variables
        
        /// <summary>
        /// The empty default is always overwritten by a constructor, so AgentPath is null only when
        /// a caller passes null.
        /// </summary>
        private string agentpath = "";
        
        #endregion

        #region Properties
        
        public string AgentPath
        {
            get { return this.agentpath; }
            set { this.agentpath = value; }
        }
        
        #endregion


        public AgentLicenseInvalidException(string agentPath)
            : base()
        {
            this.agentpath = agentPath;
        }

        public AgentLicenseInvalidException(string agentPath, string message)
            : base(message)
        {
            this.agentpath = agentPath;
        }

        public AgentLicenseInvalidException(string agentPath, string message, Exception innerException)
            : base(message, innerException)
        {
            this.agentpath = agentPath;
        }
    }
}
