// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (rstPixelType).
namespace ESRI.ArcGIS.Geodatabase
{
    public enum rstPixelType
    {
        PT_CHAR = 0,
        PT_LONG = 1,
        PT_SHORT = 2,
        PT_UCHAR = 3,
        PT_USHORT = 4,
    }
}
