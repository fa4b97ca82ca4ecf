// Stands in for the ArcObjects library ESRI.ArcGIS.Display (esriSimpleFillStyle).
namespace ESRI.ArcGIS.Display
{
    public enum esriSimpleFillStyle
    {
        esriSFSSolid = 0,
        esriSFSNull = 1,
        esriSFSHollow = 1,
        esriSFSHorizontal = 2,
        esriSFSVertical = 3,
        esriSFSForwardDiagonal = 4,
        esriSFSBackwardDiagonal = 5,
        esriSFSCross = 6,
        esriSFSDiagonalCross = 7,
    }
}
