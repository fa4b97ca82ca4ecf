/*
 * Holds sets of element IDs read from the geodatabase, so callers can ask in constant time whether
 * an ID belongs to a pipe, a structure type or a controller. Each set stays empty until its Cache
 * method runs, so the matching query returns false before then. CacheAllStructures fills the
 * structure and controller sets, while pipes, cross sections and connection points have their own
 * calls. Connection point IDs live in a public set that is cleared and refilled on each
 * CacheConnectionPoints call.
 */
using System;
using System.Collections.Generic;

using ESRI.ArcGIS.Geodatabase;

using FOG.Common;
using FOG.Interfaces;
using FOG.Project.ExportImport;

using GdbUtils = FOG.Common.GdbUtils;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Cache
{
    internal sealed class He7PipeGeodatabaseCache : FogGeodatabaseCache
    {
        /// <summary>
        /// Holds throttle IDs and also pipe loss IDs, since CachePipeLosses fills the same set, so
        /// IsThrottle is true for both.
        /// </summary>
        private readonly HashSet<string> m_throttleIds = new HashSet<string>();

        private readonly HashSet<string> m_qControllerIds = new HashSet<string>();

        private readonly HashSet<string> m_hControllerIds = new HashSet<string>();

        private readonly HashSet<string> m_valveIds = new HashSet<string>();

        private readonly HashSet<string> m_specialCrossSectionIds = new HashSet<string>();

        private readonly HashSet<string> m_openChannelIds = new HashSet<string>();

        private readonly HashSet<string> m_orificeIds = new HashSet<string>();

        private readonly HashSet<string> m_pumpIds = new HashSet<string>();

        private readonly HashSet<string> m_weirIds = new HashSet<string>();
        private readonly HashSet<string> m_pipeIds = new HashSet<string>();

        public He7PipeGeodatabaseCache(IFogStructure structure)
            : base(structure)
        {
            ConnectionPointDataCollection = new HashSet<string>();
        }

        /// <summary>
        /// Readable by callers who need the connection point IDs directly; filled only by
        /// CacheConnectionPoints.
        /// </summary>
        public HashSet<string> ConnectionPointDataCollection { get; private set; }

        /// <summary>
        /// True when the ID is in none of the orifice, pump, weir, throttle or valve sets.
        /// Controllers are not checked, so a pipe with only a controller still counts as having no
        /// structure. Pipe losses do count, because they share the throttle set.
        /// </summary>
        public bool IsNotPipeWithStructure(string id)
        {
            return !IsOrifice(id) && !IsPump(id) && !IsWeir(id) && !IsThrottle(id) && !IsValve(id);
        }

        public bool IsOrifice(string id)
        {
            return m_orificeIds.Contains(id);
        }

        public bool IsPump(string id)
        {
            return m_pumpIds.Contains(id);
        }

        public bool IsWeir(string id)
        {
            return m_weirIds.Contains(id);
        }

        public bool IsPipe(string id)
        {
            return m_pipeIds.Contains(id);
        }

        public bool IsThrottle(string id)
        {
            return m_throttleIds.Contains(id);
        }

        public bool IsValve(string id)
        {
            return m_valveIds.Contains(id);
        }

        public bool HasQController(string id)
        {
            return m_qControllerIds.Contains(id);
        }

        public bool HasHController(string id)
        {
            return m_hControllerIds.Contains(id);
        }

        public void CacheThrottles()
        {
            CacheElementIdsIntoSet(Structure["Throttle"], m_throttleIds);
        }

        public void CacheHControllers()
        {
            CacheElementIdsIntoSet(Structure["HController"], m_hControllerIds);
        }

        public void CacheQControllers()
        {
            CacheElementIdsIntoSet(Structure["QController"], m_qControllerIds);
        }

        public void CachePipeLosses()
        {
            CacheElementIdsIntoSet(Structure["PipeLosses"], m_throttleIds);
        }

        public void CacheValves()
        {
            CacheElementIdsIntoSet(Structure["Valve"], m_valveIds);
        }

        public void CacheCrossSections()
        {
            CacheSpecialCrossSections();
            CacheOpenChannels();
        }

        public void CacheSpecialCrossSections()
        {
            CacheElementIdsIntoSet(Structure["SpecialCrossSection"], m_specialCrossSectionIds);
        }

        public void CacheOpenChannels()
        {
            CacheElementIdsIntoSet(Structure["OpenWaterChannel"], m_openChannelIds);
        }

        public bool HasConnectionPoint(string id)
        {
            return ConnectionPointDataCollection.Contains(id);
        }

        /// <summary>
        /// Fills the five structure sets and both controller sets; pipes, pipe losses, cross
        /// sections and connection points are left to their own calls.
        /// </summary>
        public void CacheAllStructures()
        {
            CacheOrifices();
            CachePumps();
            CacheWeirs();
            CacheThrottles();
            CacheValves();
            CacheHControllers();
            CacheQControllers();
        }

        public void CacheOrifices()
        {
            CacheElementIdsIntoSet(Structure["Orifice"], m_orificeIds);
        }

        public void CachePumps()
        {
            CacheElementIdsIntoSet(Structure["Pump"], m_pumpIds);
        }

        public void CacheWeirs()
        {
            CacheElementIdsIntoSet(Structure["Weir"], m_weirIds);
        }

        public void CachePipes()
        {
            CacheElementIdsIntoSet(Structure["Pipe"], m_pipeIds);
        }

        public void CacheConnectionPoints()
        {
            // Clearing first makes a repeated call a refresh rather than an accumulation.
            ConnectionPointDataCollection.Clear();

            IFogElement fogElement = Structure["ConnectionPoint"];

            // Rows with a null ID are filtered out by the query, so every stored entry is a real
            // ID, and duplicates collapse into one entry.
            var filter = GdbUtils.CreateQueryFilter(string.Empty, string.Format("{0} IS NOT NULL", fogElement.Fields.IDField.ESRIName));
            using (var cursor = FOGCursor.MakeSearchCursor(fogElement.ESRIFeatureClass, filter, true))
            {
                var idField = fogElement.Fields.IDField;

                foreach (IRow row in cursor.Rows)
                {
                    var id = (string)GdbUtils.GetRowValue(row, idField.ESRIIndex);
                    if (!ConnectionPointDataCollection.Contains(id))
                    {
                        ConnectionPointDataCollection.Add(id);
                    }
                }
            }

            // The filter is a COM object and is released after the cursor that used it has been
            // disposed.
            CommonUtils.ReleaseComObject(filter);
        }
    }
}
