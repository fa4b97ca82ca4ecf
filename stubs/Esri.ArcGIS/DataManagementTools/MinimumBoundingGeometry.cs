// Stands in for the ArcObjects library ESRI.ArcGIS.DataManagementTools (MinimumBoundingGeometry).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geoprocessing;
using ESRI.ArcGIS.Geoprocessor;

namespace ESRI.ArcGIS.DataManagementTools
{
    /// <summary>
    /// Minimum Bounding Geometry: one polygon per feature (NONE), for all (ALL) or per value of the
    /// group fields (LIST): envelope, convex hull, circle, or the rectangle of least area or width.
    /// </summary>
    public class MinimumBoundingGeometry : GPToolBase
    {
        public object in_features { get; set; }
        public object out_feature_class { get; set; }
        public object geometry_type { get; set; } = "RECTANGLE_BY_AREA";
        public object group_option { get; set; } = "NONE";
        public object group_field { get; set; }
        /// <summary>
        /// Never read, so the output has no MBG_Width or MBG_Length fields, which the real tool
        /// adds when this is MBG_FIELDS.
        /// </summary>
        public object mbg_fields_option { get; set; }

        public override string ToolboxDirectory => "Data Management Tools";
        public override string ToolboxName => "Data Management Tools.tbx";
        public override string ToolName => "MinimumBoundingGeometry";

        public override void Run(GPToolRun run)
        {
            var layer = GeoprocessingEngine.ResolveLayer(in_features);
            string option = Convert.ToString(group_option ?? "NONE").ToUpperInvariant();
            var groupFields = Convert.ToString(group_field ?? string.Empty).Split(';').Select(f => f.Trim()).Where(f => f.Length > 0).ToList();
            var fields = new List<IField>();
            if (option == "LIST")
                foreach (var name in groupFields)
                    fields.Add(GeoprocessingEngine.CopyField(layer.FeatureClass.Fields.get_Field(layer.FeatureClass.FindField(name)), name));
            else if (option == "NONE")
                fields.Add(new FieldClass { Name = "ORIG_FID", Type = esriFieldType.esriFieldTypeInteger });
            var sr = ((IGeoDataset)layer.FeatureClass).SpatialReference;
            var output = GeoprocessingEngine.CreateFeatureClass(Convert.ToString(out_feature_class), run.Overwrite, fields, esriGeometryType.esriGeometryPolygon, sr);
            var features = GeoprocessingEngine.Features(layer).Where(f => f.Shape != null && !f.Shape.IsEmpty).ToList();
            IEnumerable<IGrouping<string, IFeature>> groups;
            if (option == "ALL") groups = features.GroupBy(f => string.Empty);
            else if (option == "LIST") groups = features.GroupBy(f => string.Join("\u0001", groupFields.Select(g => Convert.ToString(f.get_Value(f.Fields.FindField(g)), CultureInfo.InvariantCulture))));
            else groups = features.GroupBy(f => f.OID.ToString(CultureInfo.InvariantCulture));
            var insert = output.Insert(true);
            foreach (var group in groups)
            {
                run.CheckCancel();
                var nts = NtsBridge.Factory.BuildGeometry(group.Select(f => NtsBridge.ToNts(f.Shape)).ToList());
                NetTopologySuite.Geometries.Geometry bounding;
                switch (Convert.ToString(geometry_type).ToUpperInvariant())
                {
                    case "ENVELOPE": bounding = nts.Envelope; break;
                    case "CONVEX_HULL": bounding = nts.ConvexHull(); break;
                    case "CIRCLE": bounding = new NetTopologySuite.Algorithm.MinimumBoundingCircle(nts).GetCircle(); break;
                    case "RECTANGLE_BY_WIDTH": bounding = NetTopologySuite.Algorithm.MinimumDiameter.GetMinimumRectangle(nts); break;
                    default: bounding = NetTopologySuite.Algorithm.MinimumAreaRectangle.GetMinimumRectangle(nts); break;
                }
                var shape = NtsBridge.FromNts(bounding, sr, esriGeometryDimension.esriGeometry2Dimension);
                if (shape.IsEmpty) continue;
                var buffer = output.CreateFeatureBuffer();
                buffer.Shape = shape;
                var first = group.First();
                if (option == "LIST")
                    foreach (var name in groupFields) buffer.set_Value(buffer.Fields.FindField(name), first.get_Value(first.Fields.FindField(name)));
                else if (option == "NONE")
                    buffer.set_Value(buffer.Fields.FindField("ORIG_FID"), first.OID);
                insert.InsertFeature(buffer);
            }
            run.Output(output);
        }
    }
}
