/*
 * A structure description serializer that can also read a stream as a substructure.
 */
using System.IO;

namespace FOG.Project.Structure.Descriptions
{
    public interface IFogStructureSerializer : FOG.Interfaces.IObjectSerializer<StructureDescription>
    {
        StructureDescription DeserializeAsSubstructure(Stream serializationStream);
    }
}
