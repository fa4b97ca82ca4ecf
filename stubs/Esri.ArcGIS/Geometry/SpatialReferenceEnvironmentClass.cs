// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (SpatialReferenceEnvironmentClass).
using System;
using System.IO;
using System.Text.RegularExpressions;

namespace ESRI.ArcGIS.Geometry
{
    /// <summary>Creates coordinate systems by factory code and reads and writes .prj files.</summary>
    public class SpatialReferenceEnvironmentClass : ISpatialReferenceFactory2
    {
        public IGeographicCoordinateSystem CreateGeographicCoordinateSystem(int gcsType)
        {
            return new GeographicCoordinateSystemClass(gcsType, "GCS_" + gcsType);
        }

        public IProjectedCoordinateSystem CreateProjectedCoordinateSystem(int pcsType)
        {
            return new ProjectedCoordinateSystemClass(pcsType, "PCS_" + pcsType);
        }

        public ISpatialReference CreateESRISpatialReferenceFromPRJFile(string prjFile)
        {
            string text = File.ReadAllText(prjFile).Trim();
            var name = Regex.Match(text, "^\\w+\\[\"([^\"]*)\"");
            var code = Regex.Match(text, "AUTHORITY\\[\"EPSG\",\\s*(\\d+)\\]\\]\\s*$");
            int factoryCode = code.Success ? int.Parse(code.Groups[1].Value) : 0;
            string srName = name.Success ? name.Groups[1].Value : "Unknown";
            if (text.StartsWith("PROJCS", StringComparison.OrdinalIgnoreCase)) return new ProjectedCoordinateSystemClass(factoryCode, srName);
            if (text.StartsWith("GEOGCS", StringComparison.OrdinalIgnoreCase)) return new GeographicCoordinateSystemClass(factoryCode, srName);
            return new UnknownCoordinateSystemClass();
        }

        public void ExportESRISpatialReferenceToPRJFile(string prjFile, ISpatialReference spatialReference)
        {
            var sr = spatialReference as SpatialReferenceBase;
            File.WriteAllText(prjFile, sr != null ? sr.ToWkt() : "UNKNOWN");
        }
    }
}
