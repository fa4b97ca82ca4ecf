using System;
using System.Collections.Generic;
using FOG.Common.Utilities;
using ESRI.ArcGIS.Geometry;

namespace FOG.Project.Network.MissingManholes
{
    /// <summary>
    /// A repository for all the manholes in the network that are not considered missing
    /// </summary>
    class ExistingManholesRepository
    {
        private readonly Dictionary<String, LocalizedManhole> m_existingManholes;

        public ExistingManholesRepository()
        {
            m_existingManholes = new Dictionary<string, LocalizedManhole>();
            MissingManholesIndex = new SimpleSpatialIndex<MissingManhole>();
        }

        public double ManholeTolerance { get; set; }

        /// <summary>
        /// Add a new existing manhole
        /// </summary>
        /// <param name="manhole">the manhole to add</param>
        public void Add(LocalizedManhole manhole)
        {
            // Dictionary.Add throws on a duplicate ID, so callers must check ContainsId first, as
            // CollectExistingManholes does.
            m_existingManholes.Add(manhole.ID, manhole);

            // Set ManholeTolerance before the first Add: the indexed envelope is buffered by the
            // tolerance in force at this moment.
            MissingManhole asMissingManhole = new MissingManhole(manhole.ID, manhole.Location, ManholeTolerance);
            // Existing manholes are wrapped as MissingManhole so the solver can treat them and new
            // ones alike; IsExisting stops them from being inserted again.
            asMissingManhole.RegisterAsExisting(manhole.OID);
            MissingManholesIndex.AddGeometry(asMissingManhole);
        }

        /// <summary>
        /// Do we have a manhole with this ID in the repository 
        /// </summary>
        /// <param name="id">the ID to search</param>
        /// <returns>true iff we have it</returns>
        public bool ContainsId(String id)
        {
            return m_existingManholes.ContainsKey(id);
        }

        /// <summary>
        /// All the IDs in the repository
        /// </summary>
        public IEnumerable<String> ExistingManholeIds
        {
            get
            {
                return m_existingManholes.Keys;
            }
        }

        public bool TryGetValue(String id, out LocalizedManhole manhole)
        {
            return m_existingManholes.TryGetValue(id, out manhole);
        }

        private SimpleSpatialIndex<MissingManhole> MissingManholesIndex { get; set; }



        /// <summary>
        /// Returns the first indexed manhole within tolerance in index order, not necessarily the
        /// closest.
        /// </summary>
        public MissingManhole FindExistingManholeNearby(MissingManhole manhole)
        {
            foreach (MissingManhole existingManhole in MissingManholesIndex.GetPotentiallyIntersectingGeometries(manhole.Location))
            {
                double distance = existingManhole.Distance(manhole);
                // The index only narrows by envelope, so the exact distance is checked here; a
                // distance equal to the tolerance does not count as nearby.
                if (distance < ManholeTolerance)
                    return existingManhole;
            }
            return null;
        }

        /// <summary>
        /// Lazy; the index is enumerated again on every pass over the result.
        /// </summary>
        public IEnumerable<MissingManhole> FindAllExistingManholesNearby(MissingManhole manhole)
        {
            foreach (MissingManhole existingManhole in MissingManholesIndex.GetPotentiallyIntersectingGeometries(manhole.Location))
            {
                double distance = existingManhole.Distance(manhole);
                if (distance < ManholeTolerance)
                    yield return existingManhole;
            }
        }
    }
}
