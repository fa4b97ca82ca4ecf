// Stands in for the ArcObjects library ESRI.ArcGIS.Catalog (GxFilterTablesClass).
namespace ESRI.ArcGIS.Catalog
{
    public class GxFilterTablesClass : GxFilterBase
    {
        public override string Description => "Tables";
        protected override string[] Extensions => new string[0];

        public override bool Accepts(string fullName)
        {
            return ESRI.ArcGIS.Geoprocessing.GeoprocessingEngine.OpenDataset(fullName) is ESRI.ArcGIS.Geodatabase.ITable;
        }
    }
}
