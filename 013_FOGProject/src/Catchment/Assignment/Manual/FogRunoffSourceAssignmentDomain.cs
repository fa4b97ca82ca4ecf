/*
 * Loads runoff source assignments from a database on demand, per inlet or per source, into one
 * shared collection. m_includedIds records which inlets and sources are loaded, so an id is not
 * read again until Clear or a reload. Appending inlets also loads the sources their rows mention,
 * and appending sources also loads the inlets their rows mention, one level deep. Subclasses
 * supply the reader that runs the queries. ReloadPreservingChanges rebuilds from the database and
 * then reapplies local deleted and modified rows. AddNewAssignment replaces any existing row for
 * the same inlet and source.
 */
using System;
using System.Collections.Generic;
using FOG.Common;
using System.Linq;
using FOG.Interfaces;
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Project.Catchment.Assignment.Manual
{
    public abstract class FogRunoffSourceAssignmentDomain : IFogRunoffSourceAssignmentDomain
    {
        /// <summary>
        /// Keyed by element name: inlets are stored under the connection points element name, and
        /// sources under their own element names.
        /// </summary>
        private readonly FogNamedHashsets<string> m_includedIds = new FogNamedHashsets<string>();
        private readonly IFogStructure m_structure;

        protected FogRunoffSourceAssignmentDomain(IFogStructure structure)
        {
            m_structure = structure;
            AssignmentCollection = new FogRunoffSourceAssignmentCollection();
        }

        private DatabaseAssignmentsReader m_assignmentsReader;
        /// <summary>
        /// Created on first access rather than in the constructor, so the abstract
        /// CreateConnectionReader runs only after construction is complete.
        /// </summary>
        private DatabaseAssignmentsReader AssignmentsReader
        {
            get
            {
                if (m_assignmentsReader == null)
                {
                    m_assignmentsReader = CreateConnectionReader(m_structure);
                }
                return m_assignmentsReader;
            }
        }

        protected abstract DatabaseAssignmentsReader CreateConnectionReader(IFogStructure structure);

        public IFogRunoffSourceAssignmentCollection AssignmentCollection { get; }

        public bool IsInletLoaded(string inletId)
        {
            return m_includedIds.ContainsItem(StructureConstants.ConnectionPoints.ELEMENT_NAME, inletId);
        }

        public bool IsRunoffSourceLoaded(string elementName, string runoffSourceId)
        {
            return m_includedIds.ContainsItem(elementName, runoffSourceId);
        }

        public IEnumerable<IFogRunoffSourceAssignment> AppendInlet(string inletId)
        {
            return AppendInlets(new[] { inletId });
        }

        /// <summary>
        /// Loading inlet "I1", whose rows point to Parcels sources 10 and 11, also loads those two
        /// sources; that brings in their rows to other inlets. The return value holds only the rows
        /// read for the requested inlets.
        /// </summary>
        public IEnumerable<IFogRunoffSourceAssignment> AppendInlets(IEnumerable<string> inletIds)
        {
            IEnumerable<IFogRunoffSourceAssignment> databaseAssignments =
                AppendInletsOnly(inletIds);
            foreach (var sourceGroup in databaseAssignments.GroupBy(
                assignment => assignment.SourceElementName))
            {
                AppendRunoffSourcesOnly(sourceGroup.Key,
                    sourceGroup.Select(assignment => assignment.SourceId).Distinct());
            }
            return databaseAssignments;
        }

        private IEnumerable<IFogRunoffSourceAssignment> AppendInletsOnly(
            IEnumerable<string> inletIds)
        {
            // Inlets already loaded are filtered out, and when none remain the database is not
            // queried at all.
            var newInlets = inletIds.Where(inlet => !IsInletLoaded(inlet)).ToArray();
            if (newInlets.Length == 0)
            {
                return Enumerable.Empty<IFogRunoffSourceAssignment>();
            }
            var databaseAssignments = AssignmentsReader.LoadInletAssignments(newInlets).ToArray();
            // Rows must be added before the inlets are marked, because LoadUnloadedAssignmentsOnly
            // skips any row whose inlet is already marked. Marking first would drop every new row.
            LoadUnloadedAssignmentsOnly(databaseAssignments);
            foreach (var inlet in newInlets)
            {
                m_includedIds.AddItem(StructureConstants.ConnectionPoints.ELEMENT_NAME, inlet);
            }
            return databaseAssignments;
        }

        public IEnumerable<IFogRunoffSourceAssignment> AppendRunoffSource(string elementName, string runoffSourceId)
        {
            return AppendRunoffSources(elementName, new[] { runoffSourceId });
        }

        public IEnumerable<IFogRunoffSourceAssignment> AppendRunoffSources(string elementName, IEnumerable<string> runoffSourceIds)
        {
            IEnumerable<IFogRunoffSourceAssignment> databaseAssignments =
                AppendRunoffSourcesOnly(elementName, runoffSourceIds);
            // Only the inlets are pulled in here; the Only variant does not cascade to further
            // sources.
            AppendInletsOnly(databaseAssignments.Select(assignment => assignment.InletId).Distinct());
            return databaseAssignments;
        }

        public IEnumerable<IFogRunoffSourceAssignment> AppendParticipants(string elementName, IEnumerable<string> ids)
        {
            if (elementName == StructureConstants.ConnectionPoints.ELEMENT_NAME)
            {
                return AppendInlets(ids);
            }
            return AppendRunoffSources(elementName, ids);
        }

        private IEnumerable<IFogRunoffSourceAssignment> AppendRunoffSourcesOnly(string elementName, IEnumerable<string> runoffSourceIds)
        {
            IEnumerable<string> newRunoffSources = runoffSourceIds
                .Where(runoffSourceId => !IsRunoffSourceLoaded(elementName, runoffSourceId))
                .ToArray();
            // As with inlets, sources that are already loaded cause no query.
            if (newRunoffSources.Count() == 0)
            {
                return Enumerable.Empty<IFogRunoffSourceAssignment>();
            }
            var databaseAssignments = AssignmentsReader
                .LoadRunoffSourceAssignments(elementName, newRunoffSources).ToArray();
            LoadUnloadedAssignmentsOnly(databaseAssignments);
            foreach (var source in newRunoffSources)
            {
                m_includedIds.AddItem(elementName, source);
            }
            return databaseAssignments;
        }

        /// <summary>
        /// A row is added only when neither its inlet nor its source is loaded yet. If either one
        /// is, the row came in with that earlier load. For example, once inlet I1 is loaded,
        /// loading source Parcels/10 skips its row to I1 but adds its row to I2.
        /// </summary>
        private void LoadUnloadedAssignmentsOnly(IEnumerable<IFogRunoffSourceAssignment> databaseAssignments)
        {
            foreach (var assignment in databaseAssignments)
            {
                if (!IsInletLoaded(assignment.InletId) &&
                    !IsRunoffSourceLoaded(assignment.SourceElementName, assignment.SourceId))
                {
                    AssignmentCollection.Add(assignment);
                }
            }
        }

        /// <summary>
        /// Takes snapshots of the loaded ids and the assignments, clears both, and reloads exactly
        /// the previous ids through the non-cascading Only methods. It then lays the local edits
        /// over the fresh rows: deleted rows first, modified rows second.
        /// </summary>
        public void ReloadPreservingChanges()
        {
            FogNamedHashsets<string> previousIncludedIds = m_includedIds.Clone();
            IFogRunoffSourceAssignmentCollection previousAssignments = AssignmentCollection.Clone();
            AssignmentCollection.Clear();
            m_includedIds.Clear();
            foreach (var elementName in previousIncludedIds.Names)
            {
                if (elementName == StructureConstants.ConnectionPoints.ELEMENT_NAME)
                {
                    AppendInletsOnly(previousIncludedIds[elementName]);
                }
                else
                {
                    AppendRunoffSourcesOnly(elementName, previousIncludedIds[elementName]);
                }
            }
            // Local deleted rows replace fresh database rows that have the same inlet, source
            // element and source id.
            AssignmentCollection.ReplaceConnectionsWithSameSourceAndTarget(
                previousAssignments.CollectRowsOfStatus(FogRowStatuses.Deleted));
            // Modified rows replace their fresh copies after the deleted ones are applied.
            foreach (var assignment in previousAssignments.CollectRowsOfStatus(FogRowStatuses.Modified))
            {
                // Each local modified row displaces the fresh copy for the same source and inlet,
                // so there is one row per pair.
                AssignmentCollection.Remove(AssignmentCollection
                    .GetAssignmentsForSource(assignment.SourceElementName, assignment.SourceId)
                    .Where(asgn => asgn.InletId == assignment.InletId)
                    .ToArray());
                AssignmentCollection.Add(assignment);
            }
        }

        /// <summary>
        /// A user-created assignment starts locked, assigned and Modified.
        /// </summary>
        public IFogRunoffSourceAssignment AddNewAssignment(string inletId, string sourceElementName, string sourceId)
        {
            var assignment = new FogRunoffSourceAssignment(inletId, sourceElementName, sourceId);
            assignment.IsLocked = true;
            assignment.IsAssigned = true;
            assignment.Status = FogRowStatuses.Modified;
            return AddNewAssignment(assignment);
        }

        /// <summary>
        /// Both ends are loaded first, so that any database row for this pair is already present
        /// and gets replaced; otherwise a later load could bring it in as a duplicate.
        /// </summary>
        public IFogRunoffSourceAssignment AddNewAssignment(IFogRunoffSourceAssignment assignment)
        {
            AppendInlet(assignment.InletId);
            AppendRunoffSource(assignment.SourceElementName, assignment.SourceId);
            var assignmentsToRemove = AssignmentCollection
                .GetAssignmentsForSource(assignment.SourceElementName, assignment.SourceId)
                .Where(asgn => assignment.InletId == asgn.InletId)
                .ToArray();
            foreach (var assignmentToRemove in assignmentsToRemove)
            {
                assignmentToRemove.Status = FogRowStatuses.Modified;
            }
            AssignmentCollection.Remove(assignmentsToRemove);
            AssignmentCollection.Add(assignment);
            return assignment;
        }

        public IFogRunoffSourceAssignment GetAssignment(string inletId, string sourceElementName, string sourceId)
        {
            // Returns null when no loaded assignment links this inlet and source.
            return AssignmentCollection.GetAssignmentsForSource(sourceElementName, sourceId)
                .FirstOrDefault(assignment => assignment.InletId == inletId);
        }

        public void Clear()
        {
            m_includedIds.Clear();
            AssignmentCollection.Clear();
        }

        /// <summary>
        /// Takes the assigned Modified rows and all Deleted rows, groups them by source element,
        /// and returns every assignment of each distinct source. A source with one changed row
        /// therefore contributes all of its rows. Each source appears once per group, so its rows
        /// are not repeated.
        /// </summary>
        public IEnumerable<IFogRunoffSourceAssignment> CollectAllAssignmentsForModifiedRunoffSources()
        {
            var assignmentsGroupedBySource = AssignmentCollection
                .CollectRowsOfStatus(FogRowStatuses.Modified)
                .Where(assignment => assignment.IsAssigned)
                .Concat(AssignmentCollection.CollectRowsOfStatus(FogRowStatuses.Deleted))
                .ToArray()
                .GroupBy(assignment => assignment.SourceElementName);
            var resultAssignments = new List<IFogRunoffSourceAssignment>();
            foreach (var assignmentGroup in assignmentsGroupedBySource)
            {
                foreach (string sourceId in assignmentGroup
                    .Select(assignment => assignment.SourceId).Distinct())
                {
                    resultAssignments.AddRange(
                        AssignmentCollection.GetAssignmentsForParticipant(
                            assignmentGroup.Key, sourceId));
                }
            }
            return resultAssignments;
        }

        protected abstract class DatabaseAssignmentsReader
        {
            protected DatabaseAssignmentsReader(IFogStructure structure)
            {
                Structure = structure;
            }

            protected IFogStructure Structure { get; private set; }

            public abstract IEnumerable<IFogRunoffSourceAssignment> LoadInletAssignments(
                IEnumerable<string> inletIds);

            public IEnumerable<IFogRunoffSourceAssignment> LoadRunoffSourceAssignments(
                string elementName, string runoffSourceId)
            {
                var runoffSourceIds = new[] { runoffSourceId };
                return LoadRunoffSourceAssignments(elementName, runoffSourceIds);
            }

            public abstract IEnumerable<IFogRunoffSourceAssignment> LoadRunoffSourceAssignments(
                string elementName, IEnumerable<string> runoffSourceIds);

            /// <summary>
            /// Reads the id field of the row, then goes through the single-id overload to the
            /// abstract list overload.
            /// </summary>
            public virtual IEnumerable<IFogRunoffSourceAssignment> LoadRunoffSourceAssignments(
                string elementName, IRow runoffSourceRow)
            {
                IFogElement element = Structure[elementName];
                string runoffSourceId = element.GetRowValue<string>(
                    runoffSourceRow, element.Fields.IDFieldName);
                return LoadRunoffSourceAssignments(elementName, runoffSourceId);
            }
        }
    }
}
