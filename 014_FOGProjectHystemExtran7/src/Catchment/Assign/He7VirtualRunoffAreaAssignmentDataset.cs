/*
 * Adds virtual-location handling to the runoff-source assignment dataset. When a row is flagged
 * VirtualLocation, UpdateGeometry replaces its shape with a circle of the row's model area,
 * centred on the given pipe. The catchment-dependency query leaves out virtual rows, independently
 * assigned rows and rows without a valid id, and it can optionally be limited to an envelope.
 */
using System;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.Catchment;
using FOG.Project.HystemExtran7.Objects.VirtualArea;
using IGeometry = ESRI.ArcGIS.Geometry.IGeometry;

namespace FOG.Project.HystemExtran7.Catchment.Assign
{
    internal class He7VirtualRunoffAreaAssignmentDataset : He7RunoffAreaSourceAssignmentDataset, IHe7VirtualRunoffSourceAssignmentDataset
    {
        public He7VirtualRunoffAreaAssignmentDataset(IFogElement element)
            : base(element)
        {
        }

        protected override void UpdateGeometry(IFeatureBuffer feature, string pipeId)
        {
            // A null VirtualLocation counts as false. A null ModelArea counts as 1.
            bool isVirtualLocation = Element.GetNullableRowValue<bool>(feature, "VirtualLocation").GetValueOrDefault();
            double modelArea = Element.GetNullableRowValue<double>(feature, "ModelArea").GetValueOrDefault(1);

            // Rows that are not virtual keep the shape they already have.
            if (!isVirtualLocation)
            {
                return;
            }

            // The pipe centre is looked up through the structure's virtual-area updater.
            var updater = new He7VirtualAreaGeometryUpdater(Element.Structure);
            IPoint center = updater.GetPipeCenter(pipeId);
            // Math.Max keeps the circle's area at no less than 1. A ModelArea of 0 or -5 gives
            // area 1, while a ModelArea of 250 gives area 250.
            feature.Shape = GeometryUtils.CreateCircleForArea(Math.Max(modelArea, 1), center);
        }

        public bool HasVirtualLocation(IRowBuffer row)
        {
            return Element.GetNullableRowValue<bool>(row, "VirtualLocation").GetValueOrDefault();
        }

        public override IQueryFilter CreateAllPossiblyCatchmentDependentQuery(IEnvelope envelope)
        {
            string validId = FogQueryConstructor.FieldIsNotNullOrEmptyString(IdField.ESRIName);
            // Null and 0 both count as not independent and not virtual, so rows missing these
            // values are still included.
            string notIndependent = FogQueryConstructor.FieldIsNullOrEquals(Element, "IndependentAssignment", 0);
            string isNotVirtualLocation = FogQueryConstructor.FieldIsNullOrEquals(Element, "VirtualLocation", 0);
            string clause = FogQueryConstructor.And(validId, notIndependent, isNotVirtualLocation);

            // With an envelope, the filter also requires features to intersect it. Without one,
            // only the attribute clause applies.
            if (envelope != null)
            {
                const esriSpatialRelEnum INTERSECTS = esriSpatialRelEnum.esriSpatialRelIntersects;
                return GdbUtils.CreateSpatialFilter(string.Empty, clause, envelope, Element.ESRIFeatureClass.ShapeFieldName, INTERSECTS);
            }

            return GdbUtils.CreateQueryFilter(string.Empty, clause);
        }
    }
}
