/*
 * Builds a feature class of width-based minimum bounding rectangles around the features of
 * InputFeatureClass that pass a query filter. The caller sets InputFeatureClass, and optionally
 * ProgressBar and FieldNamesForGrouping, before calling CreateBoundingGeometryFeatureClass. The
 * filtered features reach the geoprocessor as an internal layer. The MinimumBoundingGeometry tool
 * writes its output into a new scratch workspace, and the result is reopened from that path.
 * GetFieldList turns the grouping names into the tool's group field string.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

using ESRI.ArcGIS.DataManagementTools;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geoprocessing;

using FOG.Common.Utilities.Quick.Geoprocessing;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;

namespace FOG.Common.Utilities.Quick.MinimumBoundingGeometry
{
  public class MinimumRetangleByWidthBoundaryConstructor
  {
    protected const string RESULT_FEATURE_CLASS_NAME = "MinimumBounds";

    public IFogProgressBar ProgressBar { get; set; }
    public IFeatureClass InputFeatureClass { get; set; }

    public IEnumerable<string> FieldNamesForGrouping { get; set; }

    public IFeatureClass CreateBoundingGeometryFeatureClass(IQueryFilter filter)
    {
      IWorkspace tempWorkspace =  WorkspaceFactoryContext.Default.GetOrCreateScratchWorkspaceFactory().CreateNewScratchWorkspace();

      using (MainThreadGeoprocessor geoprocessor = new  MainThreadGeoprocessor())
      {
        const string INTERNAL_LAYER_NAME = "source_layer";

        QuickHelper.ConvertToInternalFeatureLayer(geoprocessor, InputFeatureClass, INTERNAL_LAYER_NAME, filter);
        // The output name is the constant prefix plus the input dataset name, so an input named
        // Parcels gives MinimumBoundsParcels inside the scratch workspace folder.
        string newFCPath = Path.Combine(tempWorkspace.PathName, RESULT_FEATURE_CLASS_NAME + ((IDataset)InputFeatureClass).Name);

        string fieldList = GetFieldList();

        // With no grouping fields, every feature goes into one rectangle ("ALL"). Otherwise "LIST"
        // makes one rectangle for each distinct combination of the listed field values.
        var mbgTool = new ESRI.ArcGIS.DataManagementTools.MinimumBoundingGeometry
        {
          in_features = INTERNAL_LAYER_NAME,
          out_feature_class = newFCPath,
          geometry_type = "RECTANGLE_BY_WIDTH",
          group_option = !string.IsNullOrEmpty(fieldList) ? "LIST" : "ALL",
          group_field = fieldList
        };

        geoprocessor.Execute(mbgTool, ProgressBar);

        GPUtilitiesClass gpUtils = new GPUtilitiesClass();
        // The temporary layer is dropped once the tool has run; the output remains at newFCPath.
        gpUtils.RemoveInternalLayer(INTERNAL_LAYER_NAME);

        return (IFeatureClass)gpUtils.OpenFromString(newFCPath);
      }
    }


    /// <summary>
    /// Joins the names with " ; ", so {"A","B"} gives "A ; B". A null or empty collection yields an
    /// empty string, which selects ALL grouping.
    /// </summary>
    private string GetFieldList() 
    {
      if (FieldNamesForGrouping == null || !FieldNamesForGrouping.Any())
      {
        return string.Empty;
      }

      string fldList = string.Empty;
      int j = 0;
      foreach (var fldName in FieldNamesForGrouping)
      {
        // j counts the names already appended, so a separator goes only between names and never
        // before the first.
        if (j != 0) { fldList += " ; "; }
        j++;
        fldList += fldName;
      }

      return fldList;
    }
  }
}
