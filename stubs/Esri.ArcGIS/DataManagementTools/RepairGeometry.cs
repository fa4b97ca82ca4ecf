// Stands in for the ArcObjects library ESRI.ArcGIS.DataManagementTools (RepairGeometry).
using System;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geoprocessing;
using ESRI.ArcGIS.Geoprocessor;

namespace ESRI.ArcGIS.DataManagementTools
{
    /// <summary>Repair Geometry: simplifies invalid shapes in place; with DELETE_NULL, drops features without one.</summary>
    public class RepairGeometry : GPToolBase
    {
        public object in_features { get; set; }
        public object delete_null { get; set; } = "DELETE_NULL";

        public override string ToolboxDirectory => "Data Management Tools";
        public override string ToolboxName => "Data Management Tools.tbx";
        public override string ToolName => "RepairGeometry";

        public override void Run(GPToolRun run)
        {
            var layer = GeoprocessingEngine.ResolveLayer(in_features);
            bool deleteNull = string.Equals(Convert.ToString(delete_null), "DELETE_NULL", StringComparison.OrdinalIgnoreCase);
            foreach (var feature in GeoprocessingEngine.Features(layer))
            {
                run.CheckCancel();
                string problem = CheckGeometry.ProblemOf(feature.Shape);
                // Only shapes that ProblemOf flags are changed, so duplicate vertices or short
                // segments, which the real tool also repairs, stay as they are.
                if (problem == null) continue;
                if (feature.Shape == null || feature.Shape.IsEmpty)
                {
                    if (deleteNull) feature.Delete();
                    continue;
                }
                var shape = feature.ShapeCopy;
                ((ITopologicalOperator)shape).Simplify();
                if (shape.IsEmpty && deleteNull)
                {
                    feature.Delete();
                    continue;
                }
                feature.Shape = shape;
                feature.Store();
            }
            run.Output(layer.FeatureClass);
        }
    }
}
