/*
 * Fills in the sanitary catchment area of sewer pipes for a dry weather calculation, all inside
 * one workspace editing operation. RunUnsafe opens the edit. DoCalculate reads the parameters from
 * a dialog, stores the chosen group filter in m_group and dispatches to one of four calculations.
 * Each calculation walks the pipes selected by GetPipeQueryFilter with an update cursor and writes
 * TotalSanitaryCatchmentArea together with IndividualSanitaryCatchmentArea = true. Group
 * membership is resolved through the GroupFeatures table by GetPipeIdsFromGroup, whose IDs
 * restrict both the pipe query and the connection point query, so m_group must be set before any
 * calculation runs.
 */
#region using

using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using FOG.Common;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;using FOG.Project.GUI;
using FOG.Project.HystemExtran7.ExportImport;
using FOG.Project.HystemExtran7.GroupFiltering;
using ArcGisSystem = FOG.Common.ArcGisSystem;

#endregion

namespace FOG.Project.HystemExtran7.Assistants
{
    /// <summary>
    /// Methods used to perform a dry weather catchment calculation
    /// </summary>
    internal class He7DryWeatherCatchmentAssistant : He7NativeAssistant
    {
        #region members

        /// <summary>
        /// Group filter chosen in the dialog. DoCalculate sets it before dispatching, and every
        /// calculation reads it to build its pipe or connection point filter; null leaves pipes
        /// restricted by StructureType alone.
        /// </summary>
        IHe7GenericGroupFilter m_group;
        /// <summary>
        /// _pipe_element -- IFogElement
        /// </summary>
        private readonly IFogElement m_pipeElement;
        #endregion members

        #region constructor

        public He7DryWeatherCatchmentAssistant(IFogStructure structure) : base(structure)
        {
            // The Pipe element is looked up once here and used for every update cursor;
            // GetPipeQueryFilter looks it up again on its own.
            m_pipeElement = m_structure["Pipe"];
        }
        #endregion


        #region public methods

        #region abstract method implementations

        /// <summary>
        /// Wraps the whole calculation in one editing operation on the structure's workspace. An
        /// exception from DoCalculate is shown to the user and the edit is aborted; after that
        /// StopEditing is called with the assistant's resource name, whether or not an exception
        /// occurred.
        /// </summary>
        protected override void RunUnsafe()
        {
            FogWorkspaceEditingOperation op = FogWorkspaceEditingOperation.Create(m_structure.Workspace);
            op.StartEditing();

            try
            {
                DoCalculate();
            }
            catch (Exception ex)
            {
                m_appContext.ShowUnknownErrorMessage(ex);
                op.AbortEditing();
            }
            op.StopEditing(Properties.Resources.DRY_WEATHER_CATCHMENT_ASSISTANT);
        }
       #endregion abstract method implementations

        /// <summary>
        /// Shows the parameter dialog and returns without writing anything unless the dialog ends
        /// with OK. The parameters are taken out of the dialog before the using block disposes it.
        /// </summary>
        private void DoCalculate()
        {
            He7DryWeatherAssistantParameters parameters;
            using (var dia = new He7DryWeatherCatchmentAssisantDialog(this, m_structure))
            {
                DialogResult res = dia.ShowDialog(m_appContext.ApplicationWnd);
                if (res != DialogResult.OK)
                    return;
                parameters = dia.Parameters;
            }

            // Must be set before the switch, because all four calculations build their filters
            // from m_group.
            m_group = parameters.GroupId;

            // A wait cursor is shown for the whole calculation; a Method value outside the four
            // cases writes nothing.
            using (new WaitCursorHelper().Start(false))
            {
                switch (parameters.Method)
                {
                    case He7DryWeatherCatchmentAssistant.He7DryWeatherAssistantMethod.SumOfAreas:
                        CalculateBasedOnArea(parameters.Factor);
                        break;
                    case He7DryWeatherCatchmentAssistant.He7DryWeatherAssistantMethod.DrainageDepth:
                        CalculateBasedOnDrainageDepth(parameters.DrainageDepth);
                        break;
                    case He7DryWeatherCatchmentAssistant.He7DryWeatherAssistantMethod.ProjectAreaArithmetic:
                        CalculateBasedOnProjectAreaArithmetic(parameters.ProjectArea);
                        break;
                    case He7DryWeatherCatchmentAssistant.He7DryWeatherAssistantMethod.ProjectAreaProportionalToLength:
                        CalculateBasedOnProjectAreaProportionalToLength(parameters.ProjectArea);
                        break;
                }
            }
        }

        /// <summary>
        /// Maps each ConnectionPointID in the current group to its TotalArea. A null TotalArea
        /// becomes 0, and if an ID occurs in several rows the last row read wins.
        /// </summary>
        private IDictionary<string, double> GetConnectionPointTotalAreas()
        {
            var result = new Dictionary<string, double>();
            IFogElement connectionPoint = m_structure["ConnectionPoint"];

            // A null group or type All yields a null filter, which is passed on to the cursor as
            // is; a group with no member IDs yields a filter that matches nothing, so the map
            // comes back empty.
            IQueryFilter qf = GetConnectionPointQueryFilter(m_group);
            using (FOGCursor cursor =
                    // ReSharper disable once RedundantArgumentDefaultValue
                    FOGCursor.MakeSearchCursor(connectionPoint, qf, true))
            {
                foreach (IRow row in cursor.Rows)
                {
                    string id = connectionPoint.GetRowValue<string>(row, "ConnectionPointID");
                    double totalArea = connectionPoint.GetNullableRowValue<double>(row, "TotalArea") ?? 0;
                    result[id] = totalArea;
                }
            }
            return result;
        }

        /// <summary>
        /// Sets each pipe's area to factor times the TotalArea of the connection point whose ID
        /// equals the pipe's PipeID. Example: factor 0.8 and TotalArea 2.5 give 2.0.
        /// </summary>
        private void CalculateBasedOnArea(double factor)
        {
            IDictionary<string, double> connectionPointNameToTotalArea =
                GetConnectionPointTotalAreas();
            IQueryFilter pipeQueryFilter = GetPipeQueryFilter(m_group);
            using (FOGCursor cursor = 
                FOGCursor.MakeUpdateCursor(m_pipeElement.ESRITable, pipeQueryFilter))
            {
                foreach (IRow row in cursor.Rows)
                {
                    string id = m_pipeElement.GetRowValue<string>(row, "PipeID");
                    // Pipes without a matching connection point are neither written nor updated,
                    // so they keep their previous values.
                    if (connectionPointNameToTotalArea.ContainsKey(id))
                    {
                        double result = factor * connectionPointNameToTotalArea[id];
                        m_pipeElement.SetRowValue(row, "TotalSanitaryCatchmentArea",
                                                  result);

                        m_pipeElement.SetRowValue(row, "IndividualSanitaryCatchmentArea", true);

                        cursor.UpdateCurrent();
                    }
                }
            }
        }

        /// <summary>
        /// Derives the area from pipe length and the given drainage depth. Example: length 150 and
        /// depth 100 give 0.0002 × 150 × 100 = 3.0; a null length gives 0.
        /// </summary>
        private void CalculateBasedOnDrainageDepth(double drainageDepth)
        {
            IQueryFilter pipeQueryFilter = GetPipeQueryFilter(m_group);
            using (FOGCursor cursor =
                FOGCursor.MakeUpdateCursor(m_pipeElement.ESRITable, pipeQueryFilter))
            {
                foreach (IRow row in cursor.Rows)
                {
                    double length = m_pipeElement.GetNullableRowValue<double>(row, "Length") ?? 0;
                    double result = 0.0002 * length * drainageDepth;
                    m_pipeElement.SetRowValue(row, "TotalSanitaryCatchmentArea",
                                              result);

                    m_pipeElement.SetRowValue(row, "IndividualSanitaryCatchmentArea", true);
                    cursor.UpdateCurrent();
                }
            }
        }

        /// <summary>
        /// Splits the project area evenly over all selected pipes. Example: an area of 12 over 4
        /// pipes gives 3 per pipe.
        /// </summary>
        private void CalculateBasedOnProjectAreaArithmetic(double projectArea)
        {
            IQueryFilter pipeQueryFilter = GetPipeQueryFilter(m_group);
            // The count uses the same filter as the update cursor below, so the share matches the
            // number of rows written.
            int numObjects = m_pipeElement.ESRITable.RowCount(pipeQueryFilter);
            // With no matching pipes the method returns before dividing by zero, and the table is
            // left untouched.
            if (numObjects == 0)
                return;
            double result = projectArea / numObjects;
            using (FOGCursor cursor = 
                FOGCursor.MakeUpdateCursor(m_pipeElement.ESRITable, pipeQueryFilter))
            {
                foreach (IRow row in cursor.Rows)
                {
                    m_pipeElement.SetRowValue(row,
                                              "TotalSanitaryCatchmentArea",
                                              result);
                    m_pipeElement.SetRowValue(row,
                                              "IndividualSanitaryCatchmentArea", true);
                    cursor.UpdateCurrent();
                }
            }
        }

        /// <summary>
        /// Distributes the project area over the selected pipes in proportion to their length, so
        /// the written values add up to the project area. Example: area 10 and lengths 100 and 300
        /// give a factor of 10 / 400 = 0.025, hence 2.5 and 7.5.
        /// </summary>
        private void CalculateBasedOnProjectAreaProportionalToLength(double projectArea)
        {
            double totalPipeLength = 0;
            using (FOGCursor cursor = 
                FOGCursor.MakeSearchCursor(m_pipeElement, GetPipeQueryFilter(m_group), true))
            {
                // Null lengths count as 0 here and in the second pass, so such pipes receive an
                // area of 0.
                totalPipeLength += cursor.Rows.Sum(row => m_pipeElement.GetNullableRowValue<double>(row, "Length") ?? 0);
            }

            // Covers the case of no rows, or of only zero or null lengths; the method returns
            // before dividing by zero and writes nothing.
            if (totalPipeLength == 0)
                return;

            double normalizationFactor = projectArea / totalPipeLength;
            // The filter is built again from the same m_group as in the first pass.
            using (FOGCursor cursor = 
                FOGCursor.MakeUpdateCursor(m_pipeElement.ESRITable, GetPipeQueryFilter(m_group)))
            {
                foreach (IRow row in cursor.Rows)
                {
                    double result = (m_pipeElement.GetNullableRowValue<double>(row, "Length")??0) * normalizationFactor;
                    m_pipeElement.SetRowValue(row,
                                              "TotalSanitaryCatchmentArea",
                                              result);
                    m_pipeElement.SetRowValue(row,
                                              "IndividualSanitaryCatchmentArea", true);
                    cursor.UpdateCurrent();
                }
            }
        }

        /// <summary>
        /// returns a query filter for the _pipes.
        /// </summary>
        /// <returns></returns>
        public IQueryFilter GetPipeQueryFilter(IHe7GenericGroupFilter group)
        {
            // Every pipe filter requires StructureType = 1. A null group, or a group type other
            // than SingleGroup or MetaGroup, adds no further condition.
            IFogElement pipeElement = m_structure["Pipe"];
            string pipeTypeCond =
                 ArcGisSystem.FogQueryConstructor.FieldEquals(pipeElement,
                                                              "StructureType",
                                                              1);

            string objFilterCond = null;
            if (group != null)
            {
                if (group.Type == EGroupFilterType.MetaGroup ||
                    group.Type == EGroupFilterType.SingleGroup)
                {
                    var pipeIds = GetPipeIdsFromGroup(group);
                    // A group whose GroupFeatures rows hold no element IDs gets an always-false
                    // condition, so no pipe is selected rather than all of them.
                    if (pipeIds.Length < 1)
                    {
                        return GdbUtils.CreateQueryFilter(String.Empty,
                                                          ArcGisSystem.FogQueryConstructor
                                                                      .False(pipeElement));
                    }
                    objFilterCond =
                        ArcGisSystem.FogQueryConstructor.IdFieldInList(pipeElement,
                                                              "PipeID",
                                                              pipeIds);
                    // The group's IDs are ANDed onto the StructureType condition, so only pipes
                    // that meet both conditions are selected.
                    pipeTypeCond =
                        ArcGisSystem.FogQueryConstructor.And(new[] { pipeTypeCond, objFilterCond });
                }
            }
            return GdbUtils.CreateQueryFilter(String.Empty, pipeTypeCond);
        }

        /// <summary>
        /// Builds the connection point filter by matching ConnectionPointID against the IDs
        /// gathered for the group; it returns null for a null group or for type All.
        /// </summary>
        public IQueryFilter GetConnectionPointQueryFilter(IHe7GenericGroupFilter group)
        {
            if (group == null || group.Type == EGroupFilterType.All)
                return null;
            IFogElement connectionPoint = m_structure["ConnectionPoint"];

            var pipeIds = GetPipeIdsFromGroup(group);
            // Same empty-group rule as for pipes: an always-false filter instead of no filter.
            if (pipeIds.Length < 1)
            {
                return GdbUtils.CreateQueryFilter(String.Empty,
                                                  ArcGisSystem.FogQueryConstructor.False(
                                                      connectionPoint));
            }

            string objFilterCond =
                ArcGisSystem.FogQueryConstructor.IdFieldInList(connectionPoint,
                                                      "ConnectionPointID",
                                                      pipeIds);
            return GdbUtils.CreateQueryFilter(String.Empty, objFilterCond);
        }

        /// <summary>
        /// Collects the distinct, non-empty ElementId values of the GroupFeatures rows that belong
        /// to the group and whose ElementType is the DB name of Pipe, QController or HController.
        /// Only SingleGroup and MetaGroup are accepted and any other type throws ArgumentException,
        /// so GetPipeQueryFilter checks for those two types first and GetConnectionPointQueryFilter
        /// excludes null and All first.
        /// </summary>
        private string [] GetPipeIdsFromGroup(IHe7GenericGroupFilter group)
        {
            IFogElement groupFeatures = m_structure["GroupFeatures"];
            IFogElement pipeEle = m_structure["Pipe"];
            IFogElement qCtrl = m_structure["QController"];
            IFogElement hCtrl = m_structure["HController"];

            string groupCond;
            if (group.Type == EGroupFilterType.SingleGroup)
            {
                groupCond =
                    ArcGisSystem.FogQueryConstructor.FieldEquals(groupFeatures, "GroupId",
                                                        group.Name);
            }
            else if (group.Type == EGroupFilterType.MetaGroup)
            {
                var groupNames = new HashSet<string>();
                // A MetaGroup is cast to IHe7MetaGroupFilter, and the set removes duplicate member
                // group names before they go into the IN list.
                var metaGroupFilter = (IHe7MetaGroupFilter)group;
                foreach (var singleGroup in metaGroupFilter.Groups)
                {
                    groupNames.Add(singleGroup.Name);
                }

                groupCond =
            ArcGisSystem.FogQueryConstructor.IdFieldInList(groupFeatures,
                                                                "GroupId",
                                                                groupNames);
            }
            else
            {
                throw new ArgumentException("unsupported group type");
            }

            string pipeCond =
                ArcGisSystem.FogQueryConstructor.FieldEquals(groupFeatures, "ElementType",
                                                    pipeEle.DBName);
            string qConCond =
                ArcGisSystem.FogQueryConstructor.FieldEquals(groupFeatures, "ElementType",
                                                    qCtrl.DBName);
            string hConCond =
                ArcGisSystem.FogQueryConstructor.FieldEquals(groupFeatures, "ElementType",
                                                    hCtrl.DBName);

            // Rows of any of the three element types qualify; this condition is combined with the
            // group condition by AND.
            pipeCond = ArcGisSystem.FogQueryConstructor.Or(pipeCond, qConCond, hConCond);
            string condition = ArcGisSystem.FogQueryConstructor.And(new[] { groupCond, pipeCond });
            IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(String.Empty, condition);
            var pipeIdList = new HashSet<string>();
            using (FOGCursor cursor = 
                FOGCursor.MakeSearchCursor(groupFeatures, queryFilter, true))
            {
                foreach (IRow row in cursor.Rows)
                {
                    string elementId = groupFeatures.GetRowValue<string>(row, "ElementId");
                    // Rows without an ElementId are skipped, and the set drops IDs that appear
                    // more than once, for example in several groups of a meta group.
                    if (String.IsNullOrEmpty(elementId))
                    {
                        continue;
                    }
                    pipeIdList.Add(elementId);
                }
            }
            return pipeIdList.ToArray();
        }
        #region helper structs and classes

        /// <summary>
        /// The method chosen in the dialog; DoCalculate maps each value to exactly one calculation.
        /// </summary>
        internal enum He7DryWeatherAssistantMethod : short
        {
            SumOfAreas,
            DrainageDepth,
            ProjectAreaArithmetic,
            ProjectAreaProportionalToLength
        }

        /// <summary>
        /// Values collected by the dialog. DoCalculate reads GroupId, Method and only the number
        /// that goes with the Method: Factor, DrainageDepth, or ProjectArea for both project-area
        /// methods.
        /// </summary>
        internal class He7DryWeatherAssistantParameters
        {
            public He7DryWeatherAssistantParameters() { }

            public IHe7GenericGroupFilter GroupId { get; set; }
            public He7DryWeatherCatchmentAssistant.He7DryWeatherAssistantMethod Method { get; set; }
            public double Factor { get; set; }
            public double DrainageDepth { get; set; }
            public double ProjectArea { get; set; }

        }

        #endregion helper structs and classes
        #endregion public methods

    }
}
