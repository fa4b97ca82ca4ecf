/*
 * Reads and writes a StructureDescription as XML through a file name, a stream, or an XmlReader or
 * XmlWriter. Full reads run Initialize, which also links relationships into element fields; the
 * substructure reads run InitializeAsSubstructure, which leaves those links unset. Each call
 * creates its own serializer or deserializer for StructureDescription and disposes it at the end
 * of its using block. Writing stores the structure as given, without initializing it first.
 */
using FOG.Common;
using FOG.Interfaces;
using System.IO;
using System.Xml;

namespace FOG.Project.Structure.Descriptions
{
    public class StructureUsualXmlSerializer : IFogStructureSerializer, IObjectSerializer<StructureDescription>
    {
        public StructureDescription Deserialize(string fileName)
        {
            using (var xmlDeserializer = new UsualXmlDeserializer(typeof(StructureDescription)))
            {
                xmlDeserializer.Open(fileName);
                return DeserializeStructure(xmlDeserializer);
            }
        }

        public StructureDescription Deserialize(Stream serializationStream)
        {
            using (var xmlDeserializer = new UsualXmlDeserializer(typeof(StructureDescription)))
            {
                xmlDeserializer.Open(serializationStream);
                return DeserializeStructure(xmlDeserializer);
            }
        }

        public StructureDescription Deserialize(XmlReader reader)
        {
            using (var xmlDeserializer = new UsualXmlDeserializer(typeof(StructureDescription)))
            {
                xmlDeserializer.Open(reader);
                return DeserializeStructure(xmlDeserializer);
            }
        }

        public StructureDescription DeserializeAsSubstructure(Stream serializationStream)
        {
            using (var xmlDeserializer = new UsualXmlDeserializer(typeof(StructureDescription)))
            {
                xmlDeserializer.Open(serializationStream);
                return DeserializeAsSubstructure(xmlDeserializer);
            }
        }

        public StructureDescription DeserializeAsSubstructure(string fileName)
        {
            using (var xmlDeserializer = new UsualXmlDeserializer(typeof(StructureDescription)))
            {
                xmlDeserializer.Open(fileName);
                return DeserializeAsSubstructure(xmlDeserializer);
            }
        }

        private StructureDescription DeserializeStructure(UsualXmlDeserializer xmlDeserializer)
        {
            // Needed after reading because IdFieldInternalNames and the relationship lookups are
            // not part of the XML.
            StructureDescription structure = (StructureDescription)xmlDeserializer.Deserialize();
            structure.Initialize();

            return structure;
        }

        private StructureDescription DeserializeAsSubstructure(UsualXmlDeserializer xmlDeserializer)
        {
            StructureDescription structure = (StructureDescription)xmlDeserializer.Deserialize();            
            // Child initialization and relationship lookups still run; only linking relationships
            // into fields is skipped.
            structure.InitializeAsSubstructure();

            return structure;
        }

        public void Serialize(StructureDescription structure, string fileName)
        {
            using (var xmlSerializer = new UsualXmlSerializer(typeof(StructureDescription)))
            {
                xmlSerializer.Open(fileName, false);
                SerializeStructure(structure, xmlSerializer);
            }
        }

        public void Serialize(StructureDescription structure, Stream serializationStream)
        {
            using (var xmlSerializer = new UsualXmlSerializer(typeof(StructureDescription)))
            {
                xmlSerializer.Open(serializationStream);
                SerializeStructure(structure, xmlSerializer);
            }
        }

        public void Serialize(StructureDescription structure, XmlWriter writer)
        {
            using (var xmlSerializer = new UsualXmlSerializer(typeof(StructureDescription)))
            {
                xmlSerializer.Open(writer);
                SerializeStructure(structure, xmlSerializer);
            }
        }

        /// <summary>
        /// IdFieldInternalNames is not written; MultipleIdFieldInternalNames and
        /// IdFieldInternalName carry that information instead.
        /// </summary>
        private void SerializeStructure(StructureDescription structure, UsualXmlSerializer xmlSerializer)
        {
            xmlSerializer.Serialize(structure);

        }
    }
}
