// Stands in for the ArcObjects library ESRI.ArcGIS (ProductCode).
namespace ESRI.ArcGIS
{
    public enum ProductCode
    {
        Engine = 1,
        Desktop = 2,
        Server = 3,
        EngineOrDesktop = 4,
    }
}
