/*
 * Holds the data for one item: an installation reference that is fixed at construction, an
 * arbitrary object, a dictionary of named extra objects that is created on first read, created and
 * last-modified user modification records, an information string and a preset string. Every value
 * except the installation can be replaced through its property.
 */
using System;
using System.Collections.Generic;
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
    public class ItemDataList
    {
        private IAlbeNixEmailInstallation _installation;
        private Object _obj;
        private Dictionary<String, Object> _additionalObj;
        private IUserModification _created;
        private IUserModification _lastModified;
        private String _additionalInfo;
        private String _preset;

        /// <summary>
        /// Starts every value except the installation as null, but sets the information string to
        /// "" so readers get an empty string, not null.
        /// </summary>
        public ItemDataList(IAlbeNixEmailInstallation installation)
        {
            _installation = installation;
            _obj = null;
            _additionalObj = null;
            _created = null;
            _lastModified = null;
            _additionalInfo = "";
            _preset = null;
        }

        /// <summary>
        /// A null additionalInfo becomes "". Every other null argument is kept as it is, and a null
        /// additionalObj is replaced later by the AdditionalObjects getter.
        /// </summary>
        public ItemDataList(IAlbeNixEmailInstallation installation, Object obj, Dictionary<String, Object> additionalObj, IUserModification created, IUserModification lastModified, String additionalInfo, String preset)
        {
            _installation = installation;
            _obj = obj;
            _additionalObj = additionalObj;
            _created = created;
            _lastModified = lastModified;
            _additionalInfo = additionalInfo ?? "";
            _preset = preset;            
        }

        public IAlbeNixEmailInstallation Installation
        {
            get
            {
                return _installation;
            }
        }

        public Object Object
        {
            get
            {
                return _obj;
            }
            set
            {
                _obj = value;
            }
        }

        /// <summary>
        /// A read never returns null. A null field is replaced by a new empty dictionary that is
        /// stored, so entries added through the returned instance are kept. Assigning null only
        /// brings back creation on the next read.
        /// </summary>
        public Dictionary<String, Object> AdditionalObjects
        {
            get
            {
                if (_additionalObj == null)
                {
                    _additionalObj = new Dictionary<String, Object>();
                }

                return _additionalObj;
            }
            set
            {
                _additionalObj = value;
            }
        }
        
        public IUserModification Created
        {
            get
            {
                return _created;
            }
            set
            {
                _created = value;
            }
        }

        public IUserModification LastModified
        {
            get
            {
                return _lastModified;
            }
            set
            {
                _lastModified = value;
            }
        }

        public String AdditionalInformation
        {
            get
            {
                return _additionalInfo;
            }
            // Unlike the constructors, the setter keeps null, so after assigning null the getter
            // returns null.
            set
            {
                _additionalInfo = value;
            }
        }

        public String Preset
        {
            get
            {
                return _preset;
            }
            set
            {
                _preset = value;
            }
        }
    }
}
