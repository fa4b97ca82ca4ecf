// Stands in for the ArcObjects library ESRI.ArcGIS.CartoUI (IRendererPropertyPage).
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.CartoUI
{
    public interface IRendererPropertyPage
    {
        UID ClassID { get; }
        string Description { get; }
        string Name { get; }
        int PreviewImage { get; }
        string Type { get; }
        bool CanEdit(IFeatureRenderer renderer);
    }
}
