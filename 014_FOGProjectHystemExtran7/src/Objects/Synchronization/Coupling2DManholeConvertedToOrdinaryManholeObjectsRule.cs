/*
 * Clears the links from inlets to any manhole row whose Coupling2D flag is false or null, then
 * deletes the connection lines of those inlets. The single-row path and the batch path both build
 * a filter on the inlets' ManholeConnection field and pass it to ClearManholeConnections. That
 * method nulls the field through an update cursor, collects the IDs of the inlets it changed, and
 * then hands those IDs to the connection line builder. The batch applier gathers manhole IDs in
 * AddToProcessingList and runs one query for all of them in Apply.
 */
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.Objects.Synchronization;
using FOG.Project.HystemExtran7.ConnectionLines;

namespace FOG.Project.HystemExtran7.Objects.Synchronization
{
    class Coupling2DManholeConvertedToOrdinaryManholeObjectsRule : FogDatasetRowUpdateRule
    {
        /// <summary>
        /// Only rows of the element whose internal name is Manhole qualify; the cast to
        /// IFogDataLayerSet throws for any element that does not implement it.
        /// </summary>
        public override bool IsApplicableTo(IRowBuffer row, IFogElement element)
        {
            return ((IFogDataLayerSet)element).InternalName == "Manhole";
        }

        public override void Apply(IRowBuffer row, IFogElement element)
        {
            // A manhole that still has 2D coupling keeps its inlet links.
            if (IsCouplingEnabled(row, element))
            {
                return;
            }
            string manholeId = ((IFogDataLayerSet)element).GetRowValue<string>(
                row, "ManholeID");
            // Inlets point to a manhole by its ID in ManholeConnection, so this filter selects
            // every inlet linked to this manhole.
            IFogElement inletElement = element.Structure["Inlets"];
            string queryString = FogQueryConstructor.FieldEquals((IFogDataLayerSet)inletElement, "ManholeConnection", manholeId);
            IQueryFilter filter = GdbUtils.CreateQueryFilter(string.Empty, queryString);
            ClearManholeConnections(inletElement, filter);
        }

        private void ClearManholeConnections(IFogElement inletElement, IQueryFilter filter)
        {
            // The IDs must be collected during the cursor pass, because once the field is nulled
            // the filter no longer matches these inlets; the HashSet drops repeated IDs.
            var inletIdsModifiedBeforeTheConnectionLineRule = new System.Collections.Generic.HashSet<string>();
            using (FOGCursor cursor = FOGCursor.MakeUpdateCursor(((IFogDataLayerSet)inletElement).ESRITable, filter))
            {
                foreach (IRow row in cursor.Rows)
                {
                    string inletId = ((IFogDataLayerSet)inletElement).GetRowValue<string>(
                        row, "InletID");
                    inletIdsModifiedBeforeTheConnectionLineRule.Add(inletId);
                    ((IFogDataLayerSet)inletElement).SetRowValue(row, "ManholeConnection", null);
                    cursor.UpdateCurrent();
                }
            }
            // Connection lines are deleted only after the cursor block has closed. If no inlet
            // matched, an empty array is passed.
            var connectionLineBuilder = new He7ConnectionLineBuilder(inletElement.Structure);
            connectionLineBuilder.DeleteAllConnectionsForSourceObjects(
                inletElement, inletIdsModifiedBeforeTheConnectionLineRule.ToArray());
        }

        public override FogDatasetRowUpdateRuleBatchApplier CreateBatchApplier() => new BatchApplier(this);

        /// <summary>
        /// A null Coupling2D value counts as not coupled, so such a manhole is treated as ordinary.
        /// </summary>
        private bool IsCouplingEnabled(IRowBuffer row, IFogElement element)
        {
            return ((IFogDataLayerSet)element).GetNullableRowValue<bool>(row, "Coupling2D") ?? false;
        }

        /// <summary>
        /// Collects the IDs of uncoupled manholes across many rows, so the inlets are cleared with
        /// one query instead of one per row.
        /// </summary>
        private class BatchApplier : FogDatasetRowUpdateRuleBatchApplier
        {
            private readonly Coupling2DManholeConvertedToOrdinaryManholeObjectsRule m_parentRule;
            private IFogElement m_inletElement;
            private readonly System.Collections.Generic.List<string> m_manholeNames =
                new System.Collections.Generic.List<string>();

            public BatchApplier(Coupling2DManholeConvertedToOrdinaryManholeObjectsRule parentRule)
                : base(parentRule)
            {
                m_parentRule = parentRule;
            }

            public override void AddToProcessingList(IRowBuffer row, IFogElement element)
            {
                if (!m_parentRule.IsCouplingEnabled(row, element))
                {
                    // The inlet element is resolved from the first uncoupled row and reused for
                    // later rows.
                    if (m_inletElement == null)
                    {
                        m_inletElement = element.Structure["Inlets"];
                    }
                    string manholeId = ((IFogDataLayerSet)element).GetRowValue<string>(
                        row, "ManholeID");
                    m_manholeNames.Add(manholeId);
                }
            }

            public override void Apply()
            {
                // If no uncoupled manhole was added, m_inletElement is still null and nothing is
                // queried.
                if (!m_manholeNames.Any() || m_inletElement == null)
                {
                    return;
                }
                // For example, manhole IDs M1 and M2 give one filter that matches inlets whose
                // ManholeConnection holds either value.
                string queryString = FogQueryConstructor.IdFieldInList(
                    (IFogDataLayerSet)m_inletElement, "ManholeConnection", m_manholeNames);
                IQueryFilter filter = GdbUtils.CreateQueryFilter(string.Empty, queryString);
                m_parentRule.ClearManholeConnections(m_inletElement, filter);
            }
        }
    }
}
