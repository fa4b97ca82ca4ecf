// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IGraphicsContainer).
namespace ESRI.ArcGIS.Carto
{
    public interface IGraphicsContainer
    {
        void AddElement(IElement Element, int zorder);
        void DeleteElement(IElement Element);
        void DeleteAllElements();
        void UpdateElement(IElement Element);
        IElement Next();
        void Reset();
    }
}
