/*
 * Writes manhole and pipe levels in the network's geodatabase layers from other levels: a
 * manhole's top or bottom from a terrain raster, its top and bottom from each other plus a height,
 * its bottom from the lowest connected pipe end, and pipe end levels from their manholes' bottoms.
 * Each public command builds a query filter, sizes a progress display, reads source values in one
 * or more search passes, then rewrites target fields through an update cursor over the selection,
 * marking written levels Assigned. The current project is read through the extension on every
 * access. Results go into a FogCommandResult holding a count message and, on failure, the
 * exception text. Every public command except the top-from-ground one is virtual, and
 * CollectExcludedManholeIds lets a derived class exclude manholes; the base returns an empty set.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

using FOG.Common;
using FOG.Common.ProgressBars;
using FOG.Common.Terrain;
using FOG.Interfaces;
using FOG.Common.ArcGisSystem;

namespace FOG.Project.Network
{
    /// <summary>
    /// Implements the level commands of IAdjustLevels on the current project's network structure.
    /// Each command is independent and returns its own result, so they can run in any order. No
    /// state is kept between calls beyond the two fields set in the constructor.
    /// </summary>
    public class FogLevelAdjuster : IAdjustLevels
    {
        /// <summary>
        /// Supplies the project repository, the host application and the owner window handle that
        /// parents every progress display.
        /// </summary>
        protected readonly IBelnoTra m_extension;
        /// <summary>
        /// Built once from the extension's application; the ground-level commands read the default
        /// map's spatial reference from it to set up the terrain grid.
        /// </summary>
        protected readonly ApplicationContext m_appContext;

        /// <summary>
        /// There are no argument checks: a null extension fails with a null reference when the
        /// ApplicationContext is built.
        /// </summary>
        public FogLevelAdjuster(IBelnoTra extension)
        {
            m_extension = extension;
            m_appContext = new ApplicationContext(m_extension.Application);
        }

        /// <summary>
        /// Localized text passed to OperationAbortedException when the user cancels; the commands
        /// then report it as their error message.
        /// </summary>
        protected static string Canceled { get { return Common.Properties.Resources.CANCELED_BY_USER; } }

        /// <summary>
        /// Looked up anew on each access, so a command works on whichever project is current in the
        /// repository when each line runs, not on a copy taken at construction.
        /// </summary>
        protected IFogProject Project { get { return m_extension.ProjectRepository.CurrentProject; } }

        /// <summary>
        /// Sets each selected manhole's top level to the terrain height under it, read from the
        /// structure's raster layer. Terrain levels come from CalculateManholeTerrainLevels keyed
        /// by object ID. The update cursor then walks the same filtered selection and writes only
        /// where a level was found.
        /// </summary>
        public ICommandResult AdjustManholeTopLevelToGroundLevel(string caption)
        {
            FogCommandResult result = new FogCommandResult {CommandName = caption};
            IFogStructure structure = Project.Structure;
            IRasterLayer rasterLayer = structure.RasterLayer;
            // Without a raster there is nothing to sample, so the command returns a result
            // carrying only the warning, with Success left as created.
            if (rasterLayer == null)
            {
                result.AddIfNotReported(string.Format("{0}: {1}", Common.Properties.Resources.WARNING_COMMAND_TOP_MANHOLE_TO_GROUND_LEVEL, Common.Properties.Resources.WARNING_NO_TERRAIN_LEVEL_IN_MODEL), false);
                return result;
            }

            // The using block disposes this progress bar. These loops call Step on it without the
            // CheckContinued test that the dialog-based commands make.
            using (IFogProgressBar progressor = new ArcMapProgressDialogProgressBar(Project.OwnerHWnd.Handle.ToInt32()))
            {
                try
                {
                    var manholes = structure[StructureConstants.Manholes.ELEMENT_NAME];
                    IFeatureLayer manholesLayer = manholes.ESRIFeatureLayer;
                    IFogField manholesIdField = manholes.Fields.IDField;
                    IFogField manholesTopLevelField = manholes.Fields[structure.Network.ModelTopLevelFieldName];
                    IFogField manholesTopLevelStatusField = manholes.Fields[structure.Network.ModelTopStatusFieldName];
                    string manholesFieldsValue = FOGCursor.MakeFieldsList(manholes, true, true, manholesIdField.FOGName, manholesTopLevelField.FOGName, manholesTopLevelStatusField.FOGName);
                    // The D format writes the enum's underlying integer, so the clause compares
                    // the status column with a number. Under SQL rules a null status fails the <>
                    // test, so manholes with no top status drop out of the filter.
                    string statusWhereClause = string.Format("{0}<>{1:D}", manholesTopLevelStatusField.ESRIName, fogMeasurementTypes.NotMeasured);

                    IQueryFilter manholesQueryFilter = GdbUtils.CreateQueryFilter(manholesFieldsValue, statusWhereClause);
                    // Allows three steps per manhole: one in the search pass of
                    // CalculateManholeTerrainLevels, one in the update loop below, and a third
                    // share for the terrain calculator, which is handed the same progressor.
                    progressor.Initialize(caption, 3*GetFeatureCount(manholesLayer, manholesQueryFilter, true));

                    ISpatialReference mapSpatialReference = m_appContext.DefaultMapContext.Map.SpatialReference;
                    // GridTerrain gets the map's spatial reference. The points are projected into
                    // the raster's own spatial reference before they are sampled.
                    ITerrainCalculator terrainCalculator = new GridTerrain(rasterLayer, mapSpatialReference);

                    // Runs before the update cursor opens, because the update loop only looks
                    // results up by object ID and never samples the raster itself.
                    Dictionary<int, double> terrainLevels = CalculateManholeTerrainLevels(manholesQueryFilter, true, terrainCalculator, progressor);

                    // Empty in this class; a derived class can return manhole IDs whose top level
                    // is to be left alone by this command.
                    var excludedManholes = CollectExcludedManholeIds();

                    int changed = 0;
                    using (FOGCursor cursor = FOGCursor.MakeUpdateCursor(manholesLayer, manholesQueryFilter, CursorOptions.Selected))
                    {
                        foreach (IFeature feature in cursor.Features)
                        {
                            progressor.Step();
                            // Manholes with no shape were not sampled either, so skipping them
                            // here keeps the two passes consistent.
                            if (!feature.Shape.IsNullOrEmpty())
                            {
                                string manholeId = GdbUtils.GetRowValue(feature, manholesIdField.ESRIIndex) as string;
                                if (!string.IsNullOrEmpty(manholeId) && !excludedManholes.Contains(manholeId))
                                {
                                    // An unreadable level becomes Double.MaxValue, which differs
                                    // from any ordinary terrain level, so such a row is written
                                    // whenever a terrain level exists. Example: a stored 12.35
                                    // with status Assigned and a terrain level of 12.35 leaves the
                                    // row alone, while a stored null with the same terrain level
                                    // writes 12.35.
                                    double oldVerticalAdjust = FogValuesConverter.ToDouble(GdbUtils.GetRowValue(feature, manholesTopLevelField.ESRIIndex), Double.MaxValue);
                                    fogMeasurementTypes topLevelStatus = FogValuesConverter.ToMeasurementType(GdbUtils.GetRowValue(feature,
                                                                                                                 manholesTopLevelStatusField.
                                                                                                                     ESRIIndex));
                                    double topLevel;
                                    // No entry means the raster gave NaN at this point or the
                                    // shape was empty, so the row is left unchanged and not
                                    // counted.
                                    if (terrainLevels.TryGetValue(feature.OID, out topLevel))
                                    {
                                        // Writes only when the level really changes, or when the
                                        // status is still NoValue. This keeps unchanged rows out of
                                        // the count and out of the edit.
                                        if ((oldVerticalAdjust != topLevel) || (topLevelStatus == fogMeasurementTypes.NoValue))
                                        {
                                            GdbUtils.SetRowValue(feature, manholesTopLevelField.ESRIIndex, topLevel);
                                            GdbUtils.SetRowValue(feature, manholesTopLevelStatusField.ESRIIndex,
                                                                 fogMeasurementTypes.Assigned);
                                            // Commits the edited values of the current row through
                                            // the update cursor; rows that fail the checks are
                                            // never updated.
                                            cursor.UpdateCurrent();
                                            changed++;
                                        }
                                    }
                                }
                            }
                        }

                        // The count covers only rows actually written, not all selected manholes.
                        result.AddIfNotReported(changed.ToString(CultureInfo.InvariantCulture) + Common.Properties.Resources.ITEMS_WERE_PROCESSED, false);

                        // Success is set only when at least one row was written. Zero changes
                        // leaves it as the result was created, and the count message is still
                        // added.
                        if (changed > 0)
                        {
                            result.Success = true;
                        }
                    }

                    // The count, the terrain search and the update cursor all share this filter,
                    // so it is released only after all three are done.
                    CommonUtils.ReleaseComObject(manholesQueryFilter);
                }
                catch (Exception ex)
                {
                    // Any error, including one inside the terrain calculation, becomes a message
                    // with the flag set to true, while the informational messages pass false. Rows
                    // written before the error are not reverted here.
                    result.AddIfNotReported(ex.Message, true);
                }
            }
            
            return result;
        }

        /// <summary>
        /// Sets each selected manhole's bottom level to the terrain height minus height. It has the
        /// same two-pass shape as the top version but uses the bottom fields. It does not consult
        /// CollectExcludedManholeIds, so every selected manhole with a terrain level is eligible.
        /// </summary>
        public virtual ICommandResult AdjustManholeBottomLevelToGroundLevel(string caption, double height)
        {
            FogCommandResult result = new FogCommandResult { CommandName = caption };
            IFogStructure structure = Project.Structure;
            IRasterLayer rasterLayer = structure.RasterLayer;
            if (rasterLayer == null)
            {
                // Unlike the top version, the warning text is not prefixed with the command name.
                result.AddIfNotReported(Common.Properties.Resources.WARNING_NO_TERRAIN_LEVEL_IN_MODEL, false);
                return result;
            }

            using (IFogProgressBar progressor = new ArcMapProgressDialogProgressBar(Project.OwnerHWnd.Handle.ToInt32()))
            {
                try
                {
                    var manholes = structure[StructureConstants.Manholes.ELEMENT_NAME];
                    IFeatureLayer manholesLayer = manholes.ESRIFeatureLayer;
                    IFogField manholesIdField = manholes.Fields.IDField;
                    IFogField manholesBottomLevelField = manholes.Fields[structure.Network.ModelBottomLevelFieldName];
                    IFogField manholesBottomLevelStatusField = manholes.Fields[structure.Network.ModelBottomStatusFieldName];
                    string manholesFieldsValue = FOG.Common.ArcGisSystem.FogQueryConstructor.MakeFieldsList(manholes, true, true, manholesIdField.FOGName, manholesBottomLevelField.FOGName, manholesBottomLevelStatusField.FOGName);
                    // Filters on the bottom status this time; a null status fails the <> test and
                    // drops the row.
                    string statusWhereClause = string.Format("{0}<>{1:D}", manholesBottomLevelStatusField.ESRIName, fogMeasurementTypes.NotMeasured);

                    IQueryFilter manholesQueryFilter = GdbUtils.CreateQueryFilter(manholesFieldsValue, statusWhereClause);
                    progressor.Initialize(caption, 3*GetFeatureCount(manholesLayer, manholesQueryFilter, true));
                    
                    ISpatialReference mapSpatialReference = m_appContext.DefaultMapContext.Map.SpatialReference;
                    ITerrainCalculator terrainCalculator = new GridTerrain(rasterLayer, mapSpatialReference);

                    Dictionary<int, double> terrainLevels = CalculateManholeTerrainLevels(manholesQueryFilter, true, terrainCalculator, progressor);

                    int changed = 0;
                    using (FOGCursor cursor = FOGCursor.MakeUpdateCursor(manholesLayer, manholesQueryFilter, CursorOptions.Selected))
                    {
                        foreach (IFeature feature in cursor.Features)
                        {
                            progressor.Step();
                            // The ID is read through the structure element by its FOG field name
                            // instead of by ESRI index.
                            var manholeId = manholes.GetRowValue<string>(feature, manholesIdField.FOGName);
                            if (!feature.Shape.IsNullOrEmpty() && !String.IsNullOrEmpty(manholeId))
                            {
                                // A null level becomes Double.MaxValue and a null status becomes
                                // NoValue, and either of these forces the write below.
                                double oldVerticalAdjust = manholes.GetNullableRowValue<double>(feature, structure.Network.ModelBottomLevelFieldName)
                                    ?? double.MaxValue;
                                fogMeasurementTypes bottomLevelStatus = manholes.GetNullableRowValue<fogMeasurementTypes>(feature, structure.Network.ModelBottomStatusFieldName) ?? fogMeasurementTypes.NoValue;
                                double terrainLevel;
                                if (terrainLevels.TryGetValue(feature.OID, out terrainLevel))
                                {
                                    // Example: terrain 105.40 and height 2.5 give a target of
                                    // 102.90. A stored 102.90 with status Assigned is skipped,
                                    // while a stored 103.00 or a NoValue status is rewritten.
                                    if ((oldVerticalAdjust != terrainLevel - height) || (bottomLevelStatus == fogMeasurementTypes.NoValue))
                                    {
                                        // Writes the same difference the test above compared
                                        // against, so a rerun with the same height finds the value
                                        // unchanged and skips the row unless its status is
                                        // NoValue.
                                        manholes.SetRowValue(feature, structure.Network.ModelBottomLevelFieldName, terrainLevel - height);
                                        manholes.SetRowValue(feature, structure.Network.ModelBottomStatusFieldName, fogMeasurementTypes.Assigned);
                                        cursor.UpdateCurrent();
                                        changed++;
                                    }    
                                }
                            }
                        }
                        result.AddIfNotReported(changed.ToString(CultureInfo.InvariantCulture) + Common.Properties.Resources.ITEMS_WERE_PROCESSED, false);

                        if (changed > 0)
                        {
                            result.Success = true;
                        }
                    }

                    CommonUtils.ReleaseComObject(manholesQueryFilter);
                }
                catch (Exception exception)
                {
                    result.AddIfNotReported(exception.Message, true);
                }
            }

            return result;
        }

        /// <summary>
        /// Sets each selected manhole's top level to its bottom level plus height, rounded to the
        /// project's network level precision. It is a single update pass with no terrain data.
        /// Progress and cancellation go through a FOGProgressDialogManager that the finally block
        /// closes on every path.
        /// </summary>
        public virtual ICommandResult AdjustManholeTopLevelToBottomLevel(string caption, double height)
        {
            FogCommandResult result = new FogCommandResult { CommandName = caption };

            // The dialog is opened before the try, so the finally can close it even when reading
            // the structure fails.
            FOGProgressDialogManager progressDialogManager = new FOGProgressDialogManager();
            progressDialogManager.Init(Project.OwnerHWnd.Handle.ToInt32(), caption);
            progressDialogManager.Message = Common.Properties.Resources.MESSAGE_PREPARING;

            try
            {
                IFogStructure structure = Project.Structure;

                var manholes = structure[StructureConstants.Manholes.ELEMENT_NAME];
                IFeatureLayer manholesLayer = manholes.ESRIFeatureLayer;
                IFogField manholesIdField = manholes.Fields.IDField;
                IFogField manholesBottomLevelField = manholes.Fields[structure.Network.ModelBottomLevelFieldName];
                IFogField manholesBottomLevelStatusField = manholes.Fields[structure.Network.ModelBottomStatusFieldName];
                IFogField manholesTopLevelId = manholes.Fields[structure.Network.ModelTopLevelFieldName];
                IFogField manholesTopLevelStatusField = manholes.Fields[structure.Network.ModelTopStatusFieldName];
                string manholesFieldsValue = FOGCursor.MakeFieldsList(manholes, true, false, manholesIdField.FOGName, manholesTopLevelId.FOGName, manholesTopLevelStatusField.FOGName, manholesBottomLevelField.FOGName, manholesBottomLevelStatusField.FOGName);
                // Filters on the top status, the field being written. Manholes whose top is
                // NotMeasured or has no status never enter the cursor.
                string statusWhereClause = string.Format("{0}<>{1:D}", manholesTopLevelStatusField.ESRIName, fogMeasurementTypes.NotMeasured);

                IQueryFilter manholesQueryFilter = GdbUtils.CreateQueryFilter(manholesFieldsValue, statusWhereClause);
                // One step per manhole in the filtered selection, matching the single
                // StepIfNotCanceled call per feature in the loop.
                progressDialogManager.MaxRange = GetFeatureCount(manholesLayer, manholesQueryFilter, true);
                progressDialogManager.Message = Common.Properties.Resources.MESSAGE_MANHOLE_PROCESSING;

                HashSet<string> excludedManholes = CollectExcludedManholeIds();

                using (FOGCursor cursor = FOGCursor.MakeUpdateCursor(manholesLayer, manholesQueryFilter, CursorOptions.Selected))
                {
                    int changed = 0;
                    int nullCount = 0;
                    // Read once before the loop; Math.Round takes it as the number of decimal
                    // places.
                    int precision = manholes.Extension.Options.ProjectSettings.NetworkLevelPrecision;
                    foreach (IFeature feature in cursor.Features)
                    {
                        // The cancellation check comes first, so a cancel stops the loop before
                        // the current row is read. The thrown OperationAbortedException leaves the
                        // using block and is caught below.
                        StepIfNotCanceled(progressDialogManager);
                        // The as cast yields null for a non-string value, so such a row falls out
                        // at the empty-ID test.
                        string manholeId = GdbUtils.GetRowValue(feature, manholesIdField.ESRIIndex) as string;
                        if (!string.IsNullOrEmpty(manholeId) && !excludedManholes.Contains(manholeId))
                        {
                            // A null or unreadable bottom level becomes NaN, which the test below
                            // treats as missing.
                            double bottomLevel = FogValuesConverter.ToDouble(GdbUtils.GetRowValue(feature, manholesBottomLevelField.ESRIIndex), Double.NaN);
                            fogMeasurementTypes bottomLevelStatus = FogValuesConverter.ToMeasurementType(GdbUtils.GetRowValue(feature, manholesBottomLevelStatusField.ESRIIndex));
                            // A NoValue status or an unreadable bottom level (NaN default) is
                            // counted as null, and the row is not written.
                            if ((bottomLevelStatus != fogMeasurementTypes.NoValue) && (!Double.IsNaN(bottomLevel)))
                            {
                                // Example: bottom 98.125, height 2.5 and precision 2 give 100.625.
                                // Math.Round uses the to-even midpoint rule by default, so this
                                // becomes 100.62.
                                GdbUtils.SetRowValue(feature, manholesTopLevelId.ESRIIndex, Math.Round(bottomLevel + height, precision));
                                GdbUtils.SetRowValue(feature, manholesTopLevelStatusField.ESRIIndex, fogMeasurementTypes.Assigned);
                                cursor.UpdateCurrent();
                                // Every valid row is written and counted, even if its top level
                                // already had this value.
                                changed++;
                            }
                            else
                            {
                                // Excluded manholes never reach this branch, so nullCount counts
                                // only eligible manholes that lacked a usable bottom level.
                                nullCount++;
                            }
                        }
                    }

                    // One shared warning is added however many bottom levels are missing; the
                    // affected IDs are not listed.
                    if (nullCount > 0)
                    {
                        result.AddIfNotReported(Common.Properties.Resources.SOME_BOTTOM_LEVELS_ARE_NULL, false);
                    }
                    result.AddIfNotReported(changed.ToString(CultureInfo.InvariantCulture) + Common.Properties.Resources.ITEMS_WERE_PROCESSED, false);
                    
                    if (changed > 0)
                    {
                        result.Success = true;
                    }
                }
                
            }
            catch (Exception exception)
            {
                result.AddIfNotReported(exception.Message, true);
            }
            finally
            {
                // Runs after the catch has added any error message, so the dialog closes on
                // success, failure and cancellation alike.
                progressDialogManager.Close();
            }

            return result;
        }

        /// <summary>
        /// Mirror of the top-from-bottom command. It writes the bottom level as the top level minus
        /// height, rounded to the project precision. It covers selected manholes whose bottom
        /// status is not NotMeasured and that are not in the excluded set.
        /// </summary>
        public virtual ICommandResult AdjustManholeBottomLevelToTopLevel(string caption, double height)
        {
            FogCommandResult result = new FogCommandResult { CommandName = caption };

            FOGProgressDialogManager progressDialogManager = new FOGProgressDialogManager();
            progressDialogManager.Init(Project.OwnerHWnd.Handle.ToInt32(), caption);
            progressDialogManager.Message = Common.Properties.Resources.MESSAGE_PREPARING;

            try
            {
                IFogStructure structure = Project.Structure;
                var manholes = structure[StructureConstants.Manholes.ELEMENT_NAME];
                IFeatureLayer manholesLayer = manholes.ESRIFeatureLayer;
                IFogField manholesIdField = manholes.Fields.IDField;
                IFogField manholesBottomLevelField = manholes.Fields[structure.Network.ModelBottomLevelFieldName];
                IFogField manholesBottomLevelStatusField = manholes.Fields[structure.Network.ModelBottomStatusFieldName];
                IFogField manholesTopLevelId = manholes.Fields[structure.Network.ModelTopLevelFieldName];
                IFogField manholesTopLevelStatusField = manholes.Fields[structure.Network.ModelTopStatusFieldName];
                string manholesFieldsValue = FOGCursor.MakeFieldsList(manholes, true, false, manholesIdField.FOGName,
                                                            manholesTopLevelId.FOGName, manholesTopLevelStatusField.FOGName,
                                                            manholesBottomLevelField.FOGName, manholesBottomLevelStatusField.FOGName);
                // The filter is on the bottom status, the field being written here; the source top
                // status is checked per row.
                string statusWhereClause = string.Format("{0}<>{1:D}", manholesBottomLevelStatusField.ESRIName,
                                                         fogMeasurementTypes.NotMeasured);

                IQueryFilter manholesQueryFilter = GdbUtils.CreateQueryFilter(manholesFieldsValue, statusWhereClause);
                progressDialogManager.MaxRange = GetFeatureCount(manholesLayer, manholesQueryFilter, true);
                progressDialogManager.Message = Common.Properties.Resources.MESSAGE_MANHOLE_PROCESSING;

                var excludedManholes = CollectExcludedManholeIds();

                using (FOGCursor cursor = FOGCursor.MakeUpdateCursor(manholesLayer, manholesQueryFilter, CursorOptions.Selected))
                {
                    int precision = manholes.Extension.Options.ProjectSettings.NetworkLevelPrecision;
                    int changed = 0;
                    int nullCount = 0;
                    foreach (IFeature feature in cursor.Features)
                    {
                        StepIfNotCanceled(progressDialogManager);
                        string manholeId = (string)GdbUtils.GetRowValue(feature, manholesIdField.ESRIIndex);
                        if (!string.IsNullOrEmpty(manholeId) && !excludedManholes.Contains(manholeId))
                        {
                            double topLevel = FogValuesConverter.ToDouble(GdbUtils.GetRowValue(feature, manholesTopLevelId.ESRIIndex), Double.NaN);
                            fogMeasurementTypes topLevelStatus = FogValuesConverter.ToMeasurementType(GdbUtils.GetRowValue(feature, manholesTopLevelStatusField.ESRIIndex));
                            // A NoValue top status or a NaN top level counts toward the null
                            // warning, and the row is not written.
                            if ((topLevelStatus != fogMeasurementTypes.NoValue) && (!double.IsNaN(topLevel)))
                            {
                                // Example: with precision 2, top 101.37 and height 2.5 give 98.87.
                                double newBottomLevel = Math.Round(topLevel - height, precision);
                                GdbUtils.SetRowValue(feature, manholesBottomLevelField.ESRIIndex, newBottomLevel);
                                GdbUtils.SetRowValue(feature, manholesBottomLevelStatusField.ESRIIndex, fogMeasurementTypes.Assigned);
                                cursor.UpdateCurrent();
                                changed++;
                            }
                            else
                            {
                                nullCount++;
                            }
                        }
                    }

                    if (nullCount > 0)
                    {
                        // Reported once, however many manholes lacked a usable top level.
                        result.AddIfNotReported(Common.Properties.Resources.SOME_TOP_LEVELS_ARE_NULL, false);
                    }
                    result.AddIfNotReported(changed.ToString(CultureInfo.InvariantCulture) + Common.Properties.Resources.ITEMS_WERE_PROCESSED, false);
                    if (changed > 0)
                    {
                        result.Success = true;
                    }
                }

            }
            catch (Exception exception)
            {
                result.AddIfNotReported(exception.Message, true);
            }
            finally
            {
                progressDialogManager.Close();
            }

            return result;
        }

        /// <summary>
        /// Sets each selected manhole's bottom level to the lowest level among the pipe ends
        /// connected to it. Eligible manholes are first listed with a Double.MaxValue placeholder.
        /// Every pipe in the pipe feature class then lowers that placeholder, and the results are
        /// written back through an update cursor over the selection.
        /// </summary>
        public virtual ICommandResult AdjustManholeLevelsToPipeLevels(string caption)
        {
            FogCommandResult result = new FogCommandResult { CommandName = caption };

            FOGProgressDialogManager progressDialogManager = new FOGProgressDialogManager();
            progressDialogManager.Init(Project.OwnerHWnd.Handle.ToInt32(), caption);
            progressDialogManager.Message = Common.Properties.Resources.MESSAGE_PREPARING;

            try
            {
                IFogStructure structure = Project.Structure;
                var manholes = structure[StructureConstants.Manholes.ELEMENT_NAME];
                IFeatureLayer manholesLayer = manholes.ESRIFeatureLayer;
                IFogField manholesIdField = manholes.Fields.IDField;
                IFogField manholesBottomLevelField = manholes.Fields[structure.Network.ModelBottomLevelFieldName];
                IFogField manholesBottomLevelStatusField = manholes.Fields[structure.Network.ModelBottomStatusFieldName];
                IFogField manholesTopLevelId = manholes.Fields[structure.Network.ModelTopLevelFieldName];
                IFogField manholesTopLevelStatusField = manholes.Fields[structure.Network.ModelTopStatusFieldName];
                string manholesFieldsValue = FOGCursor.MakeFieldsList(manholes, true, false, manholesIdField.FOGName,
                                                            manholesTopLevelId.FOGName, manholesTopLevelStatusField.FOGName,
                                                            manholesBottomLevelField.FOGName, manholesBottomLevelStatusField.FOGName);
                string statusWhereClause = string.Format("{0}<>{1:D}", manholesBottomLevelStatusField.ESRIName,
                                                         fogMeasurementTypes.NotMeasured);

                IQueryFilter manholesQueryFilter = GdbUtils.CreateQueryFilter(manholesFieldsValue, statusWhereClause);
                // The range adds the pipe element's feature count, for the pipe scan, to the
                // filtered manhole count, for the update loop. Only those two loops step the
                // dialog.
                progressDialogManager.MaxRange = this.Project.Structure[StructureConstants.Pipes.ELEMENT_NAME].FeatureCount + GetFeatureCount(manholesLayer, manholesQueryFilter, true);
                progressDialogManager.Message = Common.Properties.Resources.MESSAGE_MANHOLE_PROCESSING;

                // Here the excluded set does not skip manholes; it marks those whose top level is
                // also set to the new bottom level below.
                var excludedManholes = CollectExcludedManholeIds();

                // Keys are the selected manhole IDs with a bottom status other than NotMeasured.
                // Each value starts at Double.MaxValue, so the first qualifying pipe level always
                // replaces it.
                var selectedManholes = CollectSelectedNotMeasuredManholes();

                progressDialogManager.Message = Common.Properties.Resources.MESSAGE_PIPE_PROCESSING;

                // Lowers the values in selectedManholes in place. This has to happen before the
                // update cursor, which only reads the finished minimums.
                CollectPipeLevelsForSelectedManholes(selectedManholes, progressDialogManager);

                progressDialogManager.Message = Common.Properties.Resources.MESSAGE_MANHOLE_PROCESSING;

                using (FOGCursor cursor = FOGCursor.MakeUpdateCursor(manholesLayer, manholesQueryFilter, CursorOptions.Selected))
                {
                    int changed = 0;
                    foreach (IFeature feature in cursor.Features)
                    {
                        string manholeId = (string)GdbUtils.GetRowValue(feature, manholesIdField.ESRIIndex);
                        double level;
                        // A manhole in the cursor but not in the dictionary keeps its values. Both
                        // use the same selection and bottom-status condition, but the dictionary
                        // also requires a non-null ID.
                        if (manholeId != null && selectedManholes.TryGetValue(manholeId, out level))
                        {
                            // A value still at Double.MaxValue means no connected pipe end had a
                            // usable level, so the manhole is left untouched and not counted.
                            // Example: pipe ends at 101.2 and 100.8 leave 100.8, which is written
                            // as the bottom level.
                            if (level != double.MaxValue)
                            {
                                GdbUtils.SetRowValue(feature, manholesBottomLevelField.ESRIIndex, level);
                                GdbUtils.SetRowValue(feature, manholesBottomLevelStatusField.ESRIIndex, fogMeasurementTypes.Assigned);
                                // For an excluded manhole the top level is set to the same value
                                // as the bottom.
                                if (excludedManholes.Contains(manholeId))
                                {
                                    GdbUtils.SetRowValue(feature, manholesTopLevelId.ESRIIndex, level);
                                    GdbUtils.SetRowValue(feature, manholesTopLevelStatusField.ESRIIndex, fogMeasurementTypes.Assigned);
                                }
                                cursor.UpdateCurrent();
                                changed++;
                            }
                        }

                        // Steps after the row is handled, once per manhole in the cursor, whether
                        // or not it changed.
                        StepIfNotCanceled(progressDialogManager);
                    }

                    result.AddIfNotReported(changed.ToString(CultureInfo.InvariantCulture) + Common.Properties.Resources.ITEMS_WERE_PROCESSED, false);
                    if (changed > 0)
                    {
                        result.Success = true;
                    }
                }

            }
            catch (Exception exception)
            {
                result.AddIfNotReported(exception.Message, true);
            }
            finally
            {
                progressDialogManager.Close();
            }

            return result;
        }

        /// <summary>
        /// Sets the from and to levels of each selected pipe to the bottom levels of the manholes
        /// at its ends. It makes three passes. The selected pipes are scanned for manhole IDs, all
        /// manholes are scanned for their bottom levels, and the selected pipes are then rewritten
        /// through an update cursor.
        /// </summary>
        public virtual ICommandResult AdjustPipeLevelsToManholeLevels(string caption)
        {
            FogCommandResult result = new FogCommandResult { CommandName = caption };

            FOGProgressDialogManager progressDialogManager = new FOGProgressDialogManager();
            progressDialogManager.Init(Project.OwnerHWnd.Handle.ToInt32(), caption);
            progressDialogManager.Message = Common.Properties.Resources.MESSAGE_PREPARING;

            try
            {
                IFogStructure structure = Project.Structure;
                var pipes = structure[StructureConstants.Pipes.ELEMENT_NAME];
                IFeatureLayer pipesLayer = pipes.ESRIFeatureLayer;
                IFogField pipesFromManholeId = pipes.Fields[StructureConstants.Pipes.FROM_MANHOLE_ID];
                IFogField pipesToManholeId = pipes.Fields[StructureConstants.Pipes.TO_MANHOLE_ID];
                string pipesFieldsValue = FOGCursor.MakeFieldsList(pipes, true, false, pipesFromManholeId.FOGName, 
                                                            pipesToManholeId.FOGName);
                // With an empty where clause, GetFeatureCount below returns the layer's selected
                // feature count without opening a cursor.
                IQueryFilter pipesQueryFilter = GdbUtils.CreateQueryFilter(pipesFieldsValue, String.Empty);

                var manholes = structure[StructureConstants.Manholes.ELEMENT_NAME];
                IFogField manholesIdField = manholes.Fields.IDField;
                IFogField manholesBottomLevelField = manholes.Fields[structure.Network.ModelBottomLevelFieldName];
                IFogField manholesBottomLevelStatusField = manholes.Fields[structure.Network.ModelBottomStatusFieldName];
                string manholesFieldsValue = FOGCursor.MakeFieldsList(manholes, true, false, manholesIdField.FOGName,
                                                            manholesBottomLevelField.FOGName, manholesBottomLevelStatusField.FOGName);
                // There is no status condition here either. The manhole pass reads every manhole
                // in the feature class and filters by the collected IDs in code.
                IQueryFilter manholesQueryFilter = GdbUtils.CreateQueryFilter(manholesFieldsValue, String.Empty);

                // Two steps per selected pipe, one in each pipe pass, plus one per manhole of the
                // element for the manhole pass. That pass runs over the whole feature class rather
                // than the selection.
                progressDialogManager.MaxRange = manholes.FeatureCount + 2*GetFeatureCount(pipesLayer, pipesQueryFilter, true);
                progressDialogManager.Message = Common.Properties.Resources.MESSAGE_PIPE_PROCESSING;

                // Maps each manhole ID found at a selected pipe end to its bottom level. NaN marks
                // an ID whose level is not known, or not known yet.
                var excludedManholesBottomLevels = new Dictionary<string, double>();

                using (FOGCursor cursor = FOGCursor.MakeSearchCursor(pipesLayer, pipesQueryFilter, true, CursorOptions.Selected))
                {
                    foreach (IFeature pipesFeature in cursor.Features)
                    {
                        string manholeFromId = (string) GdbUtils.GetRowValue(pipesFeature, pipesFromManholeId.ESRIIndex);
                        string manholeToId = (string)GdbUtils.GetRowValue(pipesFeature, pipesToManholeId.ESRIIndex);

                        // The ContainsKey checks keep Add from throwing when several pipes share a
                        // manhole; a null ID is not recorded.
                        if (manholeFromId != null && !excludedManholesBottomLevels.ContainsKey(manholeFromId))
                        {
                            excludedManholesBottomLevels.Add(manholeFromId, Double.NaN);
                        }
                        if (manholeToId != null && !excludedManholesBottomLevels.ContainsKey(manholeToId))
                        {
                            excludedManholesBottomLevels.Add(manholeToId, Double.NaN);
                        }

                        StepIfNotCanceled(progressDialogManager);
                    }
                }
                // The first pipe filter is released here because a new one with the level and
                // status fields is built for the update pass.
                CommonUtils.ReleaseComObject(pipesQueryFilter);

                progressDialogManager.Message = Common.Properties.Resources.MESSAGE_MANHOLE_PROCESSING;

                using (FOGCursor cursor = FOGCursor.MakeSearchCursor(manholes.ESRIFeatureClass, manholesQueryFilter, true))
                {
                    foreach (IFeature manholeFeature in cursor.Features)
                    {
                        var manholeId = (string)GdbUtils.GetRowValue(manholeFeature, manholesIdField.ESRIIndex);
                        // Manholes not attached to any selected pipe are read but ignored.
                        if (manholeId != null && excludedManholesBottomLevels.ContainsKey(manholeId))
                        {
                            fogMeasurementTypes manholeBottomLevelStatus = FogValuesConverter.ToMeasurementType(GdbUtils.GetRowValue(manholeFeature, manholesBottomLevelStatusField.ESRIIndex));
                            double manholeBottomLevel = FogValuesConverter.ToDouble(GdbUtils.GetRowValue(manholeFeature, manholesBottomLevelField.ESRIIndex));
                            // Only a bottom level with a set status is copied. Any other level
                            // leaves NaN, and the end is then marked NoValue below.
                            if ((manholeBottomLevelStatus != fogMeasurementTypes.NoValue) && (manholeBottomLevel != double.MinValue))
                            {
                                excludedManholesBottomLevels[manholeId] = manholeBottomLevel;
                            }                            
                        }

                        StepIfNotCanceled(progressDialogManager);
                    }
                }
                CommonUtils.ReleaseComObject(manholesQueryFilter);

                progressDialogManager.Message = Common.Properties.Resources.MESSAGE_PIPE_PROCESSING;

                IFogField pipesFromLevel = pipes.Fields[StructureConstants.Pipes.FROM_LEVEL];
                IFogField pipesToLevel = pipes.Fields[StructureConstants.Pipes.TO_LEVEL];
                IFogField pipesFromStatus = pipes.Fields[StructureConstants.Pipes.FROM_STATUS];
                IFogField pipesToStatus = pipes.Fields[StructureConstants.Pipes.TO_STATUS];
                pipesFieldsValue = FOGCursor.MakeFieldsList(pipes, true, false, pipesFromManholeId.FOGName,
                pipesToManholeId.FOGName, pipesFromLevel.FOGName, pipesToLevel.FOGName, pipesFromStatus.FOGName, pipesToStatus.FOGName);
                int changed = 0;

                pipesQueryFilter = GdbUtils.CreateQueryFilter(pipesFieldsValue, String.Empty);
                using (FOGCursor cursor = FOGCursor.MakeUpdateCursor(pipesLayer, pipesQueryFilter, CursorOptions.Selected))
                {
                    foreach (IFeature pipesFeature in cursor.Features)
                    {
                        string manholeFromId = (string)GdbUtils.GetRowValue(pipesFeature, pipesFromManholeId.ESRIIndex);
                        string manholeToId = (string)GdbUtils.GetRowValue(pipesFeature, pipesToManholeId.ESRIIndex);
                        // Tracks whether either end was written, so a pipe with two NotMeasured
                        // ends is neither updated nor counted.
                        bool changedOnTheCurrStep = false;

                        // A pipe end whose status is NotMeasured is never touched. Every other end
                        // is rewritten: with the manhole bottom and Assigned when one is known, or
                        // with status NoValue otherwise. Its old level value is kept in that case.
                        if (FogValuesConverter.ToMeasurementType(GdbUtils.GetRowValue(pipesFeature, pipesFromStatus.ESRIIndex)) != fogMeasurementTypes.NotMeasured)
                        {
                            double fromBottomLevel;
                            // Example: a from manhole with bottom 99.5 and status Assigned gives
                            // the pipe a from level of 99.5 and status Assigned. A from manhole
                            // missing from the dictionary, or left at NaN, only has the end's
                            // status set to NoValue.
                            bool fromBottomLevelIsMeasured = manholeFromId != null && excludedManholesBottomLevels.TryGetValue(manholeFromId, out fromBottomLevel) && !double.IsNaN(fromBottomLevel);
                            if (fromBottomLevelIsMeasured)
                            {
                                GdbUtils.SetRowValue(pipesFeature, pipesFromLevel.ESRIIndex, fromBottomLevel);
                                GdbUtils.SetRowValue(pipesFeature, pipesFromStatus.ESRIIndex, fogMeasurementTypes.Assigned);
                            }
                            else
                            {
                                GdbUtils.SetRowValue(pipesFeature, pipesFromStatus.ESRIIndex, fogMeasurementTypes.NoValue);
                            }
                            changedOnTheCurrStep = true;
                        }

                        // The to end is handled independently of the from end, so one pipe can end
                        // up with one Assigned end and one NoValue end.
                        if (FogValuesConverter.ToMeasurementType(GdbUtils.GetRowValue(pipesFeature, pipesToStatus.ESRIIndex)) != fogMeasurementTypes.NotMeasured)
                        {
                            double toBottomLevel;
                            bool toBottomLevelIsMeasured = manholeToId != null && excludedManholesBottomLevels.TryGetValue(manholeToId, out toBottomLevel) && !double.IsNaN(toBottomLevel);
                            if (toBottomLevelIsMeasured)
                            {
                                GdbUtils.SetRowValue(pipesFeature, pipesToLevel.ESRIIndex, toBottomLevel);
                                GdbUtils.SetRowValue(pipesFeature, pipesToStatus.ESRIIndex, fogMeasurementTypes.Assigned);
                            }
                            else
                            {
                                GdbUtils.SetRowValue(pipesFeature, pipesToStatus.ESRIIndex, fogMeasurementTypes.NoValue);
                            }
                            changedOnTheCurrStep = true;
                        }

                        // One UpdateCurrent per pipe commits both ends together, and changed
                        // counts pipes, not ends.
                        if (changedOnTheCurrStep)
                        {
                            changed++;

                            cursor.UpdateCurrent();
                        }

                        StepIfNotCanceled(progressDialogManager);
                    }
                }
                CommonUtils.ReleaseComObject(pipesQueryFilter);
                
                result.AddIfNotReported(changed.ToString(CultureInfo.InvariantCulture) + Common.Properties.Resources.ITEMS_WERE_PROCESSED, false);
                if (changed > 0)
                {
                    result.Success = true;
                }
            }
            catch (Exception exception)
            {
                result.AddIfNotReported(exception.Message, true);
            }
            finally
            {
                progressDialogManager.Close();
            }

            return result;
        }

        /// <summary>
        /// Base hook returning an empty set, so no manhole is excluded unless a derived class
        /// overrides it. The top-from-ground, top-from-bottom and bottom-from-top commands skip IDs
        /// in this set. The manhole-from-pipes command instead uses it to also write the top level.
        /// </summary>
        protected virtual HashSet<string> CollectExcludedManholeIds()
        {
            return new HashSet<string>();
        }

        /// <summary>
        /// Samples the terrain at each manhole that passes the filter and returns levels rounded to
        /// the project's network precision, keyed by object ID. Manholes with empty shapes or a NaN
        /// terrain level get no entry, so the callers leave them unchanged.
        /// </summary>
        protected Dictionary<int, double> CalculateManholeTerrainLevels(IQueryFilter queryFilter, bool useSelection, ITerrainCalculator gridAnalyzer, IFogProgressBar progressor)
        {
            var manholes = Project.Structure[StructureConstants.Manholes.ELEMENT_NAME];

            List<int> manholesIds = new List<int>();
            List<IPoint> points = new List<IPoint>();
            // useSelection chooses between selected features only and all features; both callers
            // pass true.
            using (FOGCursor cursor = FOGCursor.MakeSearchCursor(manholes.ESRIFeatureLayer, queryFilter, true, useSelection ? CursorOptions.Selected : CursorOptions.All))
            {
                foreach (IFeature feature in cursor.Features)
                {
                    if (!feature.Shape.IsNullOrEmpty())
                    {
                        // ShapeCopy gives a copy, so projecting it into the raster's spatial
                        // reference does not touch the stored feature geometry.
                        var geomProjected = feature.ShapeCopy as IPoint;
                        geomProjected = geomProjected.Project<IPoint>(gridAnalyzer.RasterSpatialReference);
                        points.Add(geomProjected);
                        // The ID list and point list are filled together, so index i in both
                        // refers to the same manhole.
                        manholesIds.Add(feature.OID);
                    }
                    // Steps once per feature, including those with empty shapes, giving the first
                    // of the three progress steps that callers allot per manhole.
                    progressor.Step();
                }
            }

            Dictionary<int, double> manholeLevels = new Dictionary<int, double>();
            int precision = manholes.Extension.Options.ProjectSettings.NetworkLevelPrecision;
            // The loop below pairs level i with manholesIds[i], so it relies on the calculator
            // returning one level per point in input order.
            IList<double> manholesLevels = gridAnalyzer.CalculateTerrainLevelsAtPoints(points, progressor).ToList();
            for (int i = 0; i < manholesLevels.Count; i++)
            {
                if (!double.IsNaN(manholesLevels[i]))
                {
                    // Example: with precision 2, a sampled 104.3271 is stored as 104.33.
                    manholeLevels[manholesIds[i]] = Math.Round(manholesLevels[i], precision);
                }
            }
            return manholeLevels;
        }

        /// <summary>
        /// Returns the selected manholes that have a non-null ID and a bottom status other than
        /// NotMeasured. Each is mapped to Double.MaxValue as the start of a running minimum.
        /// </summary>
        protected Dictionary<string, double> CollectSelectedNotMeasuredManholes()
        {
            var selected = new Dictionary<string, double>();
            var manholes = this.Project.Structure[StructureConstants.Manholes.ELEMENT_NAME];
            var manholesIdField = manholes.Fields.IDField;
            var manholesBottomLevelStatusField = manholes.Fields[manholes.Structure.Network.ModelBottomStatusFieldName];

            String manholesFieldsValue = FOGCursor.MakeFieldsList(manholes, true, false, manholesIdField.FOGName, manholesBottomLevelStatusField.FOGName);
            // The lowercase d format also writes the enum's integer value. Under SQL rules a null
            // bottom status fails the <> test, so such manholes are left out.
            string statusWhereClause = String.Format("({0} IS NOT NULL) AND ({1}<>{2:d})", manholesIdField.ESRIName, 
                manholesBottomLevelStatusField.ESRIName, fogMeasurementTypes.NotMeasured);
            IQueryFilter manholesQueryFilter = GdbUtils.CreateQueryFilter(manholesFieldsValue, statusWhereClause);

            using(var cursor = FOGCursor.MakeSearchCursor(manholes.ESRIFeatureLayer, manholesQueryFilter, true, CursorOptions.Selected))
            {
                foreach(IRow row in cursor.Rows)
                {
                    // Add throws on a repeated ID, which ends the calling command through its
                    // catch. An empty-string ID passes the IS NOT NULL test and is added.
                    selected.Add((string)GdbUtils.GetRowValue(row, manholesIdField.ESRIIndex), Double.MaxValue);
                }
            }
            CommonUtils.ReleaseComObject(manholesQueryFilter);

            return selected;
        }

        /// <summary>
        /// Lowers each entry of selectedManholes to the smallest usable pipe-end level that touches
        /// that manhole. It scans every pipe of the feature class, not just the selected ones.
        /// Entries that no pipe end lowers keep Double.MaxValue.
        /// </summary>
        protected void CollectPipeLevelsForSelectedManholes(Dictionary<string, double> selectedManholes, 
            IFOGProgressDialogManager progressor)
        {
            var pipes = Project.Structure[StructureConstants.Pipes.ELEMENT_NAME];
            IFogField pipesFromManholeId = pipes.Fields[StructureConstants.Pipes.FROM_MANHOLE_ID];
            IFogField pipesToManholeId = pipes.Fields[StructureConstants.Pipes.TO_MANHOLE_ID];
            IFogField pipesFromLevel = pipes.Fields[StructureConstants.Pipes.FROM_LEVEL];
            IFogField pipesToLevel = pipes.Fields[StructureConstants.Pipes.TO_LEVEL];
            IFogField pipesFromStatus = pipes.Fields[StructureConstants.Pipes.FROM_STATUS];
            IFogField pipesToStatus = pipes.Fields[StructureConstants.Pipes.TO_STATUS];
            string pipesFieldsValue = FOGCursor.MakeFieldsList(pipes, true, false, 
                StructureConstants.Pipes.FROM_MANHOLE_ID, StructureConstants.Pipes.TO_MANHOLE_ID,
                StructureConstants.Pipes.FROM_LEVEL, StructureConstants.Pipes.TO_LEVEL, StructureConstants.Pipes.FROM_STATUS, StructureConstants.Pipes.TO_STATUS);
            // The filter has no where clause. The try/finally releases it even when cancellation
            // or an error ends the scan.
            IQueryFilter pipesQueryFilter = GdbUtils.CreateQueryFilter(pipesFieldsValue, String.Empty);
            try
            {
                using (var pipesCursor = FOGCursor.MakeSearchCursor(pipes.ESRIFeatureClass, pipesQueryFilter, true))
                {
                    string manholeFromId;
                    string manholeToId;
                    double value;
                    object levelVal;
                    
                    foreach (IFeature pipesFeature in pipesCursor.Features)
                    {
                        manholeFromId = (string) GdbUtils.GetRowValue(pipesFeature, pipesFromManholeId.ESRIIndex);
                        manholeToId = (string) GdbUtils.GetRowValue(pipesFeature, pipesToManholeId.ESRIIndex);
                        // value is read fresh for each end, so when both ends of one pipe touch
                        // the same manhole, the to end compares against the minimum the from end
                        // just stored.
                        if (manholeFromId != null && selectedManholes.TryGetValue(manholeFromId, out value))
                        {
                            // A pipe end counts only when its level is not null and its status is
                            // not NoValue. The end's NotMeasured status does not block its use
                            // here.
                            if (
                                ((levelVal = GdbUtils.GetRowValue(pipesFeature, pipesFromLevel.ESRIIndex)) != null)
                                &&
                                (FogValuesConverter.ToMeasurementType(GdbUtils.GetRowValue(pipesFeature, pipesFromStatus.ESRIIndex)) != fogMeasurementTypes.NoValue)
                            )
                            {
                                // Example: a manhole at Double.MaxValue meets pipe ends at 101.2
                                // and then 100.8, ending at 100.8; a later 102.0 leaves it at
                                // 100.8.
                                selectedManholes[manholeFromId] = Math.Min(value, FogValuesConverter.ToDouble(levelVal));
                            }
                        }
                        if (manholeToId != null && selectedManholes.TryGetValue(manholeToId, out value))
                        {
                            if (
                                ((levelVal = GdbUtils.GetRowValue(pipesFeature, pipesToLevel.ESRIIndex)) != null)
                                &&
                                (FogValuesConverter.ToMeasurementType(GdbUtils.GetRowValue(pipesFeature, pipesToStatus.ESRIIndex)) != fogMeasurementTypes.NoValue)
                            )
                            {
                                selectedManholes[manholeToId] = Math.Min(value, FogValuesConverter.ToDouble(levelVal));
                            }
                        }

                        // One step per pipe of the feature class, matching the pipe feature count
                        // the caller adds to the range.
                        StepIfNotCanceled(progressor);
                    }
                }
            }
            finally
            {
                CommonUtils.ReleaseComObject(pipesQueryFilter);
            }
        }

        /// <summary>
        /// Checks for cancellation before each step. If the dialog reports that the user stopped,
        /// it throws instead of stepping, and the command's catch records the Canceled text as an
        /// error.
        /// </summary>
        protected static void StepIfNotCanceled(IFOGProgressDialogManager progressDialogManager)
        {
            if (!progressDialogManager.CheckContinued())
            {
                throw new OperationAbortedException(Canceled);
            }
            progressDialogManager.Step();
        }

        /// <summary>
        /// Counts features for a progress range. A null, invalid or non-selectable layer gives 0. A
        /// null filter or an empty where clause returns the layer's selected feature count,
        /// whatever justSelected says. Otherwise a search cursor counts the matching rows, from the
        /// selection or from the whole layer.
        /// </summary>
        protected static int GetFeatureCount(IFeatureLayer featureLayer, IQueryFilter queryFilter, bool justSelected)
        {
            int result = 0;
            if ((featureLayer != null) && featureLayer.Valid && featureLayer.Selectable)
            {
                // Example: the pipe filters built with String.Empty take this branch, while the
                // manhole status filters take the cursor branch.
                if ((queryFilter == null) || (queryFilter.WhereClause.Length == 0))
                {
                    result = CartoUtils.GetSelectedFeatureCount(featureLayer);
                }
                else
                {
                    using (var cursor = FOGCursor.MakeSearchCursor(featureLayer, queryFilter, true, justSelected ? CursorOptions.Selected : CursorOptions.All))
                    {
                        // Walks the cursor row by row, so counting costs a full pass over the
                        // matching features.
                        while (cursor.GetNext())
                        {
                            result++;
                        }
                    }
                }
            }
            return result;
        }
    }
}
