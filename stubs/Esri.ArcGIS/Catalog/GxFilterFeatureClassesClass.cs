// Stands in for the ArcObjects library ESRI.ArcGIS.Catalog (GxFilterFeatureClassesClass).
namespace ESRI.ArcGIS.Catalog
{
    public class GxFilterFeatureClassesClass : GxFilterBase
    {
        public override string Description => "Feature Classes";
        protected override string[] Extensions => new string[0];

        public override bool Accepts(string fullName)
        {
            return ESRI.ArcGIS.Geoprocessing.GeoprocessingEngine.OpenDataset(fullName) is ESRI.ArcGIS.Geodatabase.IFeatureClass;
        }
    }
}
