// Stands in for the ArcObjects library ESRI.ArcGIS.DataManagementTools (RemoveSpatialIndex).
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geoprocessing;
using ESRI.ArcGIS.Geoprocessor;

namespace ESRI.ArcGIS.DataManagementTools
{
    /// <summary>Remove Spatial Index: turns the input's spatial index off.</summary>
    public class RemoveSpatialIndex : GPToolBase
    {
        public object in_features { get; set; }

        public override string ToolboxDirectory => "Data Management Tools";
        public override string ToolboxName => "Data Management Tools.tbx";
        public override string ToolName => "RemoveSpatialIndex";

        public override void Run(GPToolRun run)
        {
            var featureClass = GeoprocessingEngine.ResolveLayer(in_features).FeatureClass;
            if (featureClass is ISpatialIndex index) index.AllowIndexing = false;
            run.Output(featureClass);
        }
    }
}
