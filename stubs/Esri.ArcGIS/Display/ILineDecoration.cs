// Stands in for the ArcObjects library ESRI.ArcGIS.Display (ILineDecoration).
namespace ESRI.ArcGIS.Display
{
    public interface ILineDecoration
    {
        int ElementCount { get; }
        void AddElement(ILineDecorationElement element);
        ILineDecorationElement get_Element(int index);
        void ClearElements();
    }
}
