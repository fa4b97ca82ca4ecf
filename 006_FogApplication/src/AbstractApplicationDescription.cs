/*
 * Base for application descriptions: holds contact-name and ArcGIS version constants, takes
 * ApplicationName from a shared resource and forms ProductName as that name, a space and the
 * extension-name suffix.
 */
using System.Xml.Serialization;

namespace Fog.Application
{
    public abstract class AbstractApplicationDescription : FOG.Interfaces.IFogApplicationDescription
    {
        public const string GALROVEL_APPLICATION_CONTACT_NAME = "Galrovel App";
        public const string EVDANIA_APPLICATION_CONTACT_NAME = "Evdania App";
        public const string ARCGIS_VERSION_10 = "10";
        public const string ARCGIS_VERSION_9_3 = "9.3";
        /// <summary>
        /// XmlIgnore keeps both paths out of XML serialization; derived types assign them.
        /// </summary>
        [XmlIgnore]
        public string CommonProgramDataSubpath { get; protected set; }
        [XmlIgnore]
        public string RegistryKeyPath { get; protected set; }

        public abstract string ApplicationDescription { get; }
        /// <summary>
        /// Explicit implementation forwards to the static property, since a static member cannot
        /// implement the interface member itself.
        /// </summary>
        string FOG.Interfaces.IFogApplicationDescription.ApplicationName => ApplicationName;

        public static string ApplicationName => FOG.Common.Properties.Resources.FOG_INVARIANT_NAME; 

        public string ProductName => $"{ApplicationName} {FOG.Common.Properties.Resources.EXTENSION_NAME_SUFFIX}";        
    }
}
