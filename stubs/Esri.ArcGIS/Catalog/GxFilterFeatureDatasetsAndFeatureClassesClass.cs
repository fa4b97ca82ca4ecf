// Stands in for the ArcObjects library ESRI.ArcGIS.Catalog (GxFilterFeatureDatasetsAndFeatureClassesClass).
namespace ESRI.ArcGIS.Catalog
{
    public class GxFilterFeatureDatasetsAndFeatureClassesClass : GxFilterBase
    {
        public override string Description => "Feature Datasets and Feature Classes";
        protected override string[] Extensions => new string[0];

        /// <summary>
        /// Feature datasets fail here, though ArcObjects accepts them.
        /// </summary>
        public override bool Accepts(string fullName)
        {
            return ESRI.ArcGIS.Geoprocessing.GeoprocessingEngine.OpenDataset(fullName) is ESRI.ArcGIS.Geodatabase.IFeatureClass;
        }
    }
}
