/*
 * Supplies a structure description and its localizations for a project type, with helpers that
 * read both from XML manifest resources of an assembly. Subclasses implement the two abstract
 * creators. CreateLocalizableStuctureDescription calls them in that order and pairs their results.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using FOG.Interfaces;
using FOG.Project.Structure.Descriptions;
using FOG.Project.Structure.Localization;

namespace FOG.Project.Structure
{
    public abstract class FogStructureFactory : IFogStructureFactory
    {
        public abstract StructureDescription CreateStuctureDescription();

        public abstract StructureLocalizationDescription[] CreateStuctureLocalizations();

        protected StructureDescription DeserializeStructureDescription(string resourcePath, Assembly assembly)
        {
            // GetManifestResourceStream yields null for an unknown resource name. Unlike
            // DeserializeLocalization, this helper passes the stream on without a null test.
            var stream = assembly.GetManifestResourceStream(resourcePath);
            return DeserializeStructureDescription(stream);
        }

        protected StructureDescription DeserializeStructureDescription(Stream resourceFileStream)
        {
            IObjectSerializer<StructureDescription> deserializer = new StructureUsualXmlSerializer();
            return deserializer.Deserialize(resourceFileStream);
        }

        protected StructureDescription DeserializeSubstructureDescription(string resourcePath, Assembly assembly)
        {
            var stream = assembly.GetManifestResourceStream(resourcePath);
            // The substructure path goes through IFogStructureSerializer.DeserializeAsSubstructure
            // on the same serializer class.
            IFogStructureSerializer deserializer = new StructureUsualXmlSerializer();
            return deserializer.DeserializeAsSubstructure(stream);
        }

        protected StructureLocalizationDescription[] DeserializeLocalizations(string[] resourcePaths, Assembly assembly)
        {
            // Keeps the order of resourcePaths; the first missing resource throws, and no array is
            // returned.
            return resourcePaths.Select(p => DeserializeLocalization(p, assembly)).ToArray();
        }

        StructureLocalizationDescription DeserializeLocalization(string resourcePath, Assembly assembly)
        {      
            var stream = assembly.GetManifestResourceStream(resourcePath);
            // The message names both the resource path and the assembly's full name.
            if (stream == null) throw new Exception("Stream does not exist for " + resourcePath + " in assembly " + assembly.FullName);
            var deserializer = new StructureLocalizationXmlSerializer();
            return deserializer.Deserialize(stream);
        }

        public LocalizableStructureDescription CreateLocalizableStuctureDescription()
        {
            var structureDescription = CreateStuctureDescription();
            var localizations = CreateStuctureLocalizations();
            return new LocalizableStructureDescription(structureDescription, localizations);
        }
    }
}
