/*
 * Selects site features by an explicit, non-empty list of object IDs: the filter is only an
 * OID-in-list where clause with no spatial part.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Catchment.Connection
{
    internal class He7RunoffSourceFeaturesSelectorByOids : IHe7RunoffSourceFeaturesSelector
    {
        private readonly IFogElement m_siteElement;
        private readonly int[] m_oids;

        public He7RunoffSourceFeaturesSelectorByOids(IFogElement siteElement, int[] oids)
        {
            if (siteElement == null)
                throw new System.ArgumentNullException("siteElement");
            if (oids == null)
                throw new System.ArgumentNullException("oids");
            // An empty array is rejected with ArgumentOutOfRangeException, so the OID list in the
            // filter always has at least one entry.
            if (oids.Length == 0)
                throw new System.ArgumentOutOfRangeException("oids");

            Structure = siteElement.Structure;
            m_siteElement = siteElement;
            m_oids = oids;
        }

        private IFogStructure Structure { get; set; }

        public IQueryFilter CreateQueryFilter()
        {
            return GdbUtils.CreateQueryFilter(null, FogQueryConstructor.OidInList(m_siteElement, m_oids));
        }

        public bool IsConnectionReallyInvalid(IFeature siteFeature)
        {
            // Every feature picked by OID counts as invalid; no geometry or assignment check is
            // made.
            return true;
        }
    }
}
