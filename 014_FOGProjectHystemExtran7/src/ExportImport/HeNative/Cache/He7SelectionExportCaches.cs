using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Catchment;
using static FOG.Interfaces.StructureConstants;
using FOG.Project.HystemExtran7;
using System.Collections.Generic;
using FOG.Project.Structure;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Cache
{
    /// <summary>
    /// Object that caches many data object collections that are required for network element export. 
    /// </summary>
    internal class He7SelectionExportCaches
    {
        private readonly IFogProject m_project;
        private readonly Dictionary<string, He7FogElementOidIdCache> m_caches;

        /// <summary>
        /// Constructor.
        /// </summary>
        public He7SelectionExportCaches(IFogProject project)
        {
            m_project = project;
            m_caches = new Dictionary<string, He7FogElementOidIdCache>();
        }

        /// <summary>
        /// Gets the Extran native object type of the Extran native equivalent of a runoff source element.
        /// </summary>
        /// <param name="fogElement">The runoff source element.</param>
        /// <returns>The Extran native object type of the Extran native equivalent of the runoff source element.</returns>
        public string GetHe7NativeObjectType(IFogElement fogElement)
        {
            // Each network element has its own native type name; this list must stay in step with
            // the switch in the import caches so that round trips work.
            if (fogElement.InternalName == He7StructureConstants.HController.ELEMENT_NAME) return "HReglerDO";
            if (fogElement.InternalName == He7StructureConstants.QController.ELEMENT_NAME) return "QReglerDO";
            if (fogElement.InternalName == Pipes.ELEMENT_NAME) return "RohrDO";
            if (fogElement.InternalName == Manholes.ELEMENT_NAME) return "SchachtDO";
            if (fogElement.InternalName == He7StructureConstants.Basins.ELEMENT_NAME) return "SpeicherschachtDO";
            if (fogElement.InternalName == He7StructureConstants.Weirs.ELEMENT_NAME) return "WehrDO";
            if (fogElement.InternalName == He7StructureConstants.Throttles.ELEMENT_NAME) return "DrosselDO";
            if (fogElement.InternalName == Pumps.ELEMENT_NAME) return "PumpDO";
            if (fogElement.InternalName == He7StructureConstants.Outlets.ELEMENT_NAME) return "AuslassDO";
            if (fogElement.InternalName == He7StructureConstants.Orifices.ELEMENT_NAME) return "GrundSeitenauslassDO";
            // Elements that are not listed, runoff areas among them, have no native type and give
            // null.
            return null;
        }

        /// <summary>
        /// Gets the cache for a certain fog element.
        /// </summary>
        /// <param name="fogElement">The fog element whose cache is requested.</param>
        /// <returns>The requested cache.</returns>
        private He7FogElementOidIdCache GetAppropriateCache(IFogElement fogElement)
        {
            // A cache is built on first request for each element's internal name and then reused
            // for the whole export.
            if (fogElement == null) return null;
            if (!m_caches.ContainsKey(fogElement.InternalName))
            {
                m_caches.Add(fogElement.InternalName, new He7FogElementOidIdCache(fogElement));
            }
            return m_caches[fogElement.InternalName];
        }

        /// <summary>
        /// Returns null when the element is null; an object id that is missing from the cache makes
        /// the lookup throw, so it does not return null.
        /// </summary>
        public string GetFeatureId(IFogElement fogElement, int Oid)
        {
            if (GetAppropriateCache(fogElement) != null)
            {
                // The lookup is repeated, but because of the dictionary it yields the same cache
                // object both times.
                return GetAppropriateCache(fogElement).Cache[Oid];
            }
            return null;
        }
    }
}
