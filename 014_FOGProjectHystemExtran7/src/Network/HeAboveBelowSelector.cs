/*
 * Specialises the above/below network trace for the He7 model. The two factory overrides make the
 * base build He7Pipe and He7Network objects. Pipes are flagged as weirs while they are built from
 * their associated structure groups, and MarkPipeProperties flags as inactive the pipes whose
 * PlanningState is deleted or inactive. When the He7 parameters ask to stop on weirs or inactive
 * elements, ExcludeAccordingParameters strips those pipes from the network's per-manhole lists and
 * records inactive manhole IDs, which ManholeIsExcluded then checks. Validate guards the He7
 * parameter cast that every other override depends on.
 */
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.Network.Selection;

namespace FOG.Project.HystemExtran7.Network
{
    public class HeAboveBelowSelector : FogAboveBelowSelector
    {
        /// <summary>
        /// The `as` cast yields null when Parameters is not He7AboveBelowSelectionParameters, and
        /// the overrides below dereference it without checking.
        /// </summary>
        public He7AboveBelowSelectionParameters DerivedParameters
            => Parameters as He7AboveBelowSelectionParameters;

        protected override void Validate()
        {
            // Failing here gives a clear error instead of a NullReferenceException later in
            // ManholeIsExcluded or ExcludeAccordingParameters.
            if (null == DerivedParameters)
            {
                throw new InvalidOperationException("DerivedParameters is null");
            }
        }

        /// <summary>
        /// The unchecked casts to He7Pipe and He7Network in this class assume every pipe and
        /// network comes from these two factories.
        /// </summary>
        protected override Pipe GetNewPipe() => new He7Pipe();
        protected override Network GetNewNetwork() => new He7Network();

        protected override bool ManholeIsExcluded(
            Network network, string manholeId)
        {
            // Base exclusions win; the He7 inactive test below is applied only to manholes the
            // base would keep.
            if (base.ManholeIsExcluded(network, manholeId))
            {
                return true;
            }

            // The inactive set is filled only by CollectInactiveManholes, so with
            // StopOnInactiveElement false, or before that call, no manhole is excluded here.
            return DerivedParameters.StopOnInactiveElement
                && (network as He7Network).IsInactiveManhole(manholeId);
        }

        protected override void ExcludeAccordingParameters(Network network)
        {
            base.ExcludeAccordingParameters(network);

            // The IsWeir flags that ExcludeWeirs reads are set in
            // DoCostomActionForPipeWithStructure.
            if (DerivedParameters.StopOnWeir)
            {
                (network as He7Network).ExcludeWeirs();
            }

            if (DerivedParameters.StopOnInactiveElement)
            {
                // Manhole IDs are stored for later ManholeIsExcluded calls. ExcludeInactivePipes
                // removes only pipes already flagged by MarkPipeProperties, which is the only
                // place IsInactive is set.
                CollectInactiveManholes(network as He7Network);
                (network as He7Network).ExcludeInactivePipes();
            }
        }

        /// <summary>
        /// Reads every Manhole row whose PlanningState is PlanDeleted or PlanInactive and adds its
        /// ManholeID to the network's inactive set.
        /// </summary>
        private void CollectInactiveManholes(He7Network network)
        {
            var manholeElement = Structure["Manhole"];
            var inactivePlanningState1 = FogQueryConstructor.FieldEquals(
                manholeElement, "PlanningState", (int)PlanningState.PlanDeleted);
            var inactivePlanningState2 = FogQueryConstructor.FieldEquals(
                manholeElement, "PlanningState", (int)PlanningState.PlanInactive);
            var inactiveQueryPart = FogQueryConstructor.Or(
                inactivePlanningState1, inactivePlanningState2);
            IQueryFilter inactiveFilter = GdbUtils.CreateQueryFilter(
                string.Empty, inactiveQueryPart);

            // With a recycling cursor the row object may be reused, so only the ID string is kept
            // from each row.
            using (FOGCursor cursor
                   = FOGCursor.MakeSearchCursor(manholeElement, inactiveFilter, recycling: true))
            {
                foreach (IRow row in cursor.Rows)
                {
                    string id = manholeElement.GetRowValue<string>(row, "ManholeID");
                    network.AddInactiveManholeId(id);
                }
            }
        }

        /// <summary>
        /// Only the group name "Weir" changes the pipe; any other structure group leaves it as
        /// built.
        /// </summary>
        protected override void DoCostomActionForPipeWithStructure(
            IFogElement pipeElement, IRow row, Pipe pipe, string associatedGroupName)
        {
            if ("Weir".Equals(associatedGroupName))
            {
                (pipe as He7Pipe).IsWeir = true;
            }
        }

        protected override void SelectManholesInMap(
            HashSet<string> tracedManholes)
        {
            // Passes the base the same three manhole-type structure elements that
            // IgnoreStructureBarersSelectionFilter collects for manholes.
            base.SelectManholesInMap(tracedManholes, new List<string>
                                     {
            "Basin", "Soakaway", "Outlet"
                                     });
        }

        protected override void MarkPipeProperties(Network network)
        {
            base.MarkPipeProperties(network);

            // Uses the same PlanningState filter as CollectInactiveManholes, but on Pipe rows.
            var pipeElement = Structure["Pipe"];
            var inactivePlanningState1 = FogQueryConstructor.FieldEquals(
                pipeElement, "PlanningState", (int)PlanningState.PlanDeleted);
            var inactivePlanningState2 = FogQueryConstructor.FieldEquals(
                pipeElement, "PlanningState", (int)PlanningState.PlanInactive);
            var inactiveQueryPart = FogQueryConstructor.Or(
                inactivePlanningState1, inactivePlanningState2);
            IQueryFilter inactiveFilter = GdbUtils.CreateQueryFilter(
                string.Empty, inactiveQueryPart);

            using (FOGCursor cursor
                   = FOGCursor.MakeSearchCursor(pipeElement, inactiveFilter, recycling: true))
            {
                foreach (IRow row in cursor.Rows)
                {
                    string id = pipeElement.GetRowValue<string>(row, "PipeID");
                    Pipe pipe = network.GetPipeById(id);
                    // Rows whose PipeID has no pipe in this network are skipped.
                    if (null != pipe)
                    {
                        (pipe as He7Pipe).IsInactive = true;
                    }
                }
            }
        }

        protected class He7Pipe : Pipe
        {
            public bool IsWeir { get; set; }

            public bool IsInactive { get; set; }
        }

        protected class He7Network : Network
        {
            private readonly HashSet<string> m_inactiveManholes
                = new HashSet<string>();

            public void ExcludeWeirs()
            {
                // m_pipesByManholeId is inherited from Network; the lists are edited in place, so
                // removed pipes are gone from the network itself.
                foreach (var pipes in m_pipesByManholeId.Values)
                {
                    // i advances only when nothing is removed, because RemoveAt shifts the next
                    // pipe into slot i. For [weir, weir, plain], index 0 is removed twice, then i
                    // becomes 1 and the loop ends with [plain].
                    for (int i = 0; i < pipes.Count;)
                    {
                        if ((pipes[i] as He7Pipe).IsWeir)
                        {
                            pipes.RemoveAt(i);
                        }
                        else
                        {
                            ++i;
                        }
                    }
                }
            }

            public void ExcludeInactivePipes()
            {
                foreach (var pipes in m_pipesByManholeId.Values)
                {
                    // Same in-place removal as ExcludeWeirs, keyed on IsInactive.
                    for (int i = 0; i < pipes.Count;)
                    {
                        if ((pipes[i] as He7Pipe).IsInactive)
                        {
                            pipes.RemoveAt(i);
                        }
                        else
                        {
                            ++i;
                        }
                    }
                }
            }

            public void AddInactiveManholeId(string manholeId)
            {
                // Each ID is stored at most once; repeated calls have no effect.
                if (!m_inactiveManholes.Contains(manholeId))
                {
                    m_inactiveManholes.Add(manholeId);
                }
            }

            public bool IsInactiveManhole(string manholeId)
            {
                return m_inactiveManholes.Contains(manholeId);
            }
        }
    }
}
