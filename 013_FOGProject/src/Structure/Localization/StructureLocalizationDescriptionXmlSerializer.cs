/*
 * Reads and writes StructureLocalizationDescription objects as XML through the
 * UsualXmlDeserializer and UsualXmlSerializer wrappers. A file name, a stream or an XML reader or
 * writer can serve as source or target. Every read goes through DeserializeStructure, which calls
 * Initialize on the result, and each wrapper is disposed by its using block once the single object
 * is read or written. TranslationRuleDefinition, also defined here, is the Name/Value pair stored
 * in each Data element of the localization XML.
 */
using System;
using System.Xml;
using FOG.Common;

namespace FOG.Project.Structure.Localization
{
    public class StructureLocalizationXmlSerializer
    {
        public StructureLocalizationDescription Deserialize(string fileName)
        {
            // The return sits inside the using block, so the deserializer is disposed only after
            // the object has been built.
            using (UsualXmlDeserializer deserializer = new UsualXmlDeserializer( typeof( StructureLocalizationDescription ) ) )
            {
                deserializer.Open( fileName );
                return DeserializeStructure(deserializer);
            }
        }

        public StructureLocalizationDescription Deserialize( System.IO.Stream serializationStream )
        {
            using ( UsualXmlDeserializer deserializer = new UsualXmlDeserializer( typeof( StructureLocalizationDescription ) ) )
            {
                deserializer.Open( serializationStream );
                return DeserializeStructure( deserializer );
            }
        }

        public StructureLocalizationDescription Deserialize(XmlReader reader)
        {
            using ( UsualXmlDeserializer deserializer = new UsualXmlDeserializer( typeof( StructureLocalizationDescription ) ) )
            {
                deserializer.Open( reader );
                return DeserializeStructure( deserializer );
            }
        }

        private StructureLocalizationDescription DeserializeStructure( UsualXmlDeserializer xmlDeserializer )
        {
            // Initialize runs right after loading, so callers receive a TranslationRules list that
            // is never null.
            StructureLocalizationDescription result = ( StructureLocalizationDescription ) xmlDeserializer.Deserialize();
            result.Initialize();
            return result;
        }

        public void Serialize(StructureLocalizationDescription structureLocalization, string fileName)
        {
            using ( UsualXmlSerializer serializer = new UsualXmlSerializer( typeof( StructureLocalizationDescription ) ) )
            {
                serializer.Open( fileName, false );
                SerializeStructure( structureLocalization, serializer );
            }
        }

        public void Serialize(StructureLocalizationDescription structureLocalization, System.IO.Stream serializationStream)
        {
            using ( UsualXmlSerializer serializer = new UsualXmlSerializer( typeof( StructureLocalizationDescription ) ) )
            {
                serializer.Open( serializationStream );
                SerializeStructure( structureLocalization, serializer );
            }
        }

        public void Serialize( StructureLocalizationDescription structureLocalization, XmlWriter writer)
        {
            using ( UsualXmlSerializer serializer = new UsualXmlSerializer( typeof( StructureLocalizationDescription ) ) )
            {
                serializer.Open( writer );
                SerializeStructure( structureLocalization, serializer );
            }
        }

        /// <summary>
        /// Shared by all three Serialize overloads; unlike DeserializeStructure, it performs no
        /// extra step around the wrapper call.
        /// </summary>
        private void SerializeStructure( StructureLocalizationDescription structureLocalization, UsualXmlSerializer xmlSerializer )
        {
            xmlSerializer.Serialize( structureLocalization );
        }
    }

    [Serializable]
    public class TranslationRuleDefinition
    {
        /// <summary>
        /// Name is the key that StructureLocalizationDescription.Add uses to decide whether a rule
        /// is already present.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute( "Name" )]
        public string Name { get; set; }

        [System.Xml.Serialization.XmlAttribute( "Value" )]
        public string Value { get; set; }
    }
}
