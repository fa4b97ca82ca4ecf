/*
 * Recomputes a pipe's stored Length from its geometry when the shape changes, and decides whether
 * to do so while network elements are being moved. IsApplicableTo lets a row through when its
 * original shape length matches its original stored length to two decimals. Otherwise, during a
 * move, the user is asked once whether to update lengths, and that answer holds for the rest of
 * the move. MovingNetworkElementsStarted and MovingNetworkElementsFinished reset this state.
 */
using System;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Interfaces;
using FOG.Project.Objects.Synchronization.Rules;
using FOG.Common;

namespace FOG.Project.HystemExtran7.Objects.Synchronization
{
    class He7UpdatePipeLengthRule : UpdatePipeLengthRule
    {
        /// <summary>
        /// questionDialogShown and ignoreLengthComparison hold the user's answer for the current
        /// move. Before the first move starts, ignoreLengthComparison is true, so every row the
        /// base rule accepts passes.
        /// </summary>
        private bool questionDialogShown;
        private bool movingNetworkElements;
        /// <summary>
        /// Both field indexes are looked up on first use and cached for the life of the rule.
        /// </summary>
        private int PipeLengthIndex = -1;
        private int ShapeFieldIndex = -1;
        private bool ignoreLengthComparison = true;

        protected override void CalculatePipeAttributes(IRowBuffer pipeRowBuffer, IFogElement element)
        {
            // Rows that do not expose IFeatureChanges, or whose shape did not change, keep their
            // length.
            if (pipeRowBuffer is IFeatureChanges featureChanges ? featureChanges.ShapeChanged : false)
            {
                UpdatePipeLength(pipeRowBuffer, element);
            }
        }

        /// <summary>
        /// While network elements are being moved, the updating of the pipe length is skipped since the user is expected
        /// to move a network node and thus change the geometry. However, we give the user the chance to update the length
        /// if the original shape length differs from the stored pipe length.
        /// 
        /// NOTE: Lengths are rounded to two decimals before comparing, so that geometries slightly distorted by repeated
        /// moves do not disable the pipe length update.
        /// </summary>
        public void MovingNetworkElementsStarted()
        {
            movingNetworkElements = true;
            questionDialogShown = false;
            ignoreLengthComparison = false;
        }

        public void MovingNetworkElementsFinished()
        {
            movingNetworkElements = false;
            questionDialogShown = false;
            ignoreLengthComparison = false;
        }

        public override bool IsApplicableTo(IRowBuffer row, IFogElement element)
        {
            if (!base.IsApplicableTo(row, element))
            {
                return false;
            }
            if (ignoreLengthComparison)
            {
                return true;
            }
            // A buffer that is not an IRow has no original values to compare, so it passes.
            if (!(row is IRow feature))
            {
                return true;
            }
            int oid = feature.OID;
            if (PipeLengthIndex == -1)
            {
                PipeLengthIndex = element.Fields.FindESRIIndex("Length");
            }
            if (ShapeFieldIndex == -1)
            {
                ShapeFieldIndex = ((IFogDataLayerSet)element).ESRIFeatureClass.FindField(element.Fields.ShapeFieldName);
            }
            IRowChanges changes = (IRowChanges)row;
            // Example: an original shape length of 12.344 and a stored length of 12.34 both round
            // to 12.34, so the row passes.
            double? oldLength = (changes.get_OriginalValue(ShapeFieldIndex) as IPolyline)?.Length;
            double? originalPipeLength = FogValuesConverter.ToNullableDouble((object)changes.get_OriginalValue(PipeLengthIndex));
            if (oldLength.HasValue && originalPipeLength.HasValue && 
                (decimal)Math.Round(oldLength.Value, 2) == (decimal)Math.Round(originalPipeLength.Value, 2))
            {
                return true;
            }
            // Outside a move, a row whose stored length already differed from its shape is not
            // updated.
            if (!movingNetworkElements)
            {
                return false;
            }
            if (questionDialogShown)
            {
                return ignoreLengthComparison;
            }
            // Cancel resets the move state and aborts with OperationAbortedException. A Yes or No
            // answer is kept, so later rows in the same move reuse it without asking again.
            var dialogResult = CommonUtils.ShowYesNoCancelQuestion(element.Structure.Project.OwnerHWnd,
                Properties.Resources.UPDATE_PIPE_LENGTH_QUESTION);
            if (dialogResult == System.Windows.Forms.DialogResult.Cancel)
            {
                MovingNetworkElementsFinished();
                throw new OperationAbortedException();
            }
            questionDialogShown = true;
            ignoreLengthComparison = dialogResult == System.Windows.Forms.DialogResult.Yes;
            return ignoreLengthComparison;
        }

        private void UpdatePipeLength(IRowBuffer pipeRowBuffer, IFogElement pipeElement)
        {
            int pipeLengthIndex = pipeElement.Fields.FindESRIIndex("Length");
            // A Length value changed in this same edit is kept rather than overwritten.
            if (((IRowChanges)pipeRowBuffer).get_ValueChanged(pipeLengthIndex))
            {
                return;
            }
            IFogObject hydraulicPipe = null;
            if (pipeRowBuffer is IFeature pipeFeature && pipeFeature.HasOID)
            {
                // An object for this pipe that is already loaded is updated as well, so its value
                // in memory matches the row.
                hydraulicPipe = pipeElement.FogObjectGroup.FindObjectAmongAlreadyRequested(pipeFeature.OID);
            }
            // The length is measured on a copy projected into the calculation spatial reference,
            // and that copy is released afterwards.
            IPolyline geometry = GeometryUtils.CopyAndProject(((IFeatureBuffer)pipeRowBuffer).Shape,
                pipeElement.Structure.CalculationSpatialReference) as IPolyline;
            double calculatedLength = geometry.Length;
            if (hydraulicPipe != null)
            {
                ((IFogDynamicObject)hydraulicPipe).SetValue("Length", calculatedLength);
            }
            ((IFogDataLayerSet)pipeElement).SetRowValue(pipeRowBuffer, "Length", calculatedLength);
            CommonUtils.ReleaseComObject(geometry);
        }
    }
}
