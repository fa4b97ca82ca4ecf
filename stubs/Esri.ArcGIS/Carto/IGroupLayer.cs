// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IGroupLayer).
namespace ESRI.ArcGIS.Carto
{
    public interface IGroupLayer : ILayer
    {
        bool Expanded { get; set; }
        void Add(ILayer Layer);
        void Delete(ILayer Layer);
        void Clear();
    }
}
