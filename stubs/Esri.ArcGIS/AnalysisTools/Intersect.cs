// Stands in for the ArcObjects library ESRI.ArcGIS.AnalysisTools (Intersect).
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geoprocessing;
using ESRI.ArcGIS.Geoprocessor;

namespace ESRI.ArcGIS.AnalysisTools
{
    /// <summary>
    /// Intersect: the pieces where features of all inputs overlap, with the attributes of each
    /// (join_attributes ALL, NO_FID or ONLY_FID) and the FID_ of each input.
    /// </summary>
    public class Intersect : GPToolBase
    {
        public object in_features { get; set; }
        public object out_feature_class { get; set; }
        public object join_attributes { get; set; } = "ALL";
        /// <summary>
        /// Never read here, so coordinates that lie within this distance of each other are not made
        /// to coincide before intersecting, as ArcGIS does.
        /// </summary>
        public object cluster_tolerance { get; set; }
        public object output_type { get; set; } = "INPUT";

        public override string ToolboxDirectory => "Analysis Tools";
        public override string ToolboxName => "Analysis Tools.tbx";
        public override string ToolName => "Intersect";

        public override void Run(GPToolRun run)
        {
            var layers = GeoprocessingEngine.Inputs(in_features).Select(GeoprocessingEngine.ResolveLayer).ToList();
            if (layers.Count < 1) throw new ArgumentException("Intersect needs input features.");
            string join = Convert.ToString(join_attributes ?? "ALL").ToUpperInvariant();
            var dimension = OutputDimension(layers);
            var shapeType = dimension == esriGeometryDimension.esriGeometry0Dimension ? esriGeometryType.esriGeometryMultipoint
                : dimension == esriGeometryDimension.esriGeometry1Dimension ? esriGeometryType.esriGeometryPolyline : esriGeometryType.esriGeometryPolygon;
            var fields = new List<IField>();
            var names = new List<string>();
            foreach (var layer in layers)
            {
                string name = ((IDataset)layer.FeatureClass).Name;
                string unique = name;
                for (int n = 1; names.Contains(unique, StringComparer.OrdinalIgnoreCase); n++) unique = name + "_" + n;
                names.Add(unique);
                if (join != "NO_FID") fields.Add(new FieldClass { Name = "FID_" + unique, Type = esriFieldType.esriFieldTypeInteger });
                if (join != "ONLY_FID")
                    foreach (var field in GeoprocessingEngine.AttributeFields(layer.FeatureClass))
                        if (!fields.Any(f => string.Equals(f.Name, field.Name, StringComparison.OrdinalIgnoreCase))) fields.Add(GeoprocessingEngine.CopyField(field, field.Name));
                        else fields.Add(GeoprocessingEngine.CopyField(field, field.Name + "_" + (names.Count - 1)));
            }
            var sr = ((IGeoDataset)layers[0].FeatureClass).SpatialReference;
            var output = GeoprocessingEngine.CreateFeatureClass(Convert.ToString(out_feature_class), run.Overwrite, fields, shapeType, sr);
            var featureLists = layers.Select(GeoprocessingEngine.Features).ToList();
            var combinations = new List<List<IFeature>> { new List<IFeature>() };
            foreach (var list in featureLists)
                combinations = combinations.SelectMany(c => list.Select(f => c.Concat(new[] { f }).ToList())).ToList();
            var insert = output.Insert(true);
            foreach (var combination in combinations)
            {
                run.CheckCancel();
                IGeometry piece = combination[0].ShapeCopy;
                for (int i = 1; i < combination.Count && piece != null && !piece.IsEmpty; i++)
                    piece = ((ITopologicalOperator)piece).Intersect(combination[i].Shape, dimension);
                // With a single input, each feature is intersected only with itself, so every
                // non-empty feature is copied out; ArcGIS instead outputs only the areas where
                // features of that one input overlap one another.
                if (combination.Count == 1) piece = ((ITopologicalOperator)piece).Intersect(piece, dimension);
                if (piece == null || piece.IsEmpty) continue;
                var buffer = output.CreateFeatureBuffer();
                buffer.Shape = piece;
                for (int i = 0; i < combination.Count; i++)
                {
                    if (join != "NO_FID") buffer.set_Value(buffer.Fields.FindField("FID_" + names[i]), combination[i].OID);
                    if (join != "ONLY_FID") CopyAttributes(combination[i], buffer, i + 1);
                }
                insert.InsertFeature(buffer);
            }
            run.Output(output);
        }

        private esriGeometryDimension OutputDimension(List<ESRI.ArcGIS.Carto.IFeatureLayer> layers)
        {
            string type = Convert.ToString(output_type ?? "INPUT").ToUpperInvariant();
            if (type == "POINT") return esriGeometryDimension.esriGeometry0Dimension;
            if (type == "LINE") return esriGeometryDimension.esriGeometry1Dimension;
            int lowest = layers.Min(l => l.FeatureClass.ShapeType == esriGeometryType.esriGeometryPolygon ? 2 : l.FeatureClass.ShapeType == esriGeometryType.esriGeometryPolyline ? 1 : 0);
            return lowest == 2 ? esriGeometryDimension.esriGeometry2Dimension : lowest == 1 ? esriGeometryDimension.esriGeometry1Dimension : esriGeometryDimension.esriGeometry0Dimension;
        }

        private static void CopyAttributes(IFeature source, IFeatureBuffer target, int inputNumber)
        {
            for (int i = 0; i < source.Fields.FieldCount; i++)
            {
                var field = source.Fields.get_Field(i);
                if (field.Type == esriFieldType.esriFieldTypeOID || field.Type == esriFieldType.esriFieldTypeGeometry) continue;
                int index = inputNumber == 1 ? target.Fields.FindField(field.Name) : target.Fields.FindField(field.Name + "_" + (inputNumber - 1));
                if (index < 0) index = target.Fields.FindField(field.Name);
                if (index >= 0) target.set_Value(index, source.get_Value(i));
            }
        }
    }
}
