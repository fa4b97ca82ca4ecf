using System;
using System.Xml.Serialization;

namespace FOG.Common
{
    /// <summary>
    /// Writes objects of one type as XML to a file, a stream or an XML writer opened first.
    /// </summary>
    public class UsualXmlSerializer : XmlWriterHolder
    {
        private readonly Type m_type;

        public UsualXmlSerializer(Type type)
        {
            m_type = type;
        }

        public void Serialize(object value)
        {
            Serialize(value, m_type);
        }

        public void Serialize(object value, Type type)
        {
            var writer = OpenedWriter;
            new XmlSerializer(type).Serialize(writer, value);
            writer.Flush();
        }
    }

    /// <summary>
    /// Reads objects of one type from XML in a file, a stream or a reader opened first.
    /// </summary>
    public class UsualXmlDeserializer : XmlReaderHolder
    {
        private readonly Type m_type;

        public UsualXmlDeserializer(Type type)
        {
            m_type = type;
        }

        public object Deserialize()
        {
            return Deserialize(m_type);
        }

        public object Deserialize(Type type)
        {
            return new XmlSerializer(type).Deserialize(OpenedReader);
        }
    }
}
