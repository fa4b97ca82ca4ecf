/*
 * Surface-catchment form of the CAD import target: each imported feature becomes one new catchment
 * attached to the pipe as its storm inlet, replacing catchments already assigned to that pipe.
 * Subclasses supply SetCatchmentValues to fill the remaining attributes from the pipe and the
 * pervious area.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.DataTransfer;

namespace FOG.Project.HystemExtran7.DataTransferWizard.Cad
{
    abstract class TargetSurfaceCatchmentDataset: TargetCatchmentDataset
    {
        /// <summary>
        /// Index of the field in the external feature that holds the pervious area, read as a
        /// double.
        /// </summary>
        public int PerviousAreaFieldIndex { get; set; }

        #region Methods

        public override IFeatureBuffer TryInsertCatchment(IFeatureBuffer catchmentBuffer, ImportPipeInfo pipe, IFeature externalFeature)
        {
            var shape = externalFeature.ShapeCopy;
            // A null return tells the caller that the transfer mode rejects this pipe and nothing
            // was written to the buffer.
            if (CanNotAddCatchment(pipe.ID))
            {
                return null;
            }

            double perviousArea = externalFeature.GetRowValue(PerviousAreaFieldIndex).ToDouble();
            // Every existing catchment linked to this pipe through either inlet is marked for
            // deletion, so the new catchment replaces them once OnCatchmentsImported runs.
            foreach (IHe7SimplifiedRunoffAreaAssignment assignment in AssignmentsByInlet[pipe.ID])
            {
                if (!m_catchmentsToDelete.Contains(assignment.AreaId))
                {
                    m_catchmentsToDelete.Add(assignment.AreaId);
                }
            }
            RequestConnectionPointCreation(pipe);

            // Takes the next free id; an empty queue makes Dequeue throw
            // InvalidOperationException.
            string id = FreeCatchmentIds.Dequeue();

            catchmentBuffer.Shape = PrepareShape(CatchmentElement, shape);
            catchmentBuffer.SetRowValue(CatchmentElement.Fields.FaceIDField.ESRIIndex, id);
            SetCatchmentValues(catchmentBuffer, pipe, CatchmentElement, perviousArea);
            CatchmentElement.SetRowValue(catchmentBuffer, He7StructureConstants.Catchments.STORM_INLET_ID, pipe.ID);
            return catchmentBuffer;
        }

        protected abstract void SetCatchmentValues(IFeatureBuffer catchmentBuffer, ImportPipeInfo pipe, IFogElement catchmentElement, double perviousArea);

        /// <summary>
        /// NewLinesOnly accepts only pipes that have no assigned catchments yet, while
        /// ModifiedLines accepts only pipes that already have some. All other modes accept every pipe.
        /// </summary>
        private bool CanNotAddCatchment(string pipeId)
        {
            switch (ImportContext.TransferMode)
            {
                case ImportDataTransferMode.NewLinesOnly:
                    return AssignmentsByInlet.ContainsName(pipeId);
                case ImportDataTransferMode.ModifiedLines:
                    return !AssignmentsByInlet.ContainsName(pipeId);
            }
            return false;
        }

        #endregion
    }
}
