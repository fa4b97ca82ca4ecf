using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Catchment;

namespace FOG.Project.Objects.Synchronization.Rules
{
    /// <summary>
    /// Rule that handles position updates of connection point on catchment object
    /// </summary>
    public class UpdateConnectionPointPositionRule : FogDatasetRowUpdateRule
    {
        private IConnectionPointGeometrySynchronizer m_synchronizer;

        #region FogDatasetRowUpdateRule implementation

        /// <summary>
        /// Checks if rule can process given row
        /// </summary>
        /// <param name="row">Row</param>
        /// <param name="element">Element owner of row</param>
        public override bool IsApplicableTo(IRowBuffer row, IFogElement element)
        {
            return row is IFeature &&
                ((IFogDataLayerSet)element).InternalName == element.Structure.Catchment.ConnectionPointParent;
        }

        public override void Apply(IRowBuffer row, IFogElement element)
        {
            GetGeometrySynchronizer(element.Structure).MoveConnectionPoint(row as IFeature);
        }

        /// <summary>
        /// Gets geometry synchronizer
        /// </summary>
        private IConnectionPointGeometrySynchronizer GetGeometrySynchronizer(IFogStructure structure)
        {
            // The synchronizer is created on first use from the first structure seen and then
            // reused, so later calls with another structure still use the first one.
            if (m_synchronizer == null)
                m_synchronizer = InstantiateNewGeometrySynchronizer(structure);
            return m_synchronizer;
        }

        /// <summary>
        /// Instantiate and return geometry synchronizer
        /// </summary>
        protected virtual IConnectionPointGeometrySynchronizer InstantiateNewGeometrySynchronizer(IFogStructure structure)
        {
            return new ConnectionPointGeometrySynchronizer(structure);
        }

        #endregion

        #region Batch applier implementation

        public override FogDatasetRowUpdateRuleBatchApplier CreateBatchApplier()
        {
            return new BatchApplier(this);
        }

        private class BatchApplier : FogDatasetRowUpdateRuleBatchApplier
        {
            private UpdateConnectionPointPositionRule m_parentRule;

            private IBatchConnectionPointGeometrySynchronizer m_batchSynchronizer;

            public BatchApplier(UpdateConnectionPointPositionRule parentRule)
                : base(parentRule)
            {
                m_parentRule = parentRule;
            }

            /// <summary>
            /// Adds row to preview processing
            /// </summary>
            /// <param name="row">Row buffer</param>
            /// <param name="element">Element</param>
            public override void AddToProcessingList(IRowBuffer row, IFogElement element)
            {
                // One batch operation is opened lazily for the life of this applier; every added
                // row goes into it until Apply.
                if (m_batchSynchronizer == null)
                {
                    var synchronizer = m_parentRule.GetGeometrySynchronizer(element.Structure);
                    m_batchSynchronizer = synchronizer.CreateBatchOperation();
                }

                m_batchSynchronizer.Add((IFeature)row);
            }

            /// <summary>
            /// Applies preview
            /// </summary>
            public override void Apply()
            {
                // check if anything nedds to be processed
                if (m_batchSynchronizer != null)
                {
                    m_batchSynchronizer.Apply();
                }
            }
        }

        #endregion
    }
}
