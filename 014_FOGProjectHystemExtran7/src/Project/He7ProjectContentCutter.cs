/*
 * Copies a chosen subset of a project from a source structure into a target structure. Network
 * groups are copied table by table, leaving out catchment element and runoff layer groups, which
 * the catchment step copies. When areas are wanted, that step first adds every runoff source row
 * connected to a selected connection point to the shared selection, then copies the catchment
 * tables and the connection lines whose two ends are both selected. After the base
 * network-dependent parameters, group features are filtered row by row. The group ids they use
 * select the Groups rows, those groups select meta-group assignments, and those select MetaGroups.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.Utilities;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Catchment;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FOG.Project.HystemExtran7.Project
{
    /// <summary>
    /// Cutter for the HystemExtran7 project type; it overrides the copy steps of the shared cutter
    /// and relies on its SourceStructure, TargetStructure, CopyTable and IsMemberOfSelection.
    /// </summary>
    internal class He7ProjectContentCutter : FogProjectContentCutter
    {
        /// <summary>
        /// Copies every selected group except the catchment element groups and runoff layer groups,
        /// so each of those tables is copied once, by CopyCatchments.
        /// </summary>
        protected override void CopyNetworkData(IFOGObjectNameSelection objNameSelection)
        {
            try
            {
                var excludedGroupNames = SourceStructure.Catchment.FOGCatchmentElementNames
                                                        .Concat(SourceStructure.RunoffDataset.LayerNames);
                var groupNames = objNameSelection.GroupNames
                                                 .Except(excludedGroupNames);
                foreach (var groupName in groupNames)
                {
					CopyTable(TargetStructure, objNameSelection.GetAllFromGroup(groupName));
                }
            }
            catch (OperationAbortedException)
            {
                // A user abort is rethrown as is, so cancellation is not reported as a copy
                // failure.
                throw;
            }
            catch (Exception e)
            {
                // Any other failure is wrapped in the localized network-copy message, with the
                // original exception kept as the inner exception.
                throw new Exception(FOG.Common.Properties.Resources.CUT_PROJECT_NETWORK_COPYING_ERROR, e);
            }
        }

        /// <summary>
        /// Copies the runoff layer groups and catchment element groups, then the connection lines
        /// between selected objects.
        /// </summary>
        protected override void CopyCatchments(IFOGObjectNameSelection objNameSelection , bool includeAreas)
        {
            var catchmentGroupNames = SourceStructure.RunoffDataset.LayerNames
                                                     .Concat(SourceStructure.Catchment.FOGCatchmentElementNames)
                                                     .ToArray();
            // Areas must be added before the copy loop so that the group lookups below already
            // contain them.
            if(includeAreas)
            {
                AddConnectedAreasToSelection(objNameSelection);
            }
            foreach (var groupName in catchmentGroupNames)
            {
				CopyTable(TargetStructure, objNameSelection.GetAllFromGroup(groupName));
            }

            // Runs after the tables so that it sees the selection, including any areas added
            // above.
            CopyAssignmentVisualization(objNameSelection);
        }

        /// <summary>
        /// Adds to the selection every runoff source row, in every assignable element, that is
        /// connected to a selected connection point. The selection is changed in place.
        /// </summary>
        private void AddConnectedAreasToSelection(IFOGObjectNameSelection objNameSelection)
        {
            var connectionPoints = objNameSelection.GetAllFromGroup("ConnectionPoint");
            // With no selected connection points there is nothing to connect to, so the selection
            // is left unchanged.
            if(connectionPoints == null || connectionPoints.Count == 0)
            {
                return;
            }

            var pointIds = connectionPoints.Select(point => point.ID).ToArray();
            var assignableElements = SourceStructure.GetAssignableElements();
            foreach(var runoffSourceElement in assignableElements)
            {
                // The cast requires each runoff source dataset to implement IHe7AssignableDataset;
                // otherwise an InvalidCastException ends the cut.
                var dataset = (IHe7AssignableDataset)SourceStructure.Catchment.CatchmentModel.CreateRunoffSourceDataset(runoffSourceElement);
                var query = dataset.CreateAllConnectedToConnectionPointsQuery(pointIds);
                var runoffSourceObjectGroup = runoffSourceElement.FogObjectGroup;

                using(var areaCursor = FOGCursor.MakeSearchCursor(runoffSourceElement.ESRITable , query))
                {
                    foreach(var areaRow in areaCursor.Rows)
                    {
                        var areaId = runoffSourceElement.GetRowValue<string>(areaRow , runoffSourceElement.Fields.IDFieldName);
                        // An area can already be selected, or reached from more than one point; it
                        // is added only once.
                        if(objNameSelection.Get(areaId , runoffSourceObjectGroup.GroupName) == null)
                        {
                            objNameSelection.Add(runoffSourceObjectGroup.CreateObjectName(areaId , areaRow.OID));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies connection-line features whose source object and connection point are both in the
        /// selection. Lines touching an unselected object stay behind.
        /// </summary>
        private void CopyAssignmentVisualization(IFOGObjectNameSelection objNameSelection)
        {
            //select all assignment feature lines from source
            var connectionLineElementSource = ((IFogDbContext<IFogElement>)SourceStructure)["ConnectionLine"];
            var connectionLineElementTarget = ((IFogDbContext<IFogElement>)TargetStructure)["ConnectionLine"];
            // Only lines with all four link fields filled are read, so the name lookups below
            // always have values to work with.
            var query = GdbUtils.CreateQueryFilter(
                string.Empty ,
                FogQueryConstructor.And(
                    FogQueryConstructor.FieldIsNotNull(connectionLineElementSource , "LayerFrom") ,
                    FogQueryConstructor.FieldIsNotNull(connectionLineElementSource , "LayerTo") ,
                    FogQueryConstructor.FieldIsNotNull(connectionLineElementSource , "NameObjectTo") ,
                    FogQueryConstructor.FieldIsNotNull(connectionLineElementSource , "NameObjectFrom")
                )
            );

            // The field mapping is built once by field name and reused for every copied feature.
            var rowCopier = new RowValueCopier();
            rowCopier.InitializeMappingByName((ITable)connectionLineElementSource.ESRIFeatureClass ,
                                              (ITable)connectionLineElementTarget.ESRIFeatureClass);

            using(var connectionLineCursor = FOGCursor.MakeSearchCursor(connectionLineElementSource.ESRIFeatureClass , query))
            {
                using(var copyCursor = FOGCursor.MakeInsertCursor(connectionLineElementTarget.ESRIFeatureClass))
                {
                    foreach(var connectionFeature in connectionLineCursor.Features)
                    {
                        //select associated runoff sources, that are in selectedObjectNames

                        var runoffSourceElementName = connectionLineElementSource.GetRowValue<string>(
                            connectionFeature ,
                            "LayerFrom"
                        );
                        var runoffSourceElement = SourceStructure.GetElementByDatabaseName(runoffSourceElementName);
                        // A LayerFrom value that names no element in the source is skipped rather
                        // than failing the copy.
                        if(runoffSourceElement == null)
                        {
                            continue;
                        }

                        var runoffSourceName = connectionLineElementSource.GetRowValue<string>(
                            connectionFeature ,
                            "NameObjectFrom"
                        );
                        var connectionPointName = connectionLineElementSource.GetRowValue<string>(
                            connectionFeature ,
                            "NameObjectTo"
                        );


                        // LayerFrom holds the database name, but the selection is keyed by the
                        // element's InternalName. Both are used, so the lookup needs the resolved
                        // element.
                        var runoffSourceObjectName = objNameSelection.Get(
                            runoffSourceName ,
                            runoffSourceElement.InternalName
                        );
                        var connectedPointObjectName = objNameSelection.Get(
                            connectionPointName ,
                            "ConnectionPoint"
                        );


                        // For example, a line from a selected area to an unselected point is not
                        // copied.
                        if(runoffSourceObjectName != null && connectedPointObjectName != null)
                        {
                            // A fresh buffer is created for each copied feature.
                            var buffer = GdbUtils.CreateFeatureBuffer(connectionLineElementTarget.ESRIFeatureClass);

                            rowCopier.CopyValues(connectionFeature , buffer);

                            copyCursor.InsertRow(buffer);
                        }
                    }
                }
            }

            // The query filter is a COM object and is released explicitly once both cursors are
            // closed.
            CommonUtils.ReleaseComObject(query);
        }

        /// <summary>
        /// The base parameters go first, then the group tables, which start from the selection.
        /// </summary>
        protected override void CopyNetworkDependentParameters(IFOGObjectNameSelection objNameSelection)
        {
            base.CopyNetworkDependentParameters(objNameSelection);
            CopyGroupFeaturesTable(objNameSelection);
        }

        /// <summary>
        /// Copies the GroupFeatures rows whose referenced element is selected and collects their
        /// GroupId values. Those values drive the Groups, meta-group assignment and MetaGroups
        /// copies.
        /// </summary>
        private void CopyGroupFeaturesTable(IFOGObjectNameSelection selectedNames)
        {
            // A null selection copies no group data at all, including Groups and MetaGroups.
            if(selectedNames == null)
            {
                return;
            }
            // here we will copy data row by row, because we mus provide filtering
            //   based on row values in fields containing selectedNames
            const string Groups = "GroupFeatures";

            var targetElement = ((IFogDbContext<IFogElement>)TargetStructure)[Groups];
            var sourceElement = ((IFogDbContext<IFogElement>)SourceStructure)[Groups];

            var rowCopier = new RowValueCopier();
            rowCopier.InitializeMappingByName(sourceElement.ESRITable , targetElement.ESRITable);

            var toCopyGroupIds = new HashSet<string>();
            // No filter is used: all rows are read, and the membership test is done in code
            // because it depends on each row's ElementType and ElementId.
            using(var sourceCursor = FOGCursor.MakeSearchCursor(sourceElement.ESRITable , (IQueryFilter)null))
            {
                using(var writeCursor = FOGCursor.MakeInsertCursor(targetElement.ESRITable))
                {
                    if(sourceCursor == null || writeCursor == null)
                    {
                        throw new Exception("One of copy cursors in null");
                    }

                    // A single row buffer is reused: every insert overwrites it with the current
                    // source row's values before InsertRow.
                    var targetRow = GdbUtils.CreateRowBuffer(targetElement.ESRITable);


                    foreach(var sourceRow in sourceCursor.Rows)
                    {
                        // Rows lacking an ElementType or ElementId, or naming an unknown element
                        // or one without an object group, cannot be matched to a selection and are
                        // skipped.
                        var elementType = sourceElement.GetRowValue<string>(sourceRow , "ElementType");
                        if(string.IsNullOrEmpty(elementType))
                        {
                            continue;
                        }

                        var id = sourceElement.GetRowValue<string>(sourceRow , "ElementId");
                        if(string.IsNullOrEmpty(id))
                        {
                            continue;
                        }

                        var dependentElement = SourceStructure.GetElementByDatabaseName(elementType);
                        if(dependentElement == null || dependentElement.FogObjectGroup == null)
                        {
                            continue;
                        }

                        var dependentObjectGoupName = dependentElement.InternalName;
                        // Membership is decided by the inherited IsMemberOfSelection, given the
                        // group name, the id and the selection entry (null when the object is not
                        // selected).
                        if(!IsMemberOfSelection(dependentObjectGoupName , id , selectedNames.Get(id , dependentObjectGoupName)))
                        {
                            continue; //not member of selection
                        }

                        var groupName = sourceElement.GetRowValue<string>(sourceRow , "GroupId");
                        // The HashSet collapses duplicates, so a group used by many copied rows is
                        // copied once.
                        toCopyGroupIds.Add(groupName);

                        rowCopier.CopyValues(sourceRow , targetRow);
                        writeCursor.InsertRow(targetRow);
                    }

                    CommonUtils.ReleaseComObject(targetRow);
                }
            }

            CopyGroups(toCopyGroupIds);
        }

        /// <summary>
        /// Copies the Groups rows whose GroupId is in the collected set, then continues with their
        /// meta-group assignments.
        /// </summary>
        private void CopyGroups(HashSet<string> groupNames)
        {
            const string Groups = "Groups";
            // An empty set returns early and also skips the meta-group steps, because those only
            // follow copied groups.
            if(!groupNames.Any())
            {
                return;
            }
            var targetElement = ((IFogDbContext<IFogElement>)TargetStructure)[Groups];
            var sourceElement = ((IFogDbContext<IFogElement>)SourceStructure)[Groups];

            // The IN-list query makes the geodatabase return only the wanted groups, unlike the
            // full scans used for the assignment tables.
            var query =
                FogQueryConstructor.IdFieldInList(sourceElement , "GroupId" , groupNames);
            var rowCopier = new RowValueCopier();
            rowCopier.InitializeMappingByName(sourceElement.ESRITable , targetElement.ESRITable);

            var queryFilter = GdbUtils.CreateQueryFilter(string.Empty , query);
            using(var sourceCursor = FOGCursor.MakeSearchCursor(sourceElement , queryFilter))
            {
                using(var writeCursor = FOGCursor.MakeInsertCursor(targetElement.ESRITable))
                {
                    var targetRow = GdbUtils.CreateRowBuffer(targetElement.ESRITable);

                    foreach(var sourceRow in sourceCursor.Rows)
                    {
                        rowCopier.CopyValues(sourceRow , targetRow);
                        writeCursor.InsertRow(targetRow);
                    }
                }
            }

            CopyMetaGroupAssignments(groupNames);
        }

        /// <summary>
        /// Copies MetaGroupAssignments rows whose GroupId is one of the copied groups, collecting
        /// their MetaGroupId values for the MetaGroups copy.
        /// </summary>
        private void CopyMetaGroupAssignments(HashSet<string> groupNames)
        {
            //copy metaGroupAssignments, keep track of used metaGroupNames
            const string metaGroups = "MetaGroupAssignments";
            var targetElement = ((IFogDbContext<IFogElement>)TargetStructure)[metaGroups];
            var sourceElement = ((IFogDbContext<IFogElement>)SourceStructure)[metaGroups];
            var rowCopier = new RowValueCopier();
            rowCopier.InitializeMappingByName(sourceElement.ESRITable , targetElement.ESRITable);

            var toCopyMetaGroupIds = new HashSet<string>();
            using(var sourceCursor = FOGCursor.MakeSearchCursor(sourceElement.ESRITable , (IQueryFilter)null))
            {
                using(var writeCursor = FOGCursor.MakeInsertCursor(targetElement.ESRITable))
                {
                    var targetRow = GdbUtils.CreateRowBuffer(targetElement.ESRITable);


                    foreach(var sourceRow in sourceCursor.Rows)
                    {
                        var groupName = sourceElement.GetRowValue<string>(sourceRow , "GroupId");


                        // Rows with an empty GroupId or a group that was not copied are skipped.
                        if(string.IsNullOrEmpty(groupName) || !groupNames.Contains(groupName))
                        {
                            continue;
                        }

                        var metaGroupId = sourceElement.GetRowValue<string>(sourceRow ,
                                                                            "MetaGroupId");
                        // Many groups can share one meta group; the set keeps each id once.
                        toCopyMetaGroupIds.Add(metaGroupId);

                        rowCopier.CopyValues(sourceRow , targetRow);
                        writeCursor.InsertRow(targetRow);
                    }

                    CommonUtils.ReleaseComObject(targetRow);
                }
            }

            CopyMetaGroups(toCopyMetaGroupIds);
        }

        /// <summary>
        /// Copies the MetaGroups rows whose MetaGroupId appears in the set, which closes the chain.
        /// An empty set copies nothing.
        /// </summary>
        private void CopyMetaGroups(HashSet<string> metaGroupNames)
        {
            const string metaGroup = "MetaGroups";
            if(!metaGroupNames.Any())
            {
                return;
            }
            var sourceElement = ((IFogDbContext<IFogElement>)SourceStructure)[metaGroup];
            var targetElement = ((IFogDbContext<IFogElement>)TargetStructure)[metaGroup];

            var query = FogQueryConstructor.IdFieldInList(sourceElement , "MetaGroupId" , metaGroupNames);
            var rowCopier = new RowValueCopier();
            rowCopier.InitializeMappingByName(sourceElement.ESRITable , targetElement.ESRITable);

            var queryFilter = GdbUtils.CreateQueryFilter(string.Empty , query);
            using(var sourceCursor = FOGCursor.MakeSearchCursor(sourceElement , queryFilter))
            {
                using(var writeCursor = FOGCursor.MakeInsertCursor(targetElement.ESRITable))
                {
                    var targetRow = GdbUtils.CreateRowBuffer(targetElement.ESRITable);

                    foreach(var sourceRow in sourceCursor.Rows)
                    {
                        rowCopier.CopyValues(sourceRow , targetRow);
                        writeCursor.InsertRow(targetRow);
                    }
                }
            }
        }
    }
}
