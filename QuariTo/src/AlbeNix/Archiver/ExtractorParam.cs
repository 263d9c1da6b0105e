/*
 * A serializable description of one extractor parameter, holding its name, description,
 * System.Type and a read-only flag, all settable through properties.
 */
using System;

namespace QuariTo.AlbeNix.Archiver
{
    /// <summary>
    /// for use with dynamic dropdown for extractor generic params
    /// </summary>
    [Serializable()]
    public class ExtractorParam
    {
        #region Variable
        
        private string name = "";

        private string description = "";

        private Type type = typeof(object);

        /// <summary>
        /// A parameter made with the parameterless constructor is read-only, with empty strings and
        /// typeof(object), until its properties are set.
        /// </summary>
        private bool readOnly = true;
        
        #endregion

        #region Properties
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        public string Description
        {
            get { return this.description; }
            set { this.description = value; }
        }

        public Type Type
        {
            get { return this.type; }
            set { this.type = value; }
        }

        public bool ReadOnly
        {
            get { return this.readOnly; }
            set { this.readOnly = value; }
        }
        #endregion

        #region Constructors

        public ExtractorParam ()
        {
        }

        /// <summary>
        /// Arguments map in order to Name, Description, Type and ReadOnly; a null type argument is
        /// stored as null, replacing the typeof(object) default.
        /// </summary>
        public ExtractorParam (string extractorName, string extractorDescription, Type extractorType, bool extractorReadOnly)
        {
            this.name = extractorName;
            this.description = extractorDescription;
            this.type = extractorType;
            this.readOnly = extractorReadOnly;
        }

        #endregion
    }
}
