using System;
using System.IO;
using System.Text;
using System.Xml;

namespace FOG.Common
{
    /// <summary>
    /// The XML writer a serializer writes to: a file, a stream or an XML writer opened first. A file or
    /// stream opened here is written indented in UTF-8; Close closes what was opened here only.
    /// </summary>
    public abstract class XmlWriterHolder : IDisposable
    {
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

        protected XmlWriter OpenedWriter
        {
            get
            {
                if (m_writer == null)
                {
                    throw new InvalidOperationException("The serializer has not been opened.");
                }
                return m_writer;
            }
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
    /// The XML reader a deserializer reads from: a file, a stream or a reader opened first; Close closes
    /// what was opened here only.
    /// </summary>
    public abstract class XmlReaderHolder : IDisposable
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

        /// <summary>
        /// Reads from the text reader, which stays open on Close.
        /// </summary>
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

        protected XmlReader OpenedReader
        {
            get
            {
                if (m_reader == null)
                {
                    throw new InvalidOperationException("The deserializer has not been opened.");
                }
                return m_reader;
            }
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
