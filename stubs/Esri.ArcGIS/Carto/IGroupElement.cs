// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IGroupElement).
namespace ESRI.ArcGIS.Carto
{
    public interface IGroupElement
    {
        int ElementCount { get; }
        IElement get_Element(int Index);
        void AddElement(IElement Element);
        void ClearElements();
    }
}
