// Stands in for the ArcObjects library ESRI.ArcGIS.DataManagementTools (AddSpatialIndex).
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geoprocessing;
using ESRI.ArcGIS.Geoprocessor;

namespace ESRI.ArcGIS.DataManagementTools
{
    /// <summary>Add Spatial Index: turns the input's spatial index on with the grid sizes given.</summary>
    public class AddSpatialIndex : GPToolBase
    {
        public object in_features { get; set; }
        public object spatial_grid_1 { get; set; }
        public object spatial_grid_2 { get; set; }
        public object spatial_grid_3 { get; set; }

        public override string ToolboxDirectory => "Data Management Tools";
        public override string ToolboxName => "Data Management Tools.tbx";
        public override string ToolName => "AddSpatialIndex";

        public override void Run(GPToolRun run)
        {
            var featureClass = GeoprocessingEngine.ResolveLayer(in_features).FeatureClass;
            if (featureClass is ISpatialIndex index) index.AllowIndexing = true;
            var def = featureClass.Fields.get_Field(featureClass.FindField(featureClass.ShapeFieldName)).GeometryDef as IGeometryDefEdit;
            if (def != null)
            {
                object[] grids = { spatial_grid_1, spatial_grid_2, spatial_grid_3 };
                int count = 0;
                for (int i = 0; i < grids.Length; i++)
                {
                    double size = grids[i] == null ? 0 : System.Convert.ToDouble(grids[i], System.Globalization.CultureInfo.InvariantCulture);
                    // A missing size or one of zero or less is dropped, and the later sizes move
                    // down into its slot; the real tool calculates a grid size when it is given 0.
                    if (size > 0) def.set_GridSize(count++, size);
                }
                def.GridCount = count;
            }
            run.Output(featureClass);
        }
    }
}
