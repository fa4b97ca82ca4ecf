using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;

namespace FOG.Common
{
    /// <summary>
    /// Writes data contract objects as XML to a file, a stream or an XML writer opened first. The
    /// namespaces added are declared on the root element under their prefixes.
    /// </summary>
    public class ContractXmlSerializer : IDisposable
    {
        private readonly List<KeyValuePair<string, string>> m_namespaces = new List<KeyValuePair<string, string>>();
        private XmlWriter m_writer;
        private bool m_ownsWriter;

        /// <summary>
        /// Writes to the file, replacing it (or, with <paramref name="append"/>, adding to its end).
        /// </summary>
        public virtual void Open(string fileName, bool append = false)
        {
            Close();
            var stream = new FileStream(fileName, append ? FileMode.Append : FileMode.Create, FileAccess.Write);
            m_writer = XmlWriter.Create(stream, new XmlWriterSettings { Indent = true, Encoding = Encoding.UTF8, CloseOutput = true });
            m_ownsWriter = true;
        }

        /// <summary>
        /// Writes to the stream, which stays open on Close.
        /// </summary>
        public void Open(Stream stream)
        {
            Close();
            m_writer = XmlWriter.Create(stream, new XmlWriterSettings { Indent = true, Encoding = Encoding.UTF8, CloseOutput = false });
            m_ownsWriter = true;
        }

        public void Open(XmlWriter writer)
        {
            Close();
            m_writer = writer;
            m_ownsWriter = false;
        }

        /// <summary>
        /// Declares the namespace on the root element; an empty prefix makes it the default one.
        /// </summary>
        public void AddNamespace(string prefix, string ns)
        {
            m_namespaces.Add(new KeyValuePair<string, string>(prefix ?? string.Empty, ns));
        }

        public void Serialize(object value, Type type)
        {
            if (m_writer == null)
            {
                throw new InvalidOperationException("The serializer has not been opened.");
            }
            var serializer = new DataContractSerializer(type);
            serializer.WriteStartObject(m_writer, value);
            foreach (var pair in m_namespaces)
            {
                if (pair.Key.Length == 0)
                {
                    m_writer.WriteAttributeString("xmlns", pair.Value);
                }
                else
                {
                    m_writer.WriteAttributeString("xmlns", pair.Key, null, pair.Value);
                }
            }
            serializer.WriteObjectContent(m_writer, value);
            serializer.WriteEndObject(m_writer);
            m_writer.Flush();
        }

        public void Close()
        {
            if (m_writer != null && m_ownsWriter)
            {
                m_writer.Close();
            }
            m_writer = null;
        }

        public void Dispose()
        {
            Close();
        }
    }

    /// <summary>
    /// Reads data contract objects from XML in a file, a stream or a reader opened first.
    /// </summary>
    public class ContractXmlDeserializer : IDisposable
    {
        private XmlReader m_reader;
        private bool m_ownsReader;

        public virtual void Open(string fileName)
        {
            Close();
            m_reader = XmlReader.Create(fileName);
            m_ownsReader = true;
        }

        /// <summary>
        /// Reads from the stream, which stays open on Close.
        /// </summary>
        public void Open(Stream stream)
        {
            Close();
            m_reader = XmlReader.Create(stream, new XmlReaderSettings { CloseInput = false });
            m_ownsReader = true;
        }

        public void Open(XmlReader reader)
        {
            Close();
            m_reader = reader;
            m_ownsReader = false;
        }

        public object Deserialize(Type type)
        {
            if (m_reader == null)
            {
                throw new InvalidOperationException("The deserializer has not been opened.");
            }
            return new DataContractSerializer(type).ReadObject(m_reader);
        }

        public void Close()
        {
            if (m_reader != null && m_ownsReader)
            {
                m_reader.Close();
            }
            m_reader = null;
        }

        public void Dispose()
        {
            Close();
        }
    }
}
