/*
 * Supplies catchment geometry for breaking site-area connections. CollectCatchmentAreasInvolved
 * must run first: it reports step 1 of 3 and caches the union of all catchment polygons, but only
 * when some runoff layer has a non-empty element. GetCatchmentGeometryForSiteLayer then projects
 * that cached union into each site element's coordinate system.
 */
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Catchment.Assign;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.Catchment.Assign
{
  class He7SiteAreasConnectionBreakingStrategy : HeCoreSiteAreasConnectionBreakingStrategy
  {
    private IPolygon m_catchmentPolygon;

    protected override void CollectCatchmentAreasInvolved (IFogProgressBar progressBar)
    {
      progressBar.Initialize (string.Format (Resources.MESSAGE_BREAKING_CONNECTIONS + Resources.MESSAGE_STEP, 1, 3), 1.0D);

      // Cleared on each run so an earlier union is not reused.
      m_catchmentPolygon = null;

      bool IsTransformEngineNeeded = Structure.RunoffDataset.Layers.Any (layer => layer.Element != null && !layer.Element.IsEmpty);

      if (IsTransformEngineNeeded)
      {
        IFeatureClass siteClass = Structure [StructureConstants.Catchments.ELEMENT_NAME].ESRIFeatureClass;
        m_catchmentPolygon = GeometryUtils.MakePolygonUnion (siteClass, null);
      }

      progressBar.Step ();
    }

    protected override IGeometry GetCatchmentGeometryForSiteLayer (IFogElement siteElement, IFogSiteLayer siteLayer)
    {
      // An empty union yields null, so the layer gets no catchment geometry.
      if (m_catchmentPolygon.IsEmpty)
        return null;

      IGeometry catchmentCoordinateSystemPolygon = GeometryUtils.CopyAndProject (m_catchmentPolygon, siteElement.ESRIFeatureClass);
      return catchmentCoordinateSystemPolygon;
    }
  }
}
