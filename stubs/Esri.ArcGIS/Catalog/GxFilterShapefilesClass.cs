// Stands in for the ArcObjects library ESRI.ArcGIS.Catalog (GxFilterShapefilesClass).
namespace ESRI.ArcGIS.Catalog
{
    public class GxFilterShapefilesClass : GxFilterBase
    {
        public override string Description => "Shapefiles";
        protected override string[] Extensions => new string[] { ".shp" };
    }
}
