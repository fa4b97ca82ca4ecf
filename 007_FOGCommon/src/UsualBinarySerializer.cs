using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace FOG.Common
{
    /// <summary>
    /// Writes serializable objects in binary form to a file or a stream opened first.
    /// </summary>
    public class UsualBinarySerializer : IDisposable
    {
        private Stream m_stream;
        private bool m_ownsStream;

        /// <summary>
        /// Writes to the file, replacing it.
        /// </summary>
        public void Open(string fileName)
        {
            Close();
            m_stream = new FileStream(fileName, FileMode.Create, FileAccess.Write);
            m_ownsStream = true;
        }

        /// <summary>
        /// Writes to the stream, which stays open on Close.
        /// </summary>
        public void Open(Stream stream)
        {
            Close();
            m_stream = stream;
            m_ownsStream = false;
        }

        public void Serialize(object value)
        {
            if (m_stream == null)
            {
                throw new InvalidOperationException("The serializer has not been opened.");
            }
            new BinaryFormatter().Serialize(m_stream, value);
            m_stream.Flush();
        }

        public void Close()
        {
            if (m_stream != null && m_ownsStream)
            {
                m_stream.Close();
            }
            m_stream = null;
        }

        public void Dispose()
        {
            Close();
        }
    }

    /// <summary>
    /// Reads objects written by <see cref="UsualBinarySerializer"/> from a file or a stream.
    /// </summary>
    public class UsualBinaryDeserializer : IDisposable
    {
        private Stream m_stream;
        private bool m_ownsStream;

        public void Open(string fileName)
        {
            Close();
            m_stream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
            m_ownsStream = true;
        }

        /// <summary>
        /// Reads from the stream, which stays open on Close.
        /// </summary>
        public void Open(Stream stream)
        {
            Close();
            m_stream = stream;
            m_ownsStream = false;
        }

        public object Deserialize()
        {
            if (m_stream == null)
            {
                throw new InvalidOperationException("The deserializer has not been opened.");
            }
            return new BinaryFormatter().Deserialize(m_stream);
        }

        public void Close()
        {
            if (m_stream != null && m_ownsStream)
            {
                m_stream.Close();
            }
            m_stream = null;
        }

        public void Dispose()
        {
            Close();
        }
    }
}
