using System;
using System.Diagnostics;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.Objects.Synchronization.Rules
{
    /// <summary>
    /// Recalculates the slope of a changed pipe from its levels and length.
    /// </summary>
    public class UpdatePipeSlopeRule : FogDatasetRowUpdateRule
    {
        /// <summary>
        /// Applies to existing pipe features whose shape, levels, length or slope changed; the
        /// slope of a new pipe is set by whoever creates it.
        /// </summary>
        public override bool IsApplicableTo(IRowBuffer row, IFogElement element)
        {
            if (element.InternalName != StructureConstants.Pipes.ELEMENT_NAME)
                return false;

            var changes = row as IRowChanges;
            if (changes == null || !(row is IFeature) || !((IFeature)row).HasOID)
                return false;

            int fromLevelIndex = element.Fields.FindESRIIndex(StructureConstants.Pipes.FROM_LEVEL);
            int toLevelIndex = element.Fields.FindESRIIndex(StructureConstants.Pipes.TO_LEVEL);
            int slopeIndex = element.Fields.FindESRIIndex(StructureConstants.Pipes.SLOPE);
            int lengthIndex = element.Fields.FindESRIIndex(StructureConstants.Pipes.LENGTH);
            if (slopeIndex < 0)
                return false;

            // A hand-typed slope counts as a change too, so it is replaced by the calculated one.
            return ((IFeatureChanges)row).ShapeChanged ||
                   (fromLevelIndex >= 0 && changes.get_ValueChanged(fromLevelIndex)) ||
                   (toLevelIndex >= 0 && changes.get_ValueChanged(toLevelIndex)) ||
                   changes.get_ValueChanged(slopeIndex) ||
                   (lengthIndex >= 0 && changes.get_ValueChanged(lengthIndex));
        }

        public override void Apply(IRowBuffer row, IFogElement element)
        {
            try
            {
                // A missing length or level gives no slope.
                var pipeLength = element.GetNullableRowValue<double>(row, StructureConstants.Pipes.LENGTH);
                var fromLevel = element.GetNullableRowValue<double>(row, StructureConstants.Pipes.FROM_LEVEL);
                var toLevel = element.GetNullableRowValue<double>(row, StructureConstants.Pipes.TO_LEVEL);

                double? slope = pipeLength.HasValue && fromLevel.HasValue && toLevel.HasValue
                    ? element.Structure.Network.CalculateSlopeInFormattedUnits(fromLevel.Value, toLevel.Value, pipeLength.Value)
                    : (double?)null;

                // A pipe object already loaded gets the same slope, so it matches the row.
                var pipe = element.FogObjectGroup.FindObjectAmongAlreadyRequested(((IFeature)row).OID);
                if (pipe != null)
                {
                    ((IFogDynamicObject)pipe).SetValue(StructureConstants.Pipes.SLOPE, slope);
                }

                ((IFogDataLayerSet)element).SetRowValue(row, StructureConstants.Pipes.SLOPE, slope);
            }
            catch (Exception error)
            {
                Trace.WriteLine(error.ToString());
            }
        }
    }
}
