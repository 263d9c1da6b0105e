/*
 * Marks an interface with a single string value and looks that value up through reflection.
 * GetAttribute checks the given type first, then the interfaces it implements, and returns the
 * first match or null.
 */
using System;

namespace QuariTo.AlbeNix.Email.Engine
{
    [AttributeUsage(AttributeTargets.Interface, Inherited = false, AllowMultiple = false)]
    public sealed class ComProgIdAttribute : Attribute
    {
        private String _value;

        /// <summary>
        /// Inherited lookup is off, so only attributes declared directly on a type are found. The
        /// interface loop stops at the first interface that carries one, in the order GetInterfaces
        /// returns them.
        /// </summary>
        public static ComProgIdAttribute GetAttribute(Type interfaceType)
        {
            if (interfaceType == null) throw new ArgumentNullException("interfaceType");

            Type attributeType = typeof(ComProgIdAttribute);
            Object[] attributes = interfaceType.GetCustomAttributes(attributeType, false);
                
            if (attributes == null || attributes.Length == 0)
            {
                foreach (Type type in interfaceType.GetInterfaces())
                {
                     interfaceType = type;
                     attributes = interfaceType.GetCustomAttributes(attributeType, false);
                    if (attributes != null && attributes.Length > 0) break;
                }
            }

            if (attributes == null || attributes.Length == 0) return null;
            return (ComProgIdAttribute)attributes[0];
        }

        public ComProgIdAttribute(String value)
        {
            _value = value;
        }

        public String Value
        {
            get { return _value; }
        }
    }
}
