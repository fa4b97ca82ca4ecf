/*
 * Selects site features by a query geometry and decides which of their runoff assignments count as
 * invalid. The constructor builds the runoff dataset for the site element and projects a copy of
 * the geometry into that element's spatial reference, so later spatial tests compare like with
 * like. CreateQueryFilter yields the coarse candidate set, and IsConnectionReallyInvalid then
 * refines each returned feature.
 */
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Catchment.Connection
{
    public class He7RunoffSourceFeaturesSelectorByIntersection : IHe7RunoffSourceFeaturesSelector
    {
        private readonly IGeometry m_siteQueryGeometry;
        private readonly IHe7RunoffSourceAssignmentDataset m_runoffDataset;

        public He7RunoffSourceFeaturesSelectorByIntersection(IFogElement siteElement, IGeometry queryGeometry)
        {
            if (siteElement == null)
                throw new System.ArgumentNullException("siteElement");
            if (queryGeometry == null)
                throw new System.ArgumentNullException("queryGeometry");

            Structure = siteElement.Structure;
            m_runoffDataset = (IHe7RunoffSourceAssignmentDataset)Structure.Catchment.CatchmentModel.CreateRunoffSourceDataset(siteElement);
            m_siteQueryGeometry = GeometryUtils.CopyAndProject(queryGeometry, siteElement.ESRISpatialReference);
        }

        private IFogStructure Structure { get; set; }

        public IQueryFilter CreateQueryFilter()
        {
            var initialFilter = m_runoffDataset.CreateAllPossiblyCatchmentDependentQuery(null);
            var resultFilter = GdbUtils.CreateSpatialFilter(m_siteQueryGeometry, m_runoffDataset.Element.ESRIFeatureClass);
            // The spatial filter keeps the geometry test and takes only the where clause of the
            // dataset's catchment-dependent query, so both conditions apply.
            resultFilter.WhereClause = initialFilter.WhereClause;
            return resultFilter;
        }

        public bool IsConnectionReallyInvalid(IFeature siteFeature)
        {
            IGeometry shape = siteFeature.Shape;
            if (m_siteQueryGeometry is IPolygon)
            {
                if (!GeometryUtils.IsReallyIntersectingArea(shape, (IPolygon)m_siteQueryGeometry))
                {
                    return false;
                }
            }
            else if (m_siteQueryGeometry is IGeometryBag)
            {
                if (!GeometryUtils.IsReallyIntersectingArea(shape, (IGeometryBag)m_siteQueryGeometry))
                {
                    return false;
                }
            }
            else
            {
                // Only a polygon or a geometry bag is accepted; other geometry types pass the
                // constructor and fail here on first use.
                throw new System.ArgumentOutOfRangeException("queryGeometry", "Polygon or geometry bag of polygons is expected");
            }

            // A feature that really overlaps still counts as valid when its assignment is
            // catchment-independent.
            return !m_runoffDataset.IsCatchmentIndependentAssignment(siteFeature);
        }
    }
}
