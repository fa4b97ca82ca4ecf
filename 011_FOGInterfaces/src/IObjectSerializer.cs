/*
 * Reads and writes a T through three kinds of channel: a file name, a stream or an XML reader or
 * writer. Each Deserialize overload has a Serialize counterpart taking the same kind of channel.
 */
using System.IO;
using System.Xml;

namespace FOG.Interfaces
{
    public interface IObjectSerializer<T>
    {
        #region method
        T Deserialize(string fileName);
        T Deserialize(Stream serializationStream);
        T Deserialize(XmlReader reader);
        void Serialize(T structure, string fileName);
        void Serialize(T structure, Stream serializationStream);
        void Serialize(T structure, XmlWriter writer);
        #endregion
    }
}
