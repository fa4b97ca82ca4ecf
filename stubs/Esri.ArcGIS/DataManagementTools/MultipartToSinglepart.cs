// Stands in for the ArcObjects library ESRI.ArcGIS.DataManagementTools (MultipartToSinglepart).
using System;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geoprocessing;
using ESRI.ArcGIS.Geoprocessor;

namespace ESRI.ArcGIS.DataManagementTools
{
    /// <summary>Multipart To Singlepart: one feature per part of each input feature, with ORIG_FID and the attributes.</summary>
    public class MultipartToSinglepart : GPToolBase
    {
        public object in_features { get; set; }
        public object out_feature_class { get; set; }

        public override string ToolboxDirectory => "Data Management Tools";
        public override string ToolboxName => "Data Management Tools.tbx";
        public override string ToolName => "MultipartToSinglepart";

        public override void Run(GPToolRun run)
        {
            var layer = GeoprocessingEngine.ResolveLayer(in_features);
            var source = layer.FeatureClass;
            var fields = GeoprocessingEngine.AttributeFields(source).Select(f => GeoprocessingEngine.CopyField(f, f.Name)).ToList();
            fields.Add(new FieldClass { Name = "ORIG_FID", Type = esriFieldType.esriFieldTypeInteger });
            var output = GeoprocessingEngine.CreateFeatureClass(Convert.ToString(out_feature_class), run.Overwrite, fields, source.ShapeType, ((IGeoDataset)source).SpatialReference);
            var insert = output.Insert(true);
            foreach (var feature in GeoprocessingEngine.Features(layer))
            {
                run.CheckCancel();
                var shape = feature.Shape;
                if (shape == null || shape.IsEmpty) continue;
                var nts = NtsBridge.ToNts(shape);
                for (int i = 0; i < nts.NumGeometries; i++)
                {
                    var buffer = output.CreateFeatureBuffer();
                    buffer.Shape = NtsBridge.FromNts(nts.GetGeometryN(i), shape.SpatialReference, shape.Dimension);
                    GeoprocessingEngine.CopyAttributes(feature, buffer);
                    buffer.set_Value(buffer.Fields.FindField("ORIG_FID"), feature.OID);
                    insert.InsertFeature(buffer);
                }
            }
            run.Output(output);
        }
    }
}
