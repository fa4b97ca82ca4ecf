// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (DatumClass).
namespace ESRI.ArcGIS.Geometry
{
    /// <summary>The datum of a geographic coordinate system: its code (0 where none is defined) and name.</summary>
    public class DatumClass : IDatum
    {
        public DatumClass(int factoryCode, string name)
        {
            FactoryCode = factoryCode;
            Name = name;
        }

        public string Name { get; }
        public int FactoryCode { get; }
    }
}
