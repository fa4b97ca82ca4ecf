/*
 * Builds a multipoint from the representation points that lie inside a feature's geometry. A
 * projected copy of the geometry is used for the spatial query in the point class's reference, and
 * each point found is projected back into the feature geometry's reference.
 */
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using System;
using System.Collections.Generic;

namespace FOG.Project.HystemExtran7.Catchment.Assign.Automatic
{
  internal class He7MultipointRepresentationGeometryConstructor
  {
    public ESRI.ArcGIS.Geometry.IGeometry GetRepresentationGeometry(
      ESRI.ArcGIS.Geometry.IGeometry featureGeometry,
      ESRI.ArcGIS.Geodatabase.IFeatureClass representationFeatureClass)
    {
      return GeometryUtils.CreateMultipoint(this.GetWithinPoints(featureGeometry, representationFeatureClass));
    }

    private IEnumerable<IPoint> GetWithinPoints(
      ESRI.ArcGIS.Geometry.IGeometry siteFeatureGeometry,
      ESRI.ArcGIS.Geodatabase.IFeatureClass representationPointClass)
    {
      ISpatialReference spatialReference = siteFeatureGeometry.SpatialReference;
      // Stays null when no point is found, so CreateMultipoint receives null rather than an empty
      // list.
      List<IPoint> pointList = null;
      try
      {
        ESRI.ArcGIS.Geometry.IGeometry queryFilterGeometry = GeometryUtils.CopyAndProject<ESRI.ArcGIS.Geometry.IGeometry>(siteFeatureGeometry, representationPointClass);
        // The contains relation keeps only points that the query geometry contains.
        using (FOGCursor fogCursor = FOGCursor.MakeSearchCursor(GdbUtils.PerformSpatialQuery(representationPointClass, queryFilterGeometry, esriSpatialRelEnum.esriSpatialRelContains, null)))
        {
          foreach (IFeature feature in fogCursor.Features)
          {
            if (pointList == null)
              pointList = new List<IPoint>();
            IPoint withinPoint = (IPoint) GeometryUtils.Project<ESRI.ArcGIS.Geometry.IGeometry>(feature.ShapeCopy, spatialReference);
            pointList.Add(withinPoint);
          }
        }
      }
      catch (Exception)
      {
      }
      return pointList;
    }
  }
}
