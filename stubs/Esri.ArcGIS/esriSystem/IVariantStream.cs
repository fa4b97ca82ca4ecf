// Stands in for the ArcObjects library ESRI.ArcGIS.esriSystem (IVariantStream).
namespace ESRI.ArcGIS.esriSystem
{
    public interface IVariantStream
    {
        object Read();
        void Write(object value);
    }
}
