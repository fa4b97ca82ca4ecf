// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (ProjectedCoordinateSystemClass).
using System;

namespace ESRI.ArcGIS.Geometry
{
    /// <summary>A projected coordinate system in metres.</summary>
    public class ProjectedCoordinateSystemClass : SpatialReferenceBase, IProjectedCoordinateSystem
    {
        public ProjectedCoordinateSystemClass() : this(0, "Unknown projection")
        {
        }

        public ProjectedCoordinateSystemClass(int factoryCode, string name) : base(factoryCode, name)
        {
        }

        public ILinearUnit CoordinateUnit => new UnitClass(9001, "Meter", 1.0);

        public IGeographicCoordinateSystem GeographicCoordinateSystem { get; set; }

        /// <summary>
        /// Holds only the name, metre unit and code; an ArcObjects export also writes GEOGCS,
        /// PROJECTION and PARAMETER parts.
        /// </summary>
        internal override string ToWkt() => $"PROJCS[\"{Name}\",UNIT[\"Meter\",1.0],AUTHORITY[\"EPSG\",{FactoryCode}]]";
    }
}
