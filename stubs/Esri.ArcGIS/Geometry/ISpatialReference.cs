// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (ISpatialReference).
namespace ESRI.ArcGIS.Geometry
{
    public interface ISpatialReference
    {
        string Name { get; }
        string Alias { get; }
        string Abbreviation { get; }
        string Remarks { get; }
        int FactoryCode { get; }
        bool HasXYPrecision();
        bool HasZPrecision();
        bool HasMPrecision();
        void GetDomain(out double XMin, out double XMax, out double YMin, out double YMax);
        void SetDomain(double XMin, double XMax, double YMin, double YMax);
        void GetZDomain(out double outZMin, out double outZMax);
        void SetZDomain(double inZMin, double inZMax);
        void GetMDomain(out double outMMin, out double outMMax);
        void SetMDomain(double inMMin, double inMMax);
        void Changed();
    }
}
