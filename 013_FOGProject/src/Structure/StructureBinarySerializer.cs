/*
 * Reads and writes a StructureDescription in binary form, from or to a file name or a stream. Each
 * public method creates its own binary serializer or deserializer, opens it on the given target
 * and hands it to a private helper. The using block disposes it once that helper returns or
 * throws. Unlike the XML serializers, this class does not derive from StructureSerializer and has
 * no XmlReader or XmlWriter overload.
 */
namespace FOG.Project.Structure
{
    using System.IO;
    using global::FOG.Common;
    using global::FOG.Interfaces;

    public class StructureBinarySerializer 
    {
        public StructureDescription Deserialize(string fileName)
        {
            using (UsualBinaryDeserializer serializer = new UsualBinaryDeserializer())
            {
                serializer.Open(fileName);
                return DeserializeStructure(serializer);
            }
        }

        public StructureDescription Deserialize(Stream serializationStream)
        {
            using (UsualBinaryDeserializer serializer = new UsualBinaryDeserializer())
            {
                serializer.Open(serializationStream);
                return DeserializeStructure(serializer);
            }
        }

        /// <summary>
        /// Initialize must run after reading because the relationship index is marked NonSerialized
        /// and does not survive the round trip; without this call Relationships would stay null.
        /// </summary>
        private StructureDescription DeserializeStructure(UsualBinaryDeserializer deserializer)
        {
            StructureDescription structure = (StructureDescription)deserializer.Deserialize();
            structure.Initialize();
            return structure;
        }

        public void Serialize(StructureDescription structure, string fileName)
        {
            using (UsualBinarySerializer serializer = new UsualBinarySerializer())
            {
                serializer.Open(fileName);
                SerializeStructure(structure, serializer);
            }
        }

        public void Serialize(StructureDescription structure, Stream serializationStream)
        {
            using (UsualBinarySerializer serializer = new UsualBinarySerializer())
            {
                serializer.Open(serializationStream);
                SerializeStructure(structure, serializer);
            }
        }

        private void SerializeStructure(StructureDescription structure, UsualBinarySerializer xmlSerializer)
        {
            xmlSerializer.Serialize(structure);
        }
    }
}
