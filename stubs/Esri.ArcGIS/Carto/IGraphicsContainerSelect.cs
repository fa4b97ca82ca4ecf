// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IGraphicsContainerSelect).
namespace ESRI.ArcGIS.Carto
{
    public interface IGraphicsContainerSelect
    {
        IEnumElement SelectedElements { get; }
        void SelectElement(IElement Element);
    }
}
