/*
 * Splits a runoff area into Thiessen polygons around the connection points from a cursor. Each
 * polygon becomes a new area description that carries the connection point assignment for it.
 * AutomaticAssignByThiessenPolygons builds the polygons through HeThiessenPolygonForLinesClient.
 * It then either keeps the whole area with its single assignment or creates one part per polygon,
 * appending every description to AreaDescriptionCollection. Subclasses choose the concrete
 * description type through CreateNewAreaDescription. ProgressDialog and AreaDescriptionCollection
 * must be set before use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Catchment;
using FOG.Project.HystemExtran7.Catchment.Assign.Thiessen;
using FOG.Project.HystemExtran7.ExportImport;
using FOG.Project.HystemExtran7.Properties;
using Thiessen;

namespace FOG.Project.HystemExtran7.Catchment.Assign.Automatic
{
    internal abstract class ThiessenPolygonsAssigner<T>
        where T : RunoffAreaDescription
    {
        /// <summary>
        /// Receives the parent area, the OID to reuse (-1 for a new area), the part's ID and
        /// geometry, and the assignment, which is null for unassigned parts.
        /// </summary>
        protected abstract T CreateNewAreaDescription(T parentArea, int oid, string id, IGeometry geometryForConnectionPoint, IHe7PartialAreaAssignment connectionPointAssignment);

        protected ThiessenPolygonsAssigner(IFogStructure structure)
        {
            Structure = structure;
        }

        public IFogStructure Structure { get; private set; }

        public IPolygon ConnectionPointsBoundary { get; set; }

        public IFogElement ConnectionPointElement { get; set; }

        public IFeatureClass AreaFeatureClass { get; set; }

        public IList<T> AreaDescriptionCollection { get; set; }

        public IFogProgressBar ProgressDialog { get; set; }

        public IFogProgressBar AuxiliaryProgressBar { get; set; }

        protected IFogRunoffAreaDescriptionFactory<T> AreaDescriptionFactory { get; set; }

        public void AutomaticAssignByThiessenPolygons(T originalArea, FOGCursor connectionPointFeatureCursor)
        {
            HeThiessenPolygonForLinesClient client = new HeThiessenPolygonForLinesClient
            {
                Structure = Structure,
                AuxiliaryProgressBar = AuxiliaryProgressBar,
                ProgressDialog = ProgressDialog,
            };
            // A null ID is passed to the builder as an empty string.
            string areaId = originalArea.ID ?? string.Empty;
            HeThiessenPolygonsAssignmentResult assignmentResult = client.Build(
                areaId,
                (IPolygon)originalArea.GeometryForConnectionPoint,
                connectionPointFeatureCursor);
            // A missing result is an error, whereas a result with zero polygons adds nothing and
            // only checks for cancellation.
            if (assignmentResult == null)
            {
                throw new Exception(Resources.ERROR_POLYGON_COLLECTION_IS_EMPTY);
            }

            if (assignmentResult.Polygons.PolygonCount == 1)
            {
                AddConnectionToSingleThiessenPolygon(originalArea, assignmentResult);
            }
            else if (assignmentResult.Polygons.PolygonCount > 1)
            {
                AddConnectionToCollectionOfThiessenPolygons(originalArea, assignmentResult);
            }

            ValidateProgressCancel();
        }

        private void AddConnectionToCollectionOfThiessenPolygons(T catchmentDescription, HeThiessenPolygonsAssignmentResult assignmentResult)
        {
            int areaPartCounter = 0;
            foreach (int oid in assignmentResult.Polygons.Oids)
            {
                IThiessenResultantPolygon thiessenPolygon = assignmentResult.Polygons[oid];

                int createdNewAreaOid = -1;
                // Only the first assigned part keeps the original area's OID; every later part
                // gets -1.
                if (areaPartCounter == 0)
                {
                    createdNewAreaOid = catchmentDescription.OID;
                }

                // IDs are the parent ID plus a 1-based part suffix; for example, area A7 split
                // into two assigned polygons and one unassigned polygon yields A7_1 (with the
                // original OID), A7_2 and A7_3.
                string newAreaId = string.Format("{0}_{1}", catchmentDescription.ID, areaPartCounter + 1);
                IHe7PartialAreaAssignment connectionPointAssignment = assignmentResult.ConnectionPointAssignmentByOid[oid];
                // Converts the polygon from the calculation spatial reference into the spatial
                // reference of the area's element.
                IGeometry thiessenGeometry = DotSpatialPolygonConverter.CreateEsriPolygonFromDotSpatialMultipolygon(
                    ((ThiessenGeometry.GeoApiPolygon)thiessenPolygon.Shape).InternalShape,
                    Structure.CalculationSpatialReference,
                    Structure[catchmentDescription.ElementName].ESRISpatialReference);
                T newCatchmentDescription = CreateNewAreaDescription(
                    catchmentDescription,
                    createdNewAreaOid,
                    newAreaId,
                    thiessenGeometry,
                    connectionPointAssignment);
                AreaDescriptionCollection.Add(newCatchmentDescription);

                ValidateProgressCancel();

                areaPartCounter++;
            }

            // Unassigned polygons continue the same numbering after the assigned ones, always
            // become new areas without a connection point assignment, and do not check for
            // cancellation.
            foreach (IThiessenResultantPolygon thiessenPolygon in assignmentResult.Polygons.UnassignedPolygons)
            {
                string newAreaId = string.Format("{0}_{1}", catchmentDescription.ID, areaPartCounter + 1);
                IGeometry thiessenGeometry = DotSpatialPolygonConverter.CreateEsriPolygonFromDotSpatialMultipolygon(
                    ((ThiessenGeometry.GeoApiPolygon)thiessenPolygon.Shape).InternalShape,
                    Structure.CalculationSpatialReference,
                    Structure[catchmentDescription.ElementName].ESRISpatialReference);
                T newCatchmentDescription = CreateNewAreaDescription(
                    catchmentDescription,
                    -1,
                    newAreaId,
                    thiessenGeometry,
                    null);
                AreaDescriptionCollection.Add(newCatchmentDescription);

                areaPartCounter++;
            }
        }

        private void ValidateProgressCancel()
        {
            ProgressDialog.ValidateCanceledOnce();
        }

        private void AddConnectionToSingleThiessenPolygon(T catchmentDescription, HeThiessenPolygonsAssignmentResult assignmentResult)
        {
            // Single throws unless Oids holds exactly one entry.
            int oidOfSingleThiessenPolygon = assignmentResult.Polygons.Oids.Single();
            // When no non-excluded entry exists, FirstOrDefault yields a default pair whose Value
            // is null, so nothing is added for this area.
            if (assignmentResult.ConnectionPointAssignmentByOid
                .FirstOrDefault(oidIdPair => !assignmentResult.ExcludedOids.Contains(oidIdPair.Key)).Value == null)
            {
                return;
            }

            IHe7PartialAreaAssignment connectionPointAssignment =
                assignmentResult.ConnectionPointAssignmentByOid[oidOfSingleThiessenPolygon];

            // The whole original area is kept with its OID, ID and geometry, and only gains the
            // assignment of the single polygon.
            T newCatchmentDescription = CreateNewAreaDescription(
                catchmentDescription,
                catchmentDescription.OID,
                catchmentDescription.ID,
                catchmentDescription.GeometryForConnectionPoint,
                connectionPointAssignment);
            AreaDescriptionCollection.Add(newCatchmentDescription);
        }
    }
}
