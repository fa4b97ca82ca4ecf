using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Catchment;
using static FOG.Interfaces.StructureConstants;
using Evdania.Extran.Data.DataObjects;
using System.Collections.Generic;
using FOG.Project.Structure;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Cache
{
    /// <summary>
    /// Object that caches many data object collections that are required for network element import. 
    /// </summary>
    internal sealed class He7SelectionImportCaches
    {
        private readonly IFogProject m_project;
        private readonly Dictionary<string, He7FogElementIdOidCache> m_caches;

        /// <summary>
        /// Constructor.
        /// </summary>
        public He7SelectionImportCaches(IFogProject project)
        {
            m_project = project;
            m_caches = new Dictionary<string, He7FogElementIdOidCache>();
        }

        /// <summary>
        /// Gets the fog element that a certain Extran native runoff source selection data object refers to.
        /// </summary>
        /// <param name="nativeSelectionFeature">The data object whose fog element is requested.</param>
        /// <returns>The fog element.</returns>
        public IFogElement GetFogElement(GruppenzuordnungDO nativeSelectionFeature)
        {
            // The reverse of the export type mapping; a type that is not known gives null, so such
            // an entry cannot be mapped to a feature.
            switch (nativeSelectionFeature.Elementtyp)
            {
                case "HReglerDO": return m_project.Structure[He7StructureConstants.HController.ELEMENT_NAME];
                case "QReglerDO": return m_project.Structure[He7StructureConstants.QController.ELEMENT_NAME];
                case "RohrDO": return m_project.Structure[Pipes.ELEMENT_NAME];
                case "SchachtDO": return m_project.Structure[Manholes.ELEMENT_NAME];
                case "SpeicherschachtDO": return m_project.Structure[He7StructureConstants.Basins.ELEMENT_NAME];
                case "WehrDO": return m_project.Structure[He7StructureConstants.Weirs.ELEMENT_NAME];
                case "DrosselDO": return m_project.Structure[He7StructureConstants.Throttles.ELEMENT_NAME];
                case "PumpDO": return m_project.Structure[Pumps.ELEMENT_NAME];
                case "AuslassDO": return m_project.Structure[He7StructureConstants.Outlets.ELEMENT_NAME];
                case "GrundSeitenauslassDO": return m_project.Structure[He7StructureConstants.Orifices.ELEMENT_NAME];
                default: return null;
            }
        }

        /// <summary>
        /// Gets the cache for a certain fog element.
        /// </summary>
        /// <param name="fogElement">The fog element whose cache is requested.</param>
        /// <returns>The requested cache.</returns>
        private He7FogElementIdOidCache GetAppropriateCache(IFogElement fogElement)
        {
            // One id-to-object-id cache per element internal name, built lazily and kept for the
            // whole import.
            if (fogElement == null) return null;
            if (!m_caches.ContainsKey(fogElement.InternalName))
            {
                m_caches.Add(fogElement.InternalName, new He7FogElementIdOidCache(fogElement));
            }
            return m_caches[fogElement.InternalName];
        }

        /// <summary>
        /// Gets the FOG object ID of the feature that a certain Extran native runoff source selection data object refers to.
        /// </summary>
        /// <param name="nativeSelectionFeature">The data object whose feature is requested.</param>
        /// <returns>The OID of the feature.</returns>
        public int GetFeatureOid(GruppenzuordnungDO nativeSelectionFeature)
        {
            var fogElement = GetFogElement(nativeSelectionFeature);
            // Minus one marks an element type that is not known; a known type with an unknown id
            // still throws when the cache is read.
            if (fogElement == null) return -1;
            return GetAppropriateCache(fogElement).Cache[nativeSelectionFeature.Element];
        }
    }
}
