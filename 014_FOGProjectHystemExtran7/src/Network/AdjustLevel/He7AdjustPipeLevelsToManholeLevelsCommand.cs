/*
 * Copies manhole bottom levels onto the from and to invert levels of standard pipes, then
 * recomputes the slope of each changed pipe. The work runs in three passes that share one
 * dictionary keyed by manhole ID. A read pass over pipes collects every manhole ID they reference.
 * A pass over manholes fills in those manholes' levels. An update pass over pipes then writes each
 * end whose manhole has a level, subject to the assignment mode, the end's status flag and the
 * lower-only option. The progress bar is sized for all three passes, and the number of changed
 * pipes is reported at the end.
 */
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Interfaces;
using FOG.Common.ArcGisSystem;
using FOG.Common.Properties;
using FOG.Project.Network;
using FOG.Project.Network.AdjustLevel;
using Evdania.Extran.Data.DataObjectsEnums;
using System.Collections.Generic;

namespace FOG.Project.HystemExtran7.Network.AdjustLevel
{
    internal class He7AdjustPipeLevelsToManholeLevelsCommand : StandardLevelAdjusterCommand
    {
        /// <summary>
        /// When true, a pipe end is overwritten only if its level is empty or lies below the
        /// manhole level; when false, any end that passes the mode and status checks is
        /// overwritten.
        /// </summary>
        private bool m_onlyApplyWherePipeInvertIsLower;

        /// <summary>
        /// Constructor
        /// </summary>
        public He7AdjustPipeLevelsToManholeLevelsCommand(IFogStructure structure, ApplicationContext context, AssignmentMode mode, bool onlyApplyWherePipeInvertIsLower)
            : base(structure, context, mode)
        {
            m_onlyApplyWherePipeInvertIsLower = onlyApplyWherePipeInvertIsLower;
        }

        #region LevelAdjusterCommand Members

        /// <summary>
        /// Execute the command in hook
        /// </summary>
        protected override void DoPerform(FogCommandResult result, IFogProgressBar progressBar)
        {
            IFogStructure structure = Structure;
            IFogElement pipeElement = structure["Pipe"];
            IFeatureLayer pipeLayer = pipeElement.ESRIFeatureLayer;

            IFogField fromManholeIdField = pipeElement.Fields["FromManholeID"];
            IFogField toManholeIdField = pipeElement.Fields["ToManholeID"];

            // The first pass needs only the two manhole ID fields; the update pass builds a wider
            // field list later.
            string fields = FOGCursor.MakeFieldsList(pipeElement, true, false, fromManholeIdField.InternalName, toManholeIdField.InternalName);
            // Only pipes of structure type StandardPipe are read; the same condition is reused for
            // the update pass.
            string whereExp = FogQueryConstructor.FieldEquals(pipeElement, "StructureType", (int)TStructureType.StandardPipe);
            IQueryFilter pipeQF = GdbUtils.CreateQueryFilter(fields, whereExp);

            IFogElement nodeElement = structure["Manhole"];
            IFogField idField = nodeElement.Fields.IDField;
            // The manhole level comes from whichever field the network names as its model bottom
            // level.
            IFogField levelField = nodeElement.Fields[structure.Network.ModelBottomLevelFieldName];
            string nodeFields = FogQueryConstructor.MakeFieldsList(nodeElement, true, false, idField.InternalName, levelField.InternalName);
            // The empty where clause reads every manhole; only those referenced by a pipe are
            // used.
            IQueryFilter manholeQF = GdbUtils.CreateQueryFilter(nodeFields, string.Empty);
            
            // One step per manhole plus one per pipe in each of the two pipe passes: 10 manholes
            // and 4 pipes give 10 + 2 × 4 = 18 steps.
            progressBar.Initialize(Resources.MESSAGE_PIPE_PROCESSING, nodeElement.FeatureCount + 2 * LevelAdjusterCommand.GetFeatureCount(pipeLayer, pipeQF, true));

            // Maps each referenced manhole ID to its level. NaN marks an ID with no level found
            // yet, and it stays NaN if the manhole is absent or its level is null, so the update
            // pass skips that end.
            Dictionary<string, double> invertLevels = new Dictionary<string, double>();
            using (FOGCursor pipeCursor = FOGCursor.MakeSearchCursor(pipeLayer, pipeQF, true, CursorOptions.Selected))
            {
                foreach (IFeature pipeFeature in pipeCursor.Features)
                {
                    string fromNodeId = pipeElement.GetRowValue<string>(pipeFeature, fromManholeIdField.InternalName);
                    string toNodeId = pipeElement.GetRowValue<string>(pipeFeature, toManholeIdField.InternalName);

                    // Many pipes share a manhole, and Add throws on a duplicate key, so the key is
                    // checked first; empty IDs are never stored.
                    if (!string.IsNullOrEmpty(fromNodeId) && !invertLevels.ContainsKey(fromNodeId))
                    {
                        invertLevels.Add(fromNodeId, double.NaN);
                    }
                    if (!string.IsNullOrEmpty(toNodeId) && !invertLevels.ContainsKey(toNodeId))
                    {
                        invertLevels.Add(toNodeId, double.NaN);
                    }
                    progressBar.Step();
                }
            }
            // Released here because pipeQF is reassigned to a new filter before the update pass.
            CommonUtils.ReleaseComObject(pipeQF);

            progressBar.Message = Resources.MESSAGE_MANHOLE_PROCESSING;
            using (FOGCursor nodeCursor = FOGCursor.MakeSearchCursor(nodeElement.ESRIFeatureClass, manholeQF, true))
            {
                foreach (IFeature nodeFeature in nodeCursor.Features)
                {
                    string nodeId = nodeElement.GetRowValue<string>(nodeFeature, idField.InternalName);
                    // Manholes no pipe references are skipped but still advance the progress bar.
                    if (!string.IsNullOrEmpty(nodeId) && invertLevels.ContainsKey(nodeId))
                    {
                        double? level = nodeElement.GetNullableRowValue<double>(nodeFeature, levelField.InternalName);
                        // A null level leaves the NaN placeholder in place.
                        if (level != null)
                        {
                            invertLevels[nodeId] = (double)level;
                        }
                    }
                    progressBar.Step();
                }
            }
            CommonUtils.ReleaseComObject(manholeQF);

            progressBar.Message = Resources.MESSAGE_PIPE_PROCESSING;

            IFogField fromLevelField = pipeElement.Fields["FromLevel"];
            IFogField toLevelField = pipeElement.Fields["ToLevel"];
            IFogField fromStatusField = pipeElement.Fields["FromStatus"];
            IFogField toStatusField = pipeElement.Fields["ToStatus"];
            IFogField slopeField = pipeElement.Fields["Slope"];
            IFogField lengthField = pipeElement.Fields["Length"];
            
            string nodePipeFields = FogQueryConstructor.MakeFieldsList(pipeElement, true, false, fromManholeIdField.InternalName, toManholeIdField.InternalName,
                fromLevelField.InternalName, toLevelField.InternalName, fromStatusField.InternalName, toStatusField.InternalName, slopeField.InternalName, lengthField.InternalName);
            int updatedCount = 0;

            // Same where clause as the first pass, now also loading the level, status, slope and
            // length fields the update needs.
            pipeQF = GdbUtils.CreateQueryFilter(nodePipeFields, whereExp);
            using (FOGCursor pipeCursor = FOGCursor.MakeUpdateCursor(pipeLayer, pipeQF, CursorOptions.Selected))
            {
                foreach (IFeature pipeFeature in pipeCursor.Features)
                {
                    string fromNodeId = pipeElement.GetRowValue<string>(pipeFeature, fromManholeIdField.InternalName);
                    string toNodeId = pipeElement.GetRowValue<string>(pipeFeature, toManholeIdField.InternalName);
                    double invertLevel;
                    bool update = false;
                    // In AssignOnlyToMissingValues mode, an existing FromLevel leaves the from end
                    // untouched.
                    if (!(AssignmentMode == AssignmentMode.AssignOnlyToMissingValues && pipeElement.GetNullableRowValue<double>(pipeFeature, fromLevelField.InternalName) != null))
                    {
                        // In any mode except UpdateAllValues, a FromStatus of true blocks the
                        // write; a null status is not equal to true, so it does not block.
                        if (!(AssignmentMode != AssignmentMode.UpdateAllValues && pipeElement.GetNullableRowValue<bool>(pipeFeature, fromStatusField.InternalName) == true))
                        {
                            // A missing ID, an ID not collected in the first pass, or a NaN level
                            // means no manhole level is known, so the end is left as it is.
                            if (!string.IsNullOrEmpty(fromNodeId) && invertLevels.TryGetValue(fromNodeId, out invertLevel) && !double.IsNaN(invertLevel))
                            {
                                double? fromInvertLevel = pipeElement.GetNullableRowValue<double>(pipeFeature, fromLevelField.InternalName);
                                // With the option on, a pipe level of 12.4 against a manhole level
                                // of 12.1 is kept, while 11.8 is replaced by 12.1; a pipe with no
                                // level is always filled.
                                if (m_onlyApplyWherePipeInvertIsLower == false || !fromInvertLevel.HasValue || fromInvertLevel.Value < invertLevel)
                                {
                                    pipeElement.SetRowValue(pipeFeature, fromLevelField.InternalName, invertLevel);
                                    update = true;
                                }
                            }
                        }
                    }
                    // The to end gets the same checks independently, so a pipe may have only one
                    // end changed.
                    if (!(AssignmentMode == AssignmentMode.AssignOnlyToMissingValues && pipeElement.GetNullableRowValue<double>(pipeFeature, toLevelField.InternalName) != null))
                    {
                        // ToStatus is read through FogValuesConverter.ToBoolean with false as the
                        // fallback, unlike FromStatus, which is read as a nullable bool.
                        if (!(AssignmentMode != AssignmentMode.UpdateAllValues && FogValuesConverter.ToBoolean(GdbUtils.GetRowValue(pipeFeature, toStatusField.ESRIIndex), false) == true))
                        {
                            if (!string.IsNullOrEmpty(toNodeId) && invertLevels.TryGetValue(toNodeId, out invertLevel) && !double.IsNaN(invertLevel))
                            {
                                double? toInvertLevel = pipeElement.GetNullableRowValue<double>(pipeFeature, toLevelField.InternalName);
                                if (m_onlyApplyWherePipeInvertIsLower == false || !toInvertLevel.HasValue || toInvertLevel.Value < invertLevel)
                                {
                                    pipeElement.SetRowValue(pipeFeature, toLevelField.InternalName, invertLevel);
                                    update = true;
                                }
                            }
                        }
                    }
                     
                    // Set when either end was written; unchanged pipes are neither written back
                    // nor counted.
                    if (update == true)
                    {
                        // Because pipe flow can be in the opposite direction, the Slope value can be
                        // negative, so we should calculate it again. A missing level or length
                        // gives no slope.
                        double? fromInvertLevel = pipeElement.GetNullableRowValue<double>(pipeFeature, fromLevelField.InternalName);
                        // Both levels are read back from the feature, so the slope uses the new
                        // value of a changed end and the stored value of an unchanged end.
                        double? toInvertLevel = pipeElement.GetNullableRowValue<double>(pipeFeature, toLevelField.InternalName);
                        double? length = pipeElement.GetNullableRowValue<double>(pipeFeature, lengthField.InternalName);

                        // If any of the three values is missing, the existing Slope value is kept
                        // as it is.
                        if (fromInvertLevel.HasValue && toInvertLevel.HasValue && length.HasValue)
                        {
                            double slope = pipeElement.Structure.Network.CalculateSlopeInFormattedUnits(fromInvertLevel.Value, toInvertLevel.Value, length.Value);
                            pipeElement.SetRowValue(pipeFeature, slopeField.InternalName, slope);
                        }

                        updatedCount++;
                        // Writes the changed levels and slope back through the update cursor for
                        // this feature only.
                        pipeCursor.UpdateCurrent();
                    }
                    progressBar.Step();
                }
            }

            CommonUtils.ReleaseComObject(pipeQF);
            // The message is the count followed by the resource text; Success is set only when at
            // least one pipe changed and is otherwise left as it was.
            result.AddIfNotReported(updatedCount + Resources.ITEMS_WERE_PROCESSED, false);
            if (updatedCount > 0)
            {
                result.Success = true;
            }
        }

        #endregion

    }
}
