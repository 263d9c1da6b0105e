/*
 * Two attributes that tag code with enum values: LocationClassAttribute marks a class or struct
 * with a ProjectEnum and a ClassEnum, and LocationMethodAttribute marks a constructor, method,
 * property or field with a ProcedureEnum. Every value is None unless given.
 */
using System;

namespace QuariTo.AlbeNix.Archiver.Classes.Attributes
{
    /// <summary>
    /// AllowMultiple is left at its default of false, so a type can carry at most one of these.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
    public class LocationClassAttribute : Attribute    
    {
        #region Variables

        private ProjectEnum project = ProjectEnum.None;
        
	    private ClassEnum className = ClassEnum.None;
        
        #endregion

        #region Properties
        
        public ProjectEnum Project
        {
            get { return this.project; }
            set { this.project = value; }
        }

        public ClassEnum ClassName
        {
            get { return this.className; }
            set { this.className = value; }
        }

        #endregion

        #region Constructors
        
        /// <summary>
        /// Leaves Project and ClassName at None unless they are set as named arguments.
        /// </summary>
        public LocationClassAttribute()
        {
        }

        public LocationClassAttribute(ProjectEnum _project, ClassEnum _className)
        {
            this.project = _project;
            this.className = _className;
        }
        #endregion
    }

    /// <summary>
    /// Also single-use per member, as AllowMultiple is not set.
    /// </summary>
    [AttributeUsage(AttributeTargets.Constructor|AttributeTargets.Method|AttributeTargets.Property | AttributeTargets.Field)]
    public class LocationMethodAttribute : Attribute
    {
        #region Variables

        private ProcedureEnum procedureName = ProcedureEnum.None;

        #endregion

        #region Properties

        public ProcedureEnum ProcedureName
        {
            get { return this.procedureName; }
            set { this.procedureName = value; }
        }

        #endregion

        #region Constructors

        public LocationMethodAttribute()
        {
        }

        public LocationMethodAttribute(ProcedureEnum _procedureName)
        {
            this.procedureName = _procedureName;
        }
        #endregion
    }
}
