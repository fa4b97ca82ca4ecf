namespace FOG.Project.HystemExtran7.FOG2DTools.ResultDiagrams.FloodingZoneResultViewing
{
    using System;
    using System.IO;
    using System.Collections.Generic;
    using ESRI.ArcGIS.Geodatabase;
    using Common;
    using Structure;
    using Interfaces;
    using Common.Controls;
    using Common.Utilities.Quick.Intersections;
    using Properties;
    using Project;
    using ShapefileProcessing;

    /// <summary>
    /// The flooding zone result viewing workflow.
    /// </summary>
    class FloodingZoneResultViewingWorkflow
    {
        /// <summary>
        /// Fog structure of project.
        /// </summary>
        private readonly IFogStructure m_structure;
        /// <summary>
        /// Application context.
        /// </summary>
        private readonly ApplicationContext m_appContext;

        /// <summary>
        /// Initializes a new instance of the <see cref="FloodingZoneResultViewingWorkflow"/> class.
        /// </summary>
        public FloodingZoneResultViewingWorkflow(IFogStructure structure)
        {
            m_structure = structure;
            m_appContext = new ApplicationContext(m_structure.Application);
        }

        /// <summary>
        /// Generates graphs showing the timestep vs flooding volume for every flooding zone inside a given result.
        /// </summary>
        /// <param name="floodingZoneName">The name of a single flooding zone. If null flooding volumes are calculaed for all flooding zones.</param>
        /// <param name="resultName">The selected result name. Cannot be null.</param>
        public void ShowResultsForFloodingZone(string floodingZoneName, string resultName)
        {
            if (resultName == null)
            {
                throw new FogValidationException(Properties.Resources.NO_RESULT_SELECTED);
            }

            string resultExtension = ".result";
            string resultDir = resultName + resultExtension;
            string result2DDir = Path.Combine(m_structure.Project.GetWorkspace2D(), resultDir);
            string resultDirGrid = Path.Combine(result2DDir, "Result2D.gdb");
            IWorkspace result2DWorkspace = GdbUtils.OpenWorkspaceFromFile(resultDirGrid, WorkspaceType.Gdb);
            IFeatureClass topoDecimatedFeatureClass = GdbUtils.OpenFeatureClassFromWorkspace(result2DWorkspace, "Topo_decimated");

            IFogElement floodingZonesElement = ((IFogDbContext<IFogElement>)m_structure)["FloodingZones"];

            using (var progressBar = new FOG.Common.ProgressBars.ArcMapProgressDialogProgressBar(m_appContext.Application.hWnd))
            {
                // Three progress shares: the intersection, the volume summation and the table
                // creation.
                progressBar.PrepareSimpleTaskSharing(3);

                // Intersect flooding zone feature class with result feature class and create intersection
                IFeatureClass intersectedFeatureClass;
                using (var progress = progressBar.CreateShareCoverer())
                {
                    progress.Message = Properties.Resources.INTERSECTING;
                    intersectedFeatureClass = new QuickIntersectionClassConstructor()
                    {
                        ContainerClass = floodingZonesElement.ESRIFeatureClass,
                        InnerClass = topoDecimatedFeatureClass,
                        ProgressBar = progress
                    }.CreateIntersection(GdbUtils.CreateQueryFilter(string.Empty,
                                                                    Common.ArcGisSystem.FogQueryConstructor
                                                                        .FieldEquals(floodingZonesElement,
                                                                                     "FloodingZoneID",
                                                                                     floodingZoneName)));
                }

                // Retrieve result start time and printinterval from Report_sim.txt or sol files
                DateTime simulationStart;
                double printInterval;
                GetSimulationStartAndPrintInterval(result2DDir, out simulationStart, out printInterval);

                IList<KeyValuePair<DateTime, double>> volumeTimeSeries = new List<KeyValuePair<DateTime, double>>();
                // Calculate volume by adding up volume of all fields for each timestep to produce volume time series
                int numberOfFields = NumberOfFieldsWithPrefix(intersectedFeatureClass, "WL_");
                using (var progress = progressBar.CreateShareCoverer())
                {
                    progress.Initialize(Properties.Resources.CALCULATING_VOLUMES, numberOfFields);
                    for (int i = 0; i < numberOfFields; i++)
                    {
                        string fieldName = "WL_" + i;
                        int fieldIndex = intersectedFeatureClass.Fields.FindField(fieldName);
                        double volumeInThisTimestep = SumVolumesForTimestep(intersectedFeatureClass, fieldIndex);
                        // Step i is placed at start plus i times the print interval in seconds;
                        // e.g. with a 300 s interval step 4 is 20 minutes after the start.
                        DateTime time = simulationStart.AddSeconds(i * printInterval);
                        volumeTimeSeries.Add(new KeyValuePair<DateTime, double>(time, volumeInThisTimestep));
                        progress.Step();
                    }
                }

                ITable timeSeriesTable;
                using (var progress = progressBar.CreateShareCoverer())
                {
                    timeSeriesTable = CreateVolumeTimeSeriesTable(volumeTimeSeries, "VolumeTimeSeries", "Time", "Volume", progress);
                }

                CreateGraph(timeSeriesTable, resultName, "Time", "Volume", floodingZoneName);
            }
        }

        /// <summary>
        /// Returns how many consecutive fields prefix0, prefix1, … exist; returns 0 when prefix0 is
        /// missing.
        /// </summary>
        private int NumberOfFieldsWithPrefix(IFeatureClass featureClass, string prefix)
        {
            int i = 0;
            while (true)
            {
                string fieldName = prefix + i;
                if (featureClass.Fields.FindField(fieldName) < 0)
                {
                    return i;
                }
                else
                {
                    i++;
                }
            }
        }

        /// <summary>
        /// Sums depth times area over all intersected cell pieces for one time step, giving a
        /// volume in cubic metres when depth and area are in metres; the whole class is re-read
        /// once per step.
        /// </summary>
        private double SumVolumesForTimestep(IFeatureClass intersectedFeatureClass, int fieldIndex)
        {
            double volumeInThisTimestep = 0;

            using (FOGCursor featureCursor = FOGCursor.MakeSearchCursor(intersectedFeatureClass, null, true))
            {
                foreach (IFeature row in featureCursor.Features)
                {
                    // The cast requires a non-null value in every WL_ field; a null depth throws
                    // here.
                    double waterLevel = (double)row.get_Value(fieldIndex);
                    double area = row.Shape.SafeCastShape<ESRI.ArcGIS.Geometry.IArea>().Area;
                    volumeInThisTimestep += waterLevel * area;
                }
            }

            return volumeInThisTimestep;
        }

        /// <summary>
        /// Gets the simulation start and print interval from Report_sim.txt or sol files.
        /// </summary>
        /// <param name="resultDirectory">The model2d.result directory path.</param>
        /// <param name="simulationStart">The simulation start.</param>
        /// <param name="printInterval">The print interval.</param>
        /// <exception cref="FogValidationException">Failed to load Simulation start and output interval from file </exception>
        private void GetSimulationStartAndPrintInterval(string resultDirectory, out DateTime simulationStart, out double printInterval)
        {
            ShapefileLoader loader = new ShapefileLoader(m_structure);
            // Start time and interval are required to place steps on the time axis, so a failed
            // read stops the whole workflow.
            if (!loader.GetReportStartAndPrintInterval(resultDirectory, out simulationStart, out printInterval))
            {
                throw new FogValidationException("Failed to load Simulation start and output interval from file " + resultDirectory);
            }
        }

        private ITable CreateVolumeTimeSeriesTable(IList<KeyValuePair<DateTime, double>> volumeTimeSeries, string tableName, string timeFieldName, string volumeFieldName, IFogProgressBar progressBar)
        {
            var scratch = GdbUtils.DefaultScratchWorkspace;

            // The scratch table is replaced on every run, so only the latest series is kept.
            GdbUtils.DeleteTableInWorkspaceIfExists(scratch, tableName);
            ITable table = GdbUtils.CreateTable(scratch, tableName, (IFields)null);
            IField timeStampField = GdbUtils.CreateField(timeFieldName, timeFieldName, esriFieldType.esriFieldTypeDate, 8, null, true);
            table.AddField(timeStampField);
            IField volumeField = GdbUtils.CreateField(volumeFieldName, volumeFieldName, esriFieldType.esriFieldTypeDouble, 8, null, true);
            table.AddField(volumeField);

            int timeFieldIndex = table.Fields.FindField(timeFieldName);
            int volumeFieldIndex = table.Fields.FindField(volumeFieldName);
            progressBar.Initialize(Resources.CREATING_TABLE, volumeTimeSeries.Count);
            using (FOGCursor cursor = FOGCursor.MakeInsertCursor(table))
            {
                IRowBuffer rowBuffer = GdbUtils.CreateRowBuffer(table);
                foreach (KeyValuePair<DateTime, double> tVPair in volumeTimeSeries)
                {
                    GdbUtils.SetRowValue(rowBuffer, timeFieldIndex, tVPair.Key);
                    GdbUtils.SetRowValue(rowBuffer, volumeFieldIndex, tVPair.Value);
                    cursor.InsertRow(rowBuffer);
                    progressBar.Step();
                }
            }
            return table;
        }

        /// <summary>
        /// Creates a graph instance with a given table, a chart title and axis titles.
        /// </summary>
        /// <param name="table">The table.</param>
        /// <param name="resultName">Name of the result.</param>
        /// <param name="timeFieldName">Name of timeStamp field.</param>
        /// <param name="valueFieldName">Name of value field.</param>
        /// <param name="floodingZoneName">Name of the flooding zone or null if a double plot of all zones should be created.</param>
        private void CreateGraph(ITable table, string resultName, string timeFieldName, string valueFieldName, string floodingZoneName)
        {
            string title = "FZ_" + floodingZoneName + "_" + resultName;
            string graphTitle = String.Format(Resources.FLOODING_ZONE_GRAPH_TITLE, Resources.VOLUME, floodingZoneName, resultName);
            string yAxisTitle = Resources.VOLUME + " [" + Common.Properties.Resources.UNIT_M3 + "]";
            GraphCreator graphCreator = new GraphCreator(m_structure);
            graphCreator.CreateTimeSeriesGraph(table, title, graphTitle, timeFieldName, valueFieldName, yAxisTitle);
        }
    }
}
