using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;
using System;

namespace FOG.Project.Objects.Synchronization.Rules
{
    /// <summary>
    /// FogHydraulic pipe length update rule
    /// </summary>
    public class UpdatePipeLengthRule : FogDatasetRowUpdateRule
    {
        /// <summary>
        /// Checks if feature should be processed
        /// </summary>
        /// <param name="row">Row</param>
        /// <param name="element">Element owner of row</param>
        public override bool IsApplicableTo(IRowBuffer row, IFogElement element)
        {
            if (element.ESRIFeatureClass == null || element.InternalName != "Pipe")
                return false;

            if (!(row is IFeatureBuffer))
                return false;

            // New rows and features whose shape changed are always recalculated; unchanged
            // existing ones are skipped.
            if (row is IFeature && ((IFeature)row).OID >= 0
                && !((IFeatureChanges)row).ShapeChanged)
                return false;

            return true;
        }

        /// <summary>
        /// Update pipe length
        /// </summary>
        /// <param name="row">Row</param>
        /// <param name="element">Element owner of row</param>
        public override void Apply(IRowBuffer row, IFogElement element)
        {
            var featureBuffer = row;
            if (featureBuffer is IFeature)
            {
                IPolyline originalShape = ((IPolyline)((IFeatureChanges)featureBuffer).OriginalShape);
                IPolyline newShape = ((IPolyline)((IFeatureBuffer)featureBuffer).Shape);
                if (originalShape == null && newShape == null)
                    return;

                // A length change smaller than the spatial reference tolerance is ignored; for
                // example, with tolerance 0.001 a change from 10.0000 to 10.0004 leaves Length as
                // is.
                if (originalShape != null && newShape != null
                    && Math.Abs(originalShape.Length - newShape.Length) < GeometryUtils.GetSpatialReferenceTolerance(originalShape.SpatialReference))
                    return;
            }

            CalculatePipeAttributes(row, element);
        }

        /// <summary>
        /// Recalculates pipe attributes. E.g. length, slope.
        /// </summary>
        /// <param name="pipeRowBuffer">Pipe row</param>
        /// <param name="element">Element owner of row</param>
        protected virtual void CalculatePipeAttributes(IRowBuffer pipeRowBuffer, IFogElement element)
        {
            var pipeElement = element;
            IFogObject pipe = null;
            // Update fog object
            if (pipeRowBuffer is IFeature && ((IFeature)pipeRowBuffer).HasOID)
            {
                pipe = pipeElement.FogObjectGroup.FindObjectAmongAlreadyRequested(((IFeature)pipeRowBuffer).OID);
            }

            // Length is measured in the calculation spatial reference on a copy, so the feature's
            // own shape is not reprojected.
            IPolyline shape = (IPolyline)GeometryUtils.Project(GeometryUtils.CreateCopy(((IFeatureBuffer)pipeRowBuffer).Shape), element.Structure.CalculationSpatialReference);

            // Calculate length
            double length = shape.Length;
            // The loaded object and the row both get the new length so they match.
            if (pipe != null)
                ((IFogDynamicObject)pipe).SetValue("Length", length);
            ((IFogDataLayerSet)pipeElement).SetRowValue(pipeRowBuffer,
                "Length", length);

            // Release some memory as soon as possible
            CommonUtils.ReleaseComObject(shape);
        }
    }
}
