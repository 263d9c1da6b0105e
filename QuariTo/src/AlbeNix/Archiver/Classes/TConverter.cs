/*
 * Converts values between types through the component-model TypeConverter for the target type,
 * skipping conversion when the value already has exactly that type.
 */
using System;
using System.ComponentModel;

namespace QuariTo.AlbeNix.Archiver.Classes
{
    public static class TConverter
    {
        public static T ChangeType<T>(object value)
        {
            // Only an exact runtime type match is returned as is; a null value throws here.
            if (typeof(T) == value.GetType())
            {
                return (T)value;
            }

            return (T)ChangeType(typeof(T), value);
        }

        public static object ChangeType(System.Type t, object value)
        {
            TypeConverter tc = TypeDescriptor.GetConverter(t);
            return tc.ConvertFrom(value);
        }

        public static void RegisterTypeConverter<T, TC>() where TC : TypeConverter
        {
            System.Type t = typeof(T);

            // Attaches the converter at runtime, so later GetConverter calls for T, including
            // those in ChangeType, return TC.
            TypeDescriptor.AddAttributes(t, new Attribute[] { new TypeConverterAttribute(typeof(TC)) });
        }

        public static T ChangeType<S, T>(S source)
        {
            return ChangeType<T>(source);
        }
    }
}
