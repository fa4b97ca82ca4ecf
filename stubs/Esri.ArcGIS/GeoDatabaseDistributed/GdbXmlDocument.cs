// Stands in for the ArcObjects library ESRI.ArcGIS.GeoDatabaseDistributed (GdbXmlDocument).
using System;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.GeoDatabaseDistributed
{
    /// <summary>
    /// The XML workspace document: the definitions of a workspace's tables, feature classes and
    /// domains, and their rows.
    /// </summary>
    internal static class GdbXmlDocument
    {
        public static readonly XNamespace Esri = "http://www.esri.com/schemas/ArcGIS/10.1";
        public static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance";

        public static XAttribute Type(string type) => new XAttribute(Xsi + "type", "esri:" + type);

        private static string Text(object value) => Convert.ToString(value, CultureInfo.InvariantCulture);

        public static XElement SpatialReference(ISpatialReference sr)
        {
            var type = sr is IProjectedCoordinateSystem ? "ProjectedCoordinateSystem" : sr is IGeographicCoordinateSystem ? "GeographicCoordinateSystem" : "UnknownCoordinateSystem";
            string wkt = "UNKNOWN";
            if (sr is IESRISpatialReferenceGEN gen) gen.ExportToESRISpatialReference(out wkt, out _);
            double xMin = 0, xMax = 1, yMin = 0, yMax = 1;
            sr?.GetDomain(out xMin, out xMax, out yMin, out yMax);
            double tolerance = (sr as ISpatialReferenceTolerance)?.XYTolerance ?? 0.001;
            var element = new XElement("SpatialReference", Type(type),
                new XElement("WKT", wkt),
                new XElement("XOrigin", Text(xMin)),
                new XElement("YOrigin", Text(yMin)),
                new XElement("XYScale", Text(Math.Abs(xMax - xMin) > 0 ? 1.0 / ((sr as ISpatialReferenceResolution)?.get_XYResolution(true) ?? 0.0001) : 10000)),
                new XElement("XYTolerance", Text(tolerance)));
            if (sr != null && sr.FactoryCode != 0) element.Add(new XElement("WKID", sr.FactoryCode));
            return element;
        }

        public static ISpatialReference ReadSpatialReference(XElement element)
        {
            if (element == null) return null;
            var factory = new SpatialReferenceEnvironmentClass();
            var sr = factory.CreateESRISpatialReferenceFromPRJ((string)element.Element("WKT") ?? string.Empty);
            var wkid = element.Element("WKID");
            if (wkid != null && sr is SpatialReferenceBase known && known.FactoryCode == 0) known.Assign(known);
            double tolerance = Num(element.Element("XYTolerance"), 0.001);
            if (sr is ISpatialReferenceTolerance t) t.XYTolerance = tolerance;
            double scale = Num(element.Element("XYScale"), 10000);
            if (sr is ISpatialReferenceResolution r && scale > 0) r.set_XYResolution(true, 1.0 / scale);
            return sr;
        }

        private static double Num(XElement element, double fallback)
        {
            return element != null && double.TryParse(element.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out double value) ? value : fallback;
        }

        public static XElement Field(IField field)
        {
            var element = new XElement("Field", Type("Field"),
                new XElement("Name", field.Name),
                new XElement("Type", field.Type.ToString()),
                new XElement("IsNullable", field.IsNullable),
                new XElement("Length", field.Length),
                new XElement("Precision", field.Precision),
                new XElement("Scale", field.Scale),
                new XElement("Required", field.Required),
                new XElement("Editable", field.Editable),
                new XElement("AliasName", field.AliasName));
            if (field.DefaultValue != null && !(field.DefaultValue is DBNull)) element.Add(new XElement("DefaultValue", Text(field.DefaultValue)));
            if (field.Domain != null) element.Add(new XElement("DomainName", field.Domain.Name));
            if (field.GeometryDef != null)
                element.Add(new XElement("GeometryDef", Type("GeometryDef"),
                    new XElement("AvgNumPoints", field.GeometryDef.AvgNumPoints),
                    new XElement("GeometryType", field.GeometryDef.GeometryType.ToString()),
                    new XElement("HasM", field.GeometryDef.HasM),
                    new XElement("HasZ", field.GeometryDef.HasZ),
                    SpatialReference(field.GeometryDef.SpatialReference)));
            return element;
        }

        public static IField ReadField(XElement element, IWorkspaceDomains domains)
        {
            var field = new FieldClass
            {
                Name = (string)element.Element("Name"),
                Type = (esriFieldType)Enum.Parse(typeof(esriFieldType), (string)element.Element("Type")),
                IsNullable = (bool?)element.Element("IsNullable") ?? true,
                Length = (int?)element.Element("Length") ?? 0,
                Precision = (int?)element.Element("Precision") ?? 0,
                Scale = (int?)element.Element("Scale") ?? 0,
                Required = (bool?)element.Element("Required") ?? false,
                Editable = (bool?)element.Element("Editable") ?? true,
                AliasName = (string)element.Element("AliasName"),
            };
            var defaultValue = element.Element("DefaultValue");
            if (defaultValue != null) field.DefaultValue = FieldValues.Coerce(field, defaultValue.Value);
            var domainName = (string)element.Element("DomainName");
            if (domainName != null && domains != null) field.Domain = domains.get_DomainByName(domainName);
            var geometryDef = element.Element("GeometryDef");
            if (geometryDef != null)
                field.GeometryDef = new GeometryDefClass
                {
                    GeometryType = (esriGeometryType)Enum.Parse(typeof(esriGeometryType), (string)geometryDef.Element("GeometryType")),
                    HasM = (bool?)geometryDef.Element("HasM") ?? false,
                    HasZ = (bool?)geometryDef.Element("HasZ") ?? false,
                    AvgNumPoints = (int?)geometryDef.Element("AvgNumPoints") ?? 0,
                    SpatialReference = ReadSpatialReference(geometryDef.Element("SpatialReference")),
                };
            return field;
        }

        public static string ValueText(object value)
        {
            // Geometries are written as WKT text, where ArcGIS writes an XML workspace document's
            // shapes as nested geometry elements of points, paths and rings. ReadValue expects the
            // same WKT back.
            if (value is IGeometry geometry) return geometry.IsEmpty ? string.Empty : NtsBridge.ToNts(geometry).AsText();
            if (value is DateTime date) return date.ToString("o", CultureInfo.InvariantCulture);
            // A blob's bytes, as base64.
            if (value is IMemoryBlobStreamVariant blob)
            {
                blob.ExportToVariant(out object bytes);
                return Convert.ToBase64String((byte[])bytes);
            }
            if (value is byte[] data) return Convert.ToBase64String(data);
            return Text(value);
        }

        public static object ReadValue(IField field, XElement value)
        {
            if (value == null || (bool?)value.Attribute("null") == true) return DBNull.Value;
            if (field.Type == esriFieldType.esriFieldTypeGeometry)
            {
                if (value.Value.Length == 0) return DBNull.Value;
                var nts = new NetTopologySuite.IO.WKTReader().Read(value.Value);
                var dimension = field.GeometryDef.GeometryType == esriGeometryType.esriGeometryPolygon ? esriGeometryDimension.esriGeometry2Dimension
                    : field.GeometryDef.GeometryType == esriGeometryType.esriGeometryPolyline ? esriGeometryDimension.esriGeometry1Dimension
                    : esriGeometryDimension.esriGeometry0Dimension;
                return NtsBridge.FromNts(nts, field.GeometryDef.SpatialReference, dimension);
            }
            if (field.Type == esriFieldType.esriFieldTypeBlob)
            {
                var blob = new MemoryBlobStreamClass();
                blob.ImportFromVariant(Convert.FromBase64String(value.Value));
                return blob;
            }
            return FieldValues.Coerce(field, value.Value);
        }
    }
}
