/*
 * Sets each manhole's bottom level to the lowest pipe-end level that reaches it. DoPerform builds
 * a manhole filter from the assignment mode. CollectSelectedNotMeasuredManholes then seeds every
 * status-0 manhole ID with double.MaxValue, and CollectPipeLevelsForSelectedManholes lowers those
 * seeds while it scans all pipes. Finally an update cursor over the filtered manholes writes the
 * seeds that a pipe reached. Manholes whose IDs come from the injected strategy also get their top
 * level set to the same value. One progress bar covers both the pipe pass and the manhole pass.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.Controls;
using FOG.Common.Properties;
using ESRI.ArcGIS.Carto;
using FOG.Interfaces;

namespace FOG.Project.Network.AdjustLevel
{
    /// <summary>
    /// Command that assigns pipe attribute levels to manholes.
    /// </summary>
    internal class AdjustManholeLevelsToPipeLevelsCommand : StandardLevelAdjusterCommand
    {
        /// <summary>
        /// Supplies the manhole IDs whose top level is overwritten along with the bottom level. The
        /// base ExcludedManholesCollectionStrategy returns an empty set, so with it only bottom
        /// levels change.
        /// </summary>
        private readonly ExcludedManholesCollectionStrategy m_manholesCollectionStrategy;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="structure">Structure to command be performed on.</param>
        /// <param name="context"></param>
        /// <param name="mode">Mode of level assignment. Find missing, find accordinly all or find not measured data.</param>
        /// <param name="manholesCollectionStrategy">Strategy for excluding manholes from some class structure</param>
        public AdjustManholeLevelsToPipeLevelsCommand(IFogStructure structure, ApplicationContext context, AssignmentMode mode, ExcludedManholesCollectionStrategy manholesCollectionStrategy) : base(structure, context, mode)
        {
            // Rejecting null here lets DoPerform call CollectExcludedManholeIds with no guard.
            if (manholesCollectionStrategy == null)
                throw new ArgumentNullException("manholesCollectionStrategy");
            m_manholesCollectionStrategy = manholesCollectionStrategy;
        }

        /// <summary>
        /// Actuall command logic.
        /// </summary>
        /// <param name="result">FogCommandResult for this command.</param>
        /// <param name="progressBar">Progress bar interface for form manipulations on processing steps.</param>
        protected override void DoPerform(FogCommandResult result, IFogProgressBar progressBar)
        {
            IFogStructure structure = Structure;
            IFogElement manholeElement = structure[StructureConstants.Manholes.ELEMENT_NAME];
            IFeatureLayer manholeFeatureLayer = manholeElement.ESRIFeatureLayer;
            IFogField manholeIdField = manholeElement.Fields.IDField;
            // Manhole level and status field names come from the network settings of the
            // structure, while the pipe pass reads fixed StructureConstants pipe field names.
            IFogField bottomLevelField = manholeElement.Fields[structure.Network.ModelBottomLevelFieldName];
            IFogField bottomStatusField = manholeElement.Fields[structure.Network.ModelBottomStatusFieldName];
            IFogField topLevelField = manholeElement.Fields[structure.Network.ModelTopLevelFieldName];

            // The ID is needed to match rows against the seeded dictionary, and the top and bottom
            // level fields must be present because the update cursor writes them.
            string fieldsList = FogQueryConstructor.MakeFieldsList(manholeElement, true, false,
                manholeIdField.InternalName, topLevelField.InternalName,
                bottomLevelField.InternalName, bottomStatusField.InternalName);

            string criterion = string.Empty;
            // AssignOnlyToMissingValues picks only manholes with no bottom level. UpdateNotMeasuredValues picks manholes whose
            // bottom status is 0. Any other mode leaves the criterion empty, so the cursor goes
            // over every manhole.
            switch (AssignmentMode)
            {
                case AssignmentMode.AssignOnlyToMissingValues:
                    criterion = FogQueryConstructor.FieldIsNull(bottomLevelField.ESRIName);
                    break;
                case AssignmentMode.UpdateNotMeasuredValues:
                    criterion = FogQueryConstructor.FieldEquals(bottomStatusField.ESRIName, 0);
                    break;
            }
            // The same filter is used to count manholes for the progress bar and to open the
            // update cursor, so the count matches the rows the loop visits.
            IQueryFilter theqTemplate = GdbUtils.CreateQueryFilter(fieldsList, criterion);

            // Total steps equal all pipes, stepped once each in
            // CollectPipeLevelsForSelectedManholes, plus the manholes matched by the filter,
            // stepped once each below. For example, 120 pipes and 30 matching manholes give 150
            // steps.
            int filterFeaturesCount = structure[StructureConstants.Pipes.ELEMENT_NAME].FeatureCount + GetFeatureCount(manholeFeatureLayer, theqTemplate, true);
            progressBar.Initialize(Resources.MESSAGE_MANHOLE_PROCESSING, filterFeaturesCount);

            HashSet<string> excludedManholesIds = m_manholesCollectionStrategy.CollectExcludedManholeIds();
            // The seeded dictionary must exist before the pipe pass, because that pass only lowers
            // keys already present. Pipes that end at manholes outside it are ignored.
            Dictionary<string, double> selectedManholes = CollectSelectedNotMeasuredManholes();
            progressBar.Message = Resources.MESSAGE_PIPE_PROCESSING;
            CollectPipeLevelsForSelectedManholes(selectedManholes, progressBar);

            progressBar.Message = Resources.MESSAGE_MANHOLE_PROCESSING;
            using (FOGCursor cursor = FOGCursor.MakeUpdateCursor(manholeFeatureLayer, theqTemplate))
            {
                int assignedItemsCount = 0;
                foreach (IFeature manhole in cursor.Features)
                {
                    string manholeId = manholeElement.GetRowValue<string>(manhole, manholeIdField.InternalName);
                    double level;
                    // double.MaxValue marks a candidate manhole that no pipe end with a level
                    // reached, so that manhole is left unchanged. A manhole must also appear in
                    // the status-0 set; in AssignOnlyToMissingValues mode a manhole with a null level but a
                    // non-zero status is skipped.
                    if (manholeId != null && selectedManholes.TryGetValue(manholeId, out level) && level != double.MaxValue)
                    {
                        // Writes the lowest pipe-end level found for this manhole.
                        manholeElement.SetRowValue(manhole, bottomLevelField.InternalName, level);
                        // Only excluded manholes get a top level equal to the bottom level; other
                        // manholes keep their top level.
                        if (excludedManholesIds.Contains(manholeId))
                            manholeElement.SetRowValue(manhole, topLevelField.InternalName, level);
                        // Only rows that received a level go through UpdateCurrent and count as
                        // assigned; skipped rows are just stepped.
                        cursor.UpdateCurrent();
                        assignedItemsCount++;
                    }
                    
                    progressBar.Step();
                }
                // The count is reported every time, but Success is set only when at least one
                // manhole changed, so zero assignments leave Success as it was.
                result.AddIfNotReported(assignedItemsCount.ToString(CultureInfo.InvariantCulture) + Resources.ITEMS_WERE_PROCESSED);
                if (assignedItemsCount > 0)
                    result.Success = true;
            }
        }

        /// <summary>
        /// Returns every manhole with a non-null ID and bottom status 0, each mapped to
        /// double.MaxValue. That seed stands for no level yet, so Math.Min with any real pipe level
        /// replaces it.
        /// </summary>
        private Dictionary<string, double> CollectSelectedNotMeasuredManholes()
        {
            Dictionary<string, double> manholesToProcess = new Dictionary<string, double>();
            
            IFogElement manholeElement = Structure[StructureConstants.Manholes.ELEMENT_NAME];
            IFogField index = manholeElement.Fields.IDField;
            IFogField bottomStatusField = manholeElement.Fields[manholeElement.Structure.Network.ModelBottomStatusFieldName];

            string fieldsList = FOGCursor.MakeFieldsList(manholeElement, true, false, index.InternalName, bottomStatusField.InternalName);
            // The condition is built as literal SQL text, with the status compared against 0 and
            // null IDs left out so that every key is usable.
            string whereClause = string.Format("({0} IS NOT NULL) AND ({1}={2})",
                index.ESRIName, bottomStatusField.ESRIName, 0);
            IQueryFilter theqTemplate = GdbUtils.CreateQueryFilter(fieldsList, whereClause);

            try
            {
                using (FOGCursor cursor = FOGCursor.MakeSearchCursor(manholeElement.ESRIFeatureLayer, theqTemplate, true))
                {
                    foreach (IRow manhole in cursor.Rows)
                    {
                        // A duplicate manhole ID makes Dictionary.Add throw ArgumentException,
                        // which the catch below turns into a FogValidationException naming the
                        // table.
                        manholesToProcess.Add((string)GdbUtils.GetRowValue(manhole, index.ESRIIndex), double.MaxValue);
                    }
                }
            }
            catch (ArgumentException)
            {
                throw new FogValidationException(
                    string.Format(Resources.TABLE_CONTAINS_AMBIGUOUS_NAMES_TEMPLATE, manholeElement.DBName));
            }
            CommonUtils.ReleaseComObject(theqTemplate);

            return manholesToProcess;
        }

        /// <summary>
        /// For each pipe, the from-end level lowers the entry of the from-manhole and the to-end
        /// level lowers the entry of the to-manhole. For example, suppose seed M is MaxValue, pipe
        /// A has a to-level of 12.4 at M and pipe B has a from-level of 12.1 at M; M ends at 12.1.
        /// A null level or an unknown ID leaves the entry unchanged, and the status fields in the
        /// list are not read here.
        /// </summary>
        private void CollectPipeLevelsForSelectedManholes(Dictionary<string, double> selectedManholes, IFogProgressBar progressBar)
        {
            IFogElement pipeElement = Structure[StructureConstants.Pipes.ELEMENT_NAME];

            string fieldsList = FogQueryConstructor.MakeFieldsList(pipeElement, true, false,
                StructureConstants.Pipes.FROM_MANHOLE_ID, StructureConstants.Pipes.TO_MANHOLE_ID,
                StructureConstants.Pipes.FROM_LEVEL, StructureConstants.Pipes.TO_LEVEL,
                 StructureConstants.Pipes.FROM_STATUS, StructureConstants.Pipes.TO_STATUS);
            IQueryFilter theqTemplate = GdbUtils.CreateQueryFilter(fieldsList, string.Empty);

            try
            {
                // Searches the whole feature class, so every pipe is scanned; this matches the
                // pipe FeatureCount added to the progress total.
                using (FOGCursor cursor = FOGCursor.MakeSearchCursor(pipeElement.ESRIFeatureClass, theqTemplate, true))
                {
                    foreach (IFeature pipe in cursor.Features)
                    {
                        string fromManhole = pipeElement.GetRowValue<string>(pipe, StructureConstants.Pipes.FROM_MANHOLE_ID);
                        string toManhole = pipeElement.GetRowValue<string>(pipe, StructureConstants.Pipes.TO_MANHOLE_ID);

                        double currentLevel;
                        double? currentPipeLevel = pipeElement.GetNullableRowValue<double>(pipe, StructureConstants.Pipes.FROM_LEVEL);
                        if (fromManhole != null && selectedManholes.TryGetValue(fromManhole, out currentLevel) && currentPipeLevel.HasValue)
                            selectedManholes[fromManhole] = Math.Min(currentLevel, currentPipeLevel.Value);

                        currentPipeLevel = pipeElement.GetNullableRowValue<double>(pipe, StructureConstants.Pipes.TO_LEVEL);
                        if (toManhole != null && selectedManholes.TryGetValue(toManhole, out currentLevel) && currentPipeLevel.HasValue)
                            selectedManholes[toManhole] = Math.Min(currentLevel, currentPipeLevel.Value);

                        // One step per pipe, which matches the pipe share of the total set in
                        // DoPerform.
                        progressBar.Step();
                    }
                }
            }
            finally
            {
                // The finally block releases the filter even if the cursor or a row read throws.
                CommonUtils.ReleaseComObject(theqTemplate);
            }
        }
    }
}
