// Stands in for the ArcObjects library ESRI.ArcGIS.esriSystem (IPersistVariant).
namespace ESRI.ArcGIS.esriSystem
{
    public interface IPersistVariant
    {
        UID ID { get; }
        void Load(IVariantStream Stream);
        void Save(IVariantStream Stream);
    }
}
