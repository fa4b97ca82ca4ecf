// Stands in for the ArcObjects library ESRI.ArcGIS.AnalysisTools (Union).
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geoprocessing;
using ESRI.ArcGIS.Geoprocessor;
using Nts=NetTopologySuite.Geometries;

namespace ESRI.ArcGIS.AnalysisTools
{
    /// <summary>
    /// Union: cuts the polygons of all inputs at each other's edges; each piece carries the FID_ and
    /// attributes of the feature of each input covering it (-1 where none does).
    /// </summary>
    public class Union : GPToolBase
    {
        public object in_features { get; set; }
        public object out_feature_class { get; set; }
        public object join_attributes { get; set; } = "ALL";
        /// <summary>
        /// Never read here, so vertices that lie within this distance of each other are not made to
        /// coincide before cutting, as ArcGIS does.
        /// </summary>
        public object cluster_tolerance { get; set; }
        /// <summary>
        /// Never read here: NO_GAPS still drops areas that polygons enclose but none covers,
        /// whereas ArcGIS writes a feature for each such area with every FID_ field set to -1.
        /// </summary>
        public object gaps { get; set; } = "GAPS";

        public override string ToolboxDirectory => "Analysis Tools";
        public override string ToolboxName => "Analysis Tools.tbx";
        public override string ToolName => "Union";

        public override void Run(GPToolRun run)
        {
            var layers = GeoprocessingEngine.Inputs(in_features).Select(GeoprocessingEngine.ResolveLayer).ToList();
            string join = Convert.ToString(join_attributes ?? "ALL").ToUpperInvariant();
            var fields = new List<IField>();
            var names = new List<string>();
            foreach (var layer in layers)
            {
                if (layer.FeatureClass.ShapeType != esriGeometryType.esriGeometryPolygon) throw new ArgumentException("Union takes polygons only.");
                string name = ((IDataset)layer.FeatureClass).Name;
                string unique = name;
                for (int n = 1; names.Contains(unique, StringComparer.OrdinalIgnoreCase); n++) unique = name + "_" + n;
                names.Add(unique);
                if (join != "NO_FID") fields.Add(new FieldClass { Name = "FID_" + unique, Type = esriFieldType.esriFieldTypeInteger });
                if (join != "ONLY_FID")
                    foreach (var field in GeoprocessingEngine.AttributeFields(layer.FeatureClass))
                        fields.Add(GeoprocessingEngine.CopyField(field, fields.Any(f => string.Equals(f.Name, field.Name, StringComparison.OrdinalIgnoreCase)) ? field.Name + "_" + (names.Count - 1) : field.Name));
            }
            var sr = ((IGeoDataset)layers[0].FeatureClass).SpatialReference;
            var output = GeoprocessingEngine.CreateFeatureClass(Convert.ToString(out_feature_class), run.Overwrite, fields, esriGeometryType.esriGeometryPolygon, sr);
            var inputs = layers.Select(GeoprocessingEngine.Features).ToList();
            var all = inputs.SelectMany(list => list).Where(f => f.Shape != null && !f.Shape.IsEmpty).ToList();
            var factory = new Nts.GeometryFactory();
            var boundaries = all.Select(f => ((PolygonClass)f.Shape).Boundary).Select(b => ((GeometryBase)b)).Select(g => NtsOf(g)).ToList();
            var noded = NetTopologySuite.Operation.Union.UnaryUnionOp.Union(boundaries);
            var polygonizer = new NetTopologySuite.Operation.Polygonize.Polygonizer();
            polygonizer.Add(noded);
            var insert = output.Insert(true);
            foreach (var face in polygonizer.GetPolygons())
            {
                run.CheckCancel();
                var probe = face.InteriorPoint;
                var probePoint = new PointClass();
                probePoint.PutCoords(probe.X, probe.Y);
                // Only the first feature of each input that contains the face's interior point is
                // taken, so features that overlap within one input yield one piece here rather
                // than the stacked pieces ArcGIS writes for them.
                var covering = inputs.Select(list => list.FirstOrDefault(f => f.Shape != null && ((IRelationalOperator)f.Shape).Contains(probePoint))).ToList();
                if (covering.All(f => f == null)) continue;
                var piece = (PolygonClass)NtsBridge.FromNts(face, sr, esriGeometryDimension.esriGeometry2Dimension);
                var buffer = output.CreateFeatureBuffer();
                buffer.Shape = piece;
                for (int i = 0; i < covering.Count; i++)
                {
                    if (join != "NO_FID") buffer.set_Value(buffer.Fields.FindField("FID_" + names[i]), covering[i]?.OID ?? -1);
                    if (join != "ONLY_FID" && covering[i] != null)
                    {
                        var source = covering[i];
                        for (int f = 0; f < source.Fields.FieldCount; f++)
                        {
                            var field = source.Fields.get_Field(f);
                            if (field.Type == esriFieldType.esriFieldTypeOID || field.Type == esriFieldType.esriFieldTypeGeometry) continue;
                            int index = i == 0 ? buffer.Fields.FindField(field.Name) : buffer.Fields.FindField(field.Name + "_" + i);
                            if (index < 0) index = buffer.Fields.FindField(field.Name);
                            if (index >= 0) buffer.set_Value(index, source.get_Value(f));
                        }
                    }
                }
                insert.InsertFeature(buffer);
            }
            run.Output(output);
        }

        private static Nts.Geometry NtsOf(GeometryBase geometry) => NtsBridge.ToNts(geometry);
    }
}
