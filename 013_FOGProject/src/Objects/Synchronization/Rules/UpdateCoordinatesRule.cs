/*
 * For rows of one named feature element, the rule copies the point shape, projects the copy into
 * the structure's calculation spatial reference and writes X and Y into the configured fields. The
 * values go both to the row and, when it is already loaded, to the matching in-memory object.
 * Subclasses supply the element name and the two field names.
 */
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.Objects.Synchronization.Rules
{
    /// <summary>
    /// Abstract rule, updates coordinates on given element 
    /// </summary>
    public abstract class UpdateCoordinatesRule : FogDatasetRowUpdateRule
    {
        /// <summary>
        /// Element name
        /// </summary>
        public abstract string ElementName { get; }

        /// <summary>
        /// X field name
        /// </summary>
        public abstract string XFieldName { get; }

        /// <summary>
        /// Y field name
        /// </summary>
        public abstract string YFieldName { get; }

        /// <summary>
        /// Checks if rule can process given row
        /// </summary>
        /// <param name="row">Row</param>
        /// <param name="element">Element owner of row</param>
        public override bool IsApplicableTo(IRowBuffer row, IFogElement element)
        {
            if (element.ESRIFeatureClass == null || element.InternalName != this.ElementName)
                return false;

            if (!(row is IFeatureBuffer))
                return false;

            if (row is IFeature)
            {
                // A stored feature (OID >= 0) passes only when its shape changed, while a new
                // feature passes in any case; a plain buffer that is not a feature skips both
                // checks.
                if (((IFeature)row).OID >= 0 && !((IFeatureChanges)row).ShapeChanged)
                    return false;

                if (GeometryUtils.IsNullOrEmpty(((IFeature)row).Shape))
                    return false;
            }

            return true;
        }

        public override void Apply(IRowBuffer row, IFogElement element)
        {
            IFogObject fogObject = null;
            // Only a feature with an OID can match a loaded object, and a plain buffer still gets
            // its row values below.
            if (element.FogObjectGroup != null && row is IFeature && ((IFeature)row).HasOID)
                fogObject = element.FogObjectGroup.FindObjectAmongAlreadyRequested(((IFeature)row).OID);
            
            var geom = ((IFeatureBuffer)row).Shape;
            if (GeometryUtils.IsNullOrEmpty(geom))
                return;

            // The cast assumes point geometry, and projecting a copy leaves the row's own shape
            // unchanged.
            var copiedShape = GeometryUtils.CopyAndProject((IPoint)geom, element.Structure.CalculationSpatialReference);

            if (fogObject != null)
            {
                ((IFogDynamicObject)fogObject).SetValue(this.XFieldName, copiedShape.X);
                ((IFogDynamicObject)fogObject).SetValue(this.YFieldName, copiedShape.Y);
            }

            element.SetRowValue(row, this.XFieldName, copiedShape.X);
            element.SetRowValue(row, this.YFieldName, copiedShape.Y);

            // The projected copy is released only after both coordinates have been written.
            CommonUtils.ReleaseComObject(copiedShape);
        }
    }
}
