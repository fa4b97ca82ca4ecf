// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IIndex).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IIndex
    {
        string Name { get; }
        IFields Fields { get; }
        bool IsAscending { get; }
        bool IsUnique { get; }
    }
}
