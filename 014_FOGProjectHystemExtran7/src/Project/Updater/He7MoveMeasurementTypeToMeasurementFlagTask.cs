/*
 * Sets the measurement flag fields of manholes (Schacht) and pipes (Haltung) to 0 wherever their
 * value is not 1. The constructor fills a map from dataset name to flag fields. DoPerform walks
 * that map and opens one filtered update cursor for each flag field that exists in its table.
 */
namespace FOG.Project.HystemExtran7.Project.Updater
{
    using System.Collections.Generic;

    using ESRI.ArcGIS.Geodatabase;

    using FOG.Common;
    using FOG.Common.ArcGisSystem;
    using FOG.Common.Controls;
    using FOG.Project.ProjectManagement.Update;
    using FOG.Project.ProjectManagement.Update.Subtasks;

    using Resources = FOG.Project.HystemExtran7.Properties.Resources;

    /// <summary>
    /// Sets the measurement flag fields of manholes (S_Deckelhoehe, S_Sohlhoehe, S_Gelaendehoehe)
    /// and pipes (S_Sohle_oben, S_Sohle_unten) to 0 wherever their value is not 1.
    /// </summary>
    internal class He7MoveMeasurementTypeToMeasurementFlagTask : ProjectUpdateSubTask
    {
        /// <summary>
        /// Keys are dataset names as matched against CollectExistingDatasetNames; values are the
        /// flag field names in that dataset. The map is filled only in the constructor.
        /// </summary>
        private readonly Dictionary<string, List<string>> FieldsToUpdate = new Dictionary<string, List<string>>();

        /// <summary>
        /// Initializes a new instance of the <see cref="He7MoveMeasurementTypeToMeasurementFlagTask"/> class.
        /// </summary>
        public He7MoveMeasurementTypeToMeasurementFlagTask()
        {
            this.FieldsToUpdate["Schacht"] = new List<string> { "S_Deckelhoehe", "S_Sohlhoehe", "S_Gelaendehoehe" };
            this.FieldsToUpdate["Haltung"] = new List<string> { "S_Sohle_oben", "S_Sohle_unten" };
        }

        public override string TaskName
        {
            get
            {
                return Resources.ADAPT_MEASUREMENT_TYPE_TASK;
            }
        }

        protected override void DoPerform(IFogProjectWorkspaceName workspaceName)
        {
            IDictionary<string, IDataset> datasets = CollectExistingDatasetNames(workspaceName.Workspace);

            foreach (KeyValuePair<string, List<string>> m_sOhleFieldName in this.FieldsToUpdate)
            {
                // A missing Schacht or Haltung dataset raises FogValidationException, which
                // DoPerform does not catch.
                if (!datasets.TryGetValue(m_sOhleFieldName.Key, out IDataset dataset))
                {
                    throw new FogValidationException(string.Format(FOG.Common.Properties.Resources.CAN_T_FIND_DATASET_TEMPLATE, m_sOhleFieldName.Key));
                }

                ITable table = (ITable)dataset;
                foreach (string eachElement in m_sOhleFieldName.Value)
                {
                    int flagFieldIndex = table.FindField(eachElement);

                    // A flag field absent from the table is skipped, so a table lacking some or
                    // all of these fields is left as it is.
                    if (flagFieldIndex < 0)
                    {
                        continue;
                    }

                    // Only rows whose field is not 1 are fetched and set to 0. For example, flags
                    // 1, 2 and 0 end up as 1, 0 and 0.
                    string measurementQueryFilter = FogQueryConstructor.FieldIsNotEqual(eachElement, 1);
                    IQueryFilter filter = GdbUtils.CreateQueryFilter(string.Empty, measurementQueryFilter);

                    using (FOGCursor cursor = FOGCursor.MakeUpdateCursor(table, filter))
                    {
                        foreach (IRow row in cursor.Rows)
                        {
                            row.set_Value(flagFieldIndex, 0);
                            // UpdateCurrent writes the changed row back through the cursor; the
                            // set_Value change alone is not stored.
                            cursor.UpdateCurrent();
                        }
                    }
                }
            }
        }
    }
}
