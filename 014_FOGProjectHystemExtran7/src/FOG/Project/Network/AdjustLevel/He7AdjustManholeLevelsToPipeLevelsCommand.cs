/*
 * Lowers the model invert level of selected manholes to the lowest invert level of the pipe ends
 * connected to them. DoPerform builds a filter from the assignment mode and options, then collects
 * the selected manholes into a dictionary keyed by ID. A pass over every pipe records the lowest
 * qualifying end level for each manhole in that dictionary. An update cursor then writes that
 * level into each selected manhole that passes the filter. The progress bar steps once per pipe
 * and once per manhole across the two passes.
 */
namespace FOG.Project.Network.AdjustLevel
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using ESRI.ArcGIS.Geodatabase;
    using FOG.Common;
    using FOG.Common.ArcGisSystem;
    using FOG.Common.Controls;
    using FOG.Common.Properties;
    using FOG.Interfaces;
    using FOG.Project;

    internal class He7AdjustManholeLevelsToPipeLevelsCommand : StandardLevelAdjusterCommand
    {
        public He7AdjustManholeLevelsToPipeLevelsCommand(
            IFogStructure structure,
            ApplicationContext context,
            AssignmentMode mode,
            bool onlyForManholesWithoutStructure,
            bool onlyWhereManholeInvertHigher) : base(structure, context, mode)
        {
            m_onlyForManholesWithoutStructure = onlyForManholesWithoutStructure;
            m_onlyWhereManholeInvertHigher = onlyWhereManholeInvertHigher;
        }

        protected override void DoPerform(FogCommandResult result, IFogProgressBar progressBar)
        {
            IFogStructure structure = Structure;
            IFogElement element = structure["Manhole"];
            var fl = element.ESRIFeatureLayer;
            IFogField idField = element.Fields.IDField;
            IFogField modelBottomLevelField = element.Fields[structure.Network.ModelBottomLevelFieldName];
            IFogField bottomStatusField = element.Fields[structure.Network.ModelBottomStatusFieldName];
            IFogField modelTopLevelField = element.Fields[structure.Network.ModelTopLevelFieldName];

            var strFields = FogQueryConstructor.MakeFieldsList(
                element, true, false, idField.InternalName,
                modelTopLevelField.InternalName,
                modelBottomLevelField.InternalName,
                bottomStatusField.InternalName);
            string whereClause = string.Empty;

            // Only the two listed modes add a condition; any other mode leaves the clause empty,
            // so the filter does not restrict by level or status.
            switch (AssignmentMode)
            {

                case AssignmentMode.AssignOnlyToMissingValues:
                    whereClause = FogQueryConstructor.FieldIsNull(modelBottomLevelField.ESRIName);
                    break;

                case AssignmentMode.UpdateNotMeasuredValues:
                    whereClause = FogQueryConstructor.FieldEquals(bottomStatusField.ESRIName, 0);
                    break;
            }

            // Each of the three structure fields adds "(field IS NULL OR field = 0)" with AND. In
            // AssignOnlyToMissingValues mode, the result is the null-bottom-level test ANDed with
            // three such pairs.
            if (m_onlyForManholesWithoutStructure)
            {
                string[] structureFields = { "Outlet", "Storage", "Soakaway" };
                foreach (string structureField in structureFields)
                {
                    string clause = FogQueryConstructor.Or(
                        FogQueryConstructor.FieldIsNull(element, structureField),
                        FogQueryConstructor.FieldEquals(element, structureField, 0));

                    whereClause = string.IsNullOrEmpty(whereClause)
                        ? clause : FogQueryConstructor.And(whereClause, clause);
                }
            }

            var queryFilter = GdbUtils.CreateQueryFilter(strFields, whereClause);
            // The total matches the steps taken: one for every pipe in
            // CollectPipeLevelsForSelectedManholes, plus one for each manhole the update cursor
            // visits.
            int count = Structure["Pipe"].FeatureCount + GetFeatureCount(fl, queryFilter, true);

            progressBar.Initialize(Resources.MESSAGE_MANHOLE_PROCESSING, count);

            // The manhole dictionary must be filled before the pipe pass, because that pass only
            // records levels for IDs already in it.
            var selectedManholes = CollectSelectedManholes();

            progressBar.Message = Resources.MESSAGE_PIPE_PROCESSING;
            CollectPipeLevelsForSelectedManholes(selectedManholes, progressBar);

            progressBar.Message = Resources.MESSAGE_MANHOLE_PROCESSING;

            using (var cursor = FOGCursor.MakeUpdateCursor(fl, queryFilter, CursorOptions.Selected))
            {
                int count2 = 0;
                foreach (IFeature pNodeFeature in cursor.Features)
                {
                    string id = element.GetRowValue<string>(pNodeFeature, idField.InternalName);

                    ManholeLevels manholeLevels;
                    // An AdaptedValue still at double.MaxValue means no pipe end qualified, so
                    // that manhole is left unchanged.
                    if (id != null && selectedManholes.TryGetValue(id, out manholeLevels) &&
                        manholeLevels.AdaptedValue != double.MaxValue)
                    {
                        var oldValue = element.GetNullableRowValue<double>(pNodeFeature, modelBottomLevelField.InternalName);
                        // The old value is nullable, so a manhole with no stored level always
                        // differs from the adapted level and gets written.
                        if (manholeLevels.AdaptedValue != oldValue)
                        {
                            element.SetRowValue(pNodeFeature, modelBottomLevelField.InternalName, manholeLevels.AdaptedValue);
                            cursor.UpdateCurrent();
                            count2++;
                        }
                    }

                    progressBar.Step();
                }

                result.AddIfNotReported(
                    count2.ToString(
                    CultureInfo.InvariantCulture) + Resources.ITEMS_WERE_PROCESSED, false);
                // Success is set only when at least one manhole changed; otherwise the result
                // keeps its existing Success value.
                if (count2 > 0)
                    result.Success = true;
            }
        }

        /// <summary>
        /// Reads every selected manhole with a non-null ID. Each entry stores the current model
        /// invert as OriginalValue and double.MaxValue as AdaptedValue, which marks it as not yet
        /// set by any pipe.
        /// </summary>
        private Dictionary<string, ManholeLevels> CollectSelectedManholes()
        {
            var rv = new Dictionary<string, ManholeLevels>();

            IFogElement me = Structure["Manhole"];

            IFogField idField = me.Fields.IDField;
            IFogField manLockedField = me.Fields[me.Structure.Network.ModelBottomStatusFieldName];
            string modelInvertLevelFieldName = Structure.Network.ModelBottomLevelFieldName;

            var strFields = FOGCursor.MakeFieldsList(
                me, true, false,
                idField.InternalName,
                modelInvertLevelFieldName,
                manLockedField.InternalName);

            string strClause = FogQueryConstructor.FieldIsNotNull(me, idField.InternalName);
            var queryFilter = GdbUtils.CreateQueryFilter(strFields, strClause);

            try
            {
                using (var cursor = FOGCursor.MakeSearchCursor(
                    me.ESRIFeatureLayer, queryFilter, true, CursorOptions.Selected))
                {
                    foreach (IRow row in cursor.Rows)
                    {
                        // A missing invert counts as 0.0. With m_onlyWhereManholeInvertHigher set,
                        // a pipe end at -1.2 would then lower the manhole, but one at 3.5 would
                        // not.
                        double refV = me.GetNullableRowValue<double>(row, modelInvertLevelFieldName) ?? 0.0;

                        var level = new ManholeLevels
                        {
                            AdaptedValue = double.MaxValue,
                            OriginalValue = refV
                        };

                        // Dictionary.Add throws ArgumentException on a duplicate ID, which the
                        // catch below turns into an ambiguous-names validation error.
                        rv.Add((string)GdbUtils.GetRowValue(row, idField.ESRIIndex), level);
                    }
                }
            }
            catch (ArgumentException)
            {
                throw new FogValidationException(string.Format(Resources.TABLE_CONTAINS_AMBIGUOUS_NAMES_TEMPLATE, me.DBName));
            }

            CommonUtils.ReleaseComObject(queryFilter);
            return rv;
        }

        /// <summary>
        /// Scans all pipes, not only the selected ones. For each end whose manhole ID is in the
        /// dictionary and whose level is not null, it keeps the minimum level in AdaptedValue.
        /// </summary>
        private void CollectPipeLevelsForSelectedManholes(
            Dictionary<string, ManholeLevels> selectedManholes,
            IFogProgressBar progressBar)
        {
            IFogElement pipeElement = Structure["Pipe"];
            string strFields = FogQueryConstructor.MakeFieldsList(
                pipeElement, true, false, "FromManholeID", "ToManholeID",
                "FromLevel", "ToLevel", "FromStatus", "ToStatus");
            var queryFilter = GdbUtils.CreateQueryFilter(strFields, string.Empty);

            try
            {
                using (var cursor = FOGCursor.MakeSearchCursor(pipeElement.ESRIFeatureClass, queryFilter, true))
                {
                    foreach (IFeature pPipeFeature in cursor.Features)
                    {
                        // get ids of pipe ends (from and to)
                        string fromManholeID = pipeElement.GetRowValue<string>(pPipeFeature, "FromManholeID");
                        string toManholeID = pipeElement.GetRowValue<string>(pPipeFeature, "ToManholeID");

                        // get pipe invert levels of both ends:
                        ManholeLevels manholeLevels;
                        double? fromLevel = pipeElement.GetNullableRowValue<double>(pPipeFeature, "FromLevel");
                        if ((fromManholeID != null) &&
                             selectedManholes.TryGetValue(fromManholeID, out manholeLevels) &&
                             (fromLevel != null))
                        {
                            var val = fromLevel.GetValueOrDefault();

                            // reset the manhole level only if it was higher than the pipe level
                            // OR we update all node levels
                            if (!m_onlyWhereManholeInvertHigher || (manholeLevels.OriginalValue > val))
                            {
                                // take lowest value that manhole can have
                                selectedManholes[fromManholeID].AdaptedValue = Math.Min(manholeLevels.AdaptedValue, val);
                            }
                        }
                        double? toLevel = pipeElement.GetNullableRowValue<double>(pPipeFeature, "ToLevel");
                        if ((toManholeID != null) &&
                             selectedManholes.TryGetValue(toManholeID, out manholeLevels) &&
                             (toLevel != null))
                        {
                            var val = toLevel.GetValueOrDefault();

                            // reset the manhole level only if it was higher than the pipe level
                            // OR we update all node levels
                            if (!m_onlyWhereManholeInvertHigher || (manholeLevels.OriginalValue > val))
                            {
                                // take lowest value that manhole can have
                                selectedManholes[toManholeID].AdaptedValue = Math.Min(manholeLevels.AdaptedValue, val);
                            }
                        }

                        progressBar.Step();
                    }
                }
            }
            finally
            {
                CommonUtils.ReleaseComObject(queryFilter);
            }
        }

        /// <summary>
        /// Holds the working pair for one manhole: the level read at collection time, and the
        /// lowest qualifying pipe level found so far.
        /// </summary>
        private class ManholeLevels
        {
            public double OriginalValue;
            public double AdaptedValue;
        }

        /// <summary>
        /// Adds the condition that the Outlet, Storage and Soakaway fields are each null or zero.
        /// </summary>
        private readonly bool m_onlyForManholesWithoutStructure;
        /// <summary>
        /// Lets a pipe end lower a manhole only when the end is strictly below the manhole's
        /// original invert.
        /// </summary>
        private readonly bool m_onlyWhereManholeInvertHigher;
    }
}
