// Stands in for the ArcObjects library ESRI.ArcGIS.Catalog (GxFilterPersonalGeodatabasesClass).
namespace ESRI.ArcGIS.Catalog
{
    public class GxFilterPersonalGeodatabasesClass : GxFilterBase
    {
        public override string Description => "Personal Geodatabases";
        protected override string[] Extensions => new string[] { ".mdb" };
    }
}
