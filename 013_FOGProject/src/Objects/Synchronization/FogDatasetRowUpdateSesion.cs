using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.Objects.Synchronization
{
    /// <summary>
    /// Applies the update rules to many changed rows at once: rules that can work in a batch
    /// collect the rows and run when the session is disposed, the others run for each row.
    /// </summary>
    public sealed class FogDatasetRowUpdateSesion : IFogDatasetRowUpdateSession
    {
        private readonly IFogStructure m_structure;
        private readonly FogDatasetRowUpdateRuleCollection m_rules;
        private readonly Dictionary<FogDatasetRowUpdateRule, FogDatasetRowUpdateRuleBatchApplier> m_batchAppliers =
            new Dictionary<FogDatasetRowUpdateRule, FogDatasetRowUpdateRuleBatchApplier>();
        private readonly HashSet<FogDatasetRowUpdateRule> m_rulesWithoutBatch = new HashSet<FogDatasetRowUpdateRule>();

        public FogDatasetRowUpdateSesion(IFogStructure structure, FogDatasetRowUpdateRuleCollection rules)
        {
            m_structure = structure;
            m_rules = rules;
        }

        public void OnChangingRow(IRow row)
        {
            if (row == null)
                return;
            IFogElement element = m_structure.GetElementByDatabaseName(((IDataset)row.Table).Name);
            if (element == null || !GdbUtils.Equals(row.Table, element.ESRITable))
                return;

            foreach (var rule in m_rules)
            {
                if (!rule.IsApplicableTo(row, element))
                    continue;

                FogDatasetRowUpdateRuleBatchApplier applier = GetBatchApplier(rule);
                if (applier != null)
                    applier.AddToProcessingList(row, element);
                else
                    rule.Apply(row, element);
            }
        }

        private FogDatasetRowUpdateRuleBatchApplier GetBatchApplier(FogDatasetRowUpdateRule rule)
        {
            FogDatasetRowUpdateRuleBatchApplier applier;
            if (m_batchAppliers.TryGetValue(rule, out applier))
                return applier;
            if (m_rulesWithoutBatch.Contains(rule))
                return null;

            applier = rule.CreateBatchApplier();
            if (applier == null)
                m_rulesWithoutBatch.Add(rule);
            else
                m_batchAppliers.Add(rule, applier);
            return applier;
        }

        /// <summary>
        /// Runs the collected batches, in the order their rules stand in the collection.
        /// </summary>
        public void Dispose()
        {
            foreach (var rule in m_rules)
            {
                FogDatasetRowUpdateRuleBatchApplier applier;
                if (m_batchAppliers.TryGetValue(rule, out applier))
                    applier.Apply();
            }
            m_batchAppliers.Clear();
        }
    }
}
