// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IDataGraphCollection).
namespace ESRI.ArcGIS.Carto
{
    public interface IDataGraphCollection
    {
        int DataGraphCount { get; }
        void AddDataGraph(IDataGraphBase DataGraph);
        IDataGraphBase get_DataGraph(int Index);
        void RemoveDataGraph(IDataGraphBase DataGraph);
    }
}
