/*
 * Base strategy for manually assigning runoff sources and catchments to connection points of one
 * sewer type. The type itself is set by each derived constructor. The constructor resolves the
 * connection-points element and its id and type fields. Feature queries, the item collector and
 * the id accessors then work through those fields and SewerType. IsFeatureAssignmentForbidden
 * builds the assignment that would be inserted, adds it to the target's existing assignments, and
 * asks He7RunoffSourceConnectionTypeBatchFinder whether the result breaks the connection-count or
 * sewer-type rules.
 */
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.Catchment.Assignment.Manual;
using FOG.Project.Catchment.Connection;
using FOG.Project.HystemExtran7.Catchment.Assign.Manual.Collectors;
using FOG.Project.HystemExtran7.Catchment.Assign.Manual.Targets;

namespace FOG.Project.HystemExtran7.Catchment.Assign.Manual.Strategies
{
    /// <summary>
    /// Описывает стратегию установки связи между водосбором и точкой подключения.
    /// </summary>
    internal abstract class He7ConnectionPointAssignmentStrategy : ManualAssignmentStrategy, IHe7ManualAssignmentStrategy  
    {
        /// <summary>
        /// Runs before the derived constructor sets SewerType, so SewerType still holds its default
        /// value here and must not be used in this constructor.
        /// </summary>
        protected He7ConnectionPointAssignmentStrategy (IFogStructure structure)
        {
            Structure = structure;
            Element = structure[StructureConstants.ConnectionPoints.ELEMENT_NAME];
            IdField = Element.Fields.IDField;
            TypeField = Element.Fields[He7StructureConstants.ConnectionPoints.TYPE];
        }

        #region Public Properties and Methods

        public IFogField TypeField { get; private set; }

        protected IFogStructure Structure { get; private set; }

        /// <summary>
        /// Set by each derived constructor. It restricts both the feature query and the collector
        /// to connection points of this sewer type.
        /// </summary>
        protected HeSewerType SewerType { get; set; }

        #endregion

        #region IFogManualAssignmentStrategy Implementation

        public override string GetIdFrom (IFogConnectionTableRow connectionRow)
        {
            // Connection rows are matched by ConnectionPointID, while assignments are matched by
            // InletId through the overload below.
            return connectionRow.ConnectionPointID;
        }

        public override string GetIdFrom (IFogRunoffSourceAssignment assignment)
        {
            return assignment.InletId;
        }

        public override IFogRunoffSourceAssignment CreateNewAssignmentToInsert
        (IManualAssignmentSource source, IFogManualAssignmentNewTarget target)
        {
            // The new assignment links the source id to the target element's internal name and the
            // target id, and starts as assigned and unlocked.
            return new FogRunoffSourceAssignment (source.ID,
                                                  target.TargetClass.Element.InternalName,
                                                  target.TargetName.Id) { IsAssigned = true, IsLocked = false };
        }

        /// <summary>
        /// A null row collection is passed to the base implementation; otherwise rows are looked up
        /// by wrapping the id in a FogConnectionPointName.
        /// </summary>
        public override IFogConnectionTableRowCollection FindAmong (IFogConnectionTableRowCollection rows, string id)
        {
            if (rows != null)
            {
                return rows.FindItemsByConnectionPointID (new FogConnectionPointName (id));
            } else
            {
                return base.FindAmong (null, id);
            }
        }

        public override bool HasSelectedFeatures ()
        {
            bool hasFeatures = false;

            var layer = Element.ESRIFeatureLayer;

            if (CanBeUsedInAssignment (layer))
            {
                // The {2:d} specifier writes the enum's integer value, so the type field is
                // compared with the numeric code of SewerType. Rows with a null id are excluded.
                var filterWhere = string.Format ("({0} IS NOT NULL) AND ({1}={2:d})", IdField.ESRIName, TypeField.ESRIName, SewerType);

                var filter = GdbUtils.CreateQueryFilter (string.Empty, filterWhere);

                using (var cursor = FOGCursor.MakeSearchCursor (layer, filter, true))
                {
                    // Only the first row is read, since the method only needs to know whether at
                    // least one matching feature exists.
                    hasFeatures = cursor.GetNext ();
                }

                CommonUtils.ReleaseComObject (filter);
            }
            return hasFeatures;
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// This override is sealed, so derived classes change the collector by overriding
        /// CreateConnectionPointCollector instead.
        /// </summary>
        protected sealed override FogAssignEntityCollector CreateAssignableItemsCollector ()
        {
            return CreateConnectionPointCollector ();
        }

        /// <summary>
        /// The collector gets this strategy's SewerType, so it gathers connection points of that
        /// type only.
        /// </summary>
        protected virtual HeConnectionPointCollector CreateConnectionPointCollector ()
        {
            // Создаем коллектор объектов для группы точек учета
            return new HeConnectionPointCollector
            {
                TargetElement = Element,
                IdField = IdField,
                SewerType = SewerType,
                TypeField = TypeField,
            };
        }

        public virtual void SetGeometry (IFogConnectionTableRow row, IGeometry geometry)
        {
            // Only HeConnectionVisualizationRow rows receive the geometry; any other row is left
            // unchanged.
            if (row is HeConnectionVisualizationRow)
            {
                var heConnectionRow = (HeConnectionVisualizationRow)row;
                heConnectionRow.ConnectionPointGeometry = geometry;
            }
        }

        public bool IsFeatureAssignmentForbidden (IManualAssignmentSource assignmentSource,
                                                         IFogManualAssignmentNewTarget newTarget,
                                                         IFogRunoffSourceAssignmentDomain assignmentsDomain)
        {
            var checkResult = false;
            var targetName = newTarget.TargetName;
            var targetClass = newTarget.TargetClass;


            var batchFinder = new He7RunoffSourceConnectionTypeBatchFinder {Structure = Structure};
            var newAssignment = CreateNewAssignmentToInsert(assignmentSource, newTarget);
            // The new assignment is appended to the target's existing assignments, so the finder
            // judges the state as it would be after inserting it.
            var assignmentsForParticipant = assignmentsDomain.AssignmentCollection.GetAssignmentsForParticipant(targetClass.Element.InternalName, targetName.Id).Concat(new[] { newAssignment });
            if (targetClass is He7CatchmentTargetClass)
            {                
                IHe7RunoffSourceMultipleConnectionType multipleConnType = batchFinder.FindMultipleConnectionType(targetClass.Element,
                                                                                                                 targetName.Id,
                                                                                                                 assignmentsForParticipant);
                // A catchment whose connections would become invalid is forbidden first, before
                // any sewer-type comparison.
                if (multipleConnType.HasInvalidMultipleConnections)
                {
                    newAssignment.IsAssigned = false;
                    return true;
                }
                var simplifiedTargetClassInfo = targetName as IHe7SimplifiedSourceDescriptionForAssignment;
                // For catchments, only a Combined target type skips the comparison, and a Combined
                // multiple type does not. For example, a Sanitary target against a Combined
                // connection type is forbidden.
                if (simplifiedTargetClassInfo != null && simplifiedTargetClassInfo.SourceType != HeSewerType.Combined)
                {
                    if (simplifiedTargetClassInfo.SourceType != multipleConnType.SewerType)
                    {
                        newAssignment.IsAssigned = false;
                        return true;
                    }                    
                }
            }
            else
            {
                IHe7RunoffSourceSingleConnectionType singleConnType = batchFinder.FindSingleConnectionType(targetClass.Element,
                                                                                                      targetName.Id,
                                                                                                      assignmentsForParticipant);
                var simplifiedTargetClassInfo = targetName as IHe7SimplifiedSourceDescriptionForAssignment;
                // For site targets, a Combined type on either side allows the assignment. For
                // example, a Storm target with a Sanitary connection is forbidden, while a Storm
                // target with a Combined connection is allowed.
                if (simplifiedTargetClassInfo != null &&
                    simplifiedTargetClassInfo.SourceType != HeSewerType.Combined &&
                    singleConnType.SewerType != HeSewerType.Combined)
                {
                    if (simplifiedTargetClassInfo.SourceType != singleConnType.SewerType)
                    {
                        newAssignment.IsAssigned = false;
                        return true;
                    }
                }
            }
            
            // Reaching this point means no rule rejected the assignment, and false means it is
            // allowed.
            return checkResult;
        }

        #endregion

    }
}
