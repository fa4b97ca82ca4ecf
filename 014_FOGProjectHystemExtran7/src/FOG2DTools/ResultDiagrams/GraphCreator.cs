/*
 * Builds an ArcMap data graph of one or two vertical line series read from a table, shows it in
 * its own graph window and adds it to the application's document. CreateTimeSeriesGraph is the
 * single-series shortcut with time on the x axis. CreateGraph sets up the series, title and axes,
 * refreshes the graph from its source data, and only then opens the window and registers the
 * graph.
 */
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using ESRI.ArcGIS.CartoUI;
using ESRI.ArcGIS.ArcMapUI;
using FOG.Common;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.FOG2DTools.ResultDiagrams
{
    class GraphCreator
    {
        /// <summary>
        /// Supplies the running application, which the graph window is attached to and whose
        /// document receives each created graph.
        /// </summary>
        protected readonly IFogStructure m_structure;

        public GraphCreator(IFogStructure structure)
        {
            m_structure = structure;
        }

        public void CreateTimeSeriesGraph(ITable table, string dataGraphName, string dataGraphTitle, string timeFieldName, string valueFieldName, string yAxisTitle)
        {
            // Passing null as the second field keeps this to one series; the x axis gets the
            // localized time title and the time format.
            CreateGraph(table, dataGraphName, dataGraphTitle, timeFieldName, valueFieldName, null, Resources.TIME, yAxisTitle, true);
        }

        public void CreateGraph(ITable table,string dataGraphName,string dataGraphTitle,
            string xFieldName, string yFieldName,string yFieldName2, string xAxisTitle,
            string yAxisTitle, bool useTimeFormatOnXAxis = false)
        {
            IDataGraphBase dataGraph = new DataGraphTClass();
            var dataGraphT = (IDataGraphT) dataGraph;

            ISeriesProperties seriesProperties = dataGraphT.AddSeries("line:vertical");
            seriesProperties.SourceData = table;
            seriesProperties.InLegend = false;
            seriesProperties.SetField(0, xFieldName);
            seriesProperties.SetField(1, yFieldName);
            // With a second field, the first series gets a custom color value of 0 and a second
            // series is added over the same table and x field, so both lines share one x axis.
            if (yFieldName2 != null)
            {
                seriesProperties.CustomColor = 0;
            }

            if (yFieldName2 != null)
            {
                ISeriesProperties seriesProperties2 = dataGraphT.AddSeries("line:vertical");
                seriesProperties2.SourceData = table;
                seriesProperties2.InLegend = false;
                seriesProperties2.SetField(0, xFieldName);
                seriesProperties2.SetField(1, yFieldName2);
            }

            dataGraphT.Name = dataGraphName;
            dataGraphT.GeneralProperties.Title = dataGraphTitle;

            // The axis fetched with index 2 takes the x title and, for time series, the "hh:mm"
            // date format; index 0 takes the y title.
            IDataGraphTAxisProperties xAxisProperties =
                dataGraphT.get_AxisProperties(2);

            if (useTimeFormatOnXAxis)
            {
                xAxisProperties.DateTimeFormat = "hh:mm";
            }

            xAxisProperties.Title = xAxisTitle;
            IDataGraphTAxisProperties yAxisProperties =
                dataGraphT.get_AxisProperties(0);

            yAxisProperties.Title = yAxisTitle;
            
            // Update runs after every series and axis property is set and before the graph is
            // handed to the window.
            dataGraphT.Update(null);
            
            DataGraphWindowClass dataGraphWindow = new DataGraphWindowClass();
            dataGraphWindow.DataGraphBase = dataGraph;
            dataGraphWindow.Application = m_structure.Application;
            
            dataGraphWindow.Show(true);

            ((IDataGraphCollection) m_structure.Application.Document).AddDataGraph(dataGraph);
        }
    }
}
