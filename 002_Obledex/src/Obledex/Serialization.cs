/*
 * Converts objects to and from XML strings, XML files, byte arrays and binary files. Each
 * Serialize method picks its serializer from the object's runtime type, while each Deserialize
 * method reads as T and returns default(T) whenever reading or casting throws. Binary reads hand
 * every type name found in the data to ExpectedTypesBinder, which admits only types tied to T's
 * assemblies plus a fixed set of core types. The class keeps no state between calls.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace Obledex
{
    public static class Serialization
    {
        #region XML Serialization
        public static string SerializeXML(object o)
        {
            // Using the runtime type rather than the declared type lets a derived object write its
            // own fields; a null o throws here, and the exception is not caught.
            XmlSerializer xml_serializer = new XmlSerializer(o.GetType());
            StringBuilder entity_data = new StringBuilder();
            StringWriter string_writer = new StringWriter(entity_data);
            xml_serializer.Serialize(string_writer, o);
            return entity_data.ToString();
        }

        public static T DeserializeXML<T>(string s)
        {
            XmlDocument xd = new XmlDocument();
            // With no resolver, the document does not fetch external resources such as DTDs or
            // entities named in the string.
            xd.XmlResolver = null;
            try
            {
                xd.LoadXml(s);
                // The reader starts at the root element, so the XML declaration and any leading
                // comments are skipped.
                XmlNodeReader reader = new XmlNodeReader(xd.DocumentElement);
                XmlSerializer ser = new XmlSerializer(typeof(T));
                Object o = ser.Deserialize(reader);
                return (T)o;
            }
            catch
            {
                // Malformed XML, a root element that does not match T, and a failed cast all end
                // here, so a null result cannot be told apart from a stored default value.
                return default(T);
            }
        }
        #endregion

        #region XML File Serialization
        public static void SerializeXMLFile(object o, string filename)
        {
            // FileMode.Create makes a new file or truncates an existing one, so a failed write can
            // leave a partial file behind.
            using (FileStream fs = new FileStream(filename, FileMode.Create))
            {
                XmlSerializer xml_serializer = new XmlSerializer(o.GetType());
                xml_serializer.Serialize(fs, o);
                fs.Flush();
                fs.Close();
            }
        }

        public static T DeserializeXMLFile<T>(string filename)
        {
            try
            {

                // A missing file makes FileMode.Open throw, and the catch below turns that into
                // default(T).
                using (FileStream fs = new FileStream(filename, FileMode.Open))
                {
                    XmlSerializer xml_serializer = new XmlSerializer(typeof(T));
                    Object o = xml_serializer.Deserialize(fs);
                    fs.Close();
                    return (T)o;
                }
            }
            catch
            {
                return default(T);
            }
        }
        #endregion

        #region Binary Serialization
        /// <summary>
        /// Serialization errors, such as a type not marked serializable, are not caught and reach
        /// the caller.
        /// </summary>
        public static byte[] SerializeBinary(object o)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                IFormatter formatter = new BinaryFormatter();
                formatter.Serialize(ms, o);
                byte[] ret = ms.ToArray();
                ms.Close();
                return ret;
            }
        }

        public static T DeserializeBinary<T>(byte[] b)
        {
            try
            {

                using (MemoryStream ms = new MemoryStream(b))
                {
                    // The binder is consulted for each type named in the stream, so a refused type
                    // aborts the whole read.
                    IFormatter formatter = new BinaryFormatter { Binder = new ExpectedTypesBinder(typeof(T)) };
                    Object o = formatter.Deserialize(ms);
                    ms.Close();
                    return (T)o;
                }
            }
            catch
            {
                return default(T);
            }
        }
        #endregion

        #region Binary File Serialization
        public static void SerializeBinaryFile(object o, string filename)
        {
            using (FileStream fs = new FileStream(filename, FileMode.Create))
            {
                IFormatter formatter = new BinaryFormatter();
                formatter.Serialize(fs, o);
                fs.Flush();
                fs.Close();
            }
        }

        public static T DeserializeBinaryFile<T>(string filename)
        {
            try
            {

                using (FileStream fs = new FileStream(filename, FileMode.Open))
                {
                    IFormatter formatter = new BinaryFormatter { Binder = new ExpectedTypesBinder(typeof(T)) };
                    Object o = formatter.Deserialize(fs);
                    fs.Close();
                    return (T)o;
                }
            }
            catch
            {
                return default(T);
            }
        }
        #endregion

        /// <summary>
        /// Lets binary data create only the types that a saved T can hold: those of the assemblies
        /// of T and of its type arguments, and from mscorlib strings, the value types of System
        /// and the collections. Any other type, such as a delegate holder, is refused.
        /// </summary>
        private sealed class ExpectedTypesBinder : SerializationBinder
        {
            /// <summary>
            /// The T of the Deserialize call that created this binder.
            /// </summary>
            private readonly Type expected;

            public ExpectedTypesBinder(Type expected)
            {
                this.expected = expected;
            }

            public override Type BindToType(string assemblyName, string typeName)
            {
                // With throwOnError set, an unknown name throws, and the caller's catch returns
                // default(T).
                Type type = Type.GetType(typeName + ", " + assemblyName, true);
                if (!IsExpected(type))
                    throw new SerializationException(type + " is not a type that " + expected + " holds");
                return type;
            }

            private bool IsExpected(Type type)
            {
                // Arrays, pointers and by-ref types are judged by their element type, so string[]
                // passes because string passes.
                if (type.HasElementType) return IsExpected(type.GetElementType());
                // Every type argument must pass, and then the generic type itself is checked
                // below: a List of a type from T's assembly passes because List lives in
                // System.Collections.Generic, while a Dictionary whose values are Action fails,
                // because Action is not a value type.
                if (type.IsGenericType && !type.GetGenericArguments().All(IsExpected)) return false;
                if (type.Assembly == typeof(object).Assembly)
                    return type == typeof(string) || (type.IsValueType && type.Namespace == "System")
                        || type.Namespace == "System.Collections" || type.Namespace == "System.Collections.Generic";
                // Only T's direct type arguments add assemblies; types from an assembly that is
                // nested deeper inside T's arguments are refused.
                return type.Assembly == expected.Assembly || expected.GetGenericArguments().Any(a => a.Assembly == type.Assembly);
            }
        }
    }
}
