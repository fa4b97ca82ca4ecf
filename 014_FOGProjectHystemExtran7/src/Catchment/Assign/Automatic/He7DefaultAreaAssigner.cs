/*
 * Links a runoff area to nearby connection points by adding rows to the connection table.
 * GetNearestConnectionPointIds searches a 100 m buffer around the area's centroid, keeps points
 * with a non-null id and, when the area has a sewer type, only points of that type, and records
 * the shortest distance for each id. AddConnectionIfRequired loads the connection rows for those
 * ids, picks the ones already pointing at this area, and lets SuggestConnectionsToCreate choose
 * the new rows before saving. Sewer types of existing rows are looked up in the distance
 * dictionary, so the query must return only rows whose connection point id is one of its keys.
 */
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.Catchment.Connection;
using FOG.Project.HystemExtran7;
using FOG.Project.HystemExtran7.Catchment;
using FOG.Project.HystemExtran7.Catchment.Assign;
using IFeature = ESRI.ArcGIS.Geodatabase.IFeature;

namespace FOG.Project.HystemExtran7.Catchment.Assign.Automatic
{
    internal sealed class He7DefaultAreaAssigner : HeCoreDefaultAreaAssigner
    {
        /// <summary>
        /// Returns connection point id to distance and sewer type, measured from the area's
        /// centroid, for points within 100 m; an empty dictionary means nothing suitable was found.
        /// </summary>
        protected override Dictionary<string, IHeSimplifiedConnectionPointDistance> GetNearestConnectionPointIds(HeSimplifiedRunoffSource runoffSource)
        {
            IGeometry geometry = runoffSource.Geometry;
            
            IFogField connectionPointIdField = m_connectionPointElement.Fields.IDField;
            string connectionPointFilter;

            // A typed source only sees points of its own type, so later sanitary/storm choices for
            // it can only draw on that type; an untyped source (None) sees every type.
            if (runoffSource.SewerType != HeSewerType.None)
            {
                connectionPointFilter = FogQueryConstructor.And
                    (
                        FogQueryConstructor.FieldIsNotNull(connectionPointIdField.ESRIName),
                        FogQueryConstructor.FieldEquals(m_connectionPointElement, He7StructureConstants.ConnectionPoints.TYPE, (int)runoffSource.SewerType)
                    );
            }
            else
            {
                connectionPointFilter = FogQueryConstructor.FieldIsNotNull(connectionPointIdField.ESRIName);
            }

            // The centroid is projected into the connection point layer's spatial reference so the
            // buffer, the spatial filter and ReturnDistance all work in that reference's units.
            IPoint areaCenter = ((IArea)geometry).Centroid;
            GeometryUtils.Project(areaCenter, m_connectionPointElement.ESRISpatialReference);

            // 100 m becomes a distance in the reference's own units, e.g. about 328.08 in a
            // reference measured in feet.
            double bufferDistance = CommonUtils.ConvertMetersToSpatialReferenceUnits(100, areaCenter.SpatialReference);

            IGeometry searchBuffer = ((ITopologicalOperator)areaCenter).Buffer(bufferDistance);

            IQueryFilter searchFilter = GdbUtils.CreateSpatialFilter(searchBuffer, m_connectionPointElement.ESRIFeatureClass);
            searchFilter.SubFields = FOGCursor.MakeFieldsList(m_connectionPointElement, true, true, new[] {
                connectionPointIdField.InternalName,
                He7StructureConstants.ConnectionPoints.TYPE
            });
            // The attribute filter is combined with the spatial filter, so a point must lie in the
            // buffer and pass the id/type test.
            searchFilter.WhereClause = connectionPointFilter;

            var connectionPoints = new Dictionary<string, IHeSimplifiedConnectionPointDistance>();
            using (FOGCursor cursor = FOGCursor.MakeSearchCursor(m_connectionPointElement.ESRIFeatureClass, searchFilter, true))
            {
                IProximityOperator connectionPointCenterProximity = (IProximityOperator)areaCenter;

                foreach (IFeature pointFeature in cursor.Features)
                {
                    string connectionPointId = (string)GdbUtils.GetRowValue((IRowBuffer)pointFeature, connectionPointIdField.ESRIIndex);
                    // IS NOT NULL still lets empty strings through, so they are skipped here.
                    if (string.IsNullOrEmpty(connectionPointId))
                    {
                        continue;
                    }

                    // A point with no stored type counts as None and so never matches the storm,
                    // sanitary or combined searches later.
                    HeSewerType connectionPointSewerType = m_connectionPointElement.GetNullableRowValue<HeSewerType>(pointFeature, He7StructureConstants.ConnectionPoints.TYPE) ?? HeSewerType.None;

                    // Distance is from the centroid, not from the area's boundary, so a point near
                    // the edge of a large area can score farther than one near its middle.
                    double connectionPointDistance = connectionPointCenterProximity.ReturnDistance(pointFeature.Shape);

                    IHeSimplifiedConnectionPointDistance existingConnectionPointDistance;
                    // Several features may share an id; only the smallest distance is kept. E.g.
                    // id A seen at 40, then 25, then 60 ends at 25. The sewer type is taken from
                    // the first feature seen for that id.
                    if (connectionPoints.TryGetValue(connectionPointId, out existingConnectionPointDistance))
                    {
                        if (connectionPointDistance >= existingConnectionPointDistance.Distance)
                        {
                            continue;
                        }
                    }
                    else
                    {
                        existingConnectionPointDistance = new HeSimplifiedConnectionPointDistance(connectionPointId)
                            {
                                SewerType = connectionPointSewerType
                            };
                    }

                    existingConnectionPointDistance.Distance = connectionPointDistance;

                    connectionPoints[connectionPointId] = existingConnectionPointDistance;
                }

            }

            // The buffer and filter are COM objects and are released explicitly once the cursor
            // has been disposed.
            CommonUtils.ReleaseComObjects(new object[] { searchFilter, searchBuffer });

            return connectionPoints;
        }

        /// <summary>
        /// Returns the assignment for the area, or null when no new connection is needed or
        /// possible; nothing is saved in the null case.
        /// </summary>
        protected override IFogRunoffAreaAssignment AddConnectionIfRequired(HeSimplifiedRunoffSource runoffSource, Dictionary<string, IHeSimplifiedConnectionPointDistance> connectionPointIds)
        {
            var catchmentType = runoffSource.AreaType;

            string query = FogQueryConstructor.ForElement(Structure[StructureConstants.ConnectionTable.ELEMENT_NAME])
                                                 .IdFieldInList(StructureConstants.ConnectionTable.CONNECTION_POINT_ID, connectionPointIds.Keys);

            IFogConnectionRowDataset connectionDataset = Structure.Catchment.GetConnectionRowDataset();
            var connectionRowEditingSession = connectionDataset.EditConnections(query);

            // Only rows for this exact area are kept: same area dataset name and same catchment
            // id. The query is lazy and is first enumerated inside SuggestConnectionsToCreate,
            // before any new row is added, so the new rows never count as existing ones.
            IEnumerable<HeConnectionTableRow> existingConnectionsToSource =
                connectionRowEditingSession.Connections.OfType<HeConnectionTableRow>()
                    .Where(
                        connectionRow => connectionRow.AreaDatasetName == catchmentType.Element.DBName &&
                                         connectionRow.CatchmentID == runoffSource.AreaId);

            FullConnectionDescription fullConnection = SuggestConnectionsToCreate(runoffSource, existingConnectionsToSource,
                                                                                  connectionPointIds);

            // A null result means the area is blocked or fully connected; an empty list means no
            // matching point was found for a missing type.
            if (fullConnection == null || !fullConnection.ConnectionsToCreate.Any())
            {
                return null;
            }

            foreach (var connection in fullConnection.ConnectionsToCreate)
            {
                connectionRowEditingSession.Connections.Add(connection);
            }

            // The added rows are written only here; returning earlier leaves the table untouched.
            connectionRowEditingSession.SaveChanges();

            return fullConnection.SimplifiedRunoffAreaAssignment;
        }

        /// <summary>
        /// Pairs the rows to insert with the assignment object handed back to the caller.
        /// </summary>
        private class FullConnectionDescription
        {
            public IList<HeConnectionTableRow> ConnectionsToCreate { get; set; }
            public IHe7SimplifiedRunoffAreaAssignment SimplifiedRunoffAreaAssignment { get; set; }
        }

        /// <summary>
        /// Decides which storm, sanitary or combined (RunoffUndefined) rows to add for the area,
        /// given the types it is already connected to and the nearby points.
        /// </summary>
        private FullConnectionDescription SuggestConnectionsToCreate(HeSimplifiedRunoffSource runoffSource,
            IEnumerable<HeConnectionTableRow> existingConnectionsToSource,
            Dictionary<string, IHeSimplifiedConnectionPointDistance> connectionPointIds)
        {
            // Each existing row's type comes from the dictionary; a row whose point id is not a
            // key would make the indexer throw.
            var existingConnectionTypes = new HashSet<HeSewerType>(existingConnectionsToSource
                .Select(connectionRow => connectionPointIds[connectionRow.ConnectionPointID].SewerType)
                .Distinct());

            //runoff prevents connecting
            if (existingConnectionTypes.Contains(HeSewerType.RunoffUndefined))
            {
                return null;
            }

            //so does having all possible connections already (except undefined)
            if (existingConnectionTypes.Contains(HeSewerType.Sanitary) && existingConnectionTypes.Contains(HeSewerType.Storm))
            {
                return null;
            }

            // Looking up a type that has no points yields an empty sequence, which
            // FindClosestByType turns into null.
            ILookup<HeSewerType, IHeSimplifiedConnectionPointDistance> connectionPointsBySewerType =
                connectionPointIds.Values.ToLookup(connectionPointDistance => connectionPointDistance.SewerType);

            var connectionsToCreate = new List<HeConnectionTableRow>();

            IHeSimplifiedConnectionPointDistance closestApplicableUndefinedConnectionPoint = FindClosestByType(
                HeSewerType.RunoffUndefined, connectionPointsBySewerType);
            IHeSimplifiedConnectionPointDistance closestApplicableSanitaryConnectionPoint = FindClosestByType(
                HeSewerType.Sanitary, connectionPointsBySewerType);
            IHeSimplifiedConnectionPointDistance closestApplicableStormConnectionPoint = FindClosestByType(
                HeSewerType.Storm, connectionPointsBySewerType);

            var simplifiedRunoffAreaAssignment = new He7RunoffAreaAssignment(runoffSource.AreaId);

            // A missing point gets double.MaxValue so the comparison below falls through to the
            // other type.
            double closestUndefinedDistance = (closestApplicableUndefinedConnectionPoint != null)
                ? closestApplicableUndefinedConnectionPoint.Distance
                : double.MaxValue;
            double closestStormDistance = (closestApplicableStormConnectionPoint != null)
                ? closestApplicableStormConnectionPoint.Distance
                : double.MaxValue;

            //if possible, use combined (undefined) connection point
            //if there is no connection at all and undefined is closer than storm
            if (!existingConnectionTypes.Any() &&
                closestApplicableUndefinedConnectionPoint != null &&
                closestUndefinedDistance < closestStormDistance)
            {
                // Reached only when the area has no connections at all. E.g. combined point at 30
                // and storm at 45: one combined row is added and both inlet ids point to it. With
                // no storm point, storm distance is MaxValue, so any combined point wins.
                connectionsToCreate.Add
                    (
                        new HeConnectionTableRow
                            (-1,
                             closestApplicableUndefinedConnectionPoint.Id,
                             runoffSource.AreaType.Element.DBName,
                             runoffSource.AreaId,
                             false,
                             true)
                    );

                simplifiedRunoffAreaAssignment.SanitaryInletId = closestApplicableUndefinedConnectionPoint.Id;
                simplifiedRunoffAreaAssignment.StormInletId = closestApplicableUndefinedConnectionPoint.Id;

                return new FullConnectionDescription { ConnectionsToCreate = connectionsToCreate, SimplifiedRunoffAreaAssignment = simplifiedRunoffAreaAssignment };
            }

            //connect storm if storm not connected yet, not sanitary source and there can exist connection point
            if (!existingConnectionTypes.Contains(HeSewerType.Storm) &&
                runoffSource.SewerType != HeSewerType.Sanitary &&
                closestApplicableStormConnectionPoint != null)
            {
                // Skipped for sanitary sources. An untyped source that reaches here can get both a
                // storm row and, in the next block, a sanitary row, e.g. storm at 20 and sanitary
                // at 70 give two rows.
                connectionsToCreate.Add
                    (
                        new HeConnectionTableRow
                            (-1,
                             closestApplicableStormConnectionPoint.Id,
                             runoffSource.AreaType.Element.DBName,
                             runoffSource.AreaId,
                             false,
                             true)
                    );

                simplifiedRunoffAreaAssignment.StormInletId = closestApplicableStormConnectionPoint.Id;
            }

            //connect sanitary if sanitary not connected yet, not storm source and there can exist sanitary connection point
            if (!existingConnectionTypes.Contains(HeSewerType.Sanitary) &&
                runoffSource.SewerType != HeSewerType.Storm &&
                closestApplicableSanitaryConnectionPoint != null)
            {
                connectionsToCreate.Add
                    (
                        new HeConnectionTableRow
                            (-1,
                             closestApplicableSanitaryConnectionPoint.Id,
                             runoffSource.AreaType.Element.DBName,
                             runoffSource.AreaId,
                             false,
                             true)
                    );

                // If neither storm nor sanitary applies, the list stays empty and the caller
                // returns null.
                simplifiedRunoffAreaAssignment.SanitaryInletId = closestApplicableSanitaryConnectionPoint.Id;
            }

            return new FullConnectionDescription { ConnectionsToCreate = connectionsToCreate, SimplifiedRunoffAreaAssignment = simplifiedRunoffAreaAssignment };
        
        }

        /// <summary>
        /// Returns the nearest point of the given type, or null if there is none.
        /// </summary>
        private IHeSimplifiedConnectionPointDistance FindClosestByType(HeSewerType sewerType,
            ILookup<HeSewerType, IHeSimplifiedConnectionPointDistance> connectionPointsBySewerType)
        {
            var connectionsOfGivenType = connectionPointsBySewerType[sewerType].ToList();

            if (!connectionsOfGivenType.Any())
            {
                return null;
            }

            // On equal distances the later item wins, because current is kept only when next is
            // strictly farther; item order follows the lookup, which follows the dictionary's
            // enumeration.
            return connectionsOfGivenType.Aggregate((current, next) => (next.Distance > current.Distance) ? current : next);
        }

        /// <summary>
        /// Every site layer in the runoff dataset has its connections inside the geometry broken,
        /// whatever area type is passed.
        /// </summary>
        protected override void BreakConflictingDirectConnections(IGeometry geometry, IFogRunoffSourceAreaType areaType)
        {
            foreach (IFogSiteLayer siteLayer in Structure.RunoffDataset.Layers)
            {
                Catchment.BreakSiteConnections(siteLayer.Element, geometry);
            }
        }

        /// <summary>
        /// False for a null element, a non-site layer or a null/empty geometry; otherwise true only
        /// if the geometry meets the catchments element.
        /// </summary>
        protected override bool IsSiteForIntersectingWithSomeCatchment(IFogElement siteAreaElement, IGeometry siteGeometry)
        {
            if (siteAreaElement == null || !siteAreaElement.IsSiteLayer || GeometryUtils.IsNullOrEmpty(siteGeometry))
            {
                return false;
            }

            return HasIntersectionWithCatchmentElement(siteGeometry, Structure[StructureConstants.Catchments.ELEMENT_NAME]);
        }
    }

}
