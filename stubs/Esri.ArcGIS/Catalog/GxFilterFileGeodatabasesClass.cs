// Stands in for the ArcObjects library ESRI.ArcGIS.Catalog (GxFilterFileGeodatabasesClass).
namespace ESRI.ArcGIS.Catalog
{
    public class GxFilterFileGeodatabasesClass : GxFilterBase
    {
        public override string Description => "File Geodatabases";
        protected override string[] Extensions => new string[] { ".gdb" };
    }
}
