// Stands in for the ArcObjects library ESRI.ArcGIS.esriSystem (IClone).
namespace ESRI.ArcGIS.esriSystem
{
    public interface IClone
    {
        IClone Clone();
        void Assign(IClone src);
        bool IsEqual(IClone other);
        bool IsIdentical(IClone other);
    }
}
