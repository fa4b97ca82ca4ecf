// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IIndexes).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IIndexes
    {
        int IndexCount { get; }
        IIndex get_Index(int Index);
        ESRI.ArcGIS.esriSystem.IndexedProperty<int, IIndex> Index { get; }
        void FindIndex(string Name, out int Index);
        IEnumIndex FindIndexesByFieldName(string fieldName);
    }
}
