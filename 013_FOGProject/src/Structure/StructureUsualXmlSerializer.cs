/*
 * Reads and writes a StructureDescription through the usual XML serializer pair, from or to a file
 * name, a stream, or an XML reader or writer. Every overload builds a serializer bound to the
 * StructureDescription type, opens it on the target and delegates to a private helper. The using
 * block disposes the serializer when that helper finishes. It mirrors the contract serializer but
 * registers no namespaces before writing.
 */
namespace FOG.Project.Structure
{
    using System.IO;
    using System.Xml;
    using global::FOG.Common;
    using global::FOG.Interfaces;

    public class StructureUsualXmlSerializer : StructureSerializer
    {
        public override StructureDescription Deserialize(string fileName)
        {
            using (UsualXmlDeserializer serializer = new UsualXmlDeserializer(typeof(StructureDescription)))
            {
                serializer.Open(fileName);
                return DeserializeStructure(serializer);
            }
        }

        public override StructureDescription Deserialize(Stream serializationStream)
        {
            using (UsualXmlDeserializer serializer = new UsualXmlDeserializer(typeof(StructureDescription)))
            {
                serializer.Open(serializationStream);
                return DeserializeStructure(serializer);
            }
        }

        public override StructureDescription Deserialize(XmlReader reader)
        {
            using (UsualXmlDeserializer serializer = new UsualXmlDeserializer(typeof(StructureDescription)))
            {
                serializer.Open(reader);
                return DeserializeStructure(serializer);
            }
        }

        /// <summary>
        /// The type was given when the deserializer was built, so Deserialize takes no argument and
        /// the result is cast. Initialize then rebuilds Relationships, which is marked XmlIgnore
        /// and is therefore absent from this XML.
        /// </summary>
        private StructureDescription DeserializeStructure(UsualXmlDeserializer xmlDeserializer)
        {
            StructureDescription structure = (StructureDescription)xmlDeserializer.Deserialize();
            structure.Initialize();
            return structure;
        }

        public override void Serialize(StructureDescription structure, string fileName)
        {
            using (UsualXmlSerializer serializer = new UsualXmlSerializer(typeof(StructureDescription)))
            {
                serializer.Open(fileName, false);
                SerializeStructure(structure, serializer);
            }
        }

        public override void Serialize(StructureDescription structure, Stream serializationStream)
        {
            using (UsualXmlSerializer serializer = new UsualXmlSerializer(typeof(StructureDescription)))
            {
                serializer.Open(serializationStream);
                SerializeStructure(structure, serializer);
            }
        }

        public override void Serialize(StructureDescription structure, XmlWriter writer)
        {
            using (UsualXmlSerializer serializer = new UsualXmlSerializer(typeof(StructureDescription)))
            {
                serializer.Open(writer);
                SerializeStructure(structure, serializer);
            }
        }

        private void SerializeStructure(StructureDescription structure, UsualXmlSerializer xmlSerializer)
        {
            xmlSerializer.Serialize(structure);
        }
    }
}
