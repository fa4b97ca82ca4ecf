// Stands in for the ArcObjects library ESRI.ArcGIS.DataSourcesRaster (rstResamplingTypes).
namespace ESRI.ArcGIS.DataSourcesRaster
{
    public enum rstResamplingTypes
    {
        RSP_BilinearInterpolation = 0,
    }
}
