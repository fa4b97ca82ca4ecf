/*
 * Groups DividedSiteArea objects by site-area oid. AddPart creates the entry for an oid on first
 * use and passes each piece and its catchment oid on to it. Enumeration yields the stored areas,
 * and RemoveAreasWithinDevsionAreas drops those that ended up as a single part.
 */
namespace FOG.Project.HystemExtran7.Catchment.Division
{
    using ESRI.ArcGIS.Geometry;
    using System.Collections.Generic;
    using System.Linq;

    internal class DividedSiteAreas : IEnumerable<DividedSiteArea>
    {
        private readonly IDictionary<int, DividedSiteArea> m_dividedAreas = new Dictionary<int, DividedSiteArea>();

        public void AddPart(int oid, int catchmentOid, IGeometry geometry)
        {
            DividedSiteArea dividedSiteArea;
            if (!m_dividedAreas.TryGetValue(oid, out dividedSiteArea))
            {
                m_dividedAreas[oid] = dividedSiteArea = new DividedSiteArea(oid);
            }

            dividedSiteArea.AddPart(geometry, catchmentOid);
        }

        /// <summary>
        /// An unknown oid gives null rather than an exception.
        /// </summary>
        public DividedSiteArea this[int oid]
        {
            get
            {
                DividedSiteArea result;
                m_dividedAreas.TryGetValue(oid, out result);
                return result;
            }
        }

        public IEnumerable<int> OidsInvolved
        {
            get { return m_dividedAreas.Keys; }
        }

        /// <summary>
        /// Removing an oid that is not stored changes nothing.
        /// </summary>
        public void RemoveForOid(int oid)
        {
            m_dividedAreas.Remove(oid);   
        }

        public void RemoveAreasWithinDevsionAreas()
        {
            // The oids are gathered into a set first, because removing from the dictionary while
            // enumerating its Values would break the enumeration.
            var oids =
                new HashSet<int>(m_dividedAreas.Values.Where(dividedArea => dividedArea.IsAreaWithinDevisionElement)
                    .Select(dividedArea => dividedArea.Oid));

            foreach (int oid in oids)
            {
                RemoveForOid(oid);
            }
        }

        public IEnumerator<DividedSiteArea> GetEnumerator()
        {
            return m_dividedAreas.Values.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
