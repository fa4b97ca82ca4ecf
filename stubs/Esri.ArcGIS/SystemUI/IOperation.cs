// Stands in for the ArcObjects library ESRI.ArcGIS.SystemUI (IOperation).
namespace ESRI.ArcGIS.SystemUI
{
    public interface IOperation
    {
        bool CanRedo { get; }
        bool CanUndo { get; }
        string MenuString { get; }
        void Do();
        void Redo();
        void Undo();
    }
}
