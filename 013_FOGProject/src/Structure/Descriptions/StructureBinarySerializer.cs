/*
 * Reads and writes a whole StructureDescription in binary form through a file name or a stream.
 * Each reader or writer is opened, used once and disposed by its using block. Reading always runs
 * the full Initialize, so a loaded structure has its relationship lookups and field links built;
 * writing stores the object as given.
 */
using System.IO;
using FOG.Common;

namespace FOG.Project.Structure.Descriptions
{
    public class StructureBinarySerializer
    {
        public StructureDescription Deserialize(string fileName)
        {
            using (var xmlDeserializer = new UsualBinaryDeserializer())
            {
                xmlDeserializer.Open(fileName);
                return DeserializeStructure(xmlDeserializer);
            }
        }

        public StructureDescription Deserialize(Stream serializationStream)
        {
            using (var xmlDeserializer = new UsualBinaryDeserializer())
            {
                xmlDeserializer.Open(serializationStream);
                return DeserializeStructure(xmlDeserializer);
            }
        }

        private StructureDescription DeserializeStructure(UsualBinaryDeserializer deserializer)
        {
            StructureDescription structure = (StructureDescription)deserializer.Deserialize();
            // Without this call the relationship lookups, ID-name lists and per-field relationship
            // links would not be built.
            structure.Initialize();

            return structure;
        }

        public void Serialize(StructureDescription structure, string fileName)
        {
            using (var xmlSerializer = new UsualBinarySerializer())
            {
                xmlSerializer.Open(fileName);
                SerializeStructure(structure, xmlSerializer);
            }
        }

        public void Serialize(StructureDescription structure, Stream serializationStream)
        {
            using (var xmlSerializer = new UsualBinarySerializer())
            {
                xmlSerializer.Open(serializationStream);
                SerializeStructure(structure, xmlSerializer);
            }
        }

        private void SerializeStructure(StructureDescription structure, UsualBinarySerializer xmlSerializer)
        {
            xmlSerializer.Serialize(structure);
        }
    }
}
