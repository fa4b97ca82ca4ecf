// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IStandaloneTableCollection).
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Carto
{
    /// <summary>
    /// Lacks ArcObjects RemoveAllStandaloneTables.
    /// </summary>
    public interface IStandaloneTableCollection
    {
        int StandaloneTableCount { get; }
        IStandaloneTable get_StandaloneTable(int Index);
        IndexedProperty<int, IStandaloneTable> StandaloneTable { get; }
        void AddStandaloneTable(IStandaloneTable Table);
        void RemoveStandaloneTable(IStandaloneTable Table);
    }
}
