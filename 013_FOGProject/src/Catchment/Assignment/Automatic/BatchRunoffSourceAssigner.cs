/*
 * Base for batch assigners of runoff sources that back up and restore the assignment field of a
 * FOG structure's elements. Initialize gives a subclass a fresh results object and makes sure a
 * progress bar exists. CreateBackupAssignmentDictionary reads each source's current non-empty
 * assignment, keyed by source ID, and uses NeedsBackup as a per-feature filter.
 * RestoreNullifiedConnectionsIfStillNull takes such a dictionary and writes its values back into
 * rows whose assignment is null or empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.ProgressBars;
using FOG.Interfaces;

namespace FOG.Project.Catchment.Assignment.Automatic
{
    public abstract class BatchRunoffSourceAssigner
    {
        protected BatchRunoffSourceAssigner(IFogStructure structure)
        {
            if (structure == null) throw new ArgumentNullException(nameof(structure));
            Structure = structure;
        }

        protected IFogStructure Structure { get; private set; }

        /// <summary>
        /// Callers may leave this null. Initialize then puts a DummyProgressBar in its place, so
        /// code running after it can report progress without null checks.
        /// </summary>
        public IFogProgressBar ProgressBar { get; set; }

        /// <summary>
        /// Stays null until Initialize runs, and each call to Initialize replaces it with an empty
        /// results object.
        /// </summary>
        public IFogBatchRunoffSourceAssignerResults Results { get; private set; }

        public abstract void Assign();

        protected virtual void Initialize()
        {
            Results = new FogBatchRunoffSourceAssignerResults();
            if (ProgressBar == null)
            {
                ProgressBar = new DummyProgressBar();
            }
        }

        /// <summary>
        /// The base version keeps every feature the backup query returns, so an override can only
        /// narrow the backup.
        /// </summary>
        protected virtual bool NeedsBackup(IFogAssignableDataset dataset, ESRI.ArcGIS.Geodatabase.IFeature feature)
        {
            return true;
        }

        /// <summary>
        /// With selectedFeaturesOnly the search covers only the current selection of the element's
        /// feature layer; otherwise it covers the whole element. The where clause excludes rows
        /// whose ID or assignment is null or empty.
        /// </summary>
        protected IDictionary<string, string> CreateBackupAssignmentDictionary(IFogAssignableDataset dataset, string assignmentFieldName, bool selectedFeaturesOnly)
        {
            var element = dataset.Element;
            IDictionary<string, string> connectionsBackup = new Dictionary<string, string>();

            var pkFieldName = element.Fields.IDFieldName;

            string fieldsList = FogQueryConstructor.MakeFieldsList(element, addShape: false, addOid: false, fogFieldNames: new[] { pkFieldName, assignmentFieldName });
            string whereExpression = FogQueryConstructor.FieldIsNotNullOrEmptyString(element, assignmentFieldName);
            whereExpression = FogQueryConstructor.And(whereExpression, FogQueryConstructor.FieldIsNotNullOrEmptyString(element, pkFieldName));

            var queryFilter = GdbUtils.CreateQueryFilter(fieldsList, whereExpression);
            using (var cursor = selectedFeaturesOnly
                ? FOGCursor.MakeSearchCursor(element.ESRIFeatureLayer, queryFilter, true, CursorOptions.Selected)
                : FOGCursor.MakeSearchCursor(element, queryFilter, true)
            )
            {
                foreach (var feature in cursor.Features)
                {
                    if (NeedsBackup(dataset, feature))
                    {
                        var runoffSourceID = element.GetRowValue<string>(feature, pkFieldName);
                        var assignment = element.GetRowValue<string>(feature, assignmentFieldName);
                        // When rows share an ID, the first one read wins: rows (A, X) then (A, Y)
                        // give A mapped to X.
                        if (!connectionsBackup.ContainsKey(runoffSourceID))
                        {
                            connectionsBackup[runoffSourceID] = assignment;
                        }
                    }
                }
            }
            return connectionsBackup;
        }

        protected string[] RestoreNullifiedConnectionsIfStillNull(IFogElement element, IDictionary<string, string> backupAssignments, string assignmentFieldName)
        {
            HashSet<string> restoredConnectionIds = new HashSet<string>();

            var pkFieldName = element.Fields.IDFieldName;
            string fieldsList = FogQueryConstructor.MakeFieldsList(element, addShape: true, addOid: true, fogFieldNames: new[] { pkFieldName, assignmentFieldName });
            string whereExpression = FogQueryConstructor.FieldIsNullOrEmpty(element, assignmentFieldName);
            whereExpression = FogQueryConstructor.And(whereExpression, FogQueryConstructor.FieldIsNotNullOrEmptyString(element, pkFieldName));

            var queryFilter = GdbUtils.CreateQueryFilter(fieldsList, whereExpression);

            // Searches the whole table regardless of any selection, so any row matching the filter
            // can be restored.
            using (var cursor = FOGCursor.MakeUpdateCursor(element.ESRITable, queryFilter))
            {
                foreach (var row in cursor.Rows)
                {
                    var runoffSourceID = element.GetRowValue<string>(row, pkFieldName);
                    var assignment = element.GetRowValue<string>(row, assignmentFieldName);
                    // A row whose ID is missing from the backup keeps its empty assignment.
                    if (string.IsNullOrEmpty(assignment) && backupAssignments.ContainsKey(runoffSourceID))
                    {
                        assignment = backupAssignments[runoffSourceID];
                        element.SetRowValue(row, assignmentFieldName, assignment);
                        restoredConnectionIds.Add(runoffSourceID);
                        cursor.UpdateCurrent();
                    }
                }
            }
            // The HashSet returns an ID only once, even when several rows carrying it are
            // restored.
            return restoredConnectionIds.ToArray();
        }
    }
}
