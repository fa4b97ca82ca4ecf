// Stands in for the ArcObjects library ESRI.ArcGIS.Catalog (GxFilterRasterDatasetsClass).
namespace ESRI.ArcGIS.Catalog
{
    public class GxFilterRasterDatasetsClass : GxFilterBase
    {
        public override string Description => "Raster Datasets";
        protected override string[] Extensions => new string[] { ".asc", ".tif", ".tiff", ".img", ".jpg", ".png", ".bmp" };
    }
}
