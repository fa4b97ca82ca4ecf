using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace FOG.Common
{
    /// <summary>
    /// Writes objects of one type as XML to a file, a stream or an XML writer opened first.
    /// </summary>
    public class UsualXmlSerializer : IDisposable
    {
        private readonly Type m_type;
        private XmlWriter m_writer;
        private bool m_ownsWriter;

        public UsualXmlSerializer(Type type)
        {
            m_type = type;
        }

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

        public void Serialize(object value)
        {
            Serialize(value, m_type);
        }

        public void Serialize(object value, Type type)
        {
            if (m_writer == null)
            {
                throw new InvalidOperationException("The serializer has not been opened.");
            }
            new XmlSerializer(type).Serialize(m_writer, value);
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
    /// Reads objects of one type from XML in a file, a stream or a reader opened first.
    /// </summary>
    public class UsualXmlDeserializer : IDisposable
    {
        private readonly Type m_type;
        private XmlReader m_reader;
        private bool m_ownsReader;

        public UsualXmlDeserializer(Type type)
        {
            m_type = type;
        }

        public void Open(string fileName)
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

        public void Open(TextReader reader)
        {
            Close();
            m_reader = XmlReader.Create(reader, new XmlReaderSettings { CloseInput = false });
            m_ownsReader = true;
        }

        public void Open(XmlReader reader)
        {
            Close();
            m_reader = reader;
            m_ownsReader = false;
        }

        public object Deserialize()
        {
            return Deserialize(m_type);
        }

        public object Deserialize(Type type)
        {
            if (m_reader == null)
            {
                throw new InvalidOperationException("The deserializer has not been opened.");
            }
            return new XmlSerializer(type).Deserialize(m_reader);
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
