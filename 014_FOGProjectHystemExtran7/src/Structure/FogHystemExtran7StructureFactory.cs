/*
 * Supplies the structure description and its localizations for this project type, each read from
 * resources in this assembly and then kept in static fields that every instance shares. Both
 * create methods deserialize on first use through the base class helpers and return the same
 * cached object on later calls.
 */
using FOG.Interfaces;
using FOG.Project.Structure;
using FOG.Project.Structure.Descriptions;
using FOG.Project.Structure.Localization;
using FOG.Common;
using FOG.Project.HystemExtran7.Properties;
using ESRI.ArcGIS.Display;

namespace FOG.Project.HystemExtran7.Structure
{
    /// <summary>
    /// Creates the description of hystem extran 7.
    /// </summary>
    public sealed class FogHystemExtran7StructureFactory : FogStructureFactory
    {
        /// <summary>
        /// Resource name of the structure XML, passed with this assembly to the base deserializer.
        /// </summary>
        private const string STRUCTURE_XML_PATH = "FOG.Project.HystemExtran7.Structure.HystemExtran7Structure.xml";

        /// <summary>
        /// The localization files
        /// </summary>
        static readonly string[] LocalizationFiles = new[] {
            "FOG.Project.HystemExtran7.Structure.Localization.HystemExtran7Localization-de.xml",
            "FOG.Project.HystemExtran7.Structure.Localization.HystemExtran7Localization-en.xml"
        };

        private static StructureDescription m_structureDescription;

        private static StructureLocalizationDescription[] m_structureLocalizations;

        /// <summary>
        /// Creates the structure description.
        /// </summary>
        /// <returns></returns>
        public override StructureDescription CreateStuctureDescription()
        {
            // A null cache, including a null result from an earlier deserialization, makes the
            // next call read the resource again.
            if (m_structureDescription == null)
            {
                m_structureDescription = DeserializeStructureDescription(STRUCTURE_XML_PATH, typeof(FogHystemExtran7StructureFactory).Assembly);
            }
            return m_structureDescription;
        }

        /// <summary>
        /// Creates the structure localization.
        /// </summary>
        /// <returns></returns>
        public override StructureLocalizationDescription[] CreateStuctureLocalizations()
        {
            if (m_structureLocalizations == null)
            {
                // Both localization resources, German and English, are read in one call and cached
                // together as one array.
                m_structureLocalizations = DeserializeLocalizations(LocalizationFiles, typeof(FogHystemExtran7StructureFactory).Assembly);
            }
            return m_structureLocalizations;
        }
    }
}
