// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (ISelectionSet).
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Geodatabase
{
    public interface ISelectionSet
    {
        int Count { get; }
        IEnumIDs IDs { get; }
        ITable Target { get; }
        void Add(int OID);
        void AddList(int Count, ref int OIDList);
        void RemoveList(int Count, ref int OIDList);
        ISelectionSet Select(IQueryFilter QueryFilter, esriSelectionType selType, esriSelectionOption selOption, IWorkspace selectionContainer);
        void Search(IQueryFilter QueryFilter, bool Recycling, out ICursor Cursor);
        void Update(IQueryFilter QueryFilter, bool Recycling, out ICursor Cursor);
        void Combine(ISelectionSet otherSet, esriSetOperation setOp, out ISelectionSet resultSet);
        void Refresh();
    }
}
