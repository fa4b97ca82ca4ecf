/*
 * Holds the split plan for one area type. It keeps the catchments being split keyed by ID, the new
 * pieces keyed by their new IDs, and the group object names to delete. Once the splitter creates
 * the pieces, it also holds their OIDs. The task constructor fills this plan and the splitter
 * reads it.
 */
using System.Collections.Generic;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.Catchment.Split
{
    public class SplitCatchmentContext
    {
        public SplitCatchmentContext(IFogRunoffSourceAreaType areaType)
        {
            m_splittedAreas = new Dictionary<string, AreaToSplitDescription>();
            m_newAreas = new Dictionary<string, SplitAreaDescription>();
            CatchmentNamesToDelete = new FogGroupObjectNamesList();
            AreaType = areaType;
            NewCatchmentOids = new HashSet<int>();
        }

        /// <summary>
        /// Uses the same keys as GetAllNewAreaIds: a live view of the planned pieces, not of the
        /// catchments actually created.
        /// </summary>
        public IEnumerable<string> NewCatchmentIds
        {
            get { return m_newAreas.Keys; }
        }

        /// <summary>
        /// This and the next two accessors index by new ID and throw KeyNotFoundException for an
        /// unknown ID.
        /// </summary>
        public string GetOriginalAreaIdBySplitAreaId(string splitAreaId)
        {
            return m_newAreas[splitAreaId].Area.ParentArea.ID;
        }

        public IGeometry GetNewAreaGeometry(string splitAreaId)
        {
            return m_newAreas[splitAreaId].Area.GeometryForConnectionPoint;
        }

        public double GetNewAreaSharePercentage(string splitAreaId)
        {
            return m_newAreas[splitAreaId].PercentageOfOriginalArea;
        }

        /// <summary>
        /// Returns null for a null or empty ID as well as for an unknown one.
        /// </summary>
        public AreaToSplitDescription TryGetAreaToSplit(string splitAreaId)
        {
            AreaToSplitDescription areaToSplit;
            if (string.IsNullOrEmpty(splitAreaId) || !m_splittedAreas.TryGetValue(splitAreaId, out areaToSplit))
            {
                return null;
            }
            return areaToSplit;
        }

        public SplitAreaDescription TryGetNewArea(string areaId)
        {
            SplitAreaDescription areaToSplit;
            if (string.IsNullOrEmpty(areaId) || !m_newAreas.TryGetValue(areaId, out areaToSplit))
            {
                return null;
            }
            return areaToSplit;
        }

        public IFogAreaConstructionParameters TryGetConstructionParametersForNewArea(string splitAreaId)
        {
            SplitAreaDescription newArea;
            if (string.IsNullOrEmpty(splitAreaId) || !m_newAreas.TryGetValue(splitAreaId, out newArea))
            {
                return null;
            }
            // Expects each piece's parent to be an AreaToSplitDescription; any other parent fails
            // this cast.
            return ((AreaToSplitDescription) newArea.ParentArea).ConstructionParameters;
        }

        public IEnumerable<string> GetAllAreaToSplitIds()
        {
            return m_splittedAreas.Keys;
        }

        public IEnumerable<string> GetAllNewAreaIds()
        {
            return m_newAreas.Keys;
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException on a duplicate ID, so callers check
        /// TryGetAreaToSplit first.
        /// </summary>
        public void AddAreaToSplit(AreaToSplitDescription existingArea)
        {
            m_splittedAreas.Add(existingArea.ID, existingArea);
        }

        public void AddSplitResultArea(SplitAreaDescription newArea)
        {
            m_newAreas.Add(newArea.ID, newArea);
        }

        public bool ContainsNewAreaId(string id)
        {
            return m_newAreas.ContainsKey(id);
        }

        public bool ContainsAreaToSplit(string id)
        {
            return m_splittedAreas.ContainsKey(id);
        }

        public IFogGroupObjectNamesList CatchmentNamesToDelete { get; private set; }

        public IFogRunoffSourceAreaType AreaType { get; private set; }

        /// <summary>
        /// Filled by the splitter as each piece is created; because it is a set, each OID is kept
        /// only once.
        /// </summary>
        public ICollection<int> NewCatchmentOids { get; private set; }

        private readonly Dictionary<string, AreaToSplitDescription> m_splittedAreas;

        private readonly Dictionary<string, SplitAreaDescription> m_newAreas;
    }
}
