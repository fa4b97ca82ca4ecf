/*
 * Shows a time-series graph for one control section of a 2D simulation result.
 * ShowResultForControlSection opens the result's Result2D.gdb and the table "CS_<section name>",
 * raising a validation error if no result is given or the table is missing.
 * CreateControlSectionGraph then picks either runoff or runoff volume, builds the graph name,
 * title and axis label, and passes the table to GraphCreator.
 */
using System.IO;
using System.Windows.Forms;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Project;
using FOG.Project.HystemExtran7.Properties;
using ApplicationContext = FOG.Common.ApplicationContext;

namespace FOG.Project.HystemExtran7.FOG2DTools.ResultDiagrams.ControlSectionResultViewing
{
  internal class ControlSectionResultViewingWorkflow
  {
    private readonly IFogStructure m_structure;
    private readonly ApplicationContext m_appContext;

    public ControlSectionResultViewingWorkflow(IFogStructure structure)
    {
      m_structure = structure;
      m_appContext = new ApplicationContext(m_structure.Application);
    }

    public void ShowResultForControlSection(string controlSectionName, string resultName, bool showRunoffVolume)
    {
      // Only null is rejected here; any other name goes into the path <2D
      // workspace>/<resultName>.result/Result2D.gdb.
      if (resultName == null) throw new FogValidationException(Resources.NO_RESULT_SELECTED);

      string resultFolderName = resultName + ".result";
      var resultWorkspace = GdbUtils.OpenWorkspaceFromFile(Path.Combine(Path.Combine(m_structure.Project.GetWorkspace2D(), resultFolderName), "Result2D.gdb"), WorkspaceType.FileGeodatabase);

      string datasetName = "CS_" + controlSectionName;
      var resultDataset = GdbUtils.OpenDatasetFromWorkspaceAsTable(resultWorkspace, datasetName);
      if (resultDataset == null) throw new FogValidationException(string.Format(Resources.CANNOT_NOT_FIND_CONTROL_SECTION_RESULTS_TEMPLATE, controlSectionName, resultName));

      CreateControlSectionGraph(resultDataset, resultName, controlSectionName, showRunoffVolume);
    }

    private void CreateControlSectionGraph(ITable table, string resultName, string controlSectionName, bool showRunoffVolume)
    {
      string quantityName = showRunoffVolume ? Resources.RUNOFF_VOLUME : Resources.RUNOFF;
      // For example, section "A", result "R1" and volume selected give "CS_A_R1_V"; runoff gives
      // "CS_A_R1_Q".
      string graphName = "CS_" + controlSectionName + "_" + resultName + (showRunoffVolume ? "_V" : "_Q");
      string graphTitle = string.Format(Resources.CONTROL_SECTION_GRAPH_TITLE, quantityName, controlSectionName, resultName);
      // Selects the column plotted against "Time": "Vol" in cubic metres or "Runoff" in cubic
      // metres per second.
      string timeField = showRunoffVolume ? "Vol" : "Runoff";
      string yAxisTitle = showRunoffVolume ? Resources.RUNOFF_VOLUME + " [" + FOG.Common.Properties.Resources.UNIT_M3 + "]" : Resources.RUNOFF + " [" + FOG.Common.Properties.Resources.UNIT_CBM_S + "]";

      var graphCreator = new GraphCreator(m_structure);
      graphCreator.CreateTimeSeriesGraph(table, graphName, graphTitle, "Time", timeField, yAxisTitle);
    }
  }
}
