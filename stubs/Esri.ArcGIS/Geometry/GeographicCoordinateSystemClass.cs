// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (GeographicCoordinateSystemClass).
using System;

namespace ESRI.ArcGIS.Geometry
{
    /// <summary>A geographic coordinate system in degrees.</summary>
    public class GeographicCoordinateSystemClass : SpatialReferenceBase, IGeographicCoordinateSystem2
    {
        public GeographicCoordinateSystemClass() : this(0, "Unknown datum")
        {
        }

        public GeographicCoordinateSystemClass(int factoryCode, string name) : base(factoryCode, name)
        {
        }

        /// <summary>
        /// Always code 0 and the coordinate system's own name here, while ArcObjects returns the
        /// real datum with its own code and name.
        /// </summary>
        public IDatum Datum => new DatumClass(0, Name);

        public IAngularUnit CoordinateUnit => new UnitClass(9102, "Degree", Math.PI / 180);

        public double get_LeftLongitude(bool inDegrees) => inDegrees ? -180 : -Math.PI;

        public double get_RightLongitude(bool inDegrees) => inDegrees ? 180 : Math.PI;

        internal override string ToWkt() => $"GEOGCS[\"{Name}\",UNIT[\"Degree\",0.0174532925199433],AUTHORITY[\"EPSG\",{FactoryCode}]]";
    }
}
