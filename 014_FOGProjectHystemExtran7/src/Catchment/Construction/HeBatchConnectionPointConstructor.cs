/*
 * Creates connection points in bulk along parent elements. The selection entry point reads ids of
 * parent rows whose StructureType field equals 1 and passes them on. The pipe method drops ids
 * already used by a connection point or a pump. For each remaining parent, it inserts a point with
 * the parent's shape, its id as ConnectionPointID and its Type field as the sewer type. All
 * inserts go through one insert cursor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using ESRI.ArcGIS.Geometry;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.Catchment.Construction;
using FOG.Project.Structure;

namespace FOG.Project.HystemExtran7.Catchment.Construction
{
    /// <summary>
    /// Defines a constructor for Hystem-Extran specific connection points.
    /// </summary>
    public class HeBatchConnectionPointConstructor : FogBatchConnectionPointConstructor
    {
        /// <inheritdoc />
        public FogSingleConnectionPointConstructor SingleConstructor { get; set; }

        /// <inheritdoc />
        public override void CreateConnectionPointsBySelection(IFogConnectionPointConstructionParameters parameters)
        {
            // The parent element is whichever element the catchment names as connection point
            // parent.
            var parentObject = Structure[Structure.Catchment.ConnectionPointParent];

            // The id field index is looked up once and reused for every row.
            int conPointParentIdFieldIndex = parentObject.Fields.IDField.ESRIIndex;
            var queryObjIds = FogQueryConstructor.FieldEquals(
                parentObject,
                "StructureType",
                1);
            var queryFilter = GdbUtils.CreateQueryFilter(string.Empty, queryObjIds);
            List<string> parentObjsWithPump;
            using (var cursor = FOGCursor.MakeSearchCursor(parentObject.ESRIFeatureLayer, queryFilter))
            {
                // The direct string cast throws InvalidCastException if the id field holds a
                // non-string value; a null value passes as null.
                parentObjsWithPump = (from row in cursor.Rows
                                      select (string)GdbUtils.GetRowValue(row, conPointParentIdFieldIndex)).ToList();
            }

            // If no parent matched, the list is empty and the method below returns at once.
            CreateConnectionPointsForPipes(parameters, parentObjsWithPump);
        }


        /// <summary>
        /// Creates connection points along all edges of the specified connection point parent element.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        /// <param name="parentIdList">The ids of the parent pipes along which connection points are to be created.</param>
        public void CreateConnectionPointsForPipes(IFogConnectionPointConstructionParameters parameters, IEnumerable<string> parentIdList)
        {
            // parentIdList is enumerated here and again by both id queries, so a lazy sequence is
            // evaluated several times.
            if (!parentIdList.Any())
            {
                return;
            }

            var result = true;
            var parentCpElement = Structure[Structure.Catchment.ConnectionPointParent];
            var cp = Structure["ConnectionPoint"];
            var cpIdField = cp.Fields.IDField;
            var cpParentIdFieldIndex = parentCpElement.Fields.IDField.ESRIIndex;

            // Reads only the connection point id field, and only for ids in parentIdList; points
            // with other ids cannot collide and are not loaded.
            var excludeIdQuery = GdbUtils.CreateQueryFilter(
                FOGCursor.MakeFieldsList(cp, true, false, cpIdField.InternalName),
                FogQueryConstructor.IdFieldInList(cpIdField.ESRIName, parentIdList));

            // Exclude connection points that already exist -> we are not overriding existing ones
            var alreadyExistingCps = new HashSet<string>();
            using (var cursor = FOGCursor.MakeSearchCursor(cp.ESRIFeatureClass, excludeIdQuery, true))
            {
                foreach (var feature in cursor.Features)
                {
                    var value = GdbUtils.GetRowValue(feature, cpIdField.ESRIIndex);
                    // A null id is stored as null; null parent ids are skipped later anyway.
                    string valueStr = value == null ? default(string) : value.ToString();
                    alreadyExistingCps.Add(valueStr);
                }
            }
            // The query filter is released after its cursor is closed.
            CommonUtils.ReleaseComObject(excludeIdQuery);

            // Exclude ids that are used by pumps.
            var alreadyExistingPumpCps = new HashSet<string>();
            var element = Structure["Pump"];
            // The id of every pump row the search returns is collected, so no connection point is
            // created with a pump's id.
            using (var cursor = element.Search(null))
            {
                var pumpCpIdField = element.Fields.IDField;
                foreach (var feature in cursor.Rows)
                {
                    var value = (string)GdbUtils.GetRowValue(feature, pumpCpIdField.ESRIIndex);
                    alreadyExistingPumpCps.Add(value);
                }
            }

            // Selects parent rows whose PipeID is in the given list.
            var idsOfPipesWithSewerType = FogQueryConstructor.IdFieldInList(parentCpElement, "PipeID", parentIdList);
            var idsOfPipesWithSewerTypeQuery = GdbUtils.CreateQueryFilter(string.Empty, idsOfPipesWithSewerType);

            // Create connection points for the remaining pipes where necessary
            using (var parents = FOGCursor.MakeSearchCursor(parentCpElement.ESRIFeatureClass, idsOfPipesWithSewerTypeQuery, true))
            using (var cpCursor = FOGCursor.MakeInsertCursor(cp.ESRIFeatureClass, 1000))
            {
                foreach (var parent in parents.Features)
                {
                    var parentId = (string)GdbUtils.GetRowValue(parent, cpParentIdFieldIndex);

                    // Example: for parents P1, P2 and P3, where P2 already has a connection point
                    // and P3 matches a pump id, only P1 gets a new point.
                    if(string.IsNullOrEmpty(parentId) || alreadyExistingCps.Contains(parentId) || alreadyExistingPumpCps.Contains(parentId))
                    {
                        continue;
                    }

                    ((HeConnectionPointConstructionParameters)parameters).Type = parentCpElement.GetNullableRowValue<HeSewerType>(parent, "Type");

                    // ShapeCopy hands over a clone, so projecting it below leaves the parent
                    // feature's geometry unchanged.
                    result &= CreateConnectionPoint(parent.ShapeCopy, parentId, parameters, cpCursor);
                }
            }
        }

        private bool CreateConnectionPoint(
            IGeometry geometry,
            string connectionPointId,
            IFogConnectionPointConstructionParameters parameters,
            FOGCursor insertCursor)
        {
            var cp = Structure["ConnectionPoint"];

            // The shared parameters object carries the Type set for the current row. A null
            // parameters object gives a null type, and an object of another class throws at the
            // cast.
            var type = ((HeConnectionPointConstructionParameters)parameters)?.Type;
            // The geometry is projected into the connection point class's reference before it
            // becomes the feature's shape.
            GeometryUtils.Project(geometry, cp.ESRISpatialReference);
            var feature = GdbUtils.CreateFeatureBuffer(cp.ESRIFeatureClass);
            feature.Shape = geometry;
            cp.SetRowValue(feature, "ConnectionPointID", connectionPointId);
            cp.SetRowValue(feature, "Type", type);
            // The buffer goes through the cursor shared by the whole batch, not a cursor per
            // point.
            insertCursor.InsertFeature(feature);

            return true;
        }
    }
}
