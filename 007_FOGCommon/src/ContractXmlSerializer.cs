using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace FOG.Common
{
    /// <summary>
    /// Writes data contract objects as XML to a file, a stream or an XML writer opened first. The
    /// namespaces added are declared on the root element under their prefixes.
    /// </summary>
    public class ContractXmlSerializer : XmlWriterHolder
    {
        private readonly List<KeyValuePair<string, string>> m_namespaces = new List<KeyValuePair<string, string>>();

        /// <summary>
        /// Declares the namespace on the root element; an empty prefix makes it the default one.
        /// </summary>
        public void AddNamespace(string prefix, string ns)
        {
            m_namespaces.Add(new KeyValuePair<string, string>(prefix ?? string.Empty, ns));
        }

        public void Serialize(object value, Type type)
        {
            var writer = OpenedWriter;
            var serializer = new DataContractSerializer(type);
            serializer.WriteStartObject(writer, value);
            foreach (var pair in m_namespaces)
            {
                if (pair.Key.Length == 0)
                {
                    writer.WriteAttributeString("xmlns", pair.Value);
                }
                else
                {
                    writer.WriteAttributeString("xmlns", pair.Key, null, pair.Value);
                }
            }
            serializer.WriteObjectContent(writer, value);
            serializer.WriteEndObject(writer);
            writer.Flush();
        }
    }

    /// <summary>
    /// Reads data contract objects from XML in a file, a stream or a reader opened first.
    /// </summary>
    public class ContractXmlDeserializer : XmlReaderHolder
    {
        public object Deserialize(Type type)
        {
            return new DataContractSerializer(type).ReadObject(OpenedReader);
        }
    }
}
