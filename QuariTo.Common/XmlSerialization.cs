using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace QuariTo.Common
{
    public static class XmlSerializationUtils
    {
        /// <summary>
        /// Fills obj from the child elements of the reader's current element, each named after a
        /// public property or field: simple values from the element text (XmlConvert or
        /// ToString forms), other classes through XmlSerializer (the element itself or its one
        /// child element). An element named after a class that fits the item type of a list
        /// property is added to that list. Unknown elements are skipped; the reader ends after
        /// the element.
        /// </summary>
        public static void PopulateObject(XmlReader reader, object obj)
        {
            if (reader.MoveToContent() != XmlNodeType.Element) return;
            if (reader.IsEmptyElement)
            {
                reader.Read();
                return;
            }
            reader.ReadStartElement();
            Type type = obj.GetType();
            while (reader.MoveToContent() == XmlNodeType.Element)
            {
                string name = reader.LocalName;
                MemberInfo member = FindMember(type, name);
                Type memberType = member is PropertyInfo ? ((PropertyInfo)member).PropertyType : member is FieldInfo ? ((FieldInfo)member).FieldType : null;
                if (memberType != null && IsSimple(memberType))
                    SetValue(member, obj, ConvertSimple(reader.ReadElementContentAsString(), memberType));
                else if (memberType != null)
                    SetValue(member, obj, ReadComplex((XElement)XNode.ReadFrom(reader), memberType));
                else if (!AddToList(type, obj, reader))
                    reader.Skip();
            }
            reader.ReadEndElement();
        }

        private static MemberInfo FindMember(Type type, string name)
        {
            foreach (BindingFlags ci in new BindingFlags[] { BindingFlags.Default, BindingFlags.IgnoreCase })
            {
                PropertyInfo pi = type.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | ci);
                if (pi != null && pi.GetSetMethod(true) != null && pi.GetIndexParameters().Length == 0) return pi;
                FieldInfo fi = type.GetField(name, BindingFlags.Public | BindingFlags.Instance | ci);
                if (fi != null && !fi.IsInitOnly) return fi;
            }
            return null;
        }

        private static void SetValue(MemberInfo member, object obj, object value)
        {
            if (member is PropertyInfo) ((PropertyInfo)member).SetValue(obj, value, null);
            else ((FieldInfo)member).SetValue(obj, value);
        }

        private static bool IsSimple(Type t)
        {
            t = Nullable.GetUnderlyingType(t) ?? t;
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal) || t == typeof(DateTime)
                || t == typeof(TimeSpan) || t == typeof(Guid) || t == typeof(byte[]);
        }

        private static object ConvertSimple(string s, Type t)
        {
            Type u = Nullable.GetUnderlyingType(t);
            if (u != null)
            {
                if (s.Length == 0) return null;
                t = u;
            }
            if (t == typeof(string)) return s;
            s = s.Trim();
            if (t.IsEnum) return Enum.Parse(t, s, true);
            if (t == typeof(bool)) return s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase);
            if (t == typeof(DateTime))
            {
                DateTime d;
                if (DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out d)) return d;
                return DateTime.Parse(s, CultureInfo.CurrentCulture);
            }
            if (t == typeof(TimeSpan))
            {
                TimeSpan ts;
                return TimeSpan.TryParse(s, CultureInfo.InvariantCulture, out ts) ? ts : XmlConvert.ToTimeSpan(s);
            }
            if (t == typeof(Guid)) return new Guid(s);
            if (t == typeof(byte[])) return Convert.FromBase64String(s);
            if (t == typeof(char)) return s.Length > 0 ? s[0] : '\0';
            return Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
        }

        private static object ReadComplex(XElement element, Type type)
        {
            if (element.Attribute(XName.Get("nil", "http://www.w3.org/2001/XMLSchema-instance")) != null && !element.HasElements) return null;
            XmlSerializer inner = new XmlSerializer(type);
            XElement child = null;
            foreach (XElement c in element.Elements())
            {
                if (child != null) { child = null; break; }
                child = c;
            }
            if (child != null)
            {
                using (XmlReader r = child.CreateReader())
                    if (inner.CanDeserialize(r)) return inner.Deserialize(r);
            }
            using (XmlReader r = element.CreateReader())
                return new XmlSerializer(type, new XmlRootAttribute(element.Name.LocalName)).Deserialize(r);
        }

        private static bool AddToList(Type type, object obj, XmlReader reader)
        {
            string name = reader.LocalName;
            foreach (PropertyInfo pi in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (pi.GetIndexParameters().Length > 0 || !typeof(IList).IsAssignableFrom(pi.PropertyType) || !pi.PropertyType.IsGenericType) continue;
                Type itemType = pi.PropertyType.GetGenericArguments()[0];
                Type concrete = XMLSerialize.FindConcreteType(itemType, name, type.Assembly);
                if (concrete == null) continue;
                IList list = pi.GetValue(obj, null) as IList;
                if (list == null) continue;
                list.Add(new XmlSerializer(concrete).Deserialize(reader));
                return true;
            }
            return false;
        }
    }

    /// <summary>XmlSerializer forms of objects: documents and UTF-8 buffers.</summary>
    public static class XMLSerialize
    {
        public static XmlDocument ToDocument(object obj)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(System.Text.Encoding.UTF8.GetString(ToBuffer(obj.GetType(), obj)).TrimStart('\uFEFF'));
            return doc;
        }

        /// <summary>
        /// Reads a document written by ToDocument. For an interface or abstract type, the class is
        /// the one named by the root element that implements it.
        /// </summary>
        public static object FromDocument(Type type, XmlDocument doc)
        {
            Type concrete = type;
            if (type.IsInterface || type.IsAbstract)
                concrete = FindConcreteType(type, doc.DocumentElement.LocalName, type.Assembly);
            if (concrete == null) throw new InvalidOperationException(string.Format("No class {0} implements {1}", doc.DocumentElement.LocalName, type));
            using (XmlNodeReader r = new XmlNodeReader(doc))
                return new XmlSerializer(concrete).Deserialize(r);
        }

        public static byte[] ToBuffer(Type type, object obj)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                new XmlSerializer(type).Serialize(ms, obj);
                return ms.ToArray();
            }
        }

        public static object ToObject(Type type, byte[] buffer)
        {
            using (MemoryStream ms = new MemoryStream(buffer))
                return new XmlSerializer(type).Deserialize(ms);
        }

        /// <summary>
        /// A public class named name that is assignable to baseType, looked for in baseType's
        /// assembly, the given one and those loaded.
        /// </summary>
        internal static Type FindConcreteType(Type baseType, string name, Assembly hint)
        {
            if (!baseType.IsInterface && !baseType.IsAbstract && baseType.Name == name) return baseType;
            foreach (Assembly a in new Assembly[] { baseType.Assembly, hint })
            {
                Type t = FindIn(a, baseType, name);
                if (t != null) return t;
            }
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type t = FindIn(a, baseType, name);
                if (t != null) return t;
            }
            return null;
        }

        private static Type FindIn(Assembly a, Type baseType, string name)
        {
            Type[] types;
            try { types = a.GetTypes(); }
            catch (ReflectionTypeLoadException e) { types = e.Types; }
            foreach (Type t in types)
                if (t != null && t.Name == name && !t.IsAbstract && baseType.IsAssignableFrom(t)) return t;
            return null;
        }
    }

    /// <summary>
    /// Sets the properties of a settings object from a .config file's applicationSettings /
    /// userSettings entries (&lt;setting name="X"&gt;&lt;value&gt;...&lt;/value&gt;&lt;/setting&gt;).
    /// A missing file leaves the object as it is.
    /// </summary>
    public static class SettingLoader
    {
        public static void Load(string configFile, Type type, object target)
        {
            if (!File.Exists(configFile)) return;
            XmlDocument doc = new XmlDocument();
            doc.Load(configFile);
            foreach (XmlElement setting in doc.SelectNodes("/configuration/applicationSettings/*/setting | /configuration/userSettings/*/setting"))
            {
                PropertyInfo pi = type.GetProperty(setting.GetAttribute("name"), BindingFlags.Public | BindingFlags.Instance);
                XmlElement value = setting["value"];
                if (pi == null || pi.GetSetMethod() == null || value == null) continue;
                object v;
                if (setting.GetAttribute("serializeAs") == "Xml")
                {
                    XmlElement inner = null;
                    foreach (XmlNode n in value.ChildNodes) if (n is XmlElement) { inner = (XmlElement)n; break; }
                    if (inner == null) continue;
                    using (XmlNodeReader r = new XmlNodeReader(inner))
                        v = new XmlSerializer(pi.PropertyType).Deserialize(r);
                }
                else if (pi.PropertyType == typeof(string))
                    v = value.InnerText;
                else if (pi.PropertyType.IsEnum)
                    v = Enum.Parse(pi.PropertyType, value.InnerText.Trim(), true);
                else
                    v = TypeDescriptor.GetConverter(pi.PropertyType).ConvertFromInvariantString(value.InnerText.Trim());
                pi.SetValue(target, v, null);
            }
        }
    }
}
