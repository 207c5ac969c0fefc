/*
 * Saves and loads objects deriving from SerializableXml<T> as XML through XmlSerializer. Derived
 * types registered with AddInheritance are shared by every instance of the same closed T and
 * handed to XmlSerializer as extra types, so registration must happen before any save or load that
 * meets those types. Serializers built with them are cached and the whole cache is dropped when
 * the registered array changes. Each load deserializes and then calls OnXmlLoad on objects
 * implementing the nested interface. The LoadFromXML family turns any deserialization failure into
 * default(T), while the WithError variants let exceptions through.
 */
using System;
using System.Xml.Serialization;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using System.Text;

namespace TemplateObjet
{
    [Serializable()]
    public class SerializableXml<T> : AutoObject , ISerializableXml
    {
        /// <summary>
        /// Static to each closed generic type, so every T keeps its own list of registered types.
        /// </summary>
        static Type[] _InheritedTypes;

        /// <summary>
        /// Keyed by the type being serialized. Every entry was built with the array held in
        /// _CachedInheritedTypes, and the lock on this dictionary also guards that field.
        /// </summary>
        static Dictionary<Type, XmlSerializer> _SerializerCache = new Dictionary<Type, XmlSerializer>();
        static Type[] _CachedInheritedTypes;

        private static XmlSerializer GetInheritedSerializer(Type t)
        {
            lock (_SerializerCache)
            {
                // Read once into a local so that the reference check and the serializer
                // constructor use the same array. AddInheritance does not take this lock.
                Type[] types = _InheritedTypes;
                // Compared by reference. Each AddInheritance call stores a different array, so a
                // changed reference means new types were registered and every cached serializer is
                // stale.
                if (_CachedInheritedTypes != types)
                {
                    _SerializerCache.Clear();
                    _CachedInheritedTypes = types;
                }
                XmlSerializer serializer;
                if (!_SerializerCache.TryGetValue(t, out serializer))
                {
                    // XmlSerializer instances built with extra types are not reused by the
                    // framework, so without this cache each save or load would generate new
                    // serialization code.
                    serializer = new XmlSerializer(t, types);
                    _SerializerCache[t] = serializer;
                }
                return serializer;
            }
        }

        /// <summary>
        /// Types only accumulate and are never removed. Each call rebuilds the array.
        /// </summary>
        public static void AddInheritance(params Type[] InheritedTypesToAdd)
        {
            // Duplicates are not filtered, so a type added twice appears twice in the array.
            if (_InheritedTypes != null)
            {
                List<Type> list = new List<Type>();
                list.AddRange(_InheritedTypes);
                list.AddRange(InheritedTypesToAdd);
                _InheritedTypes = list.ToArray();
            }
            else
                _InheritedTypes = InheritedTypesToAdd;
        }

        /// <summary>
        /// Closing the writer also closes the given stream.
        /// </summary>
        public void SaveAsXML(Stream s)
        {
            XmlTextWriter XML_Writer = null;
            XML_Writer = new XmlTextWriter(s, System.Text.Encoding.UTF8);
            try
            {
                XML_Writer.Indentation = 0;
                XmlSerializer serializer;
                // With registered types the serializer is built for typeof(T); without them it is
                // built for the runtime type, so XML written in the two cases can differ.
                if (_InheritedTypes != null)
                    serializer = GetInheritedSerializer(typeof(T));
                    else
                    serializer = new XmlSerializer(this.GetType());
                serializer.Serialize(XML_Writer, this);
            }
            finally
            {
                XML_Writer.Close();
            }
        }
        public void SaveAsXML(TextWriter s)
        {
            XmlTextWriter XML_Writer = null;
            // The TextWriter's own encoding is the one named in the XML declaration.
            XML_Writer = new XmlTextWriter(s);
            try
            {
                XML_Writer.Indentation = 0;
                XmlSerializer serializer;
                if (_InheritedTypes != null)
                    serializer = GetInheritedSerializer(typeof(T));
                else
                    serializer = new XmlSerializer(this.GetType());
                serializer.Serialize(XML_Writer, this);
            }
            finally
            {
                XML_Writer.Close();
            }
        }

        public void SaveToXmlFile(string Filename, Encoding Encoding)
        {
            // An existing file is overwritten. The declaration states the StreamWriter's encoding,
            // so it matches the bytes written.
            StreamWriter sw = new StreamWriter(Filename, false, Encoding);
            try { SaveAsXML(sw); }
            finally { sw.Close(); }
        }

        /// <summary>
        /// Writes the output of ToXml again with 4-space indentation, so the whole object is
        /// serialized before the file is opened.
        /// </summary>
        public void SaveToHumanXmlFile(string Filename, Encoding Encoding)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(ToXml());
            XmlTextWriter writer = new XmlTextWriter(Filename, Encoding);
            try
            {
                writer.Formatting = Formatting.Indented;
                writer.Indentation = 4;
                writer.IndentChar = ' ';
                doc.Save(writer);
            }
            finally
            {
                writer.Close();
            }

        }

        public void SaveToXmlFile(string Filename)
        {
            StreamWriter sw = new StreamWriter(Filename, false, Encoding.UTF8);
            try { SaveAsXML(sw); }
            finally { sw.Close(); }
        }
        /// <summary>
        /// Reads as typeof(T). The protected overloads taking a Type let a derived class read a
        /// more specific type.
        /// </summary>
        public static T LoadFromXML(Stream s)
        {
            return LoadFromXML(s, typeof(T));
        }
        public static T LoadFromXML(TextReader s)
        {
            return LoadFromXML(s, typeof(T));
        }

        /// <summary>
        /// Any failure, including a bad format or an error thrown by OnXmlLoad, ends as default(T),
        /// so callers cannot tell an error from an empty result.
        /// </summary>
        protected static T LoadFromXML(Stream s, Type t)
        {
            XmlSerializer serializer;
            if (_InheritedTypes != null)
                serializer = GetInheritedSerializer(t);
            else
                serializer = new XmlSerializer(t);
            try
            {
                // A result whose type cannot be cast to T throws InvalidCastException, which the
                // catch below also turns into default(T).
                T t2 = (T)serializer.Deserialize(s);
                // OnXmlLoad runs after deserialization, so a type can rebuild state that is not
                // serialized.
                if (t2 is IOperationAfterXmlLoad)
                    ((IOperationAfterXmlLoad)t2).OnXmlLoad();
                return t2;
            }
            catch { return default(T); }
        }
        protected static T LoadFromXML(TextReader s, Type t)
        {
            XmlSerializer serializer;
            if (_InheritedTypes != null)
                serializer = GetInheritedSerializer(t);
            else
                serializer = new XmlSerializer(t);
            try
            {
                T t2 = (T)serializer.Deserialize(s);
                if (t2 is IOperationAfterXmlLoad)
                    ((IOperationAfterXmlLoad)t2).OnXmlLoad();
                return t2;
            }
            catch
            {
                return default(T);
            }
        }
        /// <summary>
        /// Goes through the TextReader overload, so a malformed string also yields default(T).
        /// </summary>
        public static T LoadFromXML(string DonneeXml)
        {
            StringReader w = new StringReader(DonneeXml);
            try { return LoadFromXML(w); }
            finally { w.Close(); }
        }

        /// <summary>
        /// Same as LoadFromXML, but exceptions reach the caller.
        /// </summary>
        public static T LoadFromXMLWithError(string DonneeXml)
        {
            StringReader w = new StringReader(DonneeXml);
            try
            {
                XmlSerializer serializer;
                Type t = typeof(T);
                if (_InheritedTypes != null)
                    serializer = GetInheritedSerializer(t);
                else
                    serializer = new XmlSerializer(t);
                    T t2 = (T)serializer.Deserialize(w);
                    if (t2 is IOperationAfterXmlLoad)
                        ((IOperationAfterXmlLoad)t2).OnXmlLoad();
                    return t2;
            }
            finally
            {
                w.Close();
            }
        }
        protected static T LoadFromXMLWithError(TextReader s, Type t)
        {
            XmlSerializer serializer;
            if (_InheritedTypes != null)
                serializer = GetInheritedSerializer(t);
            else
                serializer = new XmlSerializer(t);
            T t2 = (T)serializer.Deserialize(s);
            if (t2 is IOperationAfterXmlLoad)
                ((IOperationAfterXmlLoad)t2).OnXmlLoad();
            return t2;
        }
        /// <summary>
        /// The file is read as UTF-8 unless a byte order mark says otherwise.
        /// </summary>
        public static T LoadFromXmlFileWithError(string Filename)
        {
            StreamReader sw = new StreamReader(Filename, Encoding.UTF8);
            try { return LoadFromXMLWithError(sw, typeof(T)); }
            finally { sw.Close(); }
        }
        /// <summary>
        /// A missing or unreadable file throws from the StreamReader constructor, outside the catch
        /// in LoadFromXML. Only parsing failures and OnXmlLoad errors return default(T).
        /// </summary>
        public static T LoadFromXmlFile(string Filename)
        {
            StreamReader sw = new StreamReader(Filename, Encoding.UTF8);
            try { return LoadFromXML(sw); }
            finally { sw.Close(); }
        }

        /// <summary>
        /// StringWriter reports UTF-16, so the XML declaration states utf-16 whatever file encoding
        /// is used later.
        /// </summary>
        public virtual string ToXml()
        {
            StringWriter o = new StringWriter();
            try
            {
               this.SaveAsXML(o);
                return o.ToString();
            }
            finally
            {
                o.Close();
            }
        }

        /// <summary>
        /// Serializes straight into the StringWriter rather than through an XmlTextWriter, so the
        /// serializer's own indented layout applies. The output can therefore differ from the
        /// instance ToXml. When no types are registered, a null t throws on GetType.
        /// </summary>
        public static string ToXml(T t)
        {
            StringWriter o = new StringWriter();
            try
            {
                XmlSerializer serializer;
                   if (_InheritedTypes != null)
                    serializer = GetInheritedSerializer(typeof(T)); else
                       serializer=new XmlSerializer(t.GetType());
                serializer.Serialize(o, t);
                return o.ToString();
            }
            finally
            {
                o.Close();
            }
        }



        #region IOperationAfterXmlLoad Membres
        /// <summary>
        /// Nested in the generic class, so each closed SerializableXml&lt;T&gt; has its own
        /// interface type. The load methods test only for the one belonging to the same T.
        /// </summary>
        public interface IOperationAfterXmlLoad
        {
            void OnXmlLoad();
        }

        #endregion
    }
}
