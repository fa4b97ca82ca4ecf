// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IAnnotateLayerPropertiesCollection).
namespace ESRI.ArcGIS.Carto
{
    public interface IAnnotateLayerPropertiesCollection
    {
        int Count { get; }
        void Add(IAnnotateLayerProperties Item);
        void Clear();
        void QueryItem(int Index, out IAnnotateLayerProperties Item, out object ppPlacedElements, out object ppUnplacedElements);
    }
}
