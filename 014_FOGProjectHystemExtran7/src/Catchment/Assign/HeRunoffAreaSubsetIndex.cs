/*
 * Indexes a filtered subset of area features for overlap tests. Initialize builds the union
 * polygon of the matching areas and a spatial index over them. The features come from the layer's
 * selection when UseSelection is set, or from the whole feature class otherwise. AreaElement and
 * UseSelection must be set before Initialize, and the lookups read the index and union, so they
 * need Initialize first. Dispose releases the references and disposes the index.
 */
using System;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.Utilities;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Catchment.Assign
{
    public class HeRunoffAreaSubsetIndex : IDisposable
    {
        public bool UseSelection { get; set; }

        public IPolygon UnitedArea { get; private set; }

        public IFogElement AreaElement { get; set; }

        public bool IsEmpty { get; private set; }

        private FogSpatialIndexQuery AreaFeatureIndex { get; set; }

        public bool Initialized { get; private set; }

        public virtual void Initialize(IQueryFilter filter, IEnvelope additionalQueryExtent = null)
        {
            // The union uses only the filter. additionalQueryExtent affects the index alone.
            CreateUnitedArea(filter);
            // IsEmpty is true when the filter matched no area, giving a null or empty union.
            IsEmpty = GeometryUtils.IsNullOrEmpty(UnitedArea);

            AreaFeatureIndex = CreateAreaFeatureIndex(filter, additionalQueryExtent);
            Initialized = true;
        }

        private FogSpatialIndexQuery CreateAreaFeatureIndex(IQueryFilter filter, IEnvelope additionalQueryExtent)
        {
            // Selection mode reads the feature layer, and class mode reads the feature class. The
            // matching AreaElement member must therefore exist.
            return UseSelection
                ? FogSpatialIndexQuery.CreateForSelectionsWithAdditionalQueryExtent(AreaElement.ESRIFeatureLayer, filter, additionalQueryExtent)
                : FogSpatialIndexQuery.CreateForEntireClassWithAdditionalQueryExtent(AreaElement.ESRIFeatureClass, filter, additionalQueryExtent);
        }

        private void CreateUnitedArea(IQueryFilter filter)
        {
            UnitedArea = UseSelection ?
                MakeSelectionPolygonUnion(AreaElement.ESRIFeatureLayer, filter) :
                MakePolygonUnion(AreaElement.ESRIFeatureClass, filter);
        }

        public FOGCursor GetIntersectingAreas(IGeometry geometry)
        {
            // The Thiessen assigner disposes this cursor with a using block after reading its
            // features.
            return FOGCursor.MakeSearchCursor(AreaFeatureIndex.GetIntersectingFeatures(geometry));
        }

        /// <summary>
        ///     Test if geometry have overlapping areas
        /// </summary>
        /// <param name="geometry">Any polygon or point</param>
        /// <returns>True if have</returns>
        public bool HasOverlappingAreas(IGeometry geometry)
        {
            if (GeometryUtils.IsNullOrEmpty(geometry))
            {
                throw new ArgumentNullException(nameof(geometry));
            }

            // Lines, multipoints and every other geometry type are rejected.
            if (geometry.GeometryType != esriGeometryType.esriGeometryPoint
                && geometry.GeometryType != esriGeometryType.esriGeometryPolygon)
            {
                throw new InvalidOperationException("Operation supports points and polygons");
            }

            // The index supplies the OIDs of candidate features. A null or empty result means no
            // overlap.
            int[] intersectOIds = AreaFeatureIndex.GetIntersectingFeatureOids(geometry);

            if (intersectOIds == null || intersectOIds.Length == 0)
            {
                return false;
            }

            if (geometry.GeometryType == esriGeometryType.esriGeometryPoint)
            {
                // Assuming that adjacent polygons don't touch by points 
                return true;
            }

            // For a polygon, the answer comes from testing it against UnitedArea, the union of all
            // indexed areas, rather than against the candidate features alone.
            return GeometryUtils.IsReallyIntersectingArea(geometry, UnitedArea);
        }

        private static IPolygon MakePolygonUnion(IFeatureClass featureClass, IQueryFilter queryFilter)
        {
            return GeometryUtils.MakePolygonUnion(featureClass, queryFilter);
        }

        private static IPolygon MakeSelectionPolygonUnion(IFeatureLayer featureLayer, IQueryFilter queryFilter)
        {
            return GeometryUtils.MakePolygonUnion(featureLayer, queryFilter);
        }

        public void Dispose()
        {
            AreaElement = null;
            UnitedArea = null;

            // The null-conditional call means a second Dispose, or a Dispose before Initialize,
            // does not touch the index.
            AreaFeatureIndex?.Dispose();
            AreaFeatureIndex = null;
        }
    }
}
