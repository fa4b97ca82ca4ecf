/*
 * Copies manhole bottom levels into pipe end levels. DoPerform divides the progress bar into three
 * shares. The first pass collects the IDs of manholes at either end of the chosen pipes, and the
 * second reads the bottom levels of those manholes. The third pass updates each chosen pipe end
 * that the assignment mode allows. The pipe set comes from PipeItemsSelectionConstructor when it
 * is set, or else from the selected features of the pipe element. The same selector serves both
 * pipe passes, so they visit the same pipes. If no involved manhole has a bottom level, the update
 * pass is skipped and zero items are reported.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.Properties;
using FOG.Interfaces;
using FOG.Project.Structure;
using FOG.Project.Structure.Core;

namespace FOG.Project.Network.AdjustLevel
{
	/// <summary>
    /// Команда назначения уровня лотка на трубах по лоткам колодцев.
    /// </summary>
    public class AdjustPipeLevelsToManholeLevelsCommand : StandardLevelAdjusterCommand
    {
        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="structure">Выбранная система.</param>
        /// <param name="context"></param>
        /// <param name="mode">Режим обработки.</param>
        public AdjustPipeLevelsToManholeLevelsCommand(IFogStructure structure, ApplicationContext context, AssignmentMode mode) : base(structure, context, mode)
        {
        }

        /// <summary>
        /// Optional factory for the pipe set. CreatePipeSelection reads it once at the start of
        /// DoPerform, and when it is null the selected pipe features are used.
        /// </summary>
        public Func<IFogElement, FogElementSelector> PipeItemsSelectionConstructor { get; set; }

        /// <summary>
        /// Основная логика выполнения команды.
        /// </summary>
        /// <param name="result">Результат, возвращаемый командой.</param>
        /// <param name="progressBar">Интерфейс прогресс бара.</param>
        protected override void DoPerform(FogCommandResult result, IFogProgressBar progressBar)
        {
            // Three shares match the three CreateShareCoverer blocks below. The early return calls
            // CoverRest so that the bar still completes when the last share is never opened.
            progressBar.PrepareSimpleTaskSharing(3);
            FogElementSelector pipeElementSelection = CreatePipeSelection();

            // Поиск номеров колодцев, необходимых для работы команды
            HashSet<string> involvedManholes;
            using (IFogProgressBar subProcessShare = progressBar.CreateShareCoverer())
                involvedManholes = CollectManholesInvolved(pipeElementSelection, subProcessShare);

            // Поиск нижних уровней необходимых колодцев
            Dictionary<string, double> manholeBottomLevels;
            using (IFogProgressBar subProcessShare = progressBar.CreateShareCoverer())
                manholeBottomLevels = CollectManholeBottomLevels(involvedManholes, subProcessShare);

            // This is empty when the chosen pipes name no manholes, or when none of the named
            // manholes has a non-null bottom level.
            if (manholeBottomLevels.Count == 0)
            {
                FormatResultByItemsProcessed(result, 0);
                progressBar.CoverRest();
                return;
            }

            using (IFogProgressBar subProcessShare = progressBar.CreateShareCoverer())
            {
                int processedFeatureCounter = AssignPipeLevelToManhole(pipeElementSelection, manholeBottomLevels, subProcessShare);
                FormatResultByItemsProcessed(result, processedFeatureCounter);
            }
        }

        /// <summary>
        /// Success is set only for a positive count, so a result with zero items keeps its earlier
        /// Success value.
        /// </summary>
        private static void FormatResultByItemsProcessed(FogCommandResult result, int processedFeatureCounter)
        {
            result.AddIfNotReported(processedFeatureCounter.ToString(CultureInfo.InvariantCulture) + Resources.ITEMS_WERE_PROCESSED);
            if (processedFeatureCounter > 0)
                result.Success = true;
        }

        /// <summary>
        /// Gathers the distinct non-empty from and to manhole IDs of the chosen pipes. For example,
        /// pipes A→B, B→C and C→"" give {A, B, C}.
        /// </summary>
        private HashSet<string> CollectManholesInvolved(FogElementSelector pipeElementSelection, IFogProgressBar progressBar)
        {
            IFogElement pipeElement = pipeElementSelection.Element;

            string fieldsList = FogQueryConstructor.MakeFieldsList(pipeElement, true, false,StructureConstants.Pipes.FROM_MANHOLE_ID, StructureConstants.Pipes.TO_MANHOLE_ID);
            IQueryFilter theqTemplate = GdbUtils.CreateQueryFilter(fieldsList, string.Empty);

            progressBar.Initialize(Resources.MESSAGE_PIPE_PROCESSING, pipeElementSelection.FeatureCount);
            HashSet<string> involvedManholes = new HashSet<string>();
            using (FOGCursor cursor = pipeElementSelection.Search(theqTemplate))
            {
                foreach (IRow pipe in cursor.Rows)
                {
                    string fromManhole = pipeElement.GetRowValue<string>(pipe, StructureConstants.Pipes.FROM_MANHOLE_ID);
                    if (!string.IsNullOrEmpty(fromManhole) && !involvedManholes.Contains(fromManhole))
                        involvedManholes.Add(fromManhole);

                    string toManhole = pipeElement.GetRowValue<string>(pipe, StructureConstants.Pipes.TO_MANHOLE_ID);
                    if (!string.IsNullOrEmpty(toManhole) && !involvedManholes.Contains(toManhole))
                        involvedManholes.Add(toManhole);

                    progressBar.Step();
                }
            }
            CommonUtils.ReleaseComObject(theqTemplate);
            return involvedManholes;
        }

        private FogElementSelector CreatePipeSelection()
        {
            IFogElement pipeElement = Structure[StructureConstants.Pipes.ELEMENT_NAME];
            if (PipeItemsSelectionConstructor != null)
                return PipeItemsSelectionConstructor(pipeElement);
            return new FogElementSelectedFeaturesSelector(pipeElement);
        }

        /// <summary>
        /// An empty ID set returns at once with no query. Only manholes with a non-null bottom
        /// level get an entry, so a pipe end at any other manhole gets no level later. The indexer
        /// assignment means a repeated ID keeps the level read last instead of throwing.
        /// </summary>
        private Dictionary<string, double> CollectManholeBottomLevels(HashSet<string> involvedManholes, IFogProgressBar progressBar)
        {
            Dictionary<string, double> bottomLevels = new Dictionary<string, double>();
            if (involvedManholes.Count == 0)
                return bottomLevels;
            IFogElement manholeElement = Structure[StructureConstants.Manholes.ELEMENT_NAME];
            string fieldsList = FogQueryConstructor.MakeFieldsList(manholeElement, true, false, StructureConstants.Manholes.MANHOLE_ID, StructureConstants.Manholes.BOTTOM_LEVEL, StructureConstants.Manholes.BOTTOM_STATUS);
            // The criterion limits the query to the involved IDs. BOTTOM_STATUS is in the field
            // list but is not read in this loop.
            string criterion = FogQueryConstructor.IdFieldInList(manholeElement, StructureConstants.Manholes.MANHOLE_ID, involvedManholes);
            IQueryFilter theqTemplate = GdbUtils.CreateQueryFilter(fieldsList, criterion);

            // The count uses the same filter as the search, so the steps match the rows visited.
            progressBar.Initialize(Resources.MESSAGE_MANHOLE_PROCESSING, manholeElement.ESRIFeatureClass.FeatureCount(theqTemplate));
            using (FOGCursor cursor = manholeElement.Search(theqTemplate))
            {
                foreach (IRow manhole in cursor.Rows)
                {
                    string id = manholeElement.GetRowValue<string>(manhole, StructureConstants.Manholes.MANHOLE_ID);
                    double? bottomLevel = manholeElement.GetNullableRowValue<double>(manhole, StructureConstants.Manholes.BOTTOM_LEVEL);
                    if (bottomLevel.HasValue)
                        bottomLevels[id] = bottomLevel.Value;
                    progressBar.Step();
                }
            }
            CommonUtils.ReleaseComObject(theqTemplate);
            return bottomLevels;
        }

        /// <summary>
        /// Writes levels into pipe ends that the mode allows and returns the number of pipes that
        /// had at least one eligible end. For example, in AssignOnlyToMissingValues mode take a
        /// pipe whose FROM_LEVEL and FROM_STATUS are null, whose from-manhole has level 10.5 and
        /// whose TO_LEVEL is 9.8. FROM_LEVEL becomes 10.5 and the to-end is left alone.
        /// </summary>
        private int AssignPipeLevelToManhole(FogElementSelector pipeElementSelection, Dictionary<string, double> necessaryManholes, IFogProgressBar progressBar)
        {
            IFogElement pipeElement = pipeElementSelection.Element;
            progressBar.Initialize(Resources.MESSAGE_PIPE_PROCESSING, pipeElement.SelectedFeatureCount);

            string fieldsList = FogQueryConstructor.MakeFieldsList(pipeElement, true, false,
                StructureConstants.Pipes.FROM_MANHOLE_ID, StructureConstants.Pipes.FROM_LEVEL, StructureConstants.Pipes.FROM_STATUS,
                StructureConstants.Pipes.TO_MANHOLE_ID, StructureConstants.Pipes.TO_LEVEL, StructureConstants.Pipes.TO_STATUS);
            int processedFeatureCounter = 0;
            IQueryFilter theqTemplate = GdbUtils.CreateQueryFilter(fieldsList, string.Empty);
            using (FOGCursor cursor = pipeElementSelection.Update(theqTemplate))
            {
                foreach (IRow pipe in cursor.Rows)
                {
                    string fromManhole = pipeElement.GetRowValue<string>(pipe, StructureConstants.Pipes.FROM_MANHOLE_ID);
                    string toManhole = pipeElement.GetRowValue<string>(pipe, StructureConstants.Pipes.TO_MANHOLE_ID);
                    double currentLevel;
                    bool pipeProcessed = false;

                    // AssignOnlyToMissingValues mode handles only ends with a null level. Any mode other than All
                    // skips ends whose status is true; a null status counts as false.
                    if (!string.IsNullOrEmpty(fromManhole) &&
                        (AssignmentMode != AssignmentMode.AssignOnlyToMissingValues || !pipeElement.GetNullableRowValue<double>(pipe, StructureConstants.Pipes.FROM_LEVEL).HasValue) &&
                        (AssignmentMode == AssignmentMode.UpdateAllValues || !(pipeElement.GetNullableRowValue<bool>(pipe, StructureConstants.Pipes.FROM_STATUS) ?? false)))
                    {
                        // A NaN level is not written. An eligible end still marks the pipe as
                        // processed even when its manhole has no entry.
                        if (necessaryManholes.TryGetValue(fromManhole, out currentLevel) && !double.IsNaN(currentLevel))
                            pipeElement.SetRowValue(pipe, StructureConstants.Pipes.FROM_LEVEL, currentLevel);
                        pipeProcessed = true;
                    }

                    if (!string.IsNullOrEmpty(toManhole) &&
                        (AssignmentMode != AssignmentMode.AssignOnlyToMissingValues || !pipeElement.GetNullableRowValue<double>(pipe, StructureConstants.Pipes.TO_LEVEL).HasValue) &&
                        (AssignmentMode == AssignmentMode.UpdateAllValues || !(pipeElement.GetNullableRowValue<bool>(pipe, StructureConstants.Pipes.TO_STATUS) ?? false)))
                    {
                        if (necessaryManholes.TryGetValue(toManhole, out currentLevel) && !double.IsNaN(currentLevel))
                            pipeElement.SetRowValue(pipe, StructureConstants.Pipes.TO_LEVEL, currentLevel);
                        pipeProcessed = true;
                    }

                    // Pipes with no eligible end are neither written nor counted, but every pipe
                    // is stepped.
                    if (pipeProcessed)
                    {
                        processedFeatureCounter++;
                        cursor.UpdateCurrent();
                    }

                    progressBar.Step();
                }
            }
            CommonUtils.ReleaseComObject(theqTemplate);

            return processedFeatureCounter;
        }
    }
}
