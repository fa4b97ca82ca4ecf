/*
 * Reads and writes a StructureDescription as data-contract XML, from or to a file name, a stream,
 * or an XML reader or writer. Each overload builds a fresh contract serializer, opens it on the
 * given target and passes it to one private helper per direction. All format choices therefore sit
 * in those two helpers. A read always ends with Initialize, which rebuilds the relationship index
 * that the XML does not carry.
 */
namespace FOG.Project.Structure
{
    using System.IO;
    using System.Xml;
    using global::FOG.Common;
    using global::FOG.Interfaces;
    using global::FOG.Project.Structure.Descriptions;

    public class StructureContractSerializer : StructureSerializer
    {
        public override StructureDescription Deserialize(string fileName)
        {
            using (ContractXmlDeserializer serializer = new ContractXmlDeserializer())
            {
                serializer.Open(fileName);
                return DeserializeStructure(serializer);
            }
        }

        public override StructureDescription Deserialize(Stream serializationStream)
        {
            using (ContractXmlDeserializer serializer = new ContractXmlDeserializer())
            {
                serializer.Open(serializationStream);
                return DeserializeStructure(serializer);
            }
        }

        public override StructureDescription Deserialize(XmlReader reader)
        {
            using (ContractXmlDeserializer serializer = new ContractXmlDeserializer())
            {
                serializer.Open(reader);
                return DeserializeStructure(serializer);
            }
        }

        /// <summary>
        /// The target type is passed here rather than to the constructor. Initialize then fills
        /// Relationships, which reading alone leaves null, and sets each relationship's destination
        /// names from the field that holds it.
        /// </summary>
        private StructureDescription DeserializeStructure(ContractXmlDeserializer xmlDeserializer)
        {
            StructureDescription structure = (StructureDescription)xmlDeserializer.Deserialize(typeof(StructureDescription));
            structure.Initialize();
            return structure;
        }

        public override void Serialize(StructureDescription structure, string fileName)
        {
            using (ContractXmlSerializer serializer = new ContractXmlSerializer())
            {
                serializer.Open(fileName, false);
                SerializeStructure(structure, serializer);
            }
        }

        public override void Serialize(StructureDescription structure, Stream serializationStream)
        {
            using (ContractXmlSerializer serializer = new ContractXmlSerializer())
            {
                serializer.Open(serializationStream);
                SerializeStructure(structure, serializer);
            }
        }

        public override void Serialize(StructureDescription structure, XmlWriter writer)
        {
            using (ContractXmlSerializer serializer = new ContractXmlSerializer())
            {
                serializer.Open(writer);
                SerializeStructure(structure, serializer);
            }
        }

        /// <summary>
        /// The namespaces are registered before Serialize is called. The empty prefix makes the
        /// namespace declared on StructureDescription's data contract the default one. The prefixes
        /// n and a are bound to the XML Schema namespace and the serialization arrays namespace,
        /// which are used for values such as OriginFilteringValues, a list of object.
        /// </summary>
        private void SerializeStructure(StructureDescription structure, ContractXmlSerializer xmlSerializer)
        {
            xmlSerializer.AddNamespace("", "http://www.galrovel.no");
            xmlSerializer.AddNamespace("n", "http://www.w3.org/2001/XMLSchema");
            xmlSerializer.AddNamespace("a", "http://schemas.microsoft.com/2003/10/Serialization/Arrays");
            xmlSerializer.Serialize(structure, typeof(StructureDescription));
        }
    }
}
