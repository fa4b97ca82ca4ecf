/*
 * Splits area features along the Thiessen cells of connection points.
 * HeThiessenPolygonForLinesClient builds cells inside the united area's geometry. Each cell with a
 * connection-point assignment is intersected with the areas that AreaIndex reports, and every
 * non-empty piece becomes a description in AreaDescriptionCollection. Before
 * AutomaticAssignByThiessenPolygons is called, an initialized AreaIndex, UnassignableAreas,
 * AreaElement, AreaDescriptionCollection, MaxChildIdUsedByArea and ProgressDialog must be set.
 * Subclasses supply the factory and the two description builders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.ExportImport;
using FOG.Project.HystemExtran7.Properties;
using Thiessen;
using ThiessenGeometry;

namespace FOG.Project.HystemExtran7.Catchment.Assign.Thiessen
{
    /// <summary>
    /// Class that for specified areas and connection points performs:
    /// 1) Calculates Thiessen polygons between connection points
    /// 2) For each Thiessen polygon finds assignable areas intersecting it and creates resulting polygons
    /// </summary>
    internal abstract class BoundsIgnoreThiessenPolygonsAssigner<T> where T : IRunoffAreaDescription
    {
        protected BoundsIgnoreThiessenPolygonsAssigner(IFogStructure structure)
        {
            Structure = structure;
        }

        public IFogStructure Structure { get; private set; }

        public IFogElement ConnectionPointElement { get; set; }

        /// <summary>
        /// Class responsible for getting intersected areas. Support query filtering
        /// </summary>
        public HeRunoffAreaSubsetIndex AreaIndex { get; set; }

        public HashSet<string> UnassignableAreas { get; set; }

        public IFogElement AreaElement { get; set; }

        /// <summary>
        /// Descriptions of areas created with Assigner
        /// </summary>
        public IList<T> AreaDescriptionCollection { get; set; }

        /// <summary>
        /// For generating new ids by adding a suffix to parent's
        /// </summary>
        public Dictionary<string, int> MaxChildIdUsedByArea { get; set; }

        public IFogProgressBar ProgressDialog { get; set; }

        public IFogProgressBar AuxiliaryProgressBar
        {
            get;
            set;
        }

        protected IFogRunoffAreaDescriptionFactory<T> AreaDescriptionFactory { get; set; }

        /// <summary>
        /// Assigns areas within a big polygon for all specified connection points 
        /// </summary>
        /// <param name="unitedArea">Area that will be divided in Thiessen Polygon for connection points</param>
        /// <param name="connectionPointFeatureCursor">Connection points for which will be implemented the assignment</param>
        public void AutomaticAssignByThiessenPolygons(T unitedArea, FOGCursor connectionPointFeatureCursor)
        {
            // Both progress bars are handed to the builder. ProgressDialog is also checked for
            // cancellation once the pieces are made.
            var builder = new HeThiessenPolygonForLinesClient
            {
                Structure = Structure,
                AuxiliaryProgressBar = AuxiliaryProgressBar,
                ProgressDialog = ProgressDialog
            }; 

            var exteriorExpression = string.Empty;

            //Calculate Thiessen polygons for connection points
            HeThiessenPolygonsAssignmentResult assignmentResult
                = builder.Build(exteriorExpression, (IPolygon )unitedArea.GeometryForConnectionPoint, connectionPointFeatureCursor);

            // A null result aborts with a resource error message instead of producing no pieces.
            if (assignmentResult == null)
            {
                throw new Exception(Resources.ERROR_POLYGON_COLLECTION_IS_EMPTY);
            }

            ConvertTotalAreaPolygonsToOriginalAreaOnes(unitedArea, assignmentResult);

            // Cancellation is checked only after every piece has been added to the collection.
            ValidateProgressCancel();
        }

        private void ConvertTotalAreaPolygonsToOriginalAreaOnes(T unitedCatchment, HeThiessenPolygonsAssignmentResult assignmentResult)
        {
            // One parent description per original area id. Every piece cut from that area in this
            // call shares it.
            var parentAreaByParentId = new Dictionary<string, T>();

            foreach (int oid in assignmentResult.Polygons.Oids)
            {
                IThiessenResultantPolygon resultantPolygon = assignmentResult.Polygons[oid];
                // Cells without a connection-point assignment are skipped, so their area yields no
                // pieces.
                assignmentResult.ConnectionPointAssignmentByOid.TryGetValue(oid, out IHe7PartialAreaAssignment connectionPointAssignment);

                if (connectionPointAssignment != null)
                {
                    // This converted cell is used only to query the index. A separate conversion
                    // is made for each feature below.
                    IGeometry geometry = DotSpatialPolygonConverter
                        .CreateEsriPolygonFromDotSpatialMultipolygon(
                            ((GeoApiPolygon)resultantPolygon.Shape).InternalShape,
                            Structure.CalculationSpatialReference, AreaElement.ESRISpatialReference);

                    using (FOGCursor intersectedFeatureCursor = AreaIndex.GetIntersectingAreas(geometry))
                    {
                        IEnumerable<IFeature> intersectedFeatures = intersectedFeatureCursor.Features;
                        foreach (IFeature feature in intersectedFeatures)
                        {
                            string parentAreaId = (string)AreaElement.GetRowValue(feature, AreaElement.Fields.IDFieldName);

                            // Skips rows with no id, ids listed in UnassignableAreas, and rows
                            // with a missing or empty shape. UnassignableAreas must therefore be
                            // non-null.
                            if (string.IsNullOrEmpty(parentAreaId) || UnassignableAreas.Contains(parentAreaId) || feature.Shape == null || feature.Shape.IsEmpty)
                            {
                                continue;
                            }

                            // ShapeCopy is used so that the intersection works on a copy rather
                            // than on the feature's own shape.
                            ITopologicalOperator featureShape = (ITopologicalOperator)feature.ShapeCopy;
                            IGeometry cellPolygon = DotSpatialPolygonConverter
                                .CreateEsriPolygonFromDotSpatialMultipolygon(
                                    ((GeoApiPolygon)resultantPolygon.Shape).InternalShape,
                                    Structure.CalculationSpatialReference, AreaElement.ESRISpatialReference);
                            // Requesting 2-dimensional output keeps only the shared area. A cell
                            // that merely touches the feature gives no polygon and is ignored.
                            var polygon = featureShape.Intersect(cellPolygon, esriGeometryDimension.esriGeometry2Dimension) as IPolygon;

                            if (polygon != null && !polygon.IsEmpty)
                            {
                                if (!parentAreaByParentId.TryGetValue(parentAreaId, out T parentAreaDescriptor))
                                {
                                    // The parent description receives the whole feature shape and
                                    // the assignment of the first cell that produced a piece for
                                    // it.
                                    parentAreaByParentId[parentAreaId] = parentAreaDescriptor = CreateRealParentAreaDescription(unitedCatchment, feature, parentAreaId, (IGeometry)featureShape, connectionPointAssignment);
                                }

                                string id;
                                int pieceOid = -1;

                                // For an area X, the first piece keeps id X and the feature's OID,
                                // and 0 is stored. Later pieces become X_1, then X_2, with OID -1.
                                // If X is already in the dictionary from an earlier call, even the
                                // first piece is suffixed and gets OID -1.
                                if (MaxChildIdUsedByArea.TryGetValue(parentAreaId, out int lastUsed))
                                {
                                    id = $"{parentAreaId}_{lastUsed + 1}";
                                    MaxChildIdUsedByArea[parentAreaId] = lastUsed + 1;
                                }
                                else
                                {
                                    id = parentAreaId;
                                    MaxChildIdUsedByArea[parentAreaId] = 0;
                                    pieceOid = feature.OID;
                                }

                                // Each piece carries the assignment of the current cell, which may
                                // differ from the parent's.
                                T areaDescriptor = CreateNewAreaDescription(parentAreaDescriptor, pieceOid, id, polygon, connectionPointAssignment);
                                AreaDescriptionCollection.Add(areaDescriptor);
                            }
                        }
                    }
                }
            }
        }

        protected abstract T CreateRealParentAreaDescription(T unionArea, IFeature parentFeature, string id, IGeometry geometryForConnectionPoint, IHe7PartialAreaAssignment connectionPointAssignment);
        protected abstract T CreateNewAreaDescription(T parentArea, int oid, string id, IGeometry geometryForConnectionPoint, IHe7PartialAreaAssignment connectionPointAssignment);

        private void ValidateProgressCancel()
        {
            // A cancellation request is detected here only, after all cells have been processed.
            ProgressDialog.ValidateCanceledOnce();
        }
    }
}
