// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (rstPixelType).
namespace ESRI.ArcGIS.Geodatabase
{
    public enum rstPixelType
    {
        PT_U1 = 0,
        PT_U2 = 1,
        PT_U4 = 2,
        PT_UCHAR = 3,
        PT_CHAR = 4,
        PT_USHORT = 5,
        PT_SHORT = 6,
        PT_ULONG = 7,
        PT_LONG = 8,
        PT_FLOAT = 9,
        PT_DOUBLE = 10,
        PT_COMPLEX = 11,
        PT_DCOMPLEX = 12,
        PT_CSHORT = 13,
        PT_CLONG = 14,
        PT_UNKNOWN = -1,
    }
}
