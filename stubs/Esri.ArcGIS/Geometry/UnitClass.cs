// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (UnitClass).
namespace ESRI.ArcGIS.Geometry
{
    /// <summary>A linear or angular unit.</summary>
    public class UnitClass : ILinearUnit, IAngularUnit
    {
        public UnitClass(int factoryCode, string name, double factor)
        {
            FactoryCode = factoryCode;
            Name = name;
            MetersPerUnit = factor;
            RadiansPerUnit = factor;
        }

        public string Name { get; }
        public int FactoryCode { get; }
        public double MetersPerUnit { get; }
        public double RadiansPerUnit { get; }
    }
}
