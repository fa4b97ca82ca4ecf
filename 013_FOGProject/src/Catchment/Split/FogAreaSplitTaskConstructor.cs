/*
 * Works out how a splitting polygon or polyline divides existing runoff areas, before anything is
 * edited. It takes the selected area type, or every type in the selected group when none is
 * selected, and projects the splitter into that type's spatial reference. It then cuts each
 * matching catchment, breaks multipart pieces into single polygons, and gives each piece a new ID
 * and its share of the original area. Each type gets a SplitCatchmentContext listing the
 * catchments to delete and the pieces to create, and subclasses add the existing connections.
 * Structure and AreaDescriptionFactory must be set first.
 */
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;
using JetBrains.Annotations;

namespace FOG.Project.Catchment.Split
{
    public abstract class FogAreaSplitTaskConstructor
    {
        public IFogStructure Structure { get; set; }
        /// <summary>
        /// Replaced on each CollectSplitTaskContext call and initialized again for each area type,
        /// so new IDs are generated against that type's existing IDs.
        /// </summary>
        private IFogSplitNamingStrategy SplitNamingStrategy { get; set; }
        public IFogRunoffAreaDescriptionFactory AreaDescriptionFactory { get; set; }

        public AllCatchmentsSplitContexts CollectSplitTaskContext(IPolycurve splittingGeometry)
        {
            // Throws InvalidOperationException when Structure or AreaDescriptionFactory is unset,
            // before any data is read.
            Validate();

            var result = new AllCatchmentsSplitContexts
                         {
                             SplittingGeometry = splittingGeometry
                         };

            // A single selected type takes precedence; otherwise every type in the selected group
            // is processed.
            var areaTypes = Structure.RunoffAreaTypes.SelectedItem != null
                                ? Enumerable.Repeat(Structure.RunoffAreaTypes.SelectedItem, 1)
                                : Structure.RunoffAreaTypes.SelectedGroupContent;

            SplitNamingStrategy = new FogSplitNamingStrategy(Structure.NamingPolitics.CreateIsolatedNamingFactory());
            foreach (IFogRunoffSourceAreaType areaType in areaTypes) 
            {
                IFogElement area = areaType.Element;

                // Works on a projected copy, so intersections are computed in the area's
                // coordinates and the caller's geometry keeps its own spatial reference.
                var areasToSplit = GeometryUtils.CopyAndProject(splittingGeometry, area.ESRISpatialReference);

                SplitNamingStrategy.InitializeWithExistingIds(area);

                SplitCatchmentContext context = LocateCatchmentsToSplit(areaType, areasToSplit);

                IEnumerable<string> allContextIds = context.GetAllAreaToSplitIds().ToList();
                // Connections are read only when at least one catchment of this type was actually
                // split.
                if (allContextIds.Any())
                {
                    ReadExistingConnectionsToArea(area, allContextIds, context);
                }

                // Types in which nothing was split are left out, so the splitter deletes and
                // recreates only in affected types.
                if (context.CatchmentNamesToDelete.Count > 0)
                {
                    result.AddContext(context);
                }
            }

            return result;
        }

        private void Validate()
        {
            if (Structure == null)
            {
                throw new System.InvalidOperationException("Structure is not defined");
            }
            if (AreaDescriptionFactory == null)
            {
                throw new System.InvalidOperationException("AreaDescriptionFactory is not defined");
            }
        }

        protected abstract void ReadExistingConnectionsToArea([NotNull] IFogElement areaElement, [NotNull] IEnumerable<string> splittedCatchmentIds, [NotNull] SplitCatchmentContext splitCatchmentContext);

        private SplitCatchmentContext LocateCatchmentsToSplit(IFogRunoffSourceAreaType areaType, IPolycurve projectedSplittingGeometry)
        {
            var context = new SplitCatchmentContext(areaType);
            
            IFogElement area = areaType.Element;

            IFogGroupObjectNamesList names = context.CatchmentNamesToDelete;

            IQueryFilter filter = CreateTargetAreaFilter(areaType, projectedSplittingGeometry);

            using (FOGCursor cursor = FOGCursor.MakeSearchCursor(area.ESRIFeatureClass, filter, true))
            {
                foreach (IFeature catchment in cursor.Features)
                {
                    string id = area.GetRowValue<string>(catchment, area.Fields.IDFieldName);

                    // Catchments without a shape or an ID cannot be divided or named, so they are
                    // skipped.
                    if (GeometryUtils.IsNullOrEmpty(catchment.Shape) || string.IsNullOrEmpty(id))
                    {
                        continue;
                    }

                    try
                    {
                        // Uses a simplified copy, so the topological operations run on valid
                        // geometry and the feature's stored shape is not altered.
                        ITopologicalOperator polygon = (ITopologicalOperator) GeometryUtils.Simplify(catchment.ShapeCopy, true);

                        IGeometry intersection;
                        IGeometry difference;
                        // Measured before cutting; each piece's percentage is relative to this
                        // value.
                        double shapeArea = ((IArea) polygon).Area;

                        // A polygon splitter yields the part inside it and the part outside it,
                        // while a polyline splitter cuts the catchment into its two sides.
                        if (projectedSplittingGeometry is IPolygon)
                        {
                            try
                            {
                                IPolygon splittingPolygon = (IPolygon) projectedSplittingGeometry;
                                intersection = polygon.Intersect(splittingPolygon, esriGeometryDimension.esriGeometry2Dimension);
                                difference = polygon.Difference(splittingPolygon);
                            }
                            catch (System.Exception ex)
                            {
                                // Any failure of the geometry operation becomes
                                // NotSplittedShapeException, which is caught below so that only
                                // this catchment is skipped.
                                throw new NotSplittedShapeException(string.Empty, ex);
                            }
                        }
                        else if (projectedSplittingGeometry is IPolyline)
                        {
                            try
                            {
                                polygon.Cut((IPolyline) projectedSplittingGeometry, out intersection, out difference);
                                polygon.Intersect(projectedSplittingGeometry, esriGeometryDimension.esriGeometry0Dimension);
                            }
                            catch (System.Exception ex)
                            {
                                throw new NotSplittedShapeException(string.Empty, ex);
                            }
                            
                        }
                        else
                        {
                            // A splitter that is neither a polygon nor a polyline stops the whole
                            // collection, not just this catchment.
                            throw new System.Exception("Invalid geometry type");    
                        }
                        CommonUtils.ReleaseComObject(polygon);

                        // If either side is empty, the catchment lies wholly on one side of the
                        // splitter and is left as it is.
                        if (intersection.IsEmpty || difference.IsEmpty)
                        {
                            continue;
                        }

                        // Reuses the description when a catchment with the same ID is already
                        // planned, because AddAreaToSplit rejects duplicate IDs.
                        AreaToSplitDescription existingArea = context.TryGetAreaToSplit(id);
                        if (existingArea == null)
                        {
                            existingArea = new AreaToSplitDescription
                                           {
                                               Area = AreaDescriptionFactory.CreateExistingArea(catchment, id, catchment.ShapeCopy, areaType.Element),
                                               ConstructionParameters = GetCatchmentParameters(catchment)
                                           };
                            context.AddAreaToSplit(existingArea);
                        }

                        IEnumerable<IGeometry> intersections = SplitMultipartGeometry(intersection);
                        IEnumerable<IGeometry> differences = SplitMultipartGeometry(difference);

                        // Queues the catchment for deletion under its group object name, once for
                        // each split feature.
                        names.Add(area.FogObjectGroup.CreateObjectName(id, catchment.OID));

                        // Restarts numbering from this catchment's original ID, so its pieces get
                        // their own sequence.
                        SplitNamingStrategy.ResetGenerator(id);

                        foreach (IGeometry shape in intersections.Concat(differences))
                        {
                            string newId = SplitNamingStrategy.GetIdForSplittingResult();
                            // Gives the piece's share in percent of the simplified original; for
                            // example, a piece of area 250 cut from an area of 1000 gives 25.
                            var sharePercentage = ((IArea) shape).Area * 100 / shapeArea;
                            var newArea = new SplitAreaDescription
                                          {
                                              Area = AreaDescriptionFactory.CreateNewArea(newId, shape, existingArea),
                                              PercentageOfOriginalArea = sharePercentage
                                          };
                            context.AddSplitResultArea(newArea);
                        }
                    }
                    catch (NotSplittedShapeException)
                    {
                    }
                }
            }
            // The filter is released only after the cursor has been disposed.
            CommonUtils.ReleaseComObject(filter);

            return context;
        }

        /// <summary>
        /// By default, selects features of the area type's feature class that spatially match the
        /// splitter; subclasses may override this to narrow the selection.
        /// </summary>
        protected virtual IQueryFilter CreateTargetAreaFilter(IFogRunoffSourceAreaType areaType, IPolycurve splittingGeometry)
        {
            return GdbUtils.CreateSpatialFilter(splittingGeometry, areaType.Element.ESRIFeatureClass);
        }

        /// <summary>
        /// Turns a polygon with several exterior rings into one polygon per exterior ring, each
        /// keeping the interior rings that belong to it. For example, a piece made of two islands,
        /// one of them with a hole, yields two polygons, and only the first keeps that hole. Null,
        /// empty, non-polygon or single-ring geometries come back unchanged as a one-element array.
        /// </summary>
        private IEnumerable<IGeometry> SplitMultipartGeometry(IGeometry geometry)
        {
            if (GeometryUtils.IsNullOrEmpty(geometry))
            {
                return new[] {geometry};
            }
            if (geometry.GeometryType != esriGeometryType.esriGeometryPolygon)
            {
                return new[] {geometry};
            }
            var polygon = (IPolygon) geometry;
            if (polygon.ExteriorRingCount <= 1)
            {
                return new[] {geometry};
            }
            var result = new List<IGeometry>();
            var polyFour = (IPolygon4) polygon;

            IGeometryCollection exteriorRings = GeometryUtils.GetExteriorRingGeometryCollection(polyFour);

            for (int i = 0; i < exteriorRings.GeometryCount; i++)
            {
                var exteriorRing = (IRing) exteriorRings.Geometry[i];

                IGeometryCollection interiorRings = (IGeometryCollection) polyFour.InteriorRingBag[exteriorRing];

                // Builds the new polygon in the source's spatial reference from copies of the
                // rings, leaving the source polygon's own rings untouched.
                IGeometryCollection newObject = new PolygonClass
                                                {
                                                    SpatialReference = geometry.SpatialReference
                                                };

                newObject.AddGeometry(GeometryUtils.CreateCopy(exteriorRing), ref GeometryUtils.Missing, ref GeometryUtils.Missing);

                newObject.AddGeometryCollection((IGeometryCollection) GeometryUtils.CreateCopy(interiorRings));

                result.Add((IGeometry) newObject);
            }
            return result.ToArray();
        }

        /// <summary>
        /// Returns the original catchment's parameters, which the splitter later clones for each
        /// piece.
        /// </summary>
        private IFogAreaConstructionParameters GetCatchmentParameters(IFeature catchmentFeature)
        {
            return Structure.Catchment.GetCatchmentParameters(catchmentFeature);
        }
    }
}
