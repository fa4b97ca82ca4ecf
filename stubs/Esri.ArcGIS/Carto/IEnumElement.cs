// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IEnumElement).
namespace ESRI.ArcGIS.Carto
{
    public interface IEnumElement
    {
        IElement Next();
        void Reset();
    }
}
