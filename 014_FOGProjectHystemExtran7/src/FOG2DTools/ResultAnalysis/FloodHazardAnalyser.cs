/*
 * Builds a flood hazard map for a building layer from a stored 2D simulation result. The public
 * CreateFloodThreatMap takes the result name, building layer, output workspace and output name
 * from a dialog. The private overload then opens the result's "Topo_decimated" feature class and
 * copies only cells with WLevelMax >= 0.1 into the output workspace. It spatially joins those
 * cells to the buildings, passing WLevelMax as the field to search. WriteClasses adds an integer
 * hazard class derived from that level, and the joined class is loaded into the map; if the dialog
 * gives no workspace or name, a scratch workspace and a generated name are used.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Common.ProgressBars;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.FOG2DTools.ShapefileProcessing;
using FOG.Project.HystemExtran7.Project;
using FOG.Project.HystemExtran7.Properties;
using ApplicationContext = FOG.Common.ApplicationContext;

namespace FOG.Project.HystemExtran7.FOG2DTools.ResultAnalysis
{
  public class FloodHazardAnalyser
  {
    private const string waterLevelFieldName = "WLevelMax";
    private const string gefahrenKlasseFieldName = "Gefahrenklasse";
    private readonly IFogStructure m_structure;
    private readonly ApplicationContext m_applicationContext;

    public FloodHazardAnalyser(IFogStructure structure)
    {
      m_structure = structure;
      m_applicationContext = new ApplicationContext(structure.Application);
    }

    public void CreateFloodThreatMap()
    {
      string resultName;
      IFeatureLayer buildingLayer;
      IWorkspace resultWorkspace;
      string outputName;
      // The dialog values are copied into locals before the form is disposed; cancelling the
      // dialog returns without any processing.
      using (var frmFloodHazardAnalyser = new FrmFloodHazardAnalyser(m_structure))
      {
        if (frmFloodHazardAnalyser.ShowDialog(m_applicationContext.ApplicationWnd) != DialogResult.OK)
          return;

        resultName = frmFloodHazardAnalyser.Result2DName;
        buildingLayer = frmFloodHazardAnalyser.BuildingLayer;
        resultWorkspace = frmFloodHazardAnalyser.ResultWorkspace;
        outputName = frmFloodHazardAnalyser.ResultName;
      }

      // The previous cursor is restored in the finally block, so it comes back even when
      // validation throws.
      Cursor resultCursor = Cursor.Current;
      Cursor.Current = Cursors.WaitCursor;

      try
      {
        CreateFloodThreatMap(resultName, buildingLayer, resultWorkspace, outputName);
      }
      finally
      {
        Cursor.Current = resultCursor;
      }
    }

    private void CreateFloodThreatMap(string resultName, IFeatureLayer buildingLayer, IWorkspace outputWorkspace, string outputName)
    {
      if (string.IsNullOrEmpty(resultName) || buildingLayer == null)
      {
        throw new FogValidationException("Not enough information to create flood hazard map");
      }
      // An empty name passes this check because All is true on an empty sequence, and it is
      // replaced by a generated name further down.
      if (!NameIsValid(outputName))
      {
        throw new FogValidationException("The output name must only contain alphanumeric characters and underscores");
      }

      // The result geodatabase path is <2D workspace>/<resultName>.result/Result2D.gdb.
      string resultFolderName = resultName + ".result";
      var projectResultsFolder = m_structure.Project.GetWorkspace2D();
      var result2DWorkspaceFolder = Path.Combine(projectResultsFolder, resultFolderName, "Result2D.gdb");
      var resultWorkspace = GdbUtils.OpenWorkspaceFromFile(result2DWorkspaceFolder, WorkspaceType.FileGeodatabase);
      var resultFeatureClass = GdbUtils.OpenFeatureClassFromWorkspace(resultWorkspace, "Topo_decimated");

      IFeatureClass floodHazardFeatureClass;
      // With no workspace chosen, a new scratch workspace is created from a file scratch provider
      // and used as the output.
      if (outputWorkspace == null)
      {
        using (ScratchWorkspaceProvider scratchWorkspaceProvider = new FileScratchWorkspaceProvider())
        {
          outputWorkspace = (IWorkspace)scratchWorkspaceProvider.CreateWorkspace();
        }
      }

      if (string.IsNullOrEmpty(outputName))
      {
        outputName = GetValidOutputName(outputWorkspace, buildingLayer.Name);
      }

      // If the user declines to overwrite, the method returns before any copy, join or field is
      // written.
      if (GdbUtils.DatasetExists(outputWorkspace, outputName))
      {
        if (CommonUtils.ShowYesNoQuestion(m_applicationContext.ApplicationWnd, Resources.QUESTION_DATASET_EXISTS_OVERWRITE) != DialogResult.Yes)
          return;
      }

      floodHazardFeatureClass = GetFloodHazardFeatureClass(buildingLayer.FeatureClass, resultFeatureClass, outputWorkspace, outputName);
      WriteClasses(floodHazardFeatureClass);

      ShapefileLoader shapefileLoader = new ShapefileLoader(m_structure);
      shapefileLoader.LoadFloodHazardMap(floodHazardFeatureClass, gefahrenKlasseFieldName, Resources.HAZARD + " " + buildingLayer.Name);
    }

    private bool NameIsValid(string name)
    {
      return name.All(c => char.IsLetterOrDigit(c) || c == '_');
    }

    /// <summary>
    /// Tries "&lt;name&gt;_flood_0", "&lt;name&gt;_flood_1" and so on until no feature class with
    /// that name opens. For example, if "Houses_flood_0" exists but "Houses_flood_1" does not, the
    /// result is "Houses_flood_1".
    /// </summary>
    private string GetValidOutputName(IWorkspace outputWorkspace, string buildingLayerName)
    {
      string outputName;
      int i = 0;
      do
      {
        outputName = string.Format("{0}_flood_{1}", buildingLayerName, i);
        ++i;
      }
      while (GdbUtils.OpenFeatureClassFromWorkspace(outputWorkspace, outputName) != null);
      return outputName;
    }

    private IFeatureClass GetFloodHazardFeatureClass(IFeatureClass buildingFeatureClass, IFeatureClass resultFeatureClass, IWorkspace outputWorkspace, string outputName)
    {
      var gp = new FogGeoprocessor();
      IFeatureClass floodHazardFeatureClass;

      // The weights 10 and 1 give the filtered copy about 10/11 of the progress bar and the
      // spatial join the remaining 1/11.
      using (IFogProgressBar mainProgressBar = new ArcMapProgressDialogProgressBar(m_applicationContext.ApplicationWnd.Handle.ToInt32()))
      {
        mainProgressBar.PrepareWeightedTaskSharing(new[] { 10, 1 });
        IFeatureClass filteredResult = null;
        using (var progressBar = mainProgressBar.CreateShareCoverer())
        {
          progressBar.Initialize(Resources.CREATE_FLOOD_RISK_MAP, 100);
          // The temporary copy gets a free name of the form "result_flood_N", so it does not clash
          // with existing classes in the output workspace.
          string resultName = GetValidOutputName(outputWorkspace, "result");
          // Only cells with a maximum water level of at least 0.1 take part in the join.
          filteredResult = gp.CopyFeatureClass(resultFeatureClass, outputWorkspace, resultName, progressBar,"WLevelMax >= 0.1");
        }

        using (var progressBar = mainProgressBar.CreateShareCoverer())
        {
          progressBar.Initialize(Resources.CREATE_FLOOD_RISK_MAP, 100);
          floodHazardFeatureClass = gp.SpatialJoinFeatureClassesSearchingMaximum(buildingFeatureClass, filteredResult, 1, waterLevelFieldName, outputWorkspace, outputName, progressBar);
        }
      }

      return floodHazardFeatureClass;
    }

    /// <summary>
    /// Adds the integer class field and fills it from the joined water level. Levels above 0.1, 0.3
    /// and 0.5 give classes 2, 3 and 4; everything else gives class 1. For example, 0.35 gives 3,
    /// exactly 0.3 gives 2, and a null level is treated as 0 and gives 1.
    /// </summary>
    private void WriteClasses(IFeatureClass floodHazardFeatureClass)
    {
      GdbUtils.CreateAndAddField((ITable)floodHazardFeatureClass, gefahrenKlasseFieldName, gefahrenKlasseFieldName, esriFieldType.esriFieldTypeInteger, 8, 1, true);
      var gefahrenKlasseFieldIdx = floodHazardFeatureClass.FindField(gefahrenKlasseFieldName);
      var waterLevelFieldIdx = floodHazardFeatureClass.FindField(waterLevelFieldName);

      using (var dataCursor = FOGCursor.MakeUpdateCursor(floodHazardFeatureClass, null))
      {
        foreach (IRow row in dataCursor.Rows)
        {
          var waterLevel = (double?)GdbUtils.GetRowValue(row, waterLevelFieldIdx) ?? 0;
          var gefahrenKlasse = 1;
          if (waterLevel > 0.1) gefahrenKlasse = 2;
          if (waterLevel > 0.3) gefahrenKlasse = 3;
          if (waterLevel > 0.5) gefahrenKlasse = 4;
          GdbUtils.SetRowValue(row, gefahrenKlasseFieldIdx, gefahrenKlasse);
          // Writes the changed row back through the update cursor; without this call the class
          // value would not be stored.
          dataCursor.UpdateCurrent();
        }
      }
    }
  }
}
