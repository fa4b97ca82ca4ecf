// Stands in for the ArcObjects library ESRI.ArcGIS.DataManagementTools (MakeFeatureLayer).
using System;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geoprocessing;
using ESRI.ArcGIS.Geoprocessor;

namespace ESRI.ArcGIS.DataManagementTools
{
    /// <summary>Make Feature Layer: an internal layer over the input, under out_layer, restricted by where_clause.</summary>
    public class MakeFeatureLayer : GPToolBase
    {
        public object in_features { get; set; }
        public object out_layer { get; set; }
        public object where_clause { get; set; }

        public override string ToolboxDirectory => "Data Management Tools";
        public override string ToolboxName => "Data Management Tools.tbx";
        public override string ToolName => "MakeFeatureLayer";

        public override void Run(GPToolRun run)
        {
            var source = GeoprocessingEngine.ResolveLayer(in_features);
            string where = Convert.ToString(where_clause);
            string existing = (source as IFeatureLayerDefinition)?.DefinitionExpression;
            var layer = new FeatureLayerClass { FeatureClass = source.FeatureClass, Name = Convert.ToString(out_layer) };
            if (!string.IsNullOrEmpty(existing) && !string.IsNullOrEmpty(where)) layer.DefinitionExpression = "(" + existing + ") AND (" + where + ")";
            else layer.DefinitionExpression = !string.IsNullOrEmpty(where) ? where : existing ?? string.Empty;
            GeoprocessingEngine.AddLayer(layer.Name, layer);
            run.Output(layer);
        }
    }
}
