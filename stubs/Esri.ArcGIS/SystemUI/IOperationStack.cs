// Stands in for the ArcObjects library ESRI.ArcGIS.SystemUI (IOperationStack).

namespace ESRI.ArcGIS.SystemUI
{
    public interface IOperationStack
    {
        int Count { get; }
        void Do(IOperation operation);
        void Undo();
        void Redo();
        void Reset();
    }
}
