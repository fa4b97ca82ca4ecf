using ESRI.ArcGIS.Geometry;
using FOG.Common.Utilities;
using System.Collections.Generic;

namespace FOG.Project.Network.MissingManholes
{
    /// <summary>
    /// A repository for missing manholes with a spatial look-up
    /// </summary>
    class MissingManholesRepository
    {
        public MissingManholesRepository()
        {
            MissingManholes = new List<MissingManhole>();
            MissingManholesIndex = new SimpleSpatialIndex<MissingManhole>();
        }

        /// <summary>
        /// An index of the missing manholes
        /// </summary>
        private SimpleSpatialIndex<MissingManhole> MissingManholesIndex { get; set; }

        /// <summary>
        /// All the manholes in the repository (existing as well as the new missing ones)
        /// </summary>
        public IList<MissingManhole> MissingManholes { get; private set; }

        public double ManholeTolerance { get; set; }

        /// <summary>
        /// The manhole's envelope must already be set, since the index stores it at this point.
        /// </summary>
        public void Add(MissingManhole manhole)
        {
            MissingManholesIndex.AddGeometry(manhole);
            MissingManholes.Add(manhole);
        }

        /// <summary>
        /// Given a point (a potential manhole), find all the existing and the new manholes
        /// in the repository which are nearby (1 degree of denigration)
        /// </summary>
        /// <param name="manhole">the point we search for</param>
        /// <returns>a list of all the nearby manholes</returns>
        public IEnumerable<MissingManhole> FindAllNewManholesNearby(MissingManhole manhole)
        {
            foreach (MissingManhole newManhole in MissingManholesIndex.GetPotentiallyIntersectingGeometries(manhole.Location))
            {
                double distance = newManhole.Distance(manhole);
                // Only strictly less than the tolerance counts, the same rule as in
                // ExistingManholesRepository.
                if (distance < ManholeTolerance)
                    yield return newManhole;
            }
        }
    }
}
