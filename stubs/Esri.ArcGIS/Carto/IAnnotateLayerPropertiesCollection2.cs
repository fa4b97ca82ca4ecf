// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IAnnotateLayerPropertiesCollection2).
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Carto
{
    public interface IAnnotateLayerPropertiesCollection2 : IAnnotateLayerPropertiesCollection
    {
        IAnnotateLayerProperties get_Properties(int Index);
        IndexedProperty<int, IAnnotateLayerProperties> Properties { get; }
    }
}
