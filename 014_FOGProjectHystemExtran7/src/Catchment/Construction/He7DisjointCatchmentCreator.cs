/*
 * Creates a new catchment or site area from drawn geometry without overlapping existing areas.
 * CreateDisjointCatchment validates, picks the area type, and lets the Cutter cut the geometry out
 * of lower-priority site layers. It then hands the geometry to the base creation routine.
 * ClipPolygonByExistingInternal overrides the clipping step: it removes every intersecting feature
 * of each compatible type from the polygon and reports the point intersections to the clip
 * context.
 */
namespace FOG.Project.HystemExtran7.Catchment.Construction
{
    using System;
    using System.Collections.Generic;
    using ESRI.ArcGIS.Geodatabase;
    using ESRI.ArcGIS.Geometry;
    using FOG.Interfaces;
    using FOG.Project.Catchment;
    using FOG.Project.Catchment.Construction;
    using System.Linq;
    using FOG.Common;

    sealed class He7DisjointCatchmentCreator : FogDisjointCatchmentCreator
    {
        public IFogCatchmentCutter Cutter { get; set; }

        /// <summary>
        /// The polygon is copied and calibrated first, so the caller's geometry is untouched. For
        /// each compatible type it is projected and simplified, and then each intersecting feature
        /// is subtracted in turn, so later subtractions work on the already reduced polygon. The
        /// result is projected back to the area type's spatial reference.
        /// </summary>
        protected override IGeometry ClipPolygonByExistingInternal(IFogRunoffSourceAreaType areaType, 
                                                                   IPolygon polygon,
                                                                   ClipCatchmentContext clipContext)
        {
            polygon = GeometryUtils.CreateCopy(polygon);
            GeometryUtils.Calibrate(polygon, areaType.Element.ESRISpatialReference);

            foreach (IFogRunoffSourceAreaType type in GetCompatibleAreaTypes(areaType))
            {
                GeometryUtils.Project(polygon, type.Element.ESRISpatialReference);
                GeometryUtils.Simplify(polygon, true);


                ISpatialFilter spatialFilter = GdbUtils.CreateSpatialFilter(string.Empty, string.Empty, polygon, type.Element.Fields.ShapeFieldName, esriSpatialRelEnum.esriSpatialRelIntersects);

                using (FOGCursor cursor = FOGCursor.MakeSearchCursor(type.Element.ESRIFeatureClass, spatialFilter, true))
                {
                    foreach (IFeature feature in cursor.Features)
                    {
                        IGeometry shapeCopy = GeometryUtils.Simplify(feature.ShapeCopy, true);

                        ITopologicalOperator topologicalOperator = polygon as ITopologicalOperator;
                        if (topologicalOperator != null)
                        {
                            // A zero-dimension intersection gives the points that the polygon and
                            // the feature share. These points are recorded only when a clip
                            // context was given and the set is not empty.
                            IGeometry intersection = topologicalOperator.Intersect(shapeCopy, esriGeometryDimension.esriGeometry0Dimension);
                            if (clipContext != null && !intersection.IsEmpty)
                            {
                                clipContext.AddElementData(type.Element, feature.OID, intersection);
                            }

                            polygon = topologicalOperator.Difference(shapeCopy) as IPolygon;
                        }
                        // Each feature's shape copy is a COM object and is released after use.
                        CommonUtils.ReleaseComObject(shapeCopy);
                    }
                }
                CommonUtils.ReleaseComObject(spatialFilter);
            }

            return GeometryUtils.Project(polygon, areaType.Element.ESRISpatialReference);
        }

        /// <summary>
        /// Uses the same grouping rule as the splitter: all members of every group that contains
        /// the type, the type included.
        /// </summary>
        private IEnumerable<IFogRunoffSourceAreaType> GetCompatibleAreaTypes(IFogRunoffSourceAreaType currentlySelectedAreaType)
        {
            return Structure.RunoffAreaTypes
                            .Where((IGrouping<string, IFogRunoffSourceAreaType> currentGroup) =>
                                currentGroup.Contains(currentlySelectedAreaType))
                            .SelectMany(currentGroup => currentGroup, (currentGroup, areaType) => areaType);
        }

        /// <summary>
        /// Adds the Cutter requirement to the base checks.
        /// </summary>
        protected override void Validate()
        {
            base.Validate();
            if (Cutter == null)
            {
                throw new InvalidOperationException("Cutter is not specified");
            }
        }

        /// <summary>
        /// A null geometry returns after validation without creating anything. Other failures are
        /// wrapped in a FogCatchmentException with CANT_CREATE_CATCHMENT.
        /// </summary>
        public override void CreateDisjointCatchment(IGeometry geometry)
        {
            Validate();

            if (geometry == null)
            {
                return;
            }

            try
            {
                // Falls back to the first type in the selected group when no type is selected.
                IFogRunoffSourceAreaType newAreaType = Structure.RunoffAreaTypes.SelectedItem ?? Structure.RunoffAreaTypes.FirstOrDefaultItemInSelectedGroup;
                IEnumerable<IFogRunoffSourceAreaType> areasOfLowerPriority = GetAreasOfLowerPriority(newAreaType);
                // The Cutter receives a copy, and the original geometry goes on to creation.
                Cutter.CutOut(GeometryUtils.CreateCopy(geometry), areasOfLowerPriority);

                CreateDisjointCatchmentUnsafe(geometry);
            }
            catch (Exception exc)
            {
                string errMsg = Common.Properties.Resources.CANT_CREATE_CATCHMENT;
                throw new FogCatchmentException(errMsg, exc);
            }
        }

        /// <summary>
        /// Catchments have no lower-priority areas. For a site area, priority is the index of its
        /// site layer in RunoffDataset.Layers. With the current layer at index 2, polygon types of
        /// the selected group on layers 3 or 5 are returned and one on layer 1 is not. ToList
        /// evaluates the result immediately.
        /// </summary>
        private IEnumerable<IFogRunoffSourceAreaType> GetAreasOfLowerPriority(IFogRunoffSourceAreaType currentType)
        {
            if (currentType.IsCatchment)
            {
                return Enumerable.Empty<IFogRunoffSourceAreaType>();
            }
            int currentPriorityLevel = Structure.RunoffDataset.Layers.IndexOf(currentType.Element.SiteLayer);
            return Structure.RunoffAreaTypes
                            .SelectedGroupContent
                            .Cast<IFogRunoffSourceAreaType>()
                            .Where(sourceType => sourceType.Element.ESRIFeatureClass.ShapeType == esriGeometryType.esriGeometryPolygon &&
                                                 Structure.RunoffDataset.Layers.IndexOf(sourceType.Element.SiteLayer) > currentPriorityLevel)
                            .ToList();
        }
    }
}
