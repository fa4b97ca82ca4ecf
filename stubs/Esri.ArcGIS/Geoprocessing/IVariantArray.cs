// Stands in for the ArcObjects library ESRI.ArcGIS.Geoprocessing (IVariantArray).
namespace ESRI.ArcGIS.Geoprocessing
{
    public interface IVariantArray
    {
        int Count { get; }
        void Add(object element);
        object get_Element(int Index);
    }
}
