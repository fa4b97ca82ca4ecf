/*
 * Holds runoff source assignments in a buffered collection and keeps two lookup indexes, one by
 * inlet id and one by source id, in step with the items. The base class's add, remove and
 * property-change hooks update these indexes, so the lookups never scan the whole collection.
 * GetAssignmentsForSource also filters on the source element name, because the source index is
 * keyed by id alone. ReplaceConnectionsWithSameSourceAndTarget swaps out existing rows that match
 * incoming ones on inlet id, source element and source id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FOG.Common;
using FOG.Common.Utilities;
using FOG.Interfaces;
using FOG.Project.Objects.PocoParameters;

namespace FOG.Project.Catchment.Assignment.Manual
{
    public class FogRunoffSourceAssignmentCollection :
        FogPocoParameterBufferCollectionBase<IFogRunoffSourceAssignment>,
        IFogRunoffSourceAssignmentCollection
    {
        /// <summary>
        /// Resolved once in the constructor and compared against the property names that the change
        /// hooks receive.
        /// </summary>
        private readonly string m_inletIdPropertyName;
        private readonly string m_sourceIdPropertyName;
        /// <summary>
        /// Groups assignments under their InletId; the index below groups them under SourceId only,
        /// whatever their source element.
        /// </summary>
        private readonly FogNamedHashsets<IFogRunoffSourceAssignment> m_assignmentsByInlet = new FogNamedHashsets<IFogRunoffSourceAssignment>();
        private readonly FogNamedHashsets<IFogRunoffSourceAssignment> m_assignmentsBySource = new FogNamedHashsets<IFogRunoffSourceAssignment>();

        public FogRunoffSourceAssignmentCollection()
        {
            m_inletIdPropertyName = PropertyChangeSupportExtensions.GetPropertyName<IFogRunoffSourceAssignment>(item => item.InletId);
            m_sourceIdPropertyName = PropertyChangeSupportExtensions.GetPropertyName<IFogRunoffSourceAssignment>(item => item.SourceId);
        }

        /// <summary>
        /// Both ids are required here because they are the index keys; the null checks run after
        /// the base hook.
        /// </summary>
        protected override void OnItemAddedToCollection(IFogRunoffSourceAssignment item)
        {
            base.OnItemAddedToCollection(item);
            if (item.InletId == null)
            {
                throw new ArgumentException("item.InletId is null", nameof(item));
            }
            if (item.SourceId == null)
            {
                throw new ArgumentException("item.SourceId is null", nameof(item));
            }
            m_assignmentsByInlet.AddItem(item.InletId, item);
            m_assignmentsBySource.AddItem(item.SourceId, item);
        }

        /// <summary>
        /// Null ids are skipped rather than rejected, so removing such an item does not throw.
        /// </summary>
        protected override void OnItemRemovedFromCollection(IFogRunoffSourceAssignment item)
        {
            base.OnItemRemovedFromCollection(item);
            if (item.SourceId != null)
            {
                m_assignmentsBySource.RemoveItem(item.SourceId, item);
            }
            if (item.InletId != null)
            {
                m_assignmentsByInlet.RemoveItem(item.InletId, item);
            }
        }

        /// <summary>
        /// The Changing hook removes the item under its old key, taken from previousValue, and the
        /// Changed hook re-adds it under the new value. Each property change therefore needs both
        /// calls, in that order.
        /// </summary>
        protected override void OnItemValueChanging(
            IFogRunoffSourceAssignment item, string propertyName, object previousValue)
        {
            base.OnItemValueChanging(item, propertyName, previousValue);
            if (propertyName == m_sourceIdPropertyName)
            {
                m_assignmentsBySource.RemoveItem((string)previousValue, item);
            }
            if (propertyName == m_inletIdPropertyName)
            {
                m_assignmentsByInlet.RemoveItem((string)previousValue, item);
            }
        }

        protected override void OnItemValueChanged(
            IFogRunoffSourceAssignment item, string propertyName)
        {
            base.OnItemValueChanged(item, propertyName);
            if (propertyName == m_sourceIdPropertyName)
            {
                m_assignmentsBySource.AddItem(item.SourceId, item);
            }
            if (propertyName == m_inletIdPropertyName)
            {
                m_assignmentsByInlet.AddItem(item.InletId, item);
            }
        }

        /// <summary>
        /// The indexes are cleared as well, so that lookups cannot return items that are no longer
        /// in the collection.
        /// </summary>
        public override void Clear()
        {
            base.Clear();
            m_assignmentsByInlet.Clear();
            m_assignmentsBySource.Clear();
        }

        /// <summary>
        /// An unknown inlet yields an empty sequence instead of reaching the indexer.
        /// </summary>
        public IEnumerable<IFogRunoffSourceAssignment> GetAssignmentsForInletId(string inletId)
        {
            if (!m_assignmentsByInlet.ContainsName(inletId))
            {
                return Enumerable.Empty<IFogRunoffSourceAssignment>();
            }
            return m_assignmentsByInlet[inletId];
        }

        /// <summary>
        /// The connection points element name marks an inlet; any other element name is treated as
        /// a source element.
        /// </summary>
        public IEnumerable<IFogRunoffSourceAssignment> GetAssignmentsForParticipant(string elementName, string id)
        {
            if (elementName == StructureConstants.ConnectionPoints.ELEMENT_NAME)
            {
                return GetAssignmentsForInletId(id);
            }
            return GetAssignmentsForSource(elementName, id);
        }

        public IEnumerable<IFogRunoffSourceAssignment> GetAssignmentsForSource(string elementName, string sourceId)
        {
            if (!m_assignmentsBySource.ContainsName(sourceId))
            {
                return Enumerable.Empty<IFogRunoffSourceAssignment>();
            }
            // Two elements can share a source id, for example "5". The filter keeps only the rows
            // whose SourceElementName matches elementName.
            return m_assignmentsBySource[sourceId].Where(a => a.SourceElementName == elementName);
        }

        /// <summary>
        /// The new collection receives the same assignment objects, and its own add hook builds its
        /// indexes.
        /// </summary>
        public IFogRunoffSourceAssignmentCollection Clone()
        {
            var result = new FogRunoffSourceAssignmentCollection();
            foreach (var assignment in this)
            {
                result.Add(assignment);
            }
            return result;
        }

        /// <summary>
        /// Rows are matched on a key of inlet id plus SourceElementName + "&lt;&lt;__&gt;&gt;" +
        /// SourceId. For example, inlet "I1" with source "Parcels"/"42" gives the key
        /// "Parcels&lt;&lt;__&gt;&gt;42" under "I1". Every existing row that matches is marked
        /// Modified and removed, and then all of the new rows are added.
        /// </summary>
        public void ReplaceConnectionsWithSameSourceAndTarget(
            IEnumerable<IFogRunoffSourceAssignment> newConnections)
        {
            var newAssignmentNames = new FogNamedHashsets<string>();
            Func<IFogRunoffSourceAssignment, string> quasyNameConstructor =
                assignment => assignment.SourceElementName + "<<__>>" + assignment.SourceId;
            foreach (var assignment in newConnections)
            {
                newAssignmentNames.AddItem(assignment.InletId, quasyNameConstructor(assignment));
            }
            var assignmentsToRemove = this
                .Where(assignment => newAssignmentNames.ContainsItem(
                    assignment.InletId, quasyNameConstructor(assignment)))
                .ToArray();
            foreach (var assignment in assignmentsToRemove)
            {
                // The status is set before Remove, so the removed rows already carry Modified when
                // the base collection handles their removal.
                assignment.Status = FogRowStatuses.Modified;
            }
            Remove(assignmentsToRemove);
            foreach (var assignment in newConnections)
            {
                Add(assignment);
            }
        }
    }
}
