/*
 * Checks that new runoff-area assignments point to connection points that exist, throwing
 * FogValidationException at the first assignment that names an unknown inlet. Validate loads the
 * connection points named by single-connection assignments, and the runoff sources named by the
 * assignments' area ids, with one query each. It then sends each assignment to the storm
 * validator, the sanitary validator or both, according to the sewer types its source allows. The
 * validators share the loaded connection points and check only that the inlet exists. An
 * assignment with a null or empty inlet id passes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Catchment.Assign;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.Objects.RunoffSource.GroupEditing
{
    internal class He7InconsistentConnectionValidator
    {
        /// <summary>
        /// Set by the constructor after a null check, but the public setter accepts any value
        /// later.
        /// </summary>
        public IFogStructure Structure { get; set; }

        public He7InconsistentConnectionValidator(IFogStructure structure)
        {
            if (structure == null)
            {
                throw new ArgumentNullException("structure");
            }

            Structure = structure;
        }

        public void Validate(string groupName, IEnumerable<IFogRunoffAreaAssignment> assignments)
        {
            // Materializes the input once, so the steps below do not enumerate a lazy sequence
            // several times.
            IFogRunoffAreaAssignment[] newAssignments = assignments as IFogRunoffAreaAssignment[] ?? assignments.ToArray();
            if (newAssignments.Length == 0) return;

            var connectionPoints = GetConnectionPointsInvolved(newAssignments);

            var sources = ReadSourcesInvolved(
                 groupName,
                 newAssignments.Select(a => a.AreaId).Distinct().ToArray());
            // ToDictionary throws ArgumentException if the table returns two sources with the same
            // id.
            var sourcesIndex = sources.ToDictionary(s => s.Id);

            var sanitaryAssignmentValidator = new SanitaryAssignmentValidator
            {
                RunoffSourceElement = Structure[groupName],
                ConnectionPoints = connectionPoints
            };
            var stormAssignmentValidator = new StormAssignmentValidator
            {
                RunoffSourceElement = Structure[groupName],
                ConnectionPoints = connectionPoints
            };

            foreach (var newAssignment in newAssignments)
            {
                SimplifiedRunoffSource source;
                var found = sourcesIndex.TryGetValue(newAssignment.AreaId, out source);
                // Assignments whose area id has no source in the table are skipped without a
                // check.
                if (!found) continue;

                // Combined sources run the storm check first and then the sanitary one. Sources
                // that allow any other sewer type are not checked.
                if (source.AllowedConnections == HeSewerType.Combined)
                {
                    stormAssignmentValidator.ValidateIfAssignmentIsConsistentWithInlet(newAssignment);
                    sanitaryAssignmentValidator.ValidateIfAssignmentIsConsistentWithInlet(newAssignment);
                }
                else if (source.AllowedConnections == HeSewerType.Storm)
                {
                    stormAssignmentValidator.ValidateIfAssignmentIsConsistentWithInlet(newAssignment);
                }
                else if (source.AllowedConnections == HeSewerType.Sanitary)
                {
                    sanitaryAssignmentValidator.ValidateIfSanitaryOnlyAssignmentIsConsistentWithInlet(newAssignment);
                }
            }
        }

        /// <summary>
        /// Only IFogSingleConnectionRunoffAreaAssignment instances contribute inlet ids. The
        /// HashSet removes duplicates, so several areas on one inlet query it once.
        /// </summary>
        private IHe7SimplifiedConnectionsCollection GetConnectionPointsInvolved(IEnumerable<IFogRunoffAreaAssignment> newAssignments)
        {
            var connectionPointIds = new HashSet<string>();
            foreach (var assignment in newAssignments)
            {
                var singleInletAssignment = assignment as IFogSingleConnectionRunoffAreaAssignment;
                if (singleInletAssignment == null) continue;

                connectionPointIds.Add(singleInletAssignment.InletId);
            }

            return GetConnectionPointsById(connectionPointIds);
        }

        /// <summary>
        /// Returns an empty collection without querying when no ids were collected. Otherwise it
        /// reads the ID and Type fields of the matching connection points and stores each one with
        /// a copy of its shape.
        /// </summary>
        private IHe7SimplifiedConnectionsCollection GetConnectionPointsById(IEnumerable<string> connectionPointIds)
        {
            IHe7SimplifiedConnectionsCollection connectionsCollection = new He7SimplifiedConnectionsCollection();
            connectionPointIds = connectionPointIds.ToList();
            if (!connectionPointIds.Any()) return connectionsCollection;

            var connectionPointElement = Structure["ConnectionPoint"];
            var queryFilter = GdbUtils.CreateQueryFilter(
                FOGCursor.MakeFieldsList(connectionPointElement, true, true, connectionPointElement.Fields.IDFieldName, "Type"),
                FogQueryConstructor.IdFieldInList(connectionPointElement, connectionPointElement.Fields.IDFieldName, connectionPointIds));

            using (var cursor = FOGCursor.MakeSearchCursor(connectionPointElement.ESRITable, queryFilter, true))
            {
                foreach (IFeature feature in cursor.Features)
                {
                    // The id stored in the collection comes from the ConnectionPointID field,
                    // while the query filters on the element's ID field name.
                    var connectionId = connectionPointElement.GetRowValue<string>(feature, "ConnectionPointID");
                    // A null Type falls back to the enum's default value instead of the point
                    // being skipped.
                    connectionsCollection.Add(new He7SimplifiedConnectionForAssignment(connectionId)
                    {
                        Shape = feature.ShapeCopy,
                        SewerType = connectionPointElement.GetNullableRowValue<HeSewerType>(feature, "Type").GetValueOrDefault()
                    });
                }
            }

            return connectionsCollection;
        }

        /// <summary>
        /// Reads the runoff sources with the given ids from the group's table and asks the group's
        /// catchment dataset which sewer types each may connect to.
        /// </summary>
        private SimplifiedRunoffSource[] ReadSourcesInvolved(string groupName, IEnumerable<string> ids)
        {
            var element = Structure[groupName];
            // The cast through object compiles against any static dataset type, and it throws
            // InvalidCastException at run time if the dataset does not implement
            // IHe7AssignableDataset.
            var dataset = (IHe7AssignableDataset)(object)Structure.Catchment.CatchmentModel.CreateRunoffSourceDataset(element);
            var result = new List<SimplifiedRunoffSource>();
            
            var queryFilter = GdbUtils.CreateQueryFilter(null, FogQueryConstructor.IdFieldInList(element, element.Fields.IDFieldName, ids));
            using (var cursor = FOGCursor.MakeSearchCursor(element.ESRITable, queryFilter, true))
            {
                foreach (IFeature feature in cursor.Features)
                {
                    var id = element.GetRowValue<string>(feature, element.Fields.IDFieldName);
                    result.Add(new SimplifiedRunoffSource(id)
                    {
                        AllowedConnections = dataset.GetAllowedConnectionsDiapason((IFeatureBuffer)feature)
                    });
                }
            }

            return result.ToArray();
        }

        /// <summary>
        /// Holds only what Validate needs from a runoff source: its id and the sewer types it may
        /// connect to.
        /// </summary>
        private class SimplifiedRunoffSource
        {
            public SimplifiedRunoffSource(string id)
            {
                Id = id;
            }

            public string Id { get; private set; }

            public HeSewerType AllowedConnections { get; set; }
        }

        /// <summary>
        /// Shared state of both validators, set by Validate before any check runs.
        /// </summary>
        private abstract class AssignmentValidator
        {
            public IHe7SimplifiedConnectionsCollection ConnectionPoints { get; set; }

            public IFogElement RunoffSourceElement { get; set; }
        }

        private class StormAssignmentValidator : AssignmentValidator
        {
            public void ValidateIfAssignmentIsConsistentWithInlet(IFogRunoffAreaAssignment newAssignment)
            {
                // Only IHe7SingleRunoffAreaAssignment instances are checked, and other assignment
                // types pass.
                if (newAssignment is IHe7SingleRunoffAreaAssignment)
                {
                    var assignment = (IHe7SingleRunoffAreaAssignment)newAssignment;
                    var connectionPoint = ConnectionPoints.GetConnectionPointById(assignment.InletId);
                    // A lookup miss throws unless the inlet id is null or empty, in which case the
                    // assignment passes.
                    if (connectionPoint == null)
                    {
                        if (string.IsNullOrEmpty(assignment.InletId)) return;

                        throw new FogValidationException(
                            string.Format(
                                Resources.NOT_EXISTING_CONNECTION_POINT_TEMPLATE,
                                assignment.InletId));
                    }
                }
            }
        }

        private class SanitaryAssignmentValidator : AssignmentValidator
        {
            public void ValidateIfAssignmentIsConsistentWithInlet(IFogRunoffAreaAssignment newAssignment)
            {
                if (newAssignment is IHe7SingleRunoffAreaAssignment)
                {
                    var assignment = (IHe7SingleRunoffAreaAssignment)newAssignment;
                    var connectionPoint = ConnectionPoints.GetConnectionPointById(assignment.InletId);
                    ValidateIfAssignmentIsConsistentWithInlet(assignment, connectionPoint);
                }
            }

            /// <summary>
            /// Shared by both public checks. A missing connection point throws for a non-empty
            /// inlet id and returns quietly for an empty one.
            /// </summary>
            private void ValidateIfAssignmentIsConsistentWithInlet(IHe7SingleRunoffAreaAssignment newAssignment, IHe7SimplifiedConnectionForAssignment connectionPoint)
            {
                if (connectionPoint == null)
                {
                    if (string.IsNullOrEmpty(newAssignment.InletId)) return;

                    throw new FogValidationException(Resources.NOT_EXISTING_CONNECTION_POINT_TEMPLATE,
                                                               newAssignment.InletId);
                }
            }

            /// <summary>
            /// Applies the same existence check as ValidateIfAssignmentIsConsistentWithInlet.
            /// Validate calls it for sources that allow only sanitary connections.
            /// </summary>
            public void ValidateIfSanitaryOnlyAssignmentIsConsistentWithInlet(IFogRunoffAreaAssignment newAssignment)
            {
                if (newAssignment is IHe7SingleRunoffAreaAssignment)
                {
                    var assignment = (IHe7SingleRunoffAreaAssignment)newAssignment;
                    var connectionPoint = ConnectionPoints.GetConnectionPointById(assignment.InletId);
                    ValidateIfAssignmentIsConsistentWithInlet(assignment, connectionPoint);
                }
            }
        }
    }
}
