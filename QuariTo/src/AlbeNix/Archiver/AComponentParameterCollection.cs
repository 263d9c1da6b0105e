/*
 * A serializable list of IComponentParameter whose Warn and AddAll defaults do nothing, leaving
 * real behaviour to subclasses that override them.
 */
using System;
using System.Collections.Generic;

namespace QuariTo.AlbeNix.Archiver
{
    [Serializable]
    public class AComponentParameterCollection : List<IComponentParameter>
    {
        public AComponentParameterCollection() : base()
        {
        }

        public virtual bool Warn(string language, out string warningMessage)
        {
            // No warning by default: an empty message and a true result.
            warningMessage = "";
            return true;
        }

        public virtual void AddAll()
        {
        }
    }
}
