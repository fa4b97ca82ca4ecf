/*
 * Defines the shared contract for the XML-capable structure serializers: reading a
 * StructureDescription from a file name, a stream or an XmlReader, and writing one to a file name,
 * a stream or an XmlWriter. The contract-XML and usual-XML serializers derive from it.
 */
namespace FOG.Project.Structure
{
    using System.IO;
    using System.Xml;
    using FOG.Interfaces;
    using FOG.Project.Structure.Descriptions;

    public abstract class StructureSerializer : IObjectSerializer<StructureDescription>
    {
        #region IObjectSerializer<StructureDescription> Members

        public abstract StructureDescription Deserialize(string fileName);

        public abstract StructureDescription Deserialize(Stream serializationStream);

        public abstract StructureDescription Deserialize(XmlReader reader);

        public abstract void Serialize(StructureDescription structure, string fileName);

        public abstract void Serialize(StructureDescription structure, Stream serializationStream);

        public abstract void Serialize(StructureDescription structure, XmlWriter writer);
       
        #endregion
    }

}
