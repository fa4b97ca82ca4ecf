// Stands in for the ArcObjects library ESRI.ArcGIS.DataManagementTools (CheckGeometry).
using System;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geoprocessing;
using ESRI.ArcGIS.Geoprocessor;

namespace ESRI.ArcGIS.DataManagementTools
{
    /// <summary>Check Geometry: a table with one row (CLASS, FEATURE_ID, PROBLEM) per feature whose shape is null, empty or invalid.</summary>
    public class CheckGeometry : GPToolBase
    {
        public object in_features { get; set; }
        public object out_table { get; set; }

        public override string ToolboxDirectory => "Data Management Tools";
        public override string ToolboxName => "Data Management Tools.tbx";
        public override string ToolName => "CheckGeometry";

        public override void Run(GPToolRun run)
        {
            var fields = new FieldsClass();
            fields.AddField(new FieldClass { Name = "OBJECTID", Type = esriFieldType.esriFieldTypeOID, IsNullable = false });
            fields.AddField(new FieldClass { Name = "CLASS", Type = esriFieldType.esriFieldTypeString, Length = 160 });
            fields.AddField(new FieldClass { Name = "FEATURE_ID", Type = esriFieldType.esriFieldTypeInteger });
            fields.AddField(new FieldClass { Name = "PROBLEM", Type = esriFieldType.esriFieldTypeString, Length = 50 });
            var workspace = GeoprocessingEngine.OutputWorkspace(Convert.ToString(out_table), run.Overwrite, out string name);
            var table = workspace.CreateTable(name, fields, null, null, null);
            foreach (object input in GeoprocessingEngine.Inputs(in_features))
            {
                var layer = GeoprocessingEngine.ResolveLayer(input);
                string className = ((IDataset)layer.FeatureClass).Name;
                foreach (var feature in GeoprocessingEngine.Features(layer))
                {
                    run.CheckCancel();
                    string problem = ProblemOf(feature.Shape);
                    if (problem == null) continue;
                    var row = table.CreateRow();
                    row.set_Value(table.FindField("CLASS"), className);
                    row.set_Value(table.FindField("FEATURE_ID"), feature.OID);
                    row.set_Value(table.FindField("PROBLEM"), problem);
                    row.Store();
                }
            }
            run.Output(table);
        }

        internal static string ProblemOf(IGeometry shape)
        {
            if (shape == null) return "null geometry";
            if (shape.IsEmpty) return "empty geometry";
            var nts = NtsBridge.ToNts(shape);
            // Any shape that NTS finds invalid is reported as self intersections, whatever the
            // cause; the real tool names problems such as short segments or duplicate vertices
            // separately.
            if (!nts.IsValid) return "self intersections";
            if (shape is IPolygon polygon && polygon.ExteriorRingCount == 0) return "incorrect ring ordering";
            return null;
        }
    }
}
