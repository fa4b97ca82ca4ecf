// Stands in for the ArcObjects library ESRI.ArcGIS.Catalog (GxFilterCadDrawingDatasetsClass).
namespace ESRI.ArcGIS.Catalog
{
    public class GxFilterCadDrawingDatasetsClass : GxFilterBase
    {
        public override string Description => "CAD Drawing Datasets";
        protected override string[] Extensions => new string[] { ".dwg", ".dxf", ".dgn" };
    }
}
