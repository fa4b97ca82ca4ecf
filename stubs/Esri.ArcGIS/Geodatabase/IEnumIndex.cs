// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IEnumIndex).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IEnumIndex
    {
        IIndex Next();
        void Reset();
    }
}
